// Stand-in for the Windows Update Agent COM library: the result object a search returns.
namespace WUApiLib
{
    public class SearchResult : ISearchResult
    {
        public SearchResult(UpdateCollection updates)
        {
            Updates = updates;
        }

        public OperationResultCode ResultCode => OperationResultCode.orcSucceeded;
        public UpdateCollection Updates { get; }
    }
}
