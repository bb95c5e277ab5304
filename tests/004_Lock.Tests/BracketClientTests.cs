using System;
using Evsazo.Agent.BL.CustomLock.garrerel_x86_bracket_control_interface;
using Xunit;

namespace Lock.Tests
{
    public class BracketClientTests
    {
        [Fact]
        public void LockCommandIsSentAfterHandshakeAndReplyReturned()
        {
            using (var standIn = new BracketStandIn())
            {
                var client = GarrerelX86BracketControlInterfaceClient.Instance;
                client.ServerPort = standIn.Port;

                Assert.Equal(standIn.Reply, client.SetBracketLocked());
                Assert.True(standIn.Commands.TryTake(out var command, 5000));
                Assert.Contains("\"TargetSoftwareFuncName\":\"SetStandLock\"", command);
                Assert.Contains("\"TargetSoftwareValue\":\"1\"", command);
            }
        }

        [Fact]
        public void RefusedHandshakeGivesErrorAndSendsNoCommand()
        {
            using (var standIn = new BracketStandIn { Handshake = "Busy" })
            {
                var client = GarrerelX86BracketControlInterfaceClient.Instance;
                client.ServerPort = standIn.Port;

                Assert.Equal("[ERROR] Registration failed: Busy", client.GetBracketLockStatus());
                Assert.Empty(standIn.Commands);
            }
        }
    }
}
