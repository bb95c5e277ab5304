using System;
using com.evsazo.agent.commons.policy;
using com.valrerel.kiosk.commons.entities.policies;
using java.util;
using log4net;

namespace Evsazo.Agent.BL.Policies
{
    /// <summary>
    /// The policy command handler of the Windows agent: saves the policy the server sends (by command,
    /// push "sync_policies" or the pending-tasks check), reloads PolicyManager and tells the service
    /// through PolicyStarted / PolicyChanged / PolicyEnded.
    /// </summary>
    public class WindowsPolicyCommandHandler : PolicyCommandHandlerBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(WindowsPolicyCommandHandler));

        private static WindowsPolicyCommandHandler instance;
        private static readonly object instanceLock = new object();

        public static WindowsPolicyCommandHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            instance = new WindowsPolicyCommandHandler();
                        }
                    }
                }
                return instance;
            }
        }

        public class PolicyChangedEventArgs : EventArgs
        {
            public Policy Policy { get; }

            public PolicyChangedEventArgs(Policy policy)
            {
                Policy = policy;
            }
        }

        public event EventHandler PolicyStarted;
        public event EventHandler<PolicyChangedEventArgs> PolicyChanged;
        public event EventHandler PolicyEnded;

        /// <summary>
        /// Set when a new policy replaces the running one, so startKiosk reports a change, not a start.
        /// </summary>
        private bool replacing;

        private WindowsPolicyCommandHandler()
        {
        }

        public override void fireOnPrePolicyReplaceEvent()
        {
            replacing = true;
        }

        protected override void savePolicData(List l)
        {
            ConfigManagerWindows.Instance.savePolicies(l);
            PolicyManager.Instance.init(ConfigManagerWindows.Instance);
        }

        protected override void startKiosk()
        {
            bool wasOn = replacing || managerBase.configManagerCommon.getBoolean("is_kiosk_on", false);
            replacing = false;
            managerBase.configManagerCommon.putBoolean("is_kiosk_on", true);
            PolicyManager.Instance.init(ConfigManagerWindows.Instance);

            if (wasOn)
            {
                log.Debug("policy changed");
                PolicyChanged?.Invoke(this, new PolicyChangedEventArgs(PolicyManager.Instance.CurrPolicyData));
            }
            else
            {
                log.Debug("policy started");
                PolicyStarted?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void stopKiosk()
        {
            bool wasOn = managerBase.configManagerCommon.getBoolean("is_kiosk_on", false);
            managerBase.configManagerCommon.putBoolean("is_kiosk_on", false);
            ConfigManagerWindows.Instance.savePolicies(new ArrayList());
            PolicyManager.Instance.init(ConfigManagerWindows.Instance);

            if (wasOn)
            {
                log.Debug("policy ended");
                PolicyEnded?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The kiosk asked to stop (IUserProxyServiceContract.StopKiosk).
        /// </summary>
        public void StopKiosk()
        {
            stopKiosk();
        }
    }
}
