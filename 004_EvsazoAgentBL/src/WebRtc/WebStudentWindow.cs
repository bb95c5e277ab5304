using CefSharp;
using CefSharp.WinForms;
using java.util;
using log4net;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using valrerel.common.windows;

namespace Evsazo.Agent.BL.WebRtc
{
    public abstract class WebStudentWindow : FormPreserveLocation
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WebStudentWindow));
        private static readonly object pendingMessagesLock = new object();

        protected ConfigManagerWindows ConfigManagerWindows;
        protected ChromiumWebBrowser ChromiumWebBrowser;
        private Map teacherInfo;

        public abstract void postMessage(string messageJson);
        public abstract void sendMessageToAllRooms(string messageJson);

        private string _url = "";
        public string Url
        {
            get
            {
                if (string.IsNullOrEmpty(_url))
                    return getDefualtUrl();
                else
                    return _url;
            }
            set
            {
                _url = value;
                if (ChromiumWebBrowser != null)
                    if (ChromiumWebBrowser.IsBrowserInitialized)
                        ChromiumWebBrowser.Load(_url);
            }

        }
        private BlockingCollection<string> pandingMessages = new BlockingCollection<string>();

        public WebStudentWindow(ConfigManagerWindows configManagerWindows, string url = "")
        {
            this.ConfigManagerWindows = configManagerWindows;

            var cachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), OEM.GetProduct(), "CefSharp","Cache");
            var settings = new CefSettings
            {
                PersistUserPreferences = true,
                CachePath = cachePath,
            };
            settings.CefCommandLineArgs.Add("enable-media-stream", "1");
            settings.CefCommandLineArgs.Add("disable-gpu", "1");
            settings.CefCommandLineArgs.Add("disable-gpu-compositing", "1");
            settings.CefCommandLineArgs.Add("disable-gpu-vsync", "1");
            settings.CefCommandLineArgs.Add("use-gl", "angle");
            settings.CefCommandLineArgs.Add("use-angle", "swiftshader");
            settings.CefCommandLineArgs.Add("enable-unsafe-swiftshader", "1");
            settings.CefCommandLineArgs.Add("in-process-gpu", "1");
            settings.LogFile = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + "\\Evsazo\\cef.log";
            settings.LogSeverity = LogSeverity.Error;

            if (!Cef.IsInitialized)
                Cef.Initialize(settings);
        }

        protected string getDefualtUrl()
        {
            if (ConfigManagerWindows != null)
                return ConfigManagerWindows.getBaseUri().Replace("/rest/", "/static/student/index.html");
            else return string.Empty;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ChromiumWebBrowser = new ChromiumWebBrowser(Url + "?op=firstLogin");
            ChromiumWebBrowser.LoadError += ChromiumWebBrowser_LoadError;
            ChromiumWebBrowser.LoadingStateChanged += ChromiumWebBrowser_LoadingStateChanged;
            ChromiumWebBrowser.RegisterJsObject("nativeIpc", this);
            ChromiumWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(ChromiumWebBrowser);
        }

        private void ChromiumWebBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {

        }

        private void ChromiumWebBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {

            log.Error(e.ErrorCode);
        }
        private readonly ManualResetEventSlim _nativeIpcReadyAutoResetEvent = new ManualResetEventSlim(false);

        private void sendAllMessagesToWeb()
        { 
            string message;
            while (pandingMessages.TryTake(out message))
            {
                _sendMessageToWeb(message);
            }

        }
        public void sendMessageToWeb(string message, bool forWebStudentWindow)
        {
            try
            {
                if (forWebStudentWindow && (!string.Equals(message, "stop", StringComparison.OrdinalIgnoreCase)))
                {
                    java.util.HashMap messageMap = (java.util.HashMap)com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(message, new java.util.HashMap().getClass());
                    if (messageMap.containsKey("teacherInfo"))
                    {
                        // iOS teacher sends: {"teacherInfo": {...}, "operator": "sendTeacherInfo", "isCMS": true}
                        teacherInfo = (Map)messageMap.get("teacherInfo");
                        return;
                    }
                    else if (Object.Equals(messageMap.get("command"), "teacher_info"))
                    {
                        teacherInfo = messageMap;
                        return;
                    }
                }
            }
            catch (Exception e) { log.Error("", e); }

            if (ChromiumWebBrowser != null && ChromiumWebBrowser.IsBrowserInitialized)
            {
                if (pandingMessages.Count > 0)
                {
                    pandingMessages.Add(message);
                    sendAllMessagesToWeb();
                }
                else
                    _sendMessageToWeb(message);

            }
            else
                pandingMessages.Add(message);
        }


        public void _sendMessageToWeb(string message)
        {
            try
            {
                if (!_nativeIpcReadyAutoResetEvent.IsSet)
                    if (!_nativeIpcReadyAutoResetEvent.Wait(10000))
                    {
                        log.Debug("Didn't recieve nativeIpc \"connected\" from web after 10 seconds; continue esuming that it ready.");
                        _nativeIpcReadyAutoResetEvent.Set();
                    }
            }
            catch (Exception e)
            {
                log.Error("", e);
                _nativeIpcReadyAutoResetEvent.Set();
            }
            if (!Monitor.TryEnter(pendingMessagesLock, TimeSpan.FromSeconds(1)))
            {
                throw new TimeoutException();
            }
            try { ChromiumWebBrowser.ExecuteScriptAsync("nativeRequest", message); }
            finally { Monitor.Exit(pendingMessagesLock); }
        }

        protected virtual void handleMessage(string messageJson)
        {
            java.util.HashMap messageMap = (java.util.HashMap)com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(messageJson, new java.util.HashMap().getClass());

            if (messageMap.containsKey("nativeipc_connected"))
            {
                if (messageMap.get("nativeipc_connected").ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    ChromiumWebBrowser.ExecuteScriptAsync("setNativeClientType", "windows");
                    _nativeIpcReadyAutoResetEvent.Set();
                    sendAllMessagesToWeb();
                }
                return;
            }
            else if (Object.Equals(messageMap.get("command"), "getDeviceDetails"))
            {
                Map deviceDetails = new java.util.HashMap();
                deviceDetails.put("command", "deviceDetails");
                deviceDetails.put("deviceID", this.ConfigManagerWindows.getID());
                deviceDetails.put("serverRestBaseAddress", this.ConfigManagerWindows.getBaseUri());
                string name = this.ConfigManagerWindows.getString("profile_name", string.Empty);
                deviceDetails.put("name", name);
                string deviceDetailsMessage = com.evsazo.agent.commons.tools.JsonTools.get().ObjToString(deviceDetails);
                sendMessageToWeb(deviceDetailsMessage, true);
                return;
            }
            else if (Object.Equals(messageMap.get("command"), "getTeacherDetails"))
            {
                String callWithResponseID = (String)messageMap.get("callWithResponseID");
                Map teacherDetails = new java.util.HashMap();
                teacherDetails.put("callWithResponseID", callWithResponseID);
                teacherDetails.put("teacher_info", teacherInfo);
                string teacherDetailsMessage = com.evsazo.agent.commons.tools.JsonTools.get().ObjToString(teacherDetails);
                sendMessageToWeb(teacherDetailsMessage, true);
                return;
            }
            else
            if (messageMap.containsKey("dataToServer"))
            {
                new Action(() =>
                {
                    string dataToServer = com.evsazo.agent.commons.tools.JsonTools.get().ObjToString(messageMap.get("dataToServer"));
                    sendMessageToAllRooms(dataToServer);

                }).BeginInvoke(null, null);
                return;
            }

            new Action(() =>
            {
                sendMessageToAllRooms(messageJson);

            }).BeginInvoke(null, null);
        }

        public override string GetConfigFilePath()
        {
            string openEvsazoFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return string.Format("{0}\\Evsazo\\{1}.config", openEvsazoFolderPath, AppDomain.CurrentDomain.FriendlyName);
        }
    }
}
