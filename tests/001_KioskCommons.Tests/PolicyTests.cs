using com.valrerel.kiosk.commons.entities.policies;
using Xunit;

namespace KioskCommons.Tests
{
    public class PolicyTests
    {
        [Fact]
        public void PolicyReadFromJsonAsTheAgentReadsItHasItsTypedSections()
        {
            string json = "{\"policyId\":\"p1\",\"policyName\":\"Front desk\",\"policyType\":\"WINDOWS\",\"policySubCatagories\":{"
                + "\"PolicySubCatagoryAppWhiteList\":{\"@class\":\"com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryAppWhiteList\",\"appList\":[\"notepad.exe\",\"calc.exe\"],\"blockingType\":\"BLOCK_TYPE_BLACK\"},"
                + "\"PolicySubCatagoryURL\":{\"@class\":\"com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryURL\",\"url\":\"http://127.0.0.1:8080/board\",\"displayMode\":\"SINGLE\"}}}";

            Policy policy = (Policy)com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(json, ((java.lang.Object)new Policy()).getClass());

            Assert.Equal("Front desk", policy.getPolicyName());
            Assert.Equal(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_BLACK, policy.getAppWhiteList().getBlockingType());
            Assert.Equal("calc.exe", policy.getAppWhiteList().getAppList().get(1));
            Assert.True(policy.isAppBlack());
            Assert.Equal("http://127.0.0.1:8080/board", policy.getPolicySubCatagoryURL().getUrl());
        }

        [Fact]
        public void AddCatagoryReplacesTheSectionOfTheSameClassAndTypedGettersReadIt()
        {
            Policy policy = new Policy();
            PolicySubCatagoryAppWhiteList black = new PolicySubCatagoryAppWhiteList();
            black.setBlockingType(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_BLACK);
            policy.addCatagory(new PolicySubCatagoryAppWhiteList());
            policy.addCatagory(black);
            PolicySubCatagoryURL view = new PolicySubCatagoryURL();
            view.setUrl("http://127.0.0.1/board");
            policy.addCatagory(view);

            Assert.Equal(2, policy.getPolicySubCatagories().size());
            Assert.Same(black, policy.getAppWhiteList());
            Assert.True(policy.isAppBlack());
            Assert.False(policy.isAppWhite());
            Assert.Equal("http://127.0.0.1/board", policy.getPolicySubCatagoryURL().getUrl());
        }

        [Fact]
        public void ReadingAMissingWhiteListCreatesAWhiteListSection()
        {
            Policy policy = new Policy();

            Assert.False(policy.hasSubCatagory("PolicySubCatagoryAppWhiteList"));
            Assert.True(policy.isAppWhite());
            Assert.True(policy.hasSubCatagory("PolicySubCatagoryAppWhiteList"));
            Assert.Equal(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE, policy.getAppWhiteList().getBlockingType());
        }

        [Fact]
        public void BlockingTypeIsComparedIgnoringCase()
        {
            Policy policy = new Policy();
            policy.getAppWhiteList().setBlockingType("block_type_black");

            Assert.True(policy.isAppBlack());
        }

        [Fact]
        public void WhiteListMetaDataGivesAlwaysAllowedAndLauncherFlags()
        {
            PolicySubCatagoryAppWhiteList list = new PolicySubCatagoryAppWhiteList();
            java.util.HashMap meta = new java.util.HashMap();
            meta.put("policy_always_allowed_list", "com.a,,com.b");
            meta.put(PolicySubCatagoryAppWhiteList.IS_LAUNCHER_PACKAGE, java.lang.Boolean.TRUE);
            list.setAppListMetaData(meta);

            java.util.List allowed = list.getAlwaysAllowListFromPolicy();

            Assert.Equal(2, allowed.size());
            Assert.Equal("com.b", allowed.get(1));
            Assert.True(list.isLauncherPackage());
            Assert.False(list.isPersistPackage());
        }
    }
}
