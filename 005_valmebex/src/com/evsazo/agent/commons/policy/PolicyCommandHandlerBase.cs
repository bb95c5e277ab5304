/*
 * Fetches, filters and applies device policies and starts or stops the kiosk to match. Policies
 * arrive by three routes: a pending-tasks notification through checkPendingPolicy, a message
 * starting with "sync_policies", or a CommandSendPolicy command. Each route ends in
 * handlePolicyFromServer and then savePolicies. savePolicies removes empty URLs, collects the
 * policies that have no trigger, hands triggered lists to the trigger manager, and leaves storage
 * and kiosk control to the subclass's abstract methods. The "is_policy_refresh_pending" config
 * flag is set when a fetch fails and cleared after a save, so a later check retries.
 */
using System;
using com.valrerel.kiosk.commons.entities.policies;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.commands;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;
using com.evsazo.entities.policy;
using com.evsazo.entities.remotesettings;

namespace com.evsazo.agent.commons.policy {

    public abstract partial class PolicyCommandHandlerBase : CommandHandlerBase {


        /// <summary>
        /// Static so the nested observer and task classes can log through it too.
        /// </summary>
        internal static Logger log = LoggerFactory.getLogger(typeof(PolicyCommandHandlerBase));

        /// <summary>
        /// Called only when the "is_kiosk_on" config flag is true, before the current policies are
        /// replaced.
        /// </summary>
        public abstract void fireOnPrePolicyReplaceEvent();
        /// <summary>
        /// Receives only the policies that have no trigger, as built in savePolicies.
        /// </summary>
        protected internal abstract void savePolicData(List l);

        protected internal abstract void startKiosk();

        protected internal abstract void stopKiosk();

        public virtual void checkPendingPolicy() {

            // Defaults to true when the flag was never stored, so the first check on a new install
            // fetches from the server.
            bool isPolicyPending = managerBase.configManagerCommon
                .getBoolean("is_policy_refresh_pending", true);

            if (isPolicyPending) {
                refreshFromServer();
            }
        }

        public virtual void refreshFromServer() {
            refreshFromServer(false);
        }

        /// <summary>
        /// Requests the policy list for this device's ID and passes it to handlePolicyFromServer;
        /// on any exception the pending flag is set back to true so the next checkPendingPolicy
        /// fetches again.
        /// </summary>
        public virtual void refreshFromServer(bool isAFWPolicy) {


            try {
                var pd = (PolicyMetaDataList)managerBase
                    .getRestClientBase()
                    .getDataFromServer(
                        		"/device2/policies/getpolicies1/"
						+ managerBase.configManagerCommon.getID(),
                        typeof(PolicyMetaDataList));
                if (handlePolicyFromServer(pd))
                    return;
            }
            catch (Exception e) {
                log.error("", e);


                // Writing the flag has its own guard, so a failing config store is logged instead
                // of thrown.
                try {
                    managerBase.configManagerCommon.putBoolean(
                        "is_policy_refresh_pending", true);
                }
                catch (Exception eee33) {
                    log.error("", eee33);
                }


                return;
            }
        }

        /// <summary>
        /// Returns true when preSavePolicy takes over the list; then nothing is saved and the
        /// pending flag is left unchanged. Otherwise the list is saved, the flag is cleared, and
        /// the method returns false.
        /// </summary>
        public virtual bool handlePolicyFromServer(PolicyMetaDataList policyMetaDataList) {
            if (preSavePolicy(policyMetaDataList.getPolicyMetaDatas())) {
                return true;
            }
            savePolicies(policyMetaDataList.getPolicyMetaDatas());

            managerBase.configManagerCommon.putBoolean(
                "is_policy_refresh_pending", false);
            return false;
        }
       
