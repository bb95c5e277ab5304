// Stand-in for the Windows Update Agent COM library (WUApiLib.ICategory): Type is the category kind
// ("UpdateClassification", "Product", "ProductFamily", "Company"), Name its title ("Critical Updates", ...).
namespace WUApiLib
{
    public interface ICategory
    {
        string CategoryID { get; }
        string Name { get; }
        string Type { get; }
    }
}
