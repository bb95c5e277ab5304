using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.Services;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    [Collection("user proxy")]
    public class CmsWebLauncherTests
    {
        private static Policy PolicyWithUrl(string url)
        {
            var policy = new Policy();
            if (url != null)
            {
                var section = new PolicySubCatagoryURL();
                section.setUrl(url);
                policy.addCatagory(section);
            }
            return policy;
        }

        [Fact]
        public void ViewOfThePolicyUrlWaitsForTheUsersProxyAndIsShownWhenItConnects()
        {
            var launcher = CmsWebLauncher.Instance;
            Assert.False(launcher.StartView(PolicyWithUrl(null)));

            // no proxy in the user's session yet: the view is queued and retried
            Assert.True(launcher.StartView(PolicyWithUrl("https://cms.test/screen/1")));
            using (var proxy = new FakeUserProxy(ManagerWindows.GetActiveUsername(null)))
            {
                Assert.Equal("https://cms.test/screen/1", proxy.Next("ShowCmsWeb"));
            }
        }
    }
}
