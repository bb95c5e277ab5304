/*
 * Backs the CommonTriggerManagerBase trigger operations with a TriggersDB store. Each lookup,
 * save, removal and status or field update is passed straight to that store, and its result is
 * returned unchanged. The store is created only in initDB, so initDB must run before any other
 * member that touches triggersDB.
 */
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.services;
using com.valrerel.kiosk.commons.entities.policies;
using log4net;
using Evsazo.Agent.BL.Model;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;

namespace Evsazo.Agent.BL.Services
{
    internal class CommonTriggerManager : CommonTriggerManagerBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommonTriggerManager));
        private static CommonTriggerManager instance = null;
        /// <summary>
        /// Stays null until initDB runs. Each delegating method dereferences it directly, so
        /// calling one of them earlier throws a NullReferenceException.
        /// </summary>
        private TriggersDB triggersDB;

        /// <summary>
        /// The instance is created lazily on the first read, without a lock. The setter swaps in
        /// another instance for all later reads.
        /// </summary>
        public static CommonTriggerManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonTriggerManager();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        private CommonTriggerManager()
        {

        }
        /// <summary>
        /// The null check stops a repeated initDB call from replacing the existing store, so one
        /// TriggersDB serves every later call.
        /// </summary>
        protected override void initDB()
        {
                if(triggersDB == null)
                {
                    triggersDB = new TriggersDB();
                }
        }

        public override TriggerMetaData getTriggerMetaDataByID(string triggerID)
        {
            return triggersDB.getTriggerMetaDataByID(triggerID);
        }

        public override java.util.List getTriggerMetaDataByTriggerType(string simpleName)
        {
            return triggersDB.getTriggerMetaDataByTriggerType(simpleName);
        }

        public override java.util.List getActiveTriggerMetaDataByTriggerType(string simpleName)
        {
            return triggersDB.getActiveTriggerMetaDataByTriggerType(simpleName);
        }


        protected override java.util.List getPolicyTriggerMetaDatas()
        {
            return triggersDB.getPolicyTriggerMetaDatas();
        }

        public override void removeFromDB(string triggerID)
        {
            triggersDB.removeById(triggerID);
        }

        /// <summary>
        /// Reads the full list from the store and writes each entry at debug level. Each entry is
        /// converted with the IKVM toString extension because the list holds Java-side objects.
        /// </summary>
        public override void printTriggers()
        {
            java.util.List allTrigers = triggersDB.getTriggerMetaDatas();
            for (int i = 0; i < allTrigers.size(); i++)
            {
              object triggerMetaData = allTrigers.get(i);
              log.Debug("triggerMetaData: " + ikvm.extensions.ExtensionMethods.toString(triggerMetaData) );

            }
        }
        protected override void updateDBTriggerStatus(string triggerID, string newState)
        {
            triggersDB.updateDBTriggerStatus(triggerID, newState);
        }

        /// <summary>
        /// fieldName and newValue pass through unchecked, so which fields and values are accepted
        /// is decided by TriggersDB.updateDBTriggerField.
        /// </summary>
        public override void updateDBTriggerField(string triggerID, string fieldName, string newValue)
        {
            triggersDB.updateDBTriggerField(triggerID, fieldName,newValue);
        }

        public override void handlePolicyTriggerEvent(Policy policy, bool isStop)
        {
        }

        public override void save(TriggerMetaData triggerMetaData)
        {
            triggersDB.save(triggerMetaData);
        }

        protected override java.util.List getTriggerMetaDatas()
        {
            return triggersDB.getTriggerMetaDatas();
        }
    }
}
