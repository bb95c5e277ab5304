// Stand-in for the Windows Update Agent COM library (WUApiLib.ISearchResult).
namespace WUApiLib
{
    public interface ISearchResult
    {
        OperationResultCode ResultCode { get; }
        UpdateCollection Updates { get; }
    }
}
