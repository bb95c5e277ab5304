// Stand-in for the Windows Update Agent COM library (WUApiLib.IUpdateSearcher).
namespace WUApiLib
{
    public interface IUpdateSearcher
    {
        bool Online { get; set; }
        ISearchResult Search(string criteria);
    }
}
