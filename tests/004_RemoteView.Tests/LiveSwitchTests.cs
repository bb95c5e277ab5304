using System;
using System.Linq;
using System.Threading;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.ws;
using Evsazo.Agent.BL.LiveSwitch;
using Evsazo.Agent.BL.Services;
using FM.LiveSwitch;
using FM.LiveSwitch.WinForms;
using Xunit;

namespace Evsazo.Agent.BL.RemoteView.Tests
{
    /// <summary>
    /// LiveSwitch sessions through the SDK stand-in's in-process gateway: the browser viewer is already in the
    /// session's channel when the device is asked to share its screen.
    /// </summary>
    [Collection("user proxy")]
    public class LiveSwitchTests
    {
        private readonly FakeUserProxy proxy;

        public LiveSwitchTests(UserProxyServerFixture server)
        {
            proxy = server.SystemProxy;
            proxy.Clear();
        }

        private const string Props = "{\"serverUrl\":\"http://localhost:8443\",\"token\":\"TOKEN\",\"ls_user\":\"device\",\"ls_deviceid\":\"dev-1\"," +
            "\"iceServers\":[{\"urls\":[\"stun:stun.test:3478\",\"turn:turn.test:3478\"],\"username\":\"u1\",\"credential\":\"c1\"}]," +
            "\"ice\":{\"properties\":{\"iceTransportPolicy\":\"relay\"}}," +
            "\"encoder_params\":{\"remote_framerate\":12,\"remote_bitrate\":800,\"remote_scale\":0.5,\"keyframemaxdistance\":60,\"keyframemindistance\":30," +
            "\"keyframemode\":0,\"minquantizer\":4,\"maxquantizer\":40,\"doloopframes\":true,\"quality\":0.7}}";

        private static T WaitFor<T>(Func<T> value, Func<T, bool> done)
        {
            for (int i = 0; i < 100 && !done(value()); i++) Thread.Sleep(100);
            return value();
        }

        [Fact]
        public void SystemProxyStartsTheSessionOffersToTheViewerAndStopLeaves()
        {
            string token = "tok-" + Guid.NewGuid().ToString("N");
            var viewer = new Client("http://localhost:8443/gateway/sync", "evsazo", "teacher", "browser");
            var viewerChannel = viewer.Register(token).WaitForResult(10000)[0];
            string left = null;
            viewerChannel.OnRemoteClientLeave += info => left = info.DeviceId;

            var props = (java.util.HashMap)JsonTools.get().StrToObj(Props.Replace("TOKEN", token), ikvm.@internal.ClassLiteral<java.util.HashMap>.Value);
            // the service hands the session to the System proxy, which starts it
            RemoteViewManagerWindows.Instance.startLiveSwitchStream(new WSDevicePayloadStartRemoteView("S1", 0, null, props));
            var payload = (WSDevicePayloadStartRemoteView)JsonTools.get().StrToObj(proxy.Next("StartStreamLiveSwitch"), ikvm.@internal.ClassLiteral<WSDevicePayloadStartRemoteView>.Value);
            RemoteViewManagerWindows.Instance.handleLiveSwitch(payload);

            var connection = WaitFor(() => LiveSwitchManager.Instance.remoteMediaMaps.Values.FirstOrDefault(),
                c => c != null && c.State == ConnectionState.Connected);
            Assert.Equal(ConnectionState.Connected, connection.State);
            Assert.Equal(viewer.Id, ((PeerConnection)connection).RemoteClientInfo.Id);
            // the session's ICE servers only, relay forced
            Assert.True(connection.DisableAutomaticIceServers);
            Assert.Equal(IceGatherPolicy.Relay, connection.IceGatherPolicy);
            Assert.Equal(new[] { "stun:stun.test:3478|", "turn:turn.test:3478|u1" }, connection.IceServers.Select(s => s.Url + "|" + s.Username));
            // the session's encoder tuning reached the VP8 encoder
            var media = (ScreenShareLocalMedia)connection.VideoStream.LocalMedia;
            var vp8 = (FM.LiveSwitch.Vp8.Encoder)media.Vp8Encoder;
            Assert.Equal(FM.LiveSwitch.Vpx.KeyframeMode.Fixed, vp8.CodecConfig.KeyframeMode);
            Assert.Equal(new[] { 30, 60, 4, 40 }, new[] { vp8.CodecConfig.KeyframeMinDistance, vp8.CodecConfig.KeyframeMaxDistance, vp8.CodecConfig.MinQuantizer, vp8.CodecConfig.MaxQuantizer });
            Assert.Equal(0.7, vp8.Quality, 3);
            Assert.Equal(800, media.VideoEncodings[0].Bitrate);
            Assert.Equal(12, media.VideoEncodings[0].FrameRate);

            RemoteViewManagerWindows.Instance.stopLiveSwitch();
            proxy.Next("StopStream");
            Assert.Equal("dev-1", WaitFor(() => left, l => l != null));
            Assert.Empty(WaitFor(() => LiveSwitchManager.Instance.remoteMediaMaps, m => m.Count == 0));
            Assert.Equal(ConnectionState.Closed, connection.State);
            Assert.Equal(LocalMediaState.Destroyed, WaitFor(() => media.State, s => s == LocalMediaState.Destroyed));
            viewer.Unregister().WaitForResult(10000);
        }
    }
}
