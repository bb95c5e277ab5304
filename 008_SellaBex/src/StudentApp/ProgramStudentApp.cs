using System;
using System.ServiceModel;
using System.Windows.Forms;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.WebRtc;
using Evsazo.Agent.BL.WebRtc.WebRtcWcf;
using log4net;
using WcfIpcLib.Client;

namespace SellaBex.StudentApp
{
    /// <summary>
    /// The student app: the classroom web page (the server's static student page) in a window,
    /// joined to the agent's WebRTC IPC server: what the agent sends goes to the page, what the page
    /// sends to the rooms goes to the agent.
    /// </summary>
    static class ProgramStudentApp
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProgramStudentApp));

        public static void Run()
        {
            ConfigManagerWindows.Instance.init("config");
            var window = new StudentWindow(ConfigManagerWindows.Instance);
            window.Client = new WcfIpcClient<IWebRTCServiceContract>(new StudentWebRtcCallback(window),
                WebRTCWcfIpcServerManager.URL, Environment.UserName, null, "", "");
            window.Client.Error += ex => log.Error("WebRTC IPC", ex);
            window.Client.StartAsync();
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
                (window.Client.ClientToServerChannel as ICommunicationObject)?.Abort();
            Application.Run(window);
        }

        internal class StudentWindow : WebStudentWindow
        {
            public WcfIpcClient<IWebRTCServiceContract> Client;

            public StudentWindow(ConfigManagerWindows configManagerWindows) : base(configManagerWindows)
            {
                Text = valrerel.common.windows.OEM.GetProduct();
                Size = new System.Drawing.Size(1024, 700);
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                ChromiumWebBrowser.Dock = DockStyle.Fill;
                Controls.Add(ChromiumWebBrowser);
            }

            /// <summary>
            /// Called by the page (the "nativeIpc" object).
            /// </summary>
            public override void postMessage(string messageJson)
            {
                handleMessage(messageJson);
            }

            public override void sendMessageToAllRooms(string messageJson)
            {
                if (Client == null || !Client.IsConnected())
                {
                    log.Warn("not connected to the agent; message dropped");
                    return;
                }
                Client.ClientToServerChannel.sendMessageToAllRooms(messageJson);
            }
        }

        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        internal class StudentWebRtcCallback : IWebRTCCallback
        {
            private readonly StudentWindow window;

            public StudentWebRtcCallback(StudentWindow window)
            {
                this.window = window;
            }

            public void Dummy(string data)
            {
            }

            public void StopLock()
            {
            }

            public void SendToWeb(string data, bool forWebStudentWindow)
            {
                window.sendMessageToWeb(data, forWebStudentWindow);
            }

            public void Attention(bool enabled)
            {
                window.BeginInvoke(new Action(() =>
                {
                    window.TopMost = enabled;
                    if (enabled)
                    {
                        window.WindowState = FormWindowState.Maximized;
                        window.Activate();
                    }
                }));
            }

            public void StopAll()
            {
                window.BeginInvoke(new Action(window.Close));
            }
        }
    }
}
