using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.usctv;
using Evsazo.Agent.BL.Services;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    /// <summary>
    /// The GStreamer streamer is a bundled Windows program; a small script stands at the path the agent builds
    /// (backslashes and all) and writes down its arguments and environment.
    /// </summary>
    [Collection("user proxy")]
    public class StreamerTests : IDisposable
    {
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "streamer-" + Guid.NewGuid().ToString("N"));
        private readonly string binFolder = Path.GetDirectoryName(typeof(RemoteViewManagerWindows).Assembly.Location);
        private readonly string[] streamerPaths;
        private readonly bool videostreamerExisted;
        private readonly FakeUserProxy proxy;

        public StreamerTests(UserProxyServerFixture server)
        {
            proxy = server.SystemProxy;
            proxy.Clear();
            Directory.CreateDirectory(outDir);
            videostreamerExisted = Directory.Exists(Path.Combine(binFolder, "videostreamer"));
            var mapped = Path.Combine(binFolder, "videostreamer", "bin", "EvsazoStreamer");
            Directory.CreateDirectory(Path.GetDirectoryName(mapped));
            // literal (plain Mono) and mapped (MONO_IOMAP) forms of binFolder\videostreamer\bin\EvsazoStreamer
            streamerPaths = new[] { binFolder + "\\videostreamer\\bin\\EvsazoStreamer", mapped };
            foreach (var path in streamerPaths)
            {
                File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + outDir + "/args.tmp'\nenv > '" + outDir + "/env'\nmv '" + outDir + "/args.tmp' '" + outDir + "/args'\n");
                Process.Start("chmod", "+x '" + path + "'").WaitForExit();
            }
        }

        public void Dispose()
        {
            foreach (var path in streamerPaths.Where(File.Exists)) File.Delete(path);
            if (!videostreamerExisted) Directory.Delete(Path.Combine(binFolder, "videostreamer"), true);
            Directory.Delete(outDir, true);
        }

        [Fact]
        public void StartStreamIsSentToSystemProxyWhichRunsTheStreamerWithPipelineAndEnvironment()
        {
            // settings (UserProxyServerFixture): GST_DEBUG 4, scale 0.5
            // the service: a browser asked for a stream to a Janus session
            RemoteViewManagerWindows.Instance.startStream("http://janus.test", "S1", java.lang.Integer.valueOf(5004));
            string json = proxy.Next("StartStream");

            // the System proxy: the session command runs the streamer
            var command = (UsctvCommandStartSession)JsonTools.get().StrToObj(json, ikvm.@internal.ClassLiteral<UsctvCommandStartSession>.Value);
            RemoteViewManagerWindows.Instance._startStream(command, command.getSession(), command.getPort());

            var argsFile = Path.Combine(outDir, "args");
            for (int i = 0; i < 100 && !File.Exists(argsFile); i++) Thread.Sleep(100);
            string pipeline = File.ReadAllText(argsFile);
            var screen = Screen.AllScreens[0].Bounds;
            int destWidth = (int)(screen.Width * 0.5f) & ~1, destHeight = (int)(screen.Height * 0.5f) & ~1;
            Assert.StartsWith("gdiscreencapsrc monitor=0 cursor=true name=screencapsrc", pipeline);
            Assert.Contains($"video/x-raw,width={screen.Width},height={screen.Height} ! videoscale !  video/x-raw,width={destWidth},height={destHeight} ", pipeline);
            Assert.Contains("souphttpclientsink  name=thesoup location=http://janus.test/stream/S1?type=rtp-udp&udp-clients=127.0.0.1:5004\n", pipeline);

            var env = File.ReadAllLines(Path.Combine(outDir, "env"));
            Assert.Contains("GST_DEBUG=4", env);
            Assert.Contains("GST_PLUGIN_PATH=" + binFolder + "\\videostreamer\\lib\\gstreamer-1.0", env);
            Assert.Contains("GST_REGISTRY_1_0=" + binFolder + "\\videostreamer\\registry", env);
            Assert.Contains("GST_REGISTRY_REUSE_PLUGIN_SCANNER=no", env);
        }
    }
}
