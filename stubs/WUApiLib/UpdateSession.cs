// Stand-in for the Windows Update Agent COM library (WUApiLib.UpdateSession): hands out a searcher over this machine's update catalog.
namespace WUApiLib
{
    public class UpdateSession
    {
        public string ClientApplicationID { get; set; }

        public IUpdateSearcher CreateUpdateSearcher()
        {
            return new UpdateSearcher(UpdateCatalog.Updates);
        }
    }
}
