/*
 * Pings the server over REST on a timer while a websocket stays open, and disconnects that socket
 * after two failed pings in a row. onConnect cancels any earlier timer and schedules the task only
 * when the OEM flag "is_kill_switch" is true, with the period from "kill_switch_interval" (default
 * 30000 ms) and the first run at once. The task stops its own timer as soon as the socket is found
 * closed.
 */
using com.neovisionaries.ws.client;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.ws
{
    public class KillSwitchMonitor
    {
        internal static Logger log;
        internal Timer killSwitchTimer;
        /// <summary>
        /// Count of consecutive failed pings; only a successful ping resets it to 0.
        /// </summary>
        internal int killSwitchFailCount;
        internal ManagerBase managerBase;
        public WebSocket ws;

        /// <summary>
        /// Cancelling first keeps repeated calls from stacking tasks; a new Timer is created even
        /// when the flag is false and then stays idle.
        /// </summary>
        public virtual void onConnect()
        {
            if (this.killSwitchTimer != null)
            {
                this.killSwitchTimer.cancel();
            }
            this.killSwitchTimer = new Timer();
            if (this.managerBase.getOEMBoolean("is_kill_switch", false))
            {
                int killSwitchInterval = this.managerBase.configManagerCommon.getInt("kill_switch_interval", 30000);
                this.killSwitchTimer.scheduleAtFixedRate(new KillSwitchTask(this), 0L, (long)killSwitchInterval);
            }
        }

        public KillSwitchMonitor(ManagerBase managerBase, WebSocket ws)
        {
            this.killSwitchFailCount = 0;
            this.managerBase = managerBase;
            this.ws = ws;
        }

        static KillSwitchMonitor()
        {
            log = LoggerFactory.getLogger(typeof(KillSwitchMonitor));
        }

        internal class KillSwitchTask : TimerTask
        {
            internal KillSwitchMonitor monitor;

            internal KillSwitchTask(KillSwitchMonitor monitor)
            {
                this.monitor = monitor;
            }

            /// <summary>
            /// Example with a 30000 ms period: a failure at 0 s gives count 1, success at 30 s
            /// resets it to 0, failures at 60 s and 90 s reach 2, so the timer is cancelled and the
            /// socket disconnected.
            /// </summary>
            public override void run()
            {
                try
                {
                    if (!monitor.ws.isOpen())
                    {
                        monitor.killSwitchTimer.cancel();
                        monitor.killSwitchTimer = null;
                        return;
                    }
                    try
                    {
                        monitor.managerBase.restClientBase.getDataFromServer("ping", typeof(string));
                        monitor.killSwitchFailCount = 0;
                    }
                    catch (System.Exception e)
                    {
                        ++monitor.killSwitchFailCount;
                        if (monitor.killSwitchFailCount >= 2)
                        {
                            log.error("", e);
                            monitor.killSwitchTimer.cancel();
                            monitor.killSwitchTimer = null;
                            monitor.ws.disconnect();
                        }
                    }
                }
                catch (System.Exception e2)
                {
                    log.error("", e2);
                }
            }
        }
    }
}
