/*
 * Runs a five-page step wizard that collects an organization tag, server address, client name,
 * tags and an optional new password, then saves them to the agent config and calls a resync to
 * register the device. The constructor loads stored preferences and binds every entry to a
 * read-only control on the review page, so the review shows the same values the commit handlers
 * check. Each page's commit handler blocks navigation by setting Cancel. The review commit calls
 * Register, and its result picks the image shown on the final status page. Location permission is
 * checked in the background on load and again on reaching the review page, and the resulting UI
 * work is sent back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AeroWizard;
using log4net;

using valrerel.common.windows;
using valrerel.common.windows.Controls;
using valrerel.common.windows.Extensions;
using valrerel.common.windows.Password;
using valrerel.common.windows.Translation;
using valrerel.common.Log;
using Evsazo.Agent.BL;
using Evsazo.Agent.BL.Location;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using Evsazo.Agent.Commons;
using SmartVideo.Server.UI;


namespace SellaBex
{
    public class FormAeroWizard : Form
    {
        /// <summary>
        /// The current password, given to PassWordTools.setPassword as the first argument next to
        /// the new password text.
        /// </summary>
        private string _password;
        private static readonly ILog log = LogManager.GetLogger(typeof(FormAeroWizard));

        private IContainer components;
        private StepWizardControl wizardControl;
        private WizardPage wizardPageConnectionInfo;
        private FlowLayoutPanel flowLayoutPanelConnectionInfo;
        private Label labelOrgTag;
        private WaterMarkTextBox waterMarkTextBoxOrgTag;
        private Label labelServerAddress;
        private WaterMarkTextBox waterMarkTextBoxServer;
        private WizardPage wizardPageTags;
        private FlowLayoutPanel flowLayoutPanelTags;
        private Label labelTags;
        private WaterMarkTextBox waterMarkTextBoxTags;
        private WizardPage wizardPagePassword;
        private FlowLayoutPanel flowLayoutPanelPassword;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelConfirmPassword;
        private TextBox textBoxPasswordConfirm;
        private WizardPage wizardPageReview;
        private TableLayoutPanel tableLayoutPanelReview;
        private TextBox textBoxSelectedPassword;
        private TextBox textBoxSelectedTags;
        private TextBox textBoxSelectedHost;
        private Label labelSelectedOrgTag;
        private Label labelHost;
        private Label labelSelectedTags;
        private TextBox textBoxSelectedOrgTag;
        // An empty, hidden WPF host in the designer layout. Mono has no WPF (WindowsFormsIntegration),
        // so a plain panel of the same place and size stands for it.
        private System.Windows.Forms.Panel elementHost;
        private CheckBox checkBoxChangePassword;
        private CheckBox checkBoxReviewChangePassword;
        private Label labelTagsInfo;
        private Label labelClientName;
        private WaterMarkTextBox waterMarkTextBoxClientName;
        private Label labelReviceClientName;
        private TextBox textBoxSelectedClientName;
        private CheckBox checkBoxWizardNameByPcName;
        /// <summary>
        /// Lives in row 6 of the review table and stays hidden until a location check on the review
        /// page reports no permission.
        /// </summary>
        private LinkLabel linkLabelLocationPermissionMissing;
        private CheckBox checkBoxWizardReviewNameByPcName;
        /// <summary>
        /// Finish page with back and cancel turned off; the review page's NextPage points here, and
        /// it is reached only when the review commit is not cancelled.
        /// </summary>
        private WizardPage wizardPageRegStatus;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Starts with the done image; the review commit switches it to the pending image when
        /// registration is pending.
        /// </summary>
        private PictureBox pictureBoxDone;
        private Label labelRegisterDone;

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public FormAeroWizard(string password = "")
        {
            InitializeComponent();
            wizardControl.TitleIcon = OEM.GetIcon(this.Icon);
            wizardPageConnectionInfo.Initialize += wizardPageConnectionInfo_Initialize;
            wizardPageTags.Initialize += wizardPageTags_Initialize;
            wizardPagePassword.Initialize += wizardPagePassword_Initialize;
            wizardPageReview.Initialize += wizardPageReview_Initialize;
            wizardPageConnectionInfo.Commit += wizardPageConnectionInfo_Commit;
            wizardPagePassword.Commit += wizardPagePassword_Commit;
            wizardPageReview.Commit += WizardPageReviewOnCommit;

            waterMarkTextBoxOrgTag.TextChanged += waterMarkText_TextChanged;
            waterMarkTextBoxServer.TextChanged += waterMarkText_TextChanged;
            textBoxPassword.TextChanged += TextBoxPasswordTextChanged;
            textBoxPasswordConfirm.TextChanged += TextBoxPasswordTextChanged;
            wizardControl.Finished += wizardControl1_Finished;
            wizardControl.Cancelling += wizardControl1_Cancelling;
            wizardControl.HandleCreated += wizardControl1_HandleCreated;

            // Preferences are loaded before the bindings are added, so each bound review control
            // starts from the stored value and not from designer placeholder text such as
            // "tags,tags2".
            InitFromPrefs();
            textBoxSelectedOrgTag.DataBindings.Clear();
            textBoxSelectedOrgTag.DataBindings.Add("Text", waterMarkTextBoxOrgTag, "Text");
            textBoxSelectedHost.DataBindings.Clear();
            textBoxSelectedHost.DataBindings.Add("Text", waterMarkTextBoxServer, "Text");
            textBoxSelectedClientName.DataBindings.Clear();
            textBoxSelectedClientName.DataBindings.Add("Text", waterMarkTextBoxClientName, "Text");
            // The review copy of the checkbox has AutoCheck off, so it only mirrors the wizard
            // page's checkbox.
            checkBoxWizardReviewNameByPcName.DataBindings.Add("Checked", checkBoxWizardNameByPcName, "Checked");
            // Inverted binding: Format and Parse both negate the value, so the client name box is
            // enabled only while naming by computer name is off (Checked true gives Enabled
            // false).
            var binding = new Binding("Enabled", checkBoxWizardNameByPcName, "Checked");
            binding.Parse += (sender, args) => { args.Value = !(bool)args.Value; };
            binding.Format += (sender, args) => { args.Value = !(bool)args.Value; };
            waterMarkTextBoxClientName.DataBindings.Add(binding);
            checkBoxWizardNameByPcName.CheckedChanged += CheckBoxWizardNameByPcNameOnCheckedChanged;
            // CheckedChanged was subscribed after InitFromPrefs set Checked, so the handler is
            // called once by hand. This overwrites the name loaded from prefs with the machine
            // name when the box is checked.
            CheckBoxWizardNameByPcNameOnCheckedChanged(null, null);
            textBoxSelectedTags.DataBindings.Clear();
            textBoxSelectedTags.DataBindings.Add("Text", waterMarkTextBoxTags, "Text");
            checkBoxReviewChangePassword.DataBindings.Clear();
            checkBoxReviewChangePassword.DataBindings.Add("Checked", checkBoxChangePassword, "Checked");
            textBoxSelectedPassword.DataBindings.Clear();
            textBoxSelectedPassword.DataBindings.Add("Text", textBoxPassword, "Text");
            // The chosen password appears on the review page only when the password change is
            // switched on.
            textBoxSelectedPassword.DataBindings.Add("Visible", checkBoxReviewChangePassword, "Checked");
            textBoxPassword.DataBindings.Clear();
            // Both password boxes can be edited only while the change-password checkbox is ticked.
            textBoxPassword.DataBindings.Add("Enabled", checkBoxChangePassword, "Checked");
            textBoxPasswordConfirm.DataBindings.Clear();
            textBoxPasswordConfirm.DataBindings.Add("Enabled", checkBoxChangePassword, "Checked");

            Password = password;

            // OnLoad later appends the product version to this translated title.
            wizardControl.Title = TranslationManager.Instance.Translate("evsazo_app_name");
            labelTagsInfo.Text = "Use \",\" (comma) between tags to add multiple tag entries";
            // Typed spaces become hyphens, so "my tag" becomes "my-tag". Setting Text moves the
            // caret to the start, so it is put back at the end. The nested TextChanged this causes
            // finds no space and stops.
            waterMarkTextBoxTags.TextChanged += delegate (object sender, EventArgs args)
                                                {
                                                    if (waterMarkTextBoxTags.Text.IndexOf(" ", StringComparison.Ordinal) > -1)
                                                    {
                                                        waterMarkTextBoxTags.Text = waterMarkTextBoxTags.Text.Replace(" ", "-");
                                                        waterMarkTextBoxTags.SelectionStart = waterMarkTextBoxTags.Text.Length;
                                                        waterMarkTextBoxTags.SelectionLength = 0;
                                                    }
                                                };
        }

        /// <summary>
        /// Runs when the review page is committed. Cancel keeps the wizard on the review page, so
        /// the status page is reached only after a successful or pending registration.
        /// </summary>
        private void WizardPageReviewOnCommit(object o, WizardPageConfirmEventArgs wizardPageConfirmEventArgs)
        {
            // Register rethrows RegistrationPendingException from the resync. That exception is
            // caught here so the pending image is shown and the wizard still moves on.
            try
            {
                bool registered = Register();
                if (registered)
                {
                    this.pictureBoxDone.Image = Properties.Resources.wizard_done_512;
                }
                wizardPageConfirmEventArgs.Cancel = !registered;

            }
            catch (RegistrationPendingException)
            {
                this.pictureBoxDone.Image = Properties.Resources.wizard_pending_512;
                wizardPageConfirmEventArgs.Cancel = false;
            }
        }

        /// <summary>
        /// Fills the client name from the machine name when checked, or from the stored profile
        /// name (empty if none) when unchecked.
        /// </summary>
        private void CheckBoxWizardNameByPcNameOnCheckedChanged(object o, EventArgs eventArgs)
        {
            if (checkBoxWizardNameByPcName.Checked)
            {
                waterMarkTextBoxClientName.Text = Environment.MachineName;
            }
            else
            {
                waterMarkTextBoxClientName.Text = ConfigManagerUserProxy.Instance.getString(ConfigManagerConsts.PROFILE_NAME.Key, "");
            }

        }

        /// <summary>
        /// Three separate try blocks keep a failure in translation or the location prompt, the log
        /// form, or the version lookup from skipping the later steps. base.OnLoad runs last, after
        /// all of them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                TranslationManager.Instance.TranslateControl(this);

                foreach (WizardPage wizardPage in wizardControl.Pages)
                {
                    // Each page's designer Text is a translation key, such as "connection_info".
                    // It is replaced by its translation, and the step list gets the text too.
                    wizardPage.Text = TranslationManager.Instance.Translate(wizardPage.Text);
                    wizardControl.SetStepText(wizardPage, TranslationManager.Instance.Translate(wizardPage.Text));
                }
                wizardControl.NextButtonText = TranslationManager.Instance.Translate("next");
                wizardControl.FinishButtonText = TranslationManager.Instance.Translate("finish");
                wizardControl.BackButtonToolTipText = TranslationManager.Instance.Translate("back");


                // The prompt shows until the user declines once; after that the flag is stored as
                // false and no later load checks or prompts.
                bool showPermitLocationMessageBox = ConfigManagerUserProxy.Instance.getBoolean("show_location_permission_prompt", true);
                if (showPermitLocationMessageBox)
                {
                    // The continuation runs on the thread pool (TaskScheduler.Default). Any dialog
                    // it opens therefore goes through ShowLocationPermissionMessageBox, which
                    // moves the call to the UI thread.
                    DeviceLocation.CheckLocationPermission().ContinueWith(check =>
                    {
                        if (check.IsFaulted)
                        {
                            log.Debug($"Error checking location access: {check.Exception?.GetBaseException().Message}");
                            return;
                        }

                        var isGranted = check.Result;
                        log.Debug(isGranted);
                        if (isGranted)
                        {
                            log.Debug("✅ Permission granted — fetching location now...");
                        }
                        else
                        {
                            ShowLocationPermissionMessageBox(result =>
                            {
                                log.Debug($"result = {result}");
                                // Cancel or closing the dialog returns something other than OK,
                                // and that turns the prompt off for good. OK keeps it on for the
                                // next load.
                                if (result != DialogResult.OK)
                                {
                                    ConfigManagerUserProxy.Instance.putBoolean("show_location_permission_prompt", false);
                                }
                            });

                        }
                    }, TaskScheduler.Default);
                }
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }

            try
            {
                if (ConfigManagerUserProxy.Instance.getBoolean(ConfigManagerConsts.PREFRENCE_LOG_FORM.Key, ConfigManagerConsts.PREFRENCE_LOG_FORM.Value))
                {
                    LogForm.Instance.Show();
                }
            }
            catch (Exception ex)
            {
                log.Error("", ex);
            }

            try
            {
                // set version to wizard title
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo("Evsazo.Agent.BL.dll");
                // The DLL name is a relative path, so it is resolved against the current
                // directory. A missing file throws, and the catch logs it, leaving the title
                // without a version. A title "T" with version 1.2.3 becomes "T (1.2.3)".
                string version = fvi.ProductVersion;
                this.wizardControl.Title = $"{this.wizardControl.Title} ({version})";
            }
            catch (Exception ex)
            {
                log.Error("failed to get the \"Evsazo.Agent.BL.dll\" version.", ex);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Called from a background continuation. When off the UI thread, it re-posts itself with
        /// BeginInvoke and returns, so the dialog is always shown on the UI thread.
        /// </summary>
        private void ShowLocationPermissionMessageBox(Action<DialogResult> onResult)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowLocationPermissionMessageBox(onResult)));
                return;
            }

            // Reading Handle forces the form's window handle to be created before the form is used
            // as the owner of the message box.
            var _ = this.Handle;
            var result = MessageBox.Show(
                this,
                "Location services are currently disabled.\n\nPlease enable Location in Windows Settings to continue.",
                "Enable Location",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);

            if (result == DialogResult.OK)
            {
                OpenLocationSettings();
            }
            else
            {
                log.Info("User chose not to open Settings.");
            }

            // The callback gets OK or Cancel after the dialog closes, on the UI thread.
            onResult?.Invoke(result);
        }

        private static void OpenLocationSettings()
        {
            // UseShellExecute must be true so the shell passes the ms-settings: URI to its
            // protocol handler instead of trying to run it as a file.
            Process.Start(new ProcessStartInfo("ms-settings:privacy-location")
            {
                UseShellExecute = true
            });
        }

        void wizardControl1_Cancelling(object sender, CancelEventArgs e)
        {
            // Cancelling from any page that allows it closes the whole form.
            Close();
        }

        void wizardControl1_Finished(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the saved entries into the first-page fields and the tags box. Their TextChanged
        /// handlers are already attached, so AllowNext is updated as they load.
        /// </summary>
        private void InitFromPrefs()
        {
            string server_uri_tail = ConfigManagerUserProxy.Instance.getString(ConfigManagerConsts.SERVER_URI_TAIL.Key, ConfigManagerConsts.SERVER_URI_TAIL.Value);
            waterMarkTextBoxOrgTag.Text = ConfigManagerUserProxy.Instance.getString("group", "");
            waterMarkTextBoxServer.Text = ConfigManagerUserProxy.Instance.getString("server_uri_A", "");
            waterMarkTextBoxServer.Text = waterMarkTextBoxServer.Text.Replace(server_uri_tail, "");
            waterMarkTextBoxClientName.Text = ConfigManagerUserProxy.Instance.getString(ConfigManagerConsts.PROFILE_NAME.Key, "");
            checkBoxWizardNameByPcName.Checked = ConfigManagerUserProxy.Instance.getBoolean(ConfigManagerConsts.PROFILE_NAME_BY_PCNAME.Key, true);

            List<string> tags = ConfigManagerUserProxy.Instance.getStrings("tags");
            // Stored tags are joined with commas, so ["a","b"] becomes "a,b". A null or empty list
            // leaves the box empty with its watermark showing.
            if (tags != null && tags.Count > 0)
            {
                string tag = string.Join(",", tags);
                waterMarkTextBoxTags.Text = tag;
            }
        }


        void TextBoxPasswordTextChanged(object sender, EventArgs e)
        {
            // Two empty boxes count as equal, so Next is allowed before anything is typed.
            wizardPagePassword.AllowNext = textBoxPassword.Text == textBoxPasswordConfirm.Text;
        }

        void waterMarkText_TextChanged(object sender, EventArgs e)
        {
            wizardPageConnectionInfo.AllowNext = !string.IsNullOrWhiteSpace(waterMarkTextBoxOrgTag.Text) && !string.IsNullOrWhiteSpace(waterMarkTextBoxServer.Text);
        }

        void wizardPageConnectionInfo_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // First cancels if either field is blank. A blank or relative server string also makes
            // new Uri throw UriFormatException, so the invalid URL message appears as well.
            e.Cancel = string.IsNullOrWhiteSpace(waterMarkTextBoxOrgTag.Text) || string.IsNullOrWhiteSpace(waterMarkTextBoxServer.Text);

            try
            {
                Uri uri = new Uri(waterMarkTextBoxServer.Text);
                if (uri.IsWellFormedOriginalString())
                {
                    //valid url
                    Uri.TryCreate(waterMarkTextBoxServer.Text, UriKind.RelativeOrAbsolute, out uri);
                    waterMarkTextBoxServer.Text = uri.AbsoluteUri;
                }
            }
            catch (UriFormatException)
            {
                e.Cancel = true;
                MessageBox.Show("Invalid server url!", "Evsazo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The class [ -~] covers the printable ASCII range. The * quantifier lets an empty
        /// password pass. The message box is shown here, before the caller cancels.
        /// </summary>
        private bool IsValidChars()
        {
            // Check for invalid chars, only keyboard ASCII chars are allowed
            // which are ASCII characters from 32 to 126 (0x20 - 0x7E).
            bool containsValidChars = Regex.IsMatch(textBoxPassword.Text, @"^[ -~]*$");
            if (!containsValidChars)
            {
                string txt = "The entered passwords contains invalid characters.";
                MessageBox.Show(txt, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return containsValidChars;
        }

        void wizardPagePassword_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // The mismatch check is made first, but IsValidChars still runs afterwards, so a
            // mismatch with invalid characters shows only the character message.
            e.Cancel = textBoxPassword.Text != textBoxPasswordConfirm.Text;
            if (!IsValidChars()) { e.Cancel = true; }
        }

        void wizardPageConnectionInfo_Initialize(object sender, WizardPageInitEventArgs e)
        {
            // Checks Next again each time the page is entered, using the same rule as
            // waterMarkText_TextChanged.
            wizardPageConnectionInfo.AllowNext = !string.IsNullOrWhiteSpace(waterMarkTextBoxOrgTag.Text) && !string.IsNullOrWhiteSpace(waterMarkTextBoxServer.Text);
        }

        void wizardPageTags_Initialize(object sender, WizardPageInitEventArgs e)
        {

        }

        void wizardPagePassword_Initialize(object sender, WizardPageInitEventArgs e)
        {

        }

        void wizardPageReview_Initialize(object sender, WizardPageInitEventArgs e)
        {

        }

        void wizardControl1_HandleCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired in InitializeComponent. It moves focus to the first input of each page and, on the
        /// review page, starts a location check.
        /// </summary>
        void wizardControl1_SelectedPageChanged(object sender, EventArgs e)
        {
            if (wizardControl.SelectedPage == wizardPageConnectionInfo)
            {
                waterMarkTextBoxOrgTag.Focus();
            }

            if (wizardControl.SelectedPage == wizardPageTags)
            {

                waterMarkTextBoxTags.Focus();
            }

            if (wizardControl.SelectedPage == wizardPagePassword)
            {
                textBoxPassword.Focus();
            }

            if (wizardControl.SelectedPage == wizardPageReview)
            {
                // No scheduler is passed, so the continuation's thread is not fixed. The
                // visibility change is therefore wrapped in SafeInvoke, and a faulted check is
                // only logged.
                DeviceLocation.CheckLocationPermission().ContinueWith(checkTask =>
                {
                    if (checkTask.IsFaulted)
                    {
                        log.Debug($"Error checking location access: {checkTask.Exception?.GetBaseException().Message}");
                        return;
                    }

                    var isGranted = checkTask.Result;
                    if (!isGranted)
                    {
                        linkLabelLocationPermissionMissing.SafeInvoke(() => { linkLabelLocationPermissionMissing.Visible = true; });
                    }
                });


            }
        }

        /// <summary>
        /// Steps run in order: save prefs, then change the password if asked, then resync. Each
        /// handled failure shows a message and returns false, leaving the wizard on the review
        /// page. A pending registration is rethrown. The finally block re-enables the wizard and
        /// resets the cursor on every path.
        /// </summary>
        private bool Register()
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Disabling the wizard blocks navigation while the synchronous calls below run.
                wizardControl.Enabled = false;

                // save info to prefs.
                try
                {
                    ConfigManagerUserProxy.Instance.putServerUri(waterMarkTextBoxServer.Text);

                    string group = waterMarkTextBoxOrgTag.Text;
                    ConfigManagerUserProxy.Instance.putString("group", group);
                    ConfigManagerUserProxy.Instance.putString(ConfigManagerConsts.PROFILE_NAME.Key, waterMarkTextBoxClientName.Text);
                    ConfigManagerUserProxy.Instance.putBoolean(ConfigManagerConsts.PROFILE_NAME_BY_PCNAME.Key, checkBoxWizardNameByPcName.Checked);
                    if (!String.IsNullOrWhiteSpace(waterMarkTextBoxTags.Text))
                    {
                        // Spaces become hyphens and the text is split on commas, so "a b,c" gives
                        // ["a-b","c"]. Empty segments are kept, so "a,,b" gives ["a","","b"].
                        var tags = new List<string>(waterMarkTextBoxTags.Text.Replace(" ", "-").Split(Convert.ToChar(",")));
                        ConfigManagerUserProxy.Instance.putStrings("tags", tags);
                    }
                    else
                    {
                        // Blank tags are stored as an empty string under the same key, replacing
                        // any earlier list.
                        ConfigManagerUserProxy.Instance.putString("tags", "");
                    }
                }
                catch (Exception e)
                {
                    log.Error("", e);
                    MessageBox.Show(this, "Failed to update the config file!!\nFor more information see the log file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // update password
                if (checkBoxReviewChangePassword.Checked)
                {
                    try
                    {
                        PassWordTools.Instance.setPassword(this.Password, textBoxSelectedPassword.Text);
                        log.Info("Password changed successfully.");
                    }
                    catch (PassWordToolsException pe)
                    {
                        MessageBox.Show("failed: " + pe.Message, "Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                try
                {
                    ConfigManagerUserProxy.Instance.Resync(true, false, true, -1);
                }
                catch (FaultException<RegisterException> ex)
                {
                    // This reason gets its own message, with the device ID from getID added to the
                    // end; any other registration fault shows its translated message.
                    if (ex.Detail.RegisterExceptionReason == RegisterExceptionReason.NotRegisteredYetToAnyOrganization)
                    {
                        string id = ConfigManagerUserProxy.Instance.getID();

                        string text = OEM.GetProduct() + " " + TranslationManager.Instance.Translate("auth_token_missing_long_message") + " " +
                                      id;

                        string title = OEM.GetProduct() + " - " + TranslationManager.Instance.Translate("registration_failed");

                        MessageBox.Show(this, text, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(this, TranslationManager.Instance.Translate(ex.Detail.Message), OEM.GetProduct() + " - " + TranslationManager.Instance.Translate("registration_failed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return false;
                }
                catch (RegistrationPendingException)
                {
                    // Rethrown before the general catch below can handle it, so
                    // WizardPageReviewOnCommit can show the pending status.
                    throw;
                }
                catch (AgentServiceException ex)
                {
                    MessageBox.Show(this, TranslationManager.Instance.Translate(ex.Message) + "\nPlease restart the machine or reinstall the agent!", OEM.GetProduct() + " - " + TranslationManager.Instance.Translate("registration_failed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The form closes after the message, and the finally block still runs on the
                    // closing form.
                    Close();
                    return false;
                }
                catch (Exception ex)
                {
                    log.Error("", ex);
                    MessageBox.Show(this, TranslationManager.Instance.Translate(ex.Message), OEM.GetProduct() + " - " + TranslationManager.Instance.Translate("registration_failed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            finally
            {
                wizardControl.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
            // Reached only when saving, the optional password change and the resync all finish
            // without a handled failure.
            return true;
        }

        private void linkLabelLocationPermissionMissing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenLocationSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAeroWizard));
            this.wizardControl = new StepWizardControl();
            this.wizardPageConnectionInfo = new WizardPage();
            this.flowLayoutPanelConnectionInfo = new FlowLayoutPanel();
            this.labelOrgTag = new Label();
            this.waterMarkTextBoxOrgTag = new WaterMarkTextBox();
            this.labelServerAddress = new Label();
            this.waterMarkTextBoxServer = new WaterMarkTextBox();
            this.labelClientName = new Label();
            this.waterMarkTextBoxClientName = new WaterMarkTextBox();
            this.checkBoxWizardNameByPcName = new CheckBox();
            this.linkLabelLocationPermissionMissing = new LinkLabel();
            this.wizardPageTags = new WizardPage();
            this.flowLayoutPanelTags = new FlowLayoutPanel();
            this.labelTags = new Label();
            this.waterMarkTextBoxTags = new WaterMarkTextBox();
            this.labelTagsInfo = new Label();
            this.elementHost = new System.Windows.Forms.Panel();
            this.wizardPagePassword = new WizardPage();
            this.flowLayoutPanelPassword = new FlowLayoutPanel();
            this.checkBoxChangePassword = new CheckBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.labelConfirmPassword = new Label();
            this.textBoxPasswordConfirm = new TextBox();
            this.wizardPageReview = new WizardPage();
            this.tableLayoutPanelReview = new TableLayoutPanel();
            this.textBoxSelectedHost = new TextBox();
            this.labelSelectedOrgTag = new Label();
            this.textBoxSelectedOrgTag = new TextBox();
            this.checkBoxReviewChangePassword = new CheckBox();
            this.textBoxSelectedPassword = new TextBox();
            this.textBoxSelectedTags = new TextBox();
            this.labelSelectedTags = new Label();
            this.checkBoxWizardReviewNameByPcName = new CheckBox();
            this.labelReviceClientName = new Label();
            this.labelHost = new Label();
            this.textBoxSelectedClientName = new TextBox();
            this.wizardPageRegStatus = new WizardPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBoxDone = new PictureBox();
            this.labelRegisterDone = new Label();
            ((ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardPageConnectionInfo.SuspendLayout();
            this.flowLayoutPanelConnectionInfo.SuspendLayout();
            this.wizardPageTags.SuspendLayout();
            this.flowLayoutPanelTags.SuspendLayout();
            this.wizardPagePassword.SuspendLayout();
            this.flowLayoutPanelPassword.SuspendLayout();
            this.wizardPageReview.SuspendLayout();
            this.tableLayoutPanelReview.SuspendLayout();
            this.wizardPageRegStatus.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxDone)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.BackColor = Color.White;
            this.wizardControl.Dock = DockStyle.Fill;
            this.wizardControl.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.wizardControl.Location = new Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.Add(this.wizardPageConnectionInfo);
            this.wizardControl.Pages.Add(this.wizardPageTags);
            this.wizardControl.Pages.Add(this.wizardPagePassword);
            this.wizardControl.Pages.Add(this.wizardPageReview);
            this.wizardControl.Pages.Add(this.wizardPageRegStatus);
            this.wizardControl.ShowProgressInTaskbarIcon = true;
            this.wizardControl.Size = new Size(655, 467);
            this.wizardControl.StepListFont = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.World);
            this.wizardControl.TabIndex = 0;
            this.wizardControl.Title = "Evsazo Wizard";
            this.wizardControl.SelectedPageChanged += new EventHandler(this.wizardControl1_SelectedPageChanged);
            // 
            // wizardPageConnectionInfo
            // 
            this.wizardPageConnectionInfo.Controls.Add(this.flowLayoutPanelConnectionInfo);
            this.wizardPageConnectionInfo.Dock = DockStyle.Fill;
            this.wizardPageConnectionInfo.Location = new Point(151, 0);
            this.wizardPageConnectionInfo.Margin = new Padding(0);
            this.wizardPageConnectionInfo.Name = "wizardPageConnectionInfo";
            this.wizardPageConnectionInfo.Size = new Size(457, 313);
            this.wizardPageConnectionInfo.TabIndex = 0;
            this.wizardPageConnectionInfo.Text = "connection_info";
            // 
            // flowLayoutPanelConnectionInfo
            // 
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.labelOrgTag);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.waterMarkTextBoxOrgTag);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.labelServerAddress);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.waterMarkTextBoxServer);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.labelClientName);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.waterMarkTextBoxClientName);
            this.flowLayoutPanelConnectionInfo.Controls.Add(this.checkBoxWizardNameByPcName);
            this.flowLayoutPanelConnectionInfo.Dock = DockStyle.Fill;
            this.flowLayoutPanelConnectionInfo.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelConnectionInfo.Font = new Font("Segoe UI", 9F);
            this.flowLayoutPanelConnectionInfo.Location = new Point(0, 0);
            this.flowLayoutPanelConnectionInfo.Margin = new Padding(0, 3, 0, 3);
            this.flowLayoutPanelConnectionInfo.Name = "flowLayoutPanelConnectionInfo";
            this.flowLayoutPanelConnectionInfo.Size = new Size(457, 313);
            this.flowLayoutPanelConnectionInfo.TabIndex = 1;
            // 
            // labelOrgTag
            // 
            this.labelOrgTag.AutoSize = true;
            this.labelOrgTag.Location = new Point(3, 0);
            this.labelOrgTag.Name = "labelOrgTag";
            this.labelOrgTag.Size = new Size(95, 15);
            this.labelOrgTag.TabIndex = 3;
            this.labelOrgTag.Text = "organization_tag";
            // 
            // waterMarkTextBoxOrgTag
            // 
            this.waterMarkTextBoxOrgTag.Font = new Font("Segoe UI", 9F);
            this.waterMarkTextBoxOrgTag.Location = new Point(3, 18);
            this.waterMarkTextBoxOrgTag.Margin = new Padding(3, 3, 3, 10);
            this.waterMarkTextBoxOrgTag.Name = "waterMarkTextBoxOrgTag";
            this.waterMarkTextBoxOrgTag.Size = new Size(308, 23);
            this.waterMarkTextBoxOrgTag.TabIndex = 2;
            this.waterMarkTextBoxOrgTag.WaterMarkColor = Color.Gray;
            this.waterMarkTextBoxOrgTag.WaterMarkText = "e.g my_company_unique_tag";
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new Point(3, 51);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new Size(117, 15);
            this.labelServerAddress.TabIndex = 4;
            this.labelServerAddress.Text = "mdm_server_address";
            // 
            // waterMarkTextBoxServer
            // 
            this.waterMarkTextBoxServer.Font = new Font("Segoe UI", 9F);
            this.waterMarkTextBoxServer.Location = new Point(3, 69);
            this.waterMarkTextBoxServer.Margin = new Padding(3, 3, 3, 10);
            this.waterMarkTextBoxServer.Name = "waterMarkTextBoxServer";
            this.waterMarkTextBoxServer.Size = new Size(308, 23);
            this.waterMarkTextBoxServer.TabIndex = 5;
            this.waterMarkTextBoxServer.WaterMarkColor = Color.Gray;
            this.waterMarkTextBoxServer.WaterMarkText = "https://mdm.example";
            // 
            // labelClientName
            // 
            this.labelClientName.AutoSize = true;
            this.labelClientName.Location = new Point(3, 102);
            this.labelClientName.Name = "labelClientName";
            this.labelClientName.Size = new Size(110, 15);
            this.labelClientName.TabIndex = 6;
            this.labelClientName.Text = "mdm_wizard_name";
            // 
            // waterMarkTextBoxClientName
            // 
            this.waterMarkTextBoxClientName.Font = new Font("Segoe UI", 9F);
            this.waterMarkTextBoxClientName.Location = new Point(3, 120);
            this.waterMarkTextBoxClientName.Name = "waterMarkTextBoxClientName";
            this.waterMarkTextBoxClientName.Size = new Size(308, 23);
            this.waterMarkTextBoxClientName.TabIndex = 7;
            this.waterMarkTextBoxClientName.WaterMarkColor = Color.Gray;
            this.waterMarkTextBoxClientName.WaterMarkText = "";
            // 
            // checkBoxWizardNameByPcName
            // 
            this.checkBoxWizardNameByPcName.AutoSize = true;
            this.checkBoxWizardNameByPcName.Location = new Point(3, 149);
            this.checkBoxWizardNameByPcName.Name = "checkBoxWizardNameByPcName";
            this.checkBoxWizardNameByPcName.Size = new Size(276, 19);
            this.checkBoxWizardNameByPcName.TabIndex = 8;
            this.checkBoxWizardNameByPcName.Text = "set_username_automaticly_by_computer_name";
            this.checkBoxWizardNameByPcName.UseVisualStyleBackColor = true;
            // 
            // linkLabelLocationPermissionMissing
            // 
            this.linkLabelLocationPermissionMissing.Visible = false;
            this.linkLabelLocationPermissionMissing.AutoSize = true;
            this.linkLabelLocationPermissionMissing.Location = new Point(3, 174);
            this.linkLabelLocationPermissionMissing.Margin = new Padding(3);
            this.linkLabelLocationPermissionMissing.Name = "linkLabelLocationPermissionMissing";
            this.linkLabelLocationPermissionMissing.Size = new Size(130, 15);
            this.linkLabelLocationPermissionMissing.TabIndex = 9;
            this.linkLabelLocationPermissionMissing.TabStop = true;
            this.linkLabelLocationPermissionMissing.Text = "Enable Location Access";
            this.linkLabelLocationPermissionMissing.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelLocationPermissionMissing_LinkClicked);
            // 
            // wizardPageTags
            // 
            this.wizardPageTags.Controls.Add(this.flowLayoutPanelTags);
            this.wizardPageTags.Location = new Point(0, 0);
            this.wizardPageTags.Margin = new Padding(0);
            this.wizardPageTags.Name = "wizardPageTags";
            this.wizardPageTags.Size = new Size(457, 313);
            this.wizardPageTags.TabIndex = 1;
            this.wizardPageTags.Text = "tags";
            // 
            // flowLayoutPanelTags
            // 
            this.flowLayoutPanelTags.Controls.Add(this.labelTags);
            this.flowLayoutPanelTags.Controls.Add(this.waterMarkTextBoxTags);
            this.flowLayoutPanelTags.Controls.Add(this.labelTagsInfo);
            this.flowLayoutPanelTags.Controls.Add(this.elementHost);
            this.flowLayoutPanelTags.Dock = DockStyle.Fill;
            this.flowLayoutPanelTags.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelTags.Font = new Font("Segoe UI", 9F);
            this.flowLayoutPanelTags.Location = new Point(0, 0);
            this.flowLayoutPanelTags.Name = "flowLayoutPanelTags";
            this.flowLayoutPanelTags.Size = new Size(457, 313);
            this.flowLayoutPanelTags.TabIndex = 2;
            // 
            // labelTags
            // 
            this.labelTags.AutoSize = true;
            this.labelTags.Location = new Point(3, 0);
            this.labelTags.Name = "labelTags";
            this.labelTags.Size = new Size(29, 15);
            this.labelTags.TabIndex = 3;
            this.labelTags.Text = "tags";
            // 
            // waterMarkTextBoxTags
            // 
            this.waterMarkTextBoxTags.Font = new Font("Segoe UI", 9F);
            this.waterMarkTextBoxTags.Location = new Point(3, 18);
            this.waterMarkTextBoxTags.Margin = new Padding(3, 3, 3, 2);
            this.waterMarkTextBoxTags.Name = "waterMarkTextBoxTags";
            this.waterMarkTextBoxTags.Size = new Size(451, 23);
            this.waterMarkTextBoxTags.TabIndex = 2;
            this.waterMarkTextBoxTags.WaterMarkColor = Color.Gray;
            this.waterMarkTextBoxTags.WaterMarkText = "tag1,tag2,tag5";
            // 
            // labelTagsInfo
            // 
            this.labelTagsInfo.AutoSize = true;
            this.labelTagsInfo.Font = new Font("Segoe UI", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.labelTagsInfo.Location = new Point(3, 43);
            this.labelTagsInfo.Name = "labelTagsInfo";
            this.labelTagsInfo.Size = new Size(130, 15);
            this.labelTagsInfo.TabIndex = 5;
            this.labelTagsInfo.Text = "Devided by \",\" (comma)";
            // 
            // elementHost
            // 
            this.elementHost.Location = new Point(3, 61);
            this.elementHost.Name = "elementHost";
            this.elementHost.Size = new Size(451, 110);
            this.elementHost.TabIndex = 4;
            this.elementHost.Text = "elementHost1";
            this.elementHost.Visible = false;
            // 
            // wizardPagePassword
            // 
            this.wizardPagePassword.Controls.Add(this.flowLayoutPanelPassword);
            this.wizardPagePassword.Location = new Point(0, 0);
            this.wizardPagePassword.Margin = new Padding(0);
            this.wizardPagePassword.Name = "wizardPagePassword";
            this.wizardPagePassword.Size = new Size(457, 313);
            this.wizardPagePassword.TabIndex = 2;
            this.wizardPagePassword.Text = "password";
            // 
            // flowLayoutPanelPassword
            // 
            this.flowLayoutPanelPassword.Controls.Add(this.checkBoxChangePassword);
            this.flowLayoutPanelPassword.Controls.Add(this.labelPassword);
            this.flowLayoutPanelPassword.Controls.Add(this.textBoxPassword);
            this.flowLayoutPanelPassword.Controls.Add(this.labelConfirmPassword);
            this.flowLayoutPanelPassword.Controls.Add(this.textBoxPasswordConfirm);
            this.flowLayoutPanelPassword.Dock = DockStyle.Fill;
            this.flowLayoutPanelPassword.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanelPassword.Font = new Font("Segoe UI", 9F);
            this.flowLayoutPanelPassword.Location = new Point(0, 0);
            this.flowLayoutPanelPassword.Name = "flowLayoutPanelPassword";
            this.flowLayoutPanelPassword.Size = new Size(457, 313);
            this.flowLayoutPanelPassword.TabIndex = 2;
            // 
            // checkBoxChangePassword
            // 
            this.checkBoxChangePassword.AutoSize = true;
            this.checkBoxChangePassword.Location = new Point(3, 3);
            this.checkBoxChangePassword.Name = "checkBoxChangePassword";
            this.checkBoxChangePassword.Size = new Size(120, 19);
            this.checkBoxChangePassword.TabIndex = 6;
            this.checkBoxChangePassword.Text = "change_password";
            this.checkBoxChangePassword.UseVisualStyleBackColor = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(3, 25);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(57, 15);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Font = new Font("Segoe UI", 9F);
            this.textBoxPassword.Location = new Point(3, 43);
            this.textBoxPassword.Margin = new Padding(3, 3, 3, 10);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(308, 23);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.AutoSize = true;
            this.labelConfirmPassword.Location = new Point(3, 76);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new Size(104, 15);
            this.labelConfirmPassword.TabIndex = 4;
            this.labelConfirmPassword.Text = "confirm_password";
            // 
            // textBoxPasswordConfirm
            // 
            this.textBoxPasswordConfirm.Font = new Font("Segoe UI", 9F);
            this.textBoxPasswordConfirm.Location = new Point(3, 94);
            this.textBoxPasswordConfirm.Name = "textBoxPasswordConfirm";
            this.textBoxPasswordConfirm.Size = new Size(308, 23);
            this.textBoxPasswordConfirm.TabIndex = 5;
            this.textBoxPasswordConfirm.UseSystemPasswordChar = true;
            // 
            // wizardPageReview
            // 
            this.wizardPageReview.Controls.Add(this.tableLayoutPanelReview);
            this.wizardPageReview.Location = new Point(0, 0);
            this.wizardPageReview.Margin = new Padding(0);
            this.wizardPageReview.Name = "wizardPageReview";
            this.wizardPageReview.NextPage = this.wizardPageRegStatus;
            this.wizardPageReview.Size = new Size(457, 313);
            this.wizardPageReview.TabIndex = 3;
            this.wizardPageReview.Text = "review";
            // 
            // tableLayoutPanelReview
            // 
            this.tableLayoutPanelReview.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanelReview.ColumnCount = 2;
            this.tableLayoutPanelReview.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelReview.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelReview.Controls.Add(this.textBoxSelectedHost, 1, 1);
            this.tableLayoutPanelReview.Controls.Add(this.labelSelectedOrgTag, 0, 0);
            this.tableLayoutPanelReview.Controls.Add(this.textBoxSelectedOrgTag, 1, 0);
            this.tableLayoutPanelReview.Controls.Add(this.checkBoxReviewChangePassword, 0, 5);
            this.tableLayoutPanelReview.Controls.Add(this.textBoxSelectedPassword, 1, 5);
            this.tableLayoutPanelReview.Controls.Add(this.textBoxSelectedTags, 1, 4);
            this.tableLayoutPanelReview.Controls.Add(this.labelSelectedTags, 0, 4);
            this.tableLayoutPanelReview.Controls.Add(this.checkBoxWizardReviewNameByPcName, 0, 3);
            this.tableLayoutPanelReview.Controls.Add(this.labelReviceClientName, 0, 2);
            this.tableLayoutPanelReview.Controls.Add(this.labelHost, 0, 1);
            this.tableLayoutPanelReview.Controls.Add(this.textBoxSelectedClientName, 1, 2);
            this.tableLayoutPanelReview.Controls.Add(this.linkLabelLocationPermissionMissing, 0, 6);
            this.tableLayoutPanelReview.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelReview.Location = new Point(3, 3);
            this.tableLayoutPanelReview.Name = "tableLayoutPanelReview";
            this.tableLayoutPanelReview.RowCount = 7;
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanelReview.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelReview.Size = new Size(449, 306);
            this.tableLayoutPanelReview.TabIndex = 1;
            // 
            // textBoxSelectedHost
            // 
            this.textBoxSelectedHost.Anchor = AnchorStyles.Left;
            this.textBoxSelectedHost.BackColor = SystemColors.Window;
            this.textBoxSelectedHost.BorderStyle = BorderStyle.None;
            this.textBoxSelectedHost.Location = new Point(137, 44);
            this.textBoxSelectedHost.Margin = new Padding(10, 3, 10, 3);
            this.textBoxSelectedHost.Name = "textBoxSelectedHost";
            this.textBoxSelectedHost.ReadOnly = true;
            this.textBoxSelectedHost.Size = new Size(146, 16);
            this.textBoxSelectedHost.TabIndex = 5;
            this.textBoxSelectedHost.Text = "host";
            // 
            // labelSelectedOrgTag
            // 
            this.labelSelectedOrgTag.Anchor = AnchorStyles.Left;
            this.labelSelectedOrgTag.AutoSize = true;
            this.labelSelectedOrgTag.Location = new Point(3, 10);
            this.labelSelectedOrgTag.Name = "labelSelectedOrgTag";
            this.labelSelectedOrgTag.Size = new Size(95, 15);
            this.labelSelectedOrgTag.TabIndex = 0;
            this.labelSelectedOrgTag.Text = "organization_tag";
            // 
            // textBoxSelectedOrgTag
            // 
            this.textBoxSelectedOrgTag.Anchor = AnchorStyles.Left;
            this.textBoxSelectedOrgTag.BackColor = SystemColors.Window;
            this.textBoxSelectedOrgTag.BorderStyle = BorderStyle.None;
            this.textBoxSelectedOrgTag.Location = new Point(137, 9);
            this.textBoxSelectedOrgTag.Margin = new Padding(10, 3, 10, 3);
            this.textBoxSelectedOrgTag.Name = "textBoxSelectedOrgTag";
            this.textBoxSelectedOrgTag.ReadOnly = true;
            this.textBoxSelectedOrgTag.Size = new Size(146, 16);
            this.textBoxSelectedOrgTag.TabIndex = 4;
            // 
            // checkBoxReviewChangePassword
            // 
            this.checkBoxReviewChangePassword.Anchor = AnchorStyles.Left;
            this.checkBoxReviewChangePassword.AutoCheck = false;
            this.checkBoxReviewChangePassword.AutoSize = true;
            this.checkBoxReviewChangePassword.FlatStyle = FlatStyle.Popup;
            this.checkBoxReviewChangePassword.Location = new Point(6, 178);
            this.checkBoxReviewChangePassword.Margin = new Padding(6, 3, 3, 3);
            this.checkBoxReviewChangePassword.Name = "checkBoxReviewChangePassword";
            this.checkBoxReviewChangePassword.Size = new Size(118, 19);
            this.checkBoxReviewChangePassword.TabIndex = 8;
            this.checkBoxReviewChangePassword.Text = "change_password";
            this.checkBoxReviewChangePassword.UseVisualStyleBackColor = true;
            // 
            // textBoxSelectedPassword
            // 
            this.textBoxSelectedPassword.Anchor = AnchorStyles.Left;
            this.textBoxSelectedPassword.BackColor = SystemColors.Window;
            this.textBoxSelectedPassword.BorderStyle = BorderStyle.None;
            this.textBoxSelectedPassword.Location = new Point(137, 179);
            this.textBoxSelectedPassword.Margin = new Padding(10, 3, 10, 3);
            this.textBoxSelectedPassword.Name = "textBoxSelectedPassword";
            this.textBoxSelectedPassword.ReadOnly = true;
            this.textBoxSelectedPassword.Size = new Size(146, 16);
            this.textBoxSelectedPassword.TabIndex = 7;
            this.textBoxSelectedPassword.Text = "tags,tags2";
            this.textBoxSelectedPassword.UseSystemPasswordChar = true;
            // 
            // textBoxSelectedTags
            // 
            this.textBoxSelectedTags.Anchor = AnchorStyles.Left;
            this.textBoxSelectedTags.BackColor = SystemColors.Window;
            this.textBoxSelectedTags.BorderStyle = BorderStyle.None;
            this.textBoxSelectedTags.Location = new Point(137, 144);
            this.textBoxSelectedTags.Margin = new Padding(10, 3, 10, 3);
            this.textBoxSelectedTags.Name = "textBoxSelectedTags";
            this.textBoxSelectedTags.ReadOnly = true;
            this.textBoxSelectedTags.Size = new Size(146, 16);
            this.textBoxSelectedTags.TabIndex = 6;
            this.textBoxSelectedTags.Text = "tags,tags2";
            // 
            // labelSelectedTags
            // 
            this.labelSelectedTags.Anchor = AnchorStyles.Left;
            this.labelSelectedTags.AutoSize = true;
            this.labelSelectedTags.Location = new Point(3, 145);
            this.labelSelectedTags.Name = "labelSelectedTags";
            this.labelSelectedTags.Size = new Size(29, 15);
            this.labelSelectedTags.TabIndex = 2;
            this.labelSelectedTags.Text = "tags";
            // 
            // checkBoxWizardReviewNameByPcName
            // 
            this.checkBoxWizardReviewNameByPcName.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.checkBoxWizardReviewNameByPcName.AutoCheck = false;
            this.tableLayoutPanelReview.SetColumnSpan(this.checkBoxWizardReviewNameByPcName, 2);
            this.checkBoxWizardReviewNameByPcName.FlatStyle = FlatStyle.Popup;
            this.checkBoxWizardReviewNameByPcName.Location = new Point(6, 110);
            this.checkBoxWizardReviewNameByPcName.Margin = new Padding(6, 3, 3, 3);
            this.checkBoxWizardReviewNameByPcName.Name = "checkBoxWizardReviewNameByPcName";
            this.checkBoxWizardReviewNameByPcName.Padding = new Padding(10, 0, 0, 0);
            this.checkBoxWizardReviewNameByPcName.Size = new Size(440, 19);
            this.checkBoxWizardReviewNameByPcName.TabIndex = 11;
            this.checkBoxWizardReviewNameByPcName.Text = "set_username_automaticly_by_computer_name";
            this.checkBoxWizardReviewNameByPcName.UseVisualStyleBackColor = true;
            // 
            // labelReviceClientName
            // 
            this.labelReviceClientName.Anchor = AnchorStyles.Left;
            this.labelReviceClientName.AutoSize = true;
            this.labelReviceClientName.Location = new Point(3, 80);
            this.labelReviceClientName.Name = "labelReviceClientName";
            this.labelReviceClientName.Size = new Size(85, 15);
            this.labelReviceClientName.TabIndex = 9;
            this.labelReviceClientName.Text = "selected_name";
            // 
            // labelHost
            // 
            this.labelHost.Anchor = AnchorStyles.Left;
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new Point(3, 45);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new Size(117, 15);
            this.labelHost.TabIndex = 1;
            this.labelHost.Text = "mdm_server_address";
            // 
            // textBoxSelectedClientName
            // 
            this.textBoxSelectedClientName.Anchor = AnchorStyles.Left;
            this.textBoxSelectedClientName.BackColor = SystemColors.Window;
            this.textBoxSelectedClientName.BorderStyle = BorderStyle.None;
            this.textBoxSelectedClientName.Location = new Point(137, 79);
            this.textBoxSelectedClientName.Margin = new Padding(10, 3, 10, 3);
            this.textBoxSelectedClientName.Name = "textBoxSelectedClientName";
            this.textBoxSelectedClientName.ReadOnly = true;
            this.textBoxSelectedClientName.Size = new Size(146, 16);
            this.textBoxSelectedClientName.TabIndex = 10;
            // 
            // wizardPageRegStatus
            // 
            this.wizardPageRegStatus.AllowBack = false;
            this.wizardPageRegStatus.AllowCancel = false;
            this.wizardPageRegStatus.Controls.Add(this.tableLayoutPanel1);
            this.wizardPageRegStatus.IsFinishPage = true;
            this.wizardPageRegStatus.Location = new Point(0, 0);
            this.wizardPageRegStatus.Margin = new Padding(0);
            this.wizardPageRegStatus.Name = "wizardPageRegStatus";
            this.wizardPageRegStatus.ShowCancel = false;
            this.wizardPageRegStatus.Size = new Size(457, 313);
            this.wizardPageRegStatus.TabIndex = 4;
            this.wizardPageRegStatus.Text = "Registration Status";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxDone, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelRegisterDone, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 242F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(457, 313);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pictureBoxDone
            // 
            this.pictureBoxDone.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pictureBoxDone.Image = Properties.Resources.wizard_done_512;
            this.pictureBoxDone.Location = new Point(2, 3);
            this.pictureBoxDone.Name = "pictureBoxDone";
            this.pictureBoxDone.Size = new Size(454, 236);
            this.pictureBoxDone.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxDone.TabIndex = 0;
            this.pictureBoxDone.TabStop = false;
            // 
            // labelRegisterDone
            // 
            this.labelRegisterDone.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelRegisterDone.AutoSize = true;
            this.labelRegisterDone.Font = new Font("Segoe UI Semibold", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelRegisterDone.ForeColor = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(72)))), ((int)(((byte)(167)))));
            this.labelRegisterDone.Location = new Point(2, 248);
            this.labelRegisterDone.Margin = new Padding(3, 6, 3, 6);
            this.labelRegisterDone.Name = "labelRegisterDone";
            this.labelRegisterDone.Size = new Size(454, 28);
            this.labelRegisterDone.TabIndex = 1;
            this.labelRegisterDone.Text = "Registered Successfully!";
            this.labelRegisterDone.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormAeroWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(655, 467);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormAeroWizard";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardPageConnectionInfo.ResumeLayout(false);
            this.flowLayoutPanelConnectionInfo.ResumeLayout(false);
            this.flowLayoutPanelConnectionInfo.PerformLayout();
            this.wizardPageTags.ResumeLayout(false);
            this.flowLayoutPanelTags.ResumeLayout(false);
            this.flowLayoutPanelTags.PerformLayout();
            this.wizardPagePassword.ResumeLayout(false);
            this.flowLayoutPanelPassword.ResumeLayout(false);
            this.flowLayoutPanelPassword.PerformLayout();
            this.wizardPageReview.ResumeLayout(false);
            this.tableLayoutPanelReview.ResumeLayout(false);
            this.tableLayoutPanelReview.PerformLayout();
            this.wizardPageRegStatus.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxDone)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
