/*
 * Adapts a delegate to the java.util Observer interface: each update call passes the observable
 * and its argument straight to the delegate.
 */
using java.util;
using System;

namespace Evsazo.Agent.BL.DotNet.CommonTools
{
    public class ActionObserver : Observer
    {
        Action<Observable, object> doAction;
        public ActionObserver(Action<Observable, object> doAction)
        {
            this.doAction = doAction;
        }
        public void update(Observable o, object obj)
        {
            doAction(o, obj);
        }
    }
}
