/*
 * Finds who is logged on to the local machine and in which session. It relies mainly on Cassia's
 * terminal services API and falls back on WMI and process lookups. GetActiveSessionByCassia
 * returns the first active session and maps session 0 to the SYSTEM account. GetActiveUser reads
 * the console user from Win32_ComputerSystem, while GetUserSid and GetUserLogonTime turn a user
 * name into a SID or a logon start time through further WMI queries. Several methods log errors
 * and return a fallback value instead of throwing.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System;
using Cassia;
using log4net;
using System.Security.Principal;
using System.Text.RegularExpressions;
using valrerel.common.windows.Extensions;

namespace valrerel.common.windows.WindowsUsers
{
    public static partial class WindowsUsers
    {
        static readonly ILog log = LogManager.GetLogger(typeof(WindowsUsers));

        /// <summary>
        /// Get user session with the active desktop and the current username
        /// </summary>
        public static KeyValuePair<int, string> GetActiveSessionByCassia(bool logoUiSessionIfSession0 = false)
        {
            try{
                using (var server = new TerminalServicesManager().GetLocalServer())
                {
                    // The server connection must be opened before its sessions are enumerated.
                    server.Open();
                    int sessionId = 0;
                    foreach (var session in server.GetSessions())
                    {
                        // The first Active session found ends the search, so any later active
                        // sessions are ignored.
                        if (session.ConnectionState == ConnectionState.Active)
                        {
                            var username = session.UserName;
                            sessionId = session.SessionId;
                            // Session 0 is the services session, so its name is reported as
                            // SYSTEM; with the flag set, the id is replaced by the session that
                            // LogonUI runs in.
                            if (sessionId == 0)
                            {
                                username = "SYSTEM";

                                if (logoUiSessionIfSession0)
                                {
                                    sessionId = GetLogonUiSession();
                                }
                            }

                            return new KeyValuePair<int, string>(sessionId, username);
                        }
                    }

                    // No session is active, for example when nobody is logged on: the id stays 0,
                    // or becomes the LogonUI session when the flag is set, and the user is SYSTEM.
                    if (logoUiSessionIfSession0)
                    {
                        sessionId = GetLogonUiSession();
                    }

                    return new KeyValuePair<int, string>(sessionId, "SYSTEM");
                }
            }catch(DllNotFoundException)
            {  // a host without terminal services has one session: this process's
                int sessionId = ProcessTools.ProcessTools.GetActiveSession();
                return new KeyValuePair<int, string>(sessionId, WindowsServiceUsersHelper.WindowsSessionsAndUsers.GetUsernameBySessionId(sessionId));
            }catch(Exception e)
            {  // fallback
                // Any other failure falls back on the WMI console user without its domain, paired
                // with the session that ProcessTools reports.
                log.Error("Cassia failed to get the current user/session; returning by win api!", e);
                string username = GetActiveUser(true);
                return new KeyValuePair<int, string>(ProcessTools.ProcessTools.GetActiveSession(), username);
            }
            
        }

        public static int GetLogonUiSession()
        {
            Process[] logonUiProcesses = Process.GetProcessesByName("LogonUI");
            if (logonUiProcesses.Length > 0)
            {
                // The first LogonUI process found supplies the session; 0 is returned when none is
                // running.
                return logonUiProcesses[0].SessionId;
            }
            return 0;
        }

        public static string GetActiveUser(bool removeDomain = false)
        {
            try
            {
                var searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                // First throws if the query returns no rows, and the catch below then turns that
                // into "SYSTEM".
                var username = (string)searcher.Get().Cast<ManagementBaseObject>().First()["UserName"];
                // An empty or null UserName, as when nobody is logged on at the console, is
                // reported as SYSTEM.
                if (string.IsNullOrEmpty(username))
                {
                    return "SYSTEM";
                }
                int delim = 0;
                if (removeDomain)
                {
                    delim = username.IndexOf("\\", StringComparison.Ordinal) + 1;
                }
                return username.Substring(delim);
            }
            catch (Exception e)
            {
                log.Error("", e);
                return "SYSTEM";
            }
        }

        public static string GetCurrentUsername(bool removeDomain = true)
        {
            var identity = WindowsIdentity.GetCurrent();
            if (removeDomain)
            {
                // The same index-plus-one trick applies, so a name with no backslash is returned
                // whole.
                return identity.Name.Substring(identity.Name.IndexOf("\\", StringComparison.Ordinal) + 1);
            }
            return identity.Name;
        }

        public static string GetActiveUserSID()
        {
            try
            {
                // The name is passed with its domain prefix, which is the form that GetUserSid
                // compares with each account's Caption.
                return GetUserSid(GetActiveUser());
            }
            catch (Exception e)
            {
                log.Error("", e);
                return "";
            }
        }


        public static string GetUserSid(string username)
        {
            if (username.Equals("SYSTEM", StringComparison.OrdinalIgnoreCase))
            {
                // SYSTEM maps directly to the well-known LocalSystem SID without a WMI query.
                return "S-1-5-18";
            }

            var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_UserAccount");
            // Every account that WMI returns is compared with the name, ignoring case; Caption has
            // the form domain\name.
            IEnumerable<ManagementBaseObject> matchingAccounts = searcher.Get().Cast<ManagementBaseObject>().Where(o => ((string) o["Caption"]).Equals(username, StringComparison.OrdinalIgnoreCase));
            
            if (matchingAccounts.IsAny())
            {
                return (string)matchingAccounts.First()["SID"];
            }
            
            // An empty string means that no account matched.
            return "";
        }

        public static DateTime? GetUserLogonTime(string username)
        {
            try
            {
                // Get the logon session ID for the current user
                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_LoggedOnUser");
                var collection = searcher.Get();

                string logonSessionId = null;
                foreach (var o in collection)
                {
                    var mo = (ManagementObject)o;
                    var antecedentString = mo["Antecedent"].ToString();
                    var dependentString = mo["Dependent"].ToString();

                    // Assumes the Antecedent string will contain Name="<username>"
                    var userNamePattern = "Name=\"([^\"]+)\"";
                    var userNameMatch = Regex.Match(antecedentString, userNamePattern);
                    if (userNameMatch.Success)
                    {
                        var matchedUserName = userNameMatch.Groups[1].Value;
                        // Only the Name value from the Antecedent path is compared, and it is
                        // compared with the username ignoring case; the first match ends the scan.
                        if (username.Equals(matchedUserName, StringComparison.OrdinalIgnoreCase))
                        {
                            // Extract the logon session ID from the Dependent string
                            var path = new ManagementPath(dependentString);
                            // The Dependent path looks like Win32_LogonSession.LogonId="999";
                            // splitting on '=' and trimming the quotes leaves 999.
                            logonSessionId = path.RelativePath.Split('=')[1].Trim('"');
                            break;
                        }
                    }
                }
                if (logonSessionId == null)
                {
                    Console.WriteLine("Could not find the logon session ID for the current user.");
                    return null;
                }
                // Retrieve the logon session details
                var escapedLogonSessionId = logonSessionId.Replace("\\", "\\\\").Replace("'", "\\'");
                var sessionSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_LogonSession WHERE LogonId = '" + escapedLogonSessionId + "'");
                foreach (var o in sessionSearcher.Get())
                {
                    var sessionObject = (ManagementObject)o;
                    // The first matching logon session's StartTime, a DMTF date string, is
                    // converted to a local DateTime.
                    return ManagementDateTimeConverter.ToDateTime(sessionObject["StartTime"].ToString());
                }
            } catch (Exception e)
            {
                log.Error("", e);
            }
            // Null is also returned when no logon session row matches or when any query fails.
            return null;
        }

        public static List<WindowsActiveUser> GetLoggedOnUser()
        {
            var result = new List<WindowsActiveUser>();
            try
            {
                using (var server = new TerminalServicesManager().GetLocalServer())
                {
                    server.Open();

                    foreach (ITerminalServicesSession session in server.GetSessions())
                    {
                        // Sessions with no user name are skipped.
                        if (!String.IsNullOrEmpty(session.UserName))
                            result.Add(new WindowsActiveUser(session));
                    }
                }
            }
            catch (Exception e)
            {
                // On failure, the sessions collected before the error are still returned.
                log.Error("", e);
            }
            return result;
        }
    }
}
