/*
 * Passes notifications from the manager's GCM message observable to the outer handler's
 * handleMessage, casting the data to a string; a failed cast or handler error is logged and does
 * not propagate to the notifying observable.
 */
using System;
using java.util;

namespace com.evsazo.agent.commons.policy
{
    public partial class PolicyCommandHandlerBase : com.evsazo.agent.commons.services.CommandHandlerBase
    {

        internal class OnMessage : java.lang.Object, Observer
        {
            internal PolicyCommandHandlerBase mOuter;

            internal OnMessage(PolicyCommandHandlerBase a)
            {
                mOuter = a;
            }

            public virtual void update(Observable observable, object data)
            {
                try
                {
                    string msg = (string)data;
                    mOuter.handleMessage(msg);
                }
                catch (Exception e)
                {
                    PolicyCommandHandlerBase.log.error("", e);
                }
            }
        }
    }
}
