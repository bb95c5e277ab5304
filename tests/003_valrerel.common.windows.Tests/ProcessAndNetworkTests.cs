using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using valrerel.common.windows.Extensions;
using valrerel.common.windows.WOL;
using Xunit;

namespace valrerel.common.windows.Tests
{
    public class ProcessAndNetworkTests
    {
        [Fact]
        public async Task WakeUp_SendsTheMagicPacket()
        {
            // A /31 mask turns 127.0.0.1 into its own "broadcast" address, so the packet stays on
            // loopback; WakeUp sends to port 9.
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)))
            {
                var receive = listener.ReceiveAsync();
                WakeOnLan.WakeUp("00-1A-2b-3C-4D-5E", "127.0.0.1", "255.255.255.254");
                Assert.Same(receive, await Task.WhenAny(receive, Task.Delay(5000)));

                var packet = (await receive).Buffer;
                Assert.Equal(102, packet.Length);
                Assert.All(packet.Take(6), b => Assert.Equal(0xFF, b));
                for (int i = 0; i < 16; i++)
                {
                    Assert.Equal(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, packet.Skip(6 + i * 6).Take(6));
                }
            }
        }

        [Fact]
        public void WakeUp_SendsToTheSubnetBroadcastAddress()
        {
            // 127.0.0.1/8 broadcasts to 127.255.255.255, which the socket may send to only with
            // broadcast enabled.
            WakeOnLan.WakeUp("00-1A-2B-3C-4D-5E", "127.0.0.1", "255.0.0.0");
        }

        [Fact]
        public void ProcessHelpers_FindByNameAndUserAndParents()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return;
            }
            // sh stays the parent of sleep because it still has a command to run after it.
            using (var shell = Process.Start(new ProcessStartInfo("sh", "-c \"sleep 30; true\"") { UseShellExecute = false }))
            {
                try
                {
                    Process sleep = null;
                    for (int i = 0; i < 50 && sleep == null; i++)
                    {
                        sleep = ProcessTools.ProcessTools.GetProcessesByNameAndUsername("sleep", Environment.UserName)
                            .FirstOrDefault(p => p.GetParentProcessId() == shell.Id);
                        if (sleep == null) Thread.Sleep(100);
                    }
                    Assert.NotNull(sleep);
                    Assert.Equal("sleep 30", sleep.GetCommandLine());
                    Assert.True(sleep.IsProcessParentRecursively(Process.GetCurrentProcess().Id));
                    Assert.False(shell.IsProcessParentRecursively(sleep.Id));
                    Assert.Empty(ProcessTools.ProcessTools.GetProcessesByNameAndUsername("sleep", "no-such-user-x"));
                }
                finally
                {
                    shell.Kill();
                }
            }
        }
    }
}
