using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Evsazo.Agent.BL.WebRtc.WebRtcWcf;
using WcfIpcLib.Client;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    [Collection("user proxy")]
    public class WebRtcWcfTests
    {
        private class WebView : IWebRTCCallback
        {
            public readonly ManualResetEventSlim Received = new ManualResetEventSlim();
            public string Data;
            public bool ForStudentWindow;

            public void Dummy(string data) { }
            public void StopLock() { }
            public void Attention(bool enabled) { }
            public void StopAll() { }

            public void SendToWeb(string data, bool forWebStudentWindow)
            {
                Data = data;
                ForStudentWindow = forWebStudentWindow;
                Received.Set();
            }
        }

        // the agent's start (UserProxyServerFixture) opened the server; its net.pipe endpoint is mapped to net.tcp
        // loopback in App.config
        [Fact]
        public void ClientRegistersAndIsReachedByNameAndAmongAll()
        {
            var manager = WebRTCWcfIpcServerManager.Instance;
            for (int i = 0; i < 100 && manager.WcfIpcServer?.serviceHost?.State != CommunicationState.Opened; i++) Thread.Sleep(100);
            var view = new WebView();
            // opened off the test runner's synchronization context, as the session process opens it
            var client = Task.Run(() =>
            {
                var c = new WcfIpcClient<IWebRTCServiceContract>(view, WebRTCWcfIpcServerManager.URL, "student-window");
                c.Start();
                return c;
            }).Result;
            try
            {
                Assert.Contains("student-window", Task.Run(() => client.ClientToServerChannel.GetClients()).Result);
                Assert.Single(manager.WcfIpcServer.ServiceContract.GetAllClientCallbacks());

                // a two-way callback: Mono's duplex client doesn't send its reply back, so the call is not waited on
                var callback = manager.GetClientCallback("student-window");
                Task.Run(() => callback.SendToWeb("{\"command\":\"teacher_info\"}", true));
                Assert.True(view.Received.Wait(10000));
                Assert.Equal("{\"command\":\"teacher_info\"}", view.Data);
                Assert.True(view.ForStudentWindow);
                Assert.Null(manager.GetClientCallback("nobody"));
            }
            finally
            {
                ((ICommunicationObject)client.ClientToServerChannel).Abort();
            }
        }
    }
}
