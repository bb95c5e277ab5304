using System;
using System.Drawing;
using System.IO;
using System.Net;
using com.valrerel.kiosk.commons.entities.policies;
using log4net;

namespace Evsazo.Agent.BL.Policies
{
    /// <summary>
    /// The policy in force on this machine, as the config store holds it (ConfigManagerWindows.savePolicies
    /// keeps the first untriggered policy under "policy"; "is_kiosk_on" says whether it is applied).
    /// </summary>
    public abstract class PolicyManagerBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PolicyManagerBase));

        protected ConfigManagerWindows configManager;

        public Policy CurrPolicyData { get; protected set; }

        /// <summary>
        /// True while a policy is applied (the handler's startKiosk ran and stopKiosk did not).
        /// </summary>
        public bool IsKioskOn
        {
            get
            {
                var cm = configManager ?? ConfigManagerWindows.Instance;
                return CurrPolicyData != null && cm.getBoolean("is_kiosk_on", false);
            }
        }

        /// <summary>
        /// Reads the stored policy again.
        /// </summary>
        public virtual void init(ConfigManagerWindows configManagerWindows)
        {
            configManager = configManagerWindows;
            CurrPolicyData = getPolicy("");
        }

        public virtual Policy getPolicy(string local)
        {
            return (configManager ?? ConfigManagerWindows.Instance).getPolicy(local);
        }

        /// <summary>
        /// The kiosk's background image: the kiosk-general sub-category's image URL (http(s) or file),
        /// or null when the policy names none or it can't be read.
        /// </summary>
        public static Image GetBkImage(Policy policy)
        {
            try
            {
                var kioskGeneral = policy?.getKioskGeneral();
                string url = kioskGeneral?.getBkImgUrl();
                if (string.IsNullOrEmpty(url))
                {
                    return null;
                }

                byte[] data;
                if (File.Exists(url))
                {
                    data = File.ReadAllBytes(url);
                }
                else
                {
                    using (var webClient = new WebClient())
                    {
                        data = webClient.DownloadData(url);
                    }
                }
                return Image.FromStream(new MemoryStream(data));
            }
            catch (Exception e)
            {
                log.Error("GetBkImage", e);
                return null;
            }
        }
    }

    public class PolicyManager : PolicyManagerBase
    {
        private static PolicyManager instance;
        private static readonly object instanceLock = new object();

        public static PolicyManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new PolicyManager();
                        }
                    }
                }
                return instance;
            }
        }

        private PolicyManager()
        {
        }
    }
}
