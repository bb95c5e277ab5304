using System.Linq;
using com.evsazo.agent.commons.services;
using com.evsazo.entities.data;
using Xunit;

namespace Commons.Tests
{
    /// <summary>Platform readings for tests: fixed memory and storage figures.</summary>
    public sealed class FixedSystemInfo : SystemInfoHandlerBase
    {
        protected override void updateMoreDataBeforePost(DeviceSystemInfo dsi) { }
        protected override void doAfterUpdateSystemData() { }
        public override void calcMemData(MemData md) { md.setTotalMegs(8192); md.setAvailableMegs(2048); }
        protected override void calcNetwork(NetworkUsageData nud) { }
        protected override void calcStorage(StorageData sd) { sd.setTotalInternalStorage(512000); }
        public override void calcNetworkInfo(NetworkInfo ni) { }
        public override void calcSystemGeneralInfo(SystemGeneralInfo sgi) { }
        protected override void calcMoreData(DeviceSystemInfo dsi) { }
        protected override void calcOEMdata(DeviceSystemInfo dsi) { }
        public override void handleGetLiveData(string str) { }
        public override void handleCollectFile(string str) { }
    }

    public class SystemInfoTests : AgentFixture
    {
        [Fact]
        public void FullSyncTickPostsOnlyTheAllowedSections()
        {
            Config.putBoolean("allow_data_storage", false);
            new FixedSystemInfo().init(Manager);

            Manager.onFullSyncTick.notifyObservers();

            var post = Server.Requests.Single();
            Assert.Equal("/rest//device2/updatedata/updatedevicesystemdata/" + Config.getID(), post.Path);
            var sent = (DeviceSystemInfo)com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(post.Body, typeof(DeviceSystemInfo));
            Assert.Equal(8192L, sent.getMemData().getTotalMegs());
            Assert.Null(sent.getStorageData());
            Assert.Equal(Config.getID(), sent.getHardwareID());
        }
    }
}
