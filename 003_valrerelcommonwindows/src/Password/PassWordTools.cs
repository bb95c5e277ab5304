using System;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace valrerel.common.windows.Password
{
    /// <summary>
    /// A password kept as a salted PBKDF2 hash in the local-machine registry, under
    /// HKLM\{regKey}\{storeName}, value {valueName}; the text is "salt:hash", both Base64.
    /// Every failure throws PassWordToolsException with its USCPWd result.
    /// </summary>
    public class PassWordTools
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PassWordTools));

        private const int SaltSize = 16;
        private const int HashSize = 32;
        private const int Iterations = 10000;

        public static PassWordTools Instance { get; } = new PassWordTools();

        private string regKeyPath;
        private string valueName;

        /// <summary>
        /// Chooses the store: e.g. Init(@"SOFTWARE\rdx\wsrvis", "uscpwd", "UninstallPasswd").
        /// </summary>
        public void Init(string regKey, string storeName, string valueName)
        {
            this.regKeyPath = string.IsNullOrEmpty(storeName) ? regKey : regKey + @"\" + storeName;
            this.valueName = valueName;
        }

        /// <summary>
        /// Stores p as the password, replacing any stored one.
        /// </summary>
        public void createPassword(string p)
        {
            EnsureInit();
            if (string.IsNullOrEmpty(p))
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.PasswordBlank, "The password is blank.");
            }

            var salt = new byte[SaltSize];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            var stored = Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Hash(p, salt));
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(regKeyPath))
                {
                    key.SetValue(valueName, stored, RegistryValueKind.String);
                }
            }
            catch (Exception e)
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.NoValidDataSource, "The password store can't be written.", e);
            }
            log.Debug("Password stored.");
        }

        /// <summary>
        /// Returns when p matches the stored password; throws NoValidDataSource when none is stored
        /// and InvalidPassword when p differs.
        /// </summary>
        public void checkPassword(string p)
        {
            EnsureInit();
            string stored;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(regKeyPath))
                {
                    stored = key?.GetValue(valueName) as string;
                }
            }
            catch (Exception e)
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.NoValidDataSource, "The password store can't be read.", e);
            }

            var parts = stored?.Split(':');
            if (parts == null || parts.Length != 2)
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.NoValidDataSource, "No password is stored.");
            }

            byte[] salt, hash;
            try
            {
                salt = Convert.FromBase64String(parts[0]);
                hash = Convert.FromBase64String(parts[1]);
            }
            catch (FormatException e)
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.NoValidDataSource, "The stored password is damaged.", e);
            }

            if (!FixedTimeEquals(Hash(p ?? "", salt), hash))
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.InvalidPassword, "Invalid password.");
            }
        }

        /// <summary>
        /// Replaces the password after checking the current one.
        /// </summary>
        public void setPassword(string currentPassword, string newPassword)
        {
            checkPassword(currentPassword);
            createPassword(newPassword);
        }

        private void EnsureInit()
        {
            if (regKeyPath == null || valueName == null)
            {
                throw new PassWordToolsException(USCPWd.RET_VALUES.ValidationNotPerformed, "PassWordTools.Init was not called.");
            }
        }

        private static byte[] Hash(string p, byte[] salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(p, salt, Iterations))
            {
                return pbkdf2.GetBytes(HashSize);
            }
        }

        private static bool FixedTimeEquals(byte[] a, byte[] b)
        {
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }
    }
}
