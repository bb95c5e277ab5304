// Stand-in for the Windows Update Agent COM library: one category of an update.
namespace WUApiLib
{
    public class Category : ICategory
    {
        public string CategoryID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