        /// <summary>
        /// Hook for subclasses; the base version always declines, so every list goes on to
        /// savePolicies.
        /// </summary>
        public virtual  bool preSavePolicy(List policyMetaDatas) {
            return false;
        }

       
        public virtual void savePolicies(List policyMetaDatas) {
            
            // An empty list means the device has no policies, so the else branch removes the
            // triggers and stops the kiosk.
            if (policyMetaDatas.size() > 0) {
                try {
                    Iterator iter = policyMetaDatas.iterator();
                    

                    while (iter.hasNext()) {
                        PolicyMetaData pmd = (PolicyMetaData)iter.next();
                        //Remove all empty urls.
                        try {
                            // If this lookup fails for one entry, the inner catch logs it and
                            // cleaning continues with the next entry.
                            PolicySubCatagoryWeb pscw = pmd.getPolicy().getPolicySubCatagoryWeb();
                            Iterator iteration = pscw
                                .getUrlList().iterator();
                           
                            while(iteration.hasNext()){
                              
                              String e = (String)iteration.next();
                              // StringUtils.isEmpty counts both null and zero-length strings as
                              // empty; URLs made only of whitespace are kept.
                              if (StringUtils.isEmpty(e) == true) {
                                    iteration.remove();
                                }
                                 
                                
                            }
                        }
                        catch (Exception e) {
                            log.error("", e);
                        }
                    }
                }
                catch (Exception e) {
                    log.error("", e);
                }

                // Collects only the policies whose trigger is null; for example, entries A (no
                // trigger) and B (trigger) give a list that holds only A.
                PoliciesList pl = new PoliciesList(new ArrayList());

                Iterator iterator = policyMetaDatas.iterator();
                while(iterator.hasNext()){
                    PolicyMetaData pmd = (PolicyMetaData)iterator.next();  
                    if (pmd.getTrigger() == null) {
                        pl.getPolicies().add(pmd.getPolicy());
                    }
                }

                try {
                    if (managerBase.configManagerCommon.getBoolean("is_kiosk_on", false)) {
                        fireOnPrePolicyReplaceEvent();
                    }
                }
                catch (Exception e) {
                    log.error("", e);
                }

                // Old triggers are removed before either branch runs, so the save branch leaves no
                // policy triggers registered.
                managerBase.getTriggerManager().removePolicyTriggers();

                // The branch depends only on the first entry. If it has no trigger, the
                // untriggered policies are saved and the kiosk is started; if it has one, the
                // whole list goes to the trigger manager.
                if (((PolicyMetaData)policyMetaDatas.get(0)).getTrigger() == null) {
                    savePolicData(pl.getPolicies());

                    startKiosk();
                }
                else {
                    managerBase.getTriggerManager().handlePolicyTriggers(
                        policyMetaDatas);
                }

            }
            else {
                managerBase.getTriggerManager().removePolicyTriggers();
                stopKiosk();

            }
        }

       

        /// <summary>
        /// Wraps a single pushed policy in a one-entry list and sends it through
        /// handlePolicyFromServer, the same path a server fetch takes. A non-empty "policyMisMatch"
        /// prop rejects the command by throwing before anything is applied.
        /// </summary>
        private bool handleCommandSendPolicy(CommandAndDeviceCommandId commandAndDeviceCommandId) {

            Command command = commandAndDeviceCommandId.getCommand();
            CommandSendPolicy commandSendPolicy = (CommandSendPolicy) command
                .getCommandData();

            Policy policy = commandSendPolicy.getPolicy();

            if (command.getProps() != null && command.getProps().containsKey("policyMisMatch")) {
                String actualPolicy = (String) command.getProps().get(
                    "policyMisMatch");

                if (StringUtils.isNotEmpty(actualPolicy)) {
                    throw new java.lang.Exception("Canceled, current is: "
                                         + actualPolicy);
                }


            }

            PolicyMetaDataList policyMetaDataList = new PolicyMetaDataList();

            policyMetaDataList.setPolicyMetaDatas(new ArrayList());
            // A null policy or an empty policy ID leaves the list empty, and savePolicies treats
            // an empty list as clearing all policies and stopping the kiosk.
            if (policy != null) {
                if (StringUtils.isNotEmpty(policy.getPolicyId())) {
                    policyMetaDataList.getPolicyMetaDatas().add(
                        new PolicyMetaData(policy, commandSendPolicy
                            .getTrigger()));
                }
            }

            handlePolicyFromServer(policyMetaDataList);
            // The result of handlePolicyFromServer is ignored; this command always reports false.
            return false;

        }

