using System;
using System.Drawing;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.valrerel.kiosk.commons.entities.policies;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc.ResponseObjects;
using log4net;
using WcfIpcLib.Client;

namespace Evsazo.Agent.BL.UI
{
    /// <summary>
    /// Asks the user for the account name and password and has the agent reset the device's auth
    /// token with them (IUserProxyServiceContract.ResetAuthToken). The form closes when the agent
    /// answers "ok"; any other answer is shown and the user may try again.
    /// </summary>
    public class FormManualAuthentication : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FormManualAuthentication));

        public const string SERVER_ENDPOINT = "net.pipe://localhost/ServerEvsazo";

        private TextBox textBoxUsername;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;
        private Label labelStatus;

        public FormManualAuthentication()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Text = "Reset authentication token";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(320, 170);

            var labelUsername = new Label { Text = "User name", Location = new Point(12, 15), AutoSize = true };
            textBoxUsername = new TextBox { Location = new Point(100, 12), Width = 205 };
            var labelPassword = new Label { Text = "Password", Location = new Point(12, 49), AutoSize = true };
            textBoxPassword = new TextBox { Location = new Point(100, 46), Width = 205, UseSystemPasswordChar = true };
            labelStatus = new Label { Location = new Point(12, 80), Size = new Size(293, 40) };
            buttonOk = new Button { Text = "OK", Location = new Point(149, 130), Width = 75 };
            buttonCancel = new Button { Text = "Cancel", Location = new Point(230, 130), Width = 75, DialogResult = DialogResult.Cancel };

            buttonOk.Click += OnOkClick;
            buttonCancel.Click += (sender, args) => Close();
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            Controls.AddRange(new Control[] { labelUsername, textBoxUsername, labelPassword, textBoxPassword, labelStatus, buttonOk, buttonCancel });
        }

        private async void OnOkClick(object sender, EventArgs e)
        {
            string username = textBoxUsername.Text.Trim();
            string password = textBoxPassword.Text;
            if (username.Length == 0 || password.Length == 0)
            {
                labelStatus.Text = "Please enter the user name and the password.";
                return;
            }

            buttonOk.Enabled = false;
            labelStatus.Text = "Resetting the token...";
            UserProxyResetAuthTokenResponse response;
            try
            {
                response = await Task.Run(() => ResetAuthToken(username, password));
            }
            catch (Exception ex)
            {
                log.Error("ResetAuthToken", ex);
                response = new UserProxyResetAuthTokenResponse { Result = "error", Message = ex.Message };
            }
            if (IsDisposed) return;
            buttonOk.Enabled = true;

            if (response != null && response.Result == "ok")
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            labelStatus.Text = response?.Message ?? "The token was not reset.";
        }

        /// <summary>
        /// Connects to the agent's user-proxy server under its own connection name, asks for the
        /// reset and drops the connection again.
        /// </summary>
        public static UserProxyResetAuthTokenResponse ResetAuthToken(string username, string password)
        {
            var client = new WcfIpcClient<IUserProxyServiceContract>(new NoActionCallback(), SERVER_ENDPOINT,
                "ManualAuthentication_" + Environment.UserName, null, "", "");
            try
            {
                client.Start(10 * 1000);
                return client.ClientToServerChannel.ResetAuthToken(username, password);
            }
            finally
            {
                (client.ClientToServerChannel as ICommunicationObject)?.Abort();
            }
        }

        /// <summary>
        /// This connection only asks; the calls the agent makes to the user proxies are not for it.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false)]
        private class NoActionCallback : IUserProxyCallback
        {
            public void PolicyStopped() { }
            public void PolicyChanged(Policy policy) { }
            public void ActionRequired(object message) { }
            public void TouchHandeler(string message) { }
            public void StartStream(string json) { }
            public void StartStreamLiveSwitch(string json) { }
            public void StopStream() { }
            public void ShowCmsWeb(string url) { }
            public void CloseCmsWeb() { }
        }
    }
}
