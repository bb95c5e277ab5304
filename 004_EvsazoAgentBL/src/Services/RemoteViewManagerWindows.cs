/*
 * Runs remote viewing on Windows for the service. Stream and LiveSwitch start requests are turned
 * into JSON and sent over WCF IPC to the "System" user-proxy client. _startStream is the step that
 * builds a GStreamer pipeline command from configuration and screen bounds and launches the
 * bundled streamer executable in this process. Touch input is scaled from the sender's frame size
 * to the active monitor and injected on a new STA thread. If no user proxy takes a LiveSwitch
 * start, the payload is kept in _pendingLiveSwitchPayload, LiveSwitch starts in this process, and
 * OnUserProxyConnected later sends the payload to the proxy.
 */
#region

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evsazo.Agent.BL.LiveSwitch;
using Evsazo.Agent.BL.Schedule;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using com.evsazo.agent.commons.model;
using Evsazo.Agent.BL;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.tools;
using com.evsazo.agent.commons.ws;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using com.evsazo.entities.usctv;
using com.evsazo.entities.ws;
using Evsazo.Agent.BL.DotNet;
using log4net;
using log4net.Util;
using valrerel.common;
using valrerel.common.windows.ScreenTools;
using valrerel.common.windows.Tools;
using Evsazo.Agent.BL.ws;
using Evsazo.Agent.BL.UserProxy;
using FM.LiveSwitch;
using System.Collections.Specialized;

#pragma warning disable 162

#endregion