        private Observer onCheckPendingTasksEvent;

        private Observer onMessage;

        /// <summary>
        /// The observers are created once here so that initObservers registers these same
        /// instances.
        /// </summary>
        public PolicyCommandHandlerBase() {
            onCheckPendingTasksEvent = new OnCheckPendingTasksEvent(this);
            onMessage = new OnMessage(this);
        }

        public override void init(ManagerBase managerBase) {
            base.init(managerBase);



        }

        /// <summary>
        /// Uses managerBase, so it must be called after init.
        /// </summary>
        public virtual void initObservers() {
            managerBase.onGCMMessageObservable.addObserver(onMessage);
            managerBase.onCheckPendingTasksEvent
                .addObserver(onCheckPendingTasksEvent);
        }

        protected internal virtual void handleMessage(String msg) {
            // Any message with this prefix starts a full fetch, whatever follows the prefix; other
            // messages are ignored.
            if (msg.StartsWith("sync_policies")) {
                refreshFromServer();
            }
        }

        /// <summary>
        /// Makes sure the policy has a settings bundle containing a user-manager item whose
        /// restrictions map sets no_install_unknown_sources and no_debugging_features to true. The
        /// subcategory and bundle are created when missing. Every existing user-manager item is
        /// updated, and a new item is added only when none exists.
        /// </summary>
        private void setDefaultAFWPolicies(Policy policy) {
            try {
                // The subcategory is looked up by the class's simple type name.
                PolicySubCatagorySettingsBundle psdb = (PolicySubCatagorySettingsBundle)policy
                    .getSubCatagory(typeof(PolicySubCatagorySettingsBundle).Name);
                if (psdb == null) {
                    psdb = new PolicySubCatagorySettingsBundle();
                    policy.addCatagory(psdb);
                }
                var rsb = psdb.getRemoteSettingsBundle();
                if (rsb == null) {
                    rsb = new RemoteSettingsBundle();
                    psdb.setRemoteSettingsBundle(rsb);
                }

                bool found = false;
                Iterator items = rsb.getRemoteSettingsItems().iterator();
                while (items.hasNext()) {
                    RemoteSettingsItem rsi = (RemoteSettingsItem)items.next();
                    if (rsi is RemoteSettingsItemUserManager) {
                        RemoteSettingsItemUserManager userManagerItem = (RemoteSettingsItemUserManager)rsi;
                        userManagerItem.getRestrictionsMap()
                            .put("no_install_unknown_sources", java.lang.Boolean.valueOf(true));
                        userManagerItem.getRestrictionsMap()
                            .put("no_debugging_features", java.lang.Boolean.valueOf(true));
                        found = true;
                    }
                }
                if (found == false) {
                    RemoteSettingsItemUserManager rsi = new RemoteSettingsItemUserManager();
                    rsi.getRestrictionsMap().put("no_install_unknown_sources", java.lang.Boolean.valueOf(true));
                    rsi.getRestrictionsMap().put("no_debugging_features", java.lang.Boolean.valueOf(true));
                    rsb.getRemoteSettingsItems().add(rsi);
                }
            }
            catch (Exception e) {
                log.error("", e);
            }
        }

        /// <summary>
        /// Handles only CommandSendPolicy data, the same test isMyCommand uses; anything else
        /// returns false.
        /// </summary>
        public override bool processCommand(
            CommandAndDeviceCommandId commandAndDeviceCommandId) {

            if (commandAndDeviceCommandId.getCommand().getCommandData() is CommandSendPolicy) {
                return handleCommandSendPolicy(commandAndDeviceCommandId);


            }

            return false;
        }

        public override bool isMyCommand(CommandAndDeviceCommandId commandAndDeviceCommandId) {

            return commandAndDeviceCommandId.getCommand().getCommandData() is CommandSendPolicy;
        }
    }
}
