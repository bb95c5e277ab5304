using System.IO;
using Evsazo.Agent.BL.WebRtc;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    public class StudentWindowTests
    {
        private class StudentWindow : WebStudentWindow
        {
            public StudentWindow() : base(null, "http://localhost/student/index.html") { }
            public CefSharp.WinForms.ChromiumWebBrowser Browser => ChromiumWebBrowser;
            public override void postMessage(string messageJson) => handleMessage(messageJson);
            public override void sendMessageToAllRooms(string messageJson) { }
            public override string GetConfigFilePath() => Path.Combine(Path.GetTempPath(), "student-window-test.config");
        }

        [Fact]
        public void MessageQueuedBeforeThePageIsReadyIsSentWhenThePageConnects()
        {
            using (var window = new StudentWindow())
            {
                // sent by the agent before the window's browser exists: queued
                window.sendMessageToWeb("{\"command\":\"start\"}", false);
                window.Show();
                Assert.True(window.Browser.IsBrowserInitialized);

                // the page reports its native bridge ready, and nothing else arrives after it
                window.postMessage("{\"nativeipc_connected\":\"true\"}");
                Assert.Contains("nativeRequest(\"{\\\"command\\\":\\\"start\\\"}\");", window.Browser.ExecutedScripts);
            }
        }
    }
}
