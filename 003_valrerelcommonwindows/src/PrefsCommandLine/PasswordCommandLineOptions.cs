/*
 * Reads password switches from the process command line into a lazily created shared instance and
 * then applies them. SetPasswordByCommandLine either changes the stored password from
 * CurrentPassword to Password, or creates a new password when no usable one exists, and then ends
 * the process with an exit code. ParseCommandLine has to run first, because the other method only
 * reads the fields that the option callbacks fill in. On the paths shown, success exits with 0, an
 * invalid current password or missing elevation with 71, a failed creation with 69, and any other
 * password error with 70.
 */
using Mono.Options;
using System;
using System.Windows.Forms;
using valrerel.common.windows.ManagedObjects;
using valrerel.common.windows.Password;

namespace valrerel.common.windows.PrefsCommandLine
{
    public class PasswordCommandLineOptions
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PasswordCommandLineOptions));

        private static PasswordCommandLineOptions instance;
        /// <summary>
        /// Created on first read without locking; the setter lets callers swap in another instance.
        /// </summary>
        public static PasswordCommandLineOptions Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PasswordCommandLineOptions();
                }
                return instance;
            }

            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Defaults to empty rather than null, so without currentpwd the change call receives an
        /// empty current password.
        /// </summary>
        private string _currentPassword = "";
        public string CurrentPassword
        {
            get
            {
                return _currentPassword;
            }

            set
            {
                _currentPassword = value;
            }
        }

        private string _password;
        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
            }
        }
        private bool _silentMode;
        public bool SilentMode
        {
            get
            {
                return _silentMode;
            }

            set
            {
                _silentMode = value;
            }
        }

        public void ParseCommandLine()
        {
            bool showHelp = false;
            // Each callback writes its backing field directly; the "=" suffix makes password and
            // currentpass require a value, while silent is a plain flag.
            var p = new OptionSet() {
            {
                "?|h|help", "show this message and exit", v => { showHelp = true; }
            },
            { "password|pwd=", "Set wizard password", v => { _password = v;   } },
            { "currentpass|currentpwd=", "Current wizard password", v => { _currentPassword = v;   } },
            { "s|silent", "Dont show mwssage box.", v => { _silentMode = true;   } },
            };

            try
            {
                // Any parsing exception is discarded, and execution continues with whatever the
                // fields hold at that point.
                p.Parse(Environment.GetCommandLineArgs());
            }
            catch
            {
            }

            if (showHelp)
            {
                // Help ends the process with code 0 before any password work is done.
                Environment.Exit(0);
            }
        }


        public void SetPasswordByCommandLine()
        {
            // Either elevation check on its own is enough to attempt the change.
            if (ElevatedPrivileges.IsElevated || ElevatedPrivileges.IsElevatedPowerUser)
            {
                try
                {
                    PassWordTools.Instance.setPassword(CurrentPassword, Password);
                    Environment.Exit(0);

                }
                catch (PassWordToolsException e)
                {
                    log.Error("PassWordToolsException = " + e.RetValue.ToString(),e);

                    if (e.RetValue == USCPWd.RET_VALUES.InvalidPassword)
                    {
                        log.Debug("USCPWd.RET_VALUES.InvalidPassword");
                        if (!SilentMode)
                        {
                            MessageBox.Show("Invaild password!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Shares exit code 71 with the non-elevated branch, so a caller cannot
                        // tell these two cases apart by code.
                        Environment.Exit(71);
                    }
                    else if (e.RetValue == USCPWd.RET_VALUES.PasswordBlank
                            || e.RetValue == USCPWd.RET_VALUES.NoValidDataSource
                            || e.RetValue == USCPWd.RET_VALUES.ValidationNotPerformed
                        )
                    {
                        // A blank password, no data source or skipped validation is treated as
                        // having no existing password, so a new one is created from Password alone
                        // and CurrentPassword is ignored.
                        try
                        {
                            log.Debug("Create new password.");

                            PassWordTools.Instance.createPassword(Password);
                            Environment.Exit(0);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                            Environment.Exit(69);
                        }
                    }
                    else
                    {
                        // Any other return value is reported as needing a reinstall and exits with
                        // 70.
                        if (!SilentMode)
                        {
                            MessageBox.Show("Password error!\nPlease reinstall.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        Environment.Exit(70);
                    }
                }
            }
            else
            {
                // Shown even in silent mode, because this branch does not check SilentMode.
                MessageBox.Show("Run as Administrator/Power user", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(71);
            }
            Environment.Exit(0);
        }
    }
}
