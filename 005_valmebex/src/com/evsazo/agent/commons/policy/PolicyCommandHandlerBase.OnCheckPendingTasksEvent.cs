/*
 * Runs the pending-policy check when the manager's pending-tasks observable notifies. update does
 * not do the work on the notifying thread; it queues a CheckPendingPolicyTask on the manager's
 * thread executor. That task checks the "has_policies" OEM flag, which defaults to true, and only
 * then calls the outer handler's checkPendingPolicy.
 */
using System;
using java.util;

namespace com.evsazo.agent.commons.policy
{
    public partial class PolicyCommandHandlerBase : com.evsazo.agent.commons.services.CommandHandlerBase
    {

        internal class OnCheckPendingTasksEvent : java.lang.Object, Observer
            {
                internal PolicyCommandHandlerBase mOuter;

                internal OnCheckPendingTasksEvent(PolicyCommandHandlerBase a)
                {
                    mOuter = a;
                }

                public virtual void update(Observable observable, object data)
                {
                    mOuter.managerBase.threadExecutor.execute(new OnCheckPendingTasksEvent.CheckPendingPolicyTask(this));
                }


                internal class CheckPendingPolicyTask : java.lang.Object, java.lang.Runnable
                {

                    internal OnCheckPendingTasksEvent mOuter;

                    internal CheckPendingPolicyTask(OnCheckPendingTasksEvent a)
                    {
                        mOuter = a;
                    }


                    public virtual void run()
                    {
                        try
                        {
                            if (mOuter.mOuter.managerBase.getOEMBoolean("has_policies", true))
                            {
                                mOuter.mOuter.checkPendingPolicy();
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors from the flag lookup or the policy check stop here and are
                            // only logged, so nothing is thrown into the executor; a later
                            // notification queues a fresh task.
                            PolicyCommandHandlerBase.log.error("", e);
                        }
                    }
                }
            }
    }
}
