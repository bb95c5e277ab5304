using com.evsazo.entities;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.Policies;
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
            policy.setPolicyId("cms");
            if (url != null)
            {
                var section = new PolicySubCatagoryURL();
                section.setUrl(url);
                policy.addCatagory(section);
            }
            return policy;
        }

        private static PolicyMetaDataList PolicyList(params Policy[] policies)
        {
            var list = new java.util.ArrayList();
            foreach (var policy in policies) list.add(new PolicyMetaData(policy, null));
            var metaDataList = new PolicyMetaDataList();
            metaDataList.setPolicyMetaDatas(list);
            return metaDataList;
        }

        [Fact]
        public void ViewOfThePolicyUrlWaitsForTheUsersProxyAndIsShownWhenItConnects()
        {
            // the agent's policy handler (joined by ManagerWindows._init) applies what the server sent
            var handler = WindowsPolicyCommandHandler.Instance;
            Assert.False(CmsWebLauncher.Instance.StartView(PolicyWithUrl(null)));

            // policy started, no proxy in the user's session yet: the view is queued and retried
            handler.handlePolicyFromServer(PolicyList(PolicyWithUrl("https://cms.test/screen/1")));
            using (var proxy = new FakeUserProxy(ManagerWindows.GetActiveUsername(null)))
            {
                Assert.Equal("https://cms.test/screen/1", proxy.Next("ShowCmsWeb"));
                // and shown again once the new proxy has settled
                Assert.Equal("https://cms.test/screen/1", proxy.Next("ShowCmsWeb"));

                // replaced by a policy without a CMS URL: the view closes; the policy ends: closed again
                handler.handlePolicyFromServer(PolicyList(PolicyWithUrl(null)));
                proxy.Next("CloseCmsWeb");
                handler.handlePolicyFromServer(PolicyList());
                proxy.Next("CloseCmsWeb");
                Assert.False(proxy.Any(500));
            }
        }
    }
}
