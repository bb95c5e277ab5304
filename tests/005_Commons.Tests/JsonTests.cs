using com.evsazo.agent.commons.tools;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using com.valrerel.kiosk.commons.entities.policies;
using Xunit;

namespace Commons.Tests
{
    public class JsonTests
    {
        [Fact]
        public void DeviceGoesOutAndBack()
        {
            var device = new Device("hw-1");
            device.setLat(java.lang.Double.valueOf(1.5));
            device.setLocked(java.lang.Boolean.TRUE);
            device.setLastSeen(new java.util.Date(1700000000000L));
            device.setProperties(new java.util.HashMap());
            device.getProperties().put("isV2Auth", java.lang.Boolean.TRUE);

            string json = JsonTools.get().ObjToString(device);
            Assert.Contains("\"lastSeen\":1700000000000", json);
            Assert.DoesNotContain("\"imei\":null", json);

            var back = (Device)JsonTools.get().StrToObj(json, typeof(Device));
            Assert.Equal("hw-1", back.getHardwareId());
            Assert.Equal(1.5, back.getLat().doubleValue());
            Assert.True(back.isLocked().booleanValue());
            Assert.Equal(1700000000000L, back.getLastSeen().getTime());
            Assert.Equal(java.lang.Boolean.TRUE, back.getProperties().get("isV2Auth"));
        }

        [Fact]
        public void PolicySectionsTravelWithTheirClassNames()
        {
            var policy = new Policy();
            policy.setPolicyId("p1");
            var apps = new PolicySubCatagoryAppWhiteList();
            apps.setBlockingType(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_BLACK);
            policy.addCatagory(apps);
            policy.addCatagory(new PolicySubCatagoryKioskGeneral());

            string json = JsonTools.get().ObjToString(policy);
            Assert.Contains("\"@class\":\"com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryAppWhiteList\"", json);

            var back = (Policy)JsonTools.get().StrToObj(json, typeof(Policy));
            Assert.Equal("p1", back.getPolicyId());
            Assert.IsType<PolicySubCatagoryKioskGeneral>(back.getSubCatagory("PolicySubCatagoryKioskGeneral"));
            Assert.True(back.isAppBlack());
        }

        [Fact]
        public void UnknownClassNameIsRejected()
        {
            string json = "{\"@class\":\"com.evsazo.entities.commands.NoSuchCommand\"}";
            Assert.Throws<com.fasterxml.jackson.databind.JsonProcessingException>(() => JsonTools.get().StrToObj(json, typeof(CommandData)));
        }
    }
}
