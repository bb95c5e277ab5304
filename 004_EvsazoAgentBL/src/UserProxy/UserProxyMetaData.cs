/*
 * Describes a logged-in user for pipe messages: the user name, the resolution of each screen and,
 * when one is present, the Microsoft account behind the Windows login. Only the constructor that
 * takes a user name gathers the screens and the account. The parameterless one leaves the list
 * empty and the other values null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using NamedPipeWrapper;
using NamedPipeWrapper.Json;
using log4net;
using valrerel.common.windows;
using valrerel.common.windows.ScreenTools;

namespace Evsazo.Agent.BL.UserProxy
{
    public class UserProxyMetaData : JsonObject
    {
        private string userName;
        private List<String> screensList = new List<string>();
        private string emailAccount;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public List<String> ScreensList
        {
            get { return screensList;  }
            set { screensList = value; }
        }

        public string EmailAccount
        {
            get { return emailAccount; }
            set { emailAccount = value; }
        }


        private static readonly ILog log = LogManager.GetLogger(typeof(UserProxyMetaData));

        public UserProxyMetaData()
        {

        }

        public UserProxyMetaData(string userName)
        {
            this.userName = userName;
            // The alt_screen_resolution setting is off by default; turning it on switches the
            // source from Screen.AllScreens to ScreenWmi.AllScreens, and both paths store the same
            // format.
            if (ConfigManagerWindows.Instance.getBoolean("alt_screen_resolution", false))
            {
                foreach (var screen in ScreenWmi.AllScreens)
                {
                    log.DebugFormat("Device Name: {0} \tWidth: {1} \t Height: {2}", screen.DeviceName, screen.Bounds.Width, screen.Bounds.Height);
                    screensList.Add(screen.Bounds.Width + "x" + screen.Bounds.Height);
                }
            } else {
                foreach (var screen in Screen.AllScreens)
                {
                    log.DebugFormat("Device Name: {0} \tWorkingArea.Width: {1} \t WorkingArea.Height: {2} \tBounds.Width: {3} \t Bounds.Height: {4}", screen.DeviceName, screen.WorkingArea.Width, screen.WorkingArea.Height, screen.Bounds.Width, screen.Bounds.Height);
                    // Stores the full bounds, not the working area, as width x height text; for
                    // example, 1920 by 1080 becomes "1920x1080".
                    screensList.Add(screen.Bounds.Width + "x" + screen.Bounds.Height);
                }
            }

            EmailAccount = GetAccoutName();
        }

        private string GetAccoutName()
        {
            try
            {
                // Translates each group SID of the current Windows identity to an account name and
                // takes the first one under the MicrosoftAccount domain; for example,
                // MicrosoftAccount\name yields name.
                var accountName = WindowsIdentity.GetCurrent().Groups
                    .Select(g => new SecurityIdentifier(g.Value).Translate(typeof(NTAccount)).Value)
                    .FirstOrDefault(g => g.StartsWith("MicrosoftAccount\\"));

                if (accountName != null)
                {
                    return accountName.Substring("MicrosoftAccount\\".Length);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a group SID that cannot be translated, ends the whole
                // lookup with null instead of skipping that group.
                log.Error("Faild to get the Microsoft account; Return null.", e);
                return null;
            }
        }

        #region Getter and Setter
        /// <summary>
        /// Neither constructor sets the connection.
        /// </summary>
        public NamedPipeConnection<PipeMessage, PipeMessage> Conn
        {
            get;
            set;
        }
        #endregion


        /// <summary>
        /// Reports only the user name, not the screens or the account.
        /// </summary>
        public override string ToString()
        {
            return string.Format("UserName: {0}", userName);
        }
    }
}