namespace Evsazo.Agent.BL.Services
{
    /// <summary>
    /// Singleton created on the first Instance read. It keeps the last start command and monitor
    /// index so a mouse-wheel action can restart capture on another monitor.
    /// </summary>
    public class RemoteViewManagerWindows : RemoteViewManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RemoteViewManagerWindows));
        private static RemoteViewManagerWindows instance;
        /// <summary>
        /// The last command given to _startStream. changeMonitor reuses its host, session and port,
        /// so it is null until _startStream has run once.
        /// </summary>
        private UsctvCommandStartSession runningUsctvCommandStartSession;
        /// <summary>
        /// Index into Screen.AllScreens that handleTouch uses to map coordinates. _startStream sets
        /// it, and it is 0 before that.
        /// </summary>
        private int activeMonitor;
        /// <summary>
        /// JSON of a LiveSwitch start that no user proxy has received yet. It is written by the
        /// start and stop paths and read by OnUserProxyConnected, possibly on other threads, so it
        /// is volatile and every reader sees the latest write.
        /// </summary>
        private volatile string _pendingLiveSwitchPayload;

        private RemoteViewManagerWindows()
        {
        }

        public static RemoteViewManagerWindows Instance
        {
            get
            {
                if (instance == null) instance = new RemoteViewManagerWindows();
                return instance;
            }
            set { instance = value; }
        }

        protected override void onPreStream()
        {
        }

        /// <summary>
        /// The base stop runs first. Killing the streamer and stopping LiveSwitch each have their
        /// own try, so a failure in one still lets the other run.
        /// </summary>
        public override void stop()
        {
            base.stop();

            try
            {
                stopStreamer();
            }
            catch (Exception e)
            {
                log.Error("failed to stop gstreamer", e);
            }

            try
            {
                Instance.stopLiveSwitch();
            }
            catch (Exception e)
            {
                log.Error("failed to stop Liveswitch", e);
            }
        }

        private static void stopStreamer()
        {
            // Matching is by process name only, so every process with that name on the machine is
            // killed, not just ones this instance launched.
            foreach (var process in Process.GetProcessesByName("EvsazoStreamer")) process.Kill();
        }

        /// <summary>
        /// The raw message is not handled here. It goes to the System proxy's TouchHandeler. If no
        /// callback is registered, the resulting exception is logged and the message is dropped.
        /// </summary>
        public override void handleWSMsg(string message, WSConnectionSession connectionSession)
        {
            try
            {
                UserProxyWcfIpcServerManager.Instance.GetClientCallback("System")
                    .TouchHandeler(message);
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }
        }

        protected override void wakeIfIdle()
        {
        }

        /// <summary>
        /// A remote op forwarded by the service (TouchHandeler), replayed in this session's process.
        /// </summary>
        public void handleTouchMessage(string message)
        {
            // The base handler gets a null connection session, so it has no connection to reply on
            // for a replayed op.
            base.handleWSMsg(message, null);
        }

        protected override void handleTouch(int action, int x, int y, int sender_width, int sender_height,
            string more)
        {
            // The extra string is dropped; only the coordinates and sender size are used.
            handleTouch(action, x, y, sender_width, sender_height);
        }

        protected void handleTouch(int action, int x, int y, int sender_width, int sender_height)
        {
            // For a mouse-wheel action, x is used as the new monitor index. changeMonitor restarts
            // capture there through _startStream, which also sets activeMonitor, so the lookup
            // below already uses the new monitor.
            if (action == (int)ActionMask.MouseWheel)
                changeMonitor(action, x);
            
            // activeMonitor must be a valid index into AllScreens, otherwise this throws.
            var screen = Screen.AllScreens[activeMonitor];

            // Example: a 1920-wide monitor and a 1440-wide sender frame give rw = 1.3333, so
            // sender x = 720 maps to screen pixel 960. The division is float, so a zero sender
            // size gives infinity, not an exception.
            var rw = (float)screen.Bounds.Width / (float)sender_width;
            var rh = (float)screen.Bounds.Height / (float)sender_height;
            // Each touch event gets its own STA thread. The thread is switched to the active
            // desktop before injecting, so input reaches whichever desktop currently takes input.
            // The screen bounds are captured in the closure.
            var threadToStartWork = new Thread(() =>
            {
                DesktopNativeApi.SwitchThreadToActiveDesktop();
                TouchHandler.handleTouch(action, x, y, rw, rh, screen.Bounds.X, screen.Bounds.Y);
            });
            threadToStartWork.SetApartmentState(ApartmentState.STA);
            threadToStartWork.Start();
        }

        public void startLiveSwitchStream(WSDevicePayloadStartRemoteView wsDevicePayloadStartRemoteView)
        {
            try
            {
                log.Debug($"startLiveSwitchStream received; Sending to userproxy");
                string payload = JsonTools.get().ObjToString(wsDevicePayloadStartRemoteView);

                bool sent = false;
                // The IPC call has its own try so a dead or stale proxy falls through to the local
                // start instead of aborting the request.
                try
                {
                    var callback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("System");
                    if (callback != null)
                    {
                        callback.StartStreamLiveSwitch(payload);
                        sent = true;
                        log.Debug($"startLiveSwitchStream sent to UserProxy successfully");
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"UserProxy IPC call failed (stale proxy?): {ex.Message}");
                }

                // With no proxy reached, the payload is kept so OnUserProxyConnected can hand it
                // over later, and LiveSwitch is started in this process meanwhile.
                if (!sent)
                {
                    log.Info($"No UserProxy available, starting LiveSwitch directly from service");
                    _pendingLiveSwitchPayload = payload;
                    handleLiveSwitch(wsDevicePayloadStartRemoteView);
                }
                else
                {
                    // A successful send clears any older pending payload, so a later proxy
                    // connection won't replay a stale start.
                    _pendingLiveSwitchPayload = null;
                }
            }
            catch (java.lang.Exception e)
            {
                log.Error(e);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public void OnUserProxyConnected()
        {
            // The volatile field is read once into a local so the null check and the send use the
            // same value even if it changes meanwhile.
            var pending = _pendingLiveSwitchPayload;
            if (pending != null)
            {
                log.Info($"UserProxy connected, replaying pending LiveSwitch payload");
                try
                {
                    var callback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("System");
                    if (callback != null)
                    {
                        callback.StartStreamLiveSwitch(pending);
                        // The payload is cleared only after a successful send. A missing callback
                        // or a throw keeps it for the next connection.
                        _pendingLiveSwitchPayload = null;
                    }
                    else
                    {
                        log.Warn($"UserProxy callback not ready yet, keeping payload for next attempt");
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"Failed to replay pending LiveSwitch payload, keeping for retry: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Wraps the host, session and port into a start command and hands it to the overload that
        /// forwards it to the proxy.
        /// </summary>
        public override void startStream(string host, string session, java.lang.Integer port)
        {
            UsctvCommandStartSession usctvCommandStartSession = new UsctvCommandStartSession();
            usctvCommandStartSession.setJanusHost(host);
            usctvCommandStartSession.setPort(port);
            usctvCommandStartSession.setSession(session);

            startStream(usctvCommandStartSession, session, port);
        }

        /// <summary>
        /// The action argument is unused. This needs runningUsctvCommandStartSession to be set, so
        /// _startStream must already have run at least once.
        /// </summary>
        private void changeMonitor(int action, int monitor)
        {
            // Every running EvsazoStreamer process is killed before the restart, so two
            // pipelines never stream at once.
            stopStreamer();
            _startStream(runningUsctvCommandStartSession, runningUsctvCommandStartSession.getSession(),
                runningUsctvCommandStartSession.getPort(), monitor);
        }

        /// <summary>
        /// Unlike the LiveSwitch path, there is no local fallback. With no System callback, only an
        /// error is logged and no stream starts.
        /// </summary>
        protected override void startStream(UsctvCommandStartSession usctvCommandStartSession, string session,
            java.lang.Integer port)
        {
            try
            {
                log.Debug($"startStream received; Sending to userproxy");

                string payload = JsonTools.get().ObjToString(usctvCommandStartSession);

                var callback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("System");
                if (callback != null)
                {
                    callback.StartStream(payload);
                }
                else
                {
                    log.Error("Failed to find the \"System\" UserProxy");
                }
            }
            catch (java.lang.Exception e)
            {
                log.Error(e);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Records the command and monitor, picks the monitor bounds, and fills placeholders in a
        /// pipeline command. It then launches the streamer with its own GStreamer environment. It
        /// does not stop a running streamer; changeMonitor does that first.
        /// </summary>
        public void _startStream(UsctvCommandStartSession usctvCommandStartSession, string session, java.lang.Integer port,
            int active_monitor = 0)
        {
            runningUsctvCommandStartSession = usctvCommandStartSession;
            activeMonitor = active_monitor;
            
            var fileName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            System.Drawing.Rectangle screen = new System.Drawing.Rectangle();
            // When alt_screen_resolution is set, monitor bounds come from ScreenWmi instead of
            // Windows Forms Screen. Both are indexed by active_monitor.
            if (ConfigManagerWindows.Instance.getBoolean("alt_screen_resolution", false))
            {
                log.Debug($"b4 ScreenWmi.AllScreens[active_monitor]");
                ScreenWmi activeScreen = ScreenWmi.AllScreens[active_monitor];
                log.DebugFormat("activeScreen= {0},{1}", activeScreen.Bounds.Width, activeScreen.Bounds.Height);
                screen = activeScreen.Bounds;
            }
            else
            {
                screen = Screen.AllScreens[active_monitor].Bounds;
            }

            string screenCaptureSrc = ConfigManagerWindows.Instance.getString("screen_capture_src",
                "gdiscreencapsrc monitor=(MONITOR) cursor=true");
            string streamerCommand = ConfigManagerWindows.Instance.getString("stream_command", "");
            try
            {
                // An empty stream_command falls back to the built-in pipeline. A command set in
                // configuration has to use the same placeholders to get values filled in.
                if (string.IsNullOrEmpty(streamerCommand))
                {
                    log.Debug("Get args from code");
                    streamerCommand =
                        "\"(SCREEN_CAPTURE_SRC) name=screencapsrc ! queue ! video/x-raw,width=(BASE_WIDTH),height=(BASE_HEIGHT) ! videoscale !  video/x-raw,width=(DEST_WIDTH),height=(DEST_HEIGHT) ! videorate max-rate=5 ! videoconvert ! queue   !  vp8enc deadline=1 target-bitrate=204800 end-usage=1 max-quantizer=35 min-quantizer=15  undershoot=95 buffer-size=1500 buffer-initial-size=1000   buffer-optimal-size=1250 ! webmmux streamable=true  ! souphttpclientsink  name=thesoup location=(JANUS_HOST)/stream/(SESSIONID)?type=rtp-udp&udp-clients=127.0.0.1:(PORT)\"";
                }
                else
                {
                    log.Debug("Get args from config file");
                }
            }
            catch (Exception ex) { log.Error("", ex); }
            // The capture source is inserted first because its default text contains (MONITOR),
            // which is only replaced a few lines further down.
            streamerCommand = streamerCommand.Replace("(SCREEN_CAPTURE_SRC)", screenCaptureSrc);
            streamerCommand = streamerCommand.Replace("(BASE_HEIGHT)", screen.Height.ToString());
            streamerCommand = streamerCommand.Replace("(BASE_WIDTH)", screen.Width.ToString());
            streamerCommand = streamerCommand.Replace("(MONITOR)", active_monitor.ToString());

            // The destination size is the screen size times scale, truncated and then made even,
            // which 4:2:0 video formats require. Example: 1366x768 with scale 0.5 gives 683x384,
            // and the odd 683 becomes 682.
            var scale = ConfigManagerWindows.Instance.getFloat("scale", 0.75f);
            var dest_x = (int)(screen.Width * scale);
            var dest_y = (int)(screen.Height * scale);
            if(dest_x % 2 != 0) dest_x -= 1;
            if(dest_y % 2 != 0) dest_y -= 1;
            streamerCommand = streamerCommand.Replace("(DEST_HEIGHT)", dest_y.ToString());
            streamerCommand = streamerCommand.Replace("(DEST_WIDTH)", dest_x.ToString());
            
            streamerCommand = streamerCommand.Replace("(PORT)", port.ToString());
            streamerCommand = streamerCommand.Replace("(SESSIONID)", session);
            streamerCommand = streamerCommand.Replace("(JANUS_HOST)", usctvCommandStartSession.getJanusHost());

            // The folder is taken from this assembly's location. GetGstProcessStartInfo uses the
            // entry assembly instead.
            string binFolder = Path.GetDirectoryName(GetType().Assembly.Location);

            string process = string.Format("{0}\\videostreamer\\bin\\{1}", binFolder, "EvsazoStreamer");

            string args = streamerCommand;

            log.Debug("Process: " + process);
            log.Debug("Args: " + args);

            // UseShellExecute must be false for output redirection and for the environment
            // variables set below to reach the child.
            ProcessStartInfo start = new ProcessStartInfo(process, args);

            start.WindowStyle = ProcessWindowStyle.Minimized;
            start.RedirectStandardError = true;
            start.RedirectStandardOutput = true;
            start.UseShellExecute = false;
            start.CreateNoWindow = true;
            string gstDebug = ConfigManagerWindows.Instance.getString("GST_DEBUG", "3");
            string gstMsgDebug = ConfigManagerWindows.Instance.getString("G_MESSAGES_DEBUG", "");
            // This dictionary starts as a copy of the current environment. Entries set here affect
            // only the launched streamer.
            StringDictionary strDic = start.EnvironmentVariables;

            strDic["GSTREAMER_ROOT"] = string.Format("{0}\\videostreamer", binFolder);
            strDic["GST_PLUGIN_PATH"] = string.Format("{0}\\videostreamer\\lib\\gstreamer-1.0", binFolder);
            strDic["GST_DEBUG"] = gstDebug;

            // GStreamer's debug log goes to a file named after the streamer under ALLUSERSPROFILE
            // in a folder named by OEM.GetProduct().
            strDic["GST_DEBUG_FILE"] = string.Format("{0}\\{1}\\{2}.log", Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), valrerel.common.windows.OEM.GetProduct(), "EvsazoStreamer");

            if (!String.IsNullOrEmpty(gstMsgDebug))
            {
                strDic["G_MESSAGES_DEBUG"] = gstMsgDebug;
            }

            // Turns off reuse of the plugin-scanner helper and keeps the plugin registry cache in
            // the bundled videostreamer folder.
            strDic["GST_REGISTRY_REUSE_PLUGIN_SCANNER"] = "no";
            strDic["GST_REGISTRY_1_0"] = string.Format("{0}\\videostreamer\\registry", binFolder);

            // The returned Process is not kept. The streamer is later found only by name in
            // stopStreamer.
            Process.Start(start);
        }

        /// <summary>
        /// Builds the same GStreamer environment as _startStream but only returns the start info,
        /// without launching. It uses the entry assembly's folder and the .exe name, sets no
        /// GST_DEBUG_FILE, and falls back to "3" and empty when reading configuration throws.
        /// </summary>
        public static ProcessStartInfo GetGstProcessStartInfo(string args)
        {
            var binFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string process = string.Format("{0}\\videostreamer\\bin\\{1}", binFolder, "EvsazoStreamer.exe");
          
            log.Debug("Process: " + process);
            log.Debug("Args: " + args);

            ProcessStartInfo start = new ProcessStartInfo(process, args)
            {
                WindowStyle = ProcessWindowStyle.Minimized,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            string gstDebug = "3";
            string gstMsgDebug = "";
            try
            {
                gstDebug = ConfigManagerWindows.Instance.getString("GST_DEBUG", "3");
            }
            catch (Exception ex)
            {
            }
            try
            {
                gstMsgDebug = ConfigManagerWindows.Instance.getString("G_MESSAGES_DEBUG", "");
            }
            catch (Exception ex)
            {
            }
            
            StringDictionary strDic = start.EnvironmentVariables;

            strDic["GSTREAMER_ROOT"] = string.Format("{0}\\videostreamer", binFolder);
            strDic["GST_PLUGIN_PATH"] = string.Format("{0}\\videostreamer\\lib\\gstreamer-1.0", binFolder);
            strDic["GST_DEBUG"] = gstDebug;

            if (!String.IsNullOrEmpty(gstMsgDebug))
            {
                strDic["G_MESSAGES_DEBUG"] = gstMsgDebug;
            }
            
            strDic["GST_REGISTRY_REUSE_PLUGIN_SCANNER"] = "no";
            strDic["GST_REGISTRY_1_0"] = string.Format("{0}\\videostreamer\\registry", binFolder);

            return start;
        }

        public void handleLiveSwitch(WSDevicePayloadStartRemoteView wsDevicePayloadStartRemoteView)
        {
            // Session props are set before stopping so the start that follows picks them up.
            LiveSwitchManager.Instance.currentSessionProps = wsDevicePayloadStartRemoteView.getProps();

            // Start waits until the stop future settles, on success or failure, so a new session
            // never begins while the old one is stopping. With no future, start runs at once.
            var future = LiveSwitchManager.Instance.stop();
            if (future != null)
            {
                future.Then(o => { LiveSwitchManager.Instance.start(); })
                    .Fail(exception =>
                    {
                        log.Error("failed to stop liveswitch before start", exception);
                        LiveSwitchManager.Instance.start();
                    });
            }
            else
            {
                LiveSwitchManager.Instance.start();
            }

        }

        public void stopLiveSwitch()
        {
            // The pending payload is cleared first, so a proxy connecting after the stop won't
            // restart a session that was just ended.
            _pendingLiveSwitchPayload = null;
            LiveSwitchManager.Instance.stop();

            try
            {
                var callback = UserProxyWcfIpcServerManager.Instance.GetClientCallback("System");
                callback?.StopStream();
            }
            catch (java.lang.Exception e)
            {
                log.Error(e);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        /// <summary>
        /// Sends a command result with data going_to_background = true to each open WebSocket
        /// session. A failed send to one session is logged and does not stop the others.
        /// </summary>
        public void OnDesktopSessionChanged(String reason)
        {
            log.InfoFormat("Desktop session changed ({0}), notifying browser to reconnect", reason);
            try
            {
                var wsHandler = WinWSConnectionsHandler.Instance;
                if (wsHandler != null && wsHandler.sessions != null)
                {
                    var iter = wsHandler.sessions.values().iterator();
                    while (iter.hasNext())
                    {
                        // Entries that are not WSConnectionSession become null and are skipped.
                        var session = iter.next() as WSConnectionSession;
                        if (session != null)
                        {
                            try
                            {
                                var result = new WSDevicePayloadCommandResult();
                                result.setData(new java.util.HashMap());
                                ((java.util.HashMap)result.getData()).put("going_to_background", java.lang.Boolean.TRUE);
                                session.send(result);
                                log.Info("Sent going_to_background to browser session");
                            }
                            catch (Exception ex)
                            {
                                log.Warn("Failed to send going_to_background to session", ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to notify browser of session change", ex);
            }
        }

        protected override bool isInteractive()
        {
            return true;
        }
    }
}
