using ch.qos.logback.classic;
using Evsazo.Agent.BL.DotNet.CommonTools;

namespace Evsazo.Agent.BL
{
    public static class Log4Net4JInit
    {
        /// <summary>
        /// Attaches LogbackProxy to the Java root logger at level ALL, so every Java-side event
        /// reaches the proxy, which forwards it to the agent's log.
        /// </summary>
        public static void Init()
        {
            // Any failure is swallowed, so startup continues without Java-side logging.
            try
            {
                var alfContext = (ch.qos.logback.classic.LoggerContext)org.slf4j.LoggerFactory.getILoggerFactory();

                var logbackProxy = new LogbackProxy();
                logbackProxy.setContext(alfContext);
                logbackProxy.setName("logbackProxy");
                logbackProxy.start();
                Logger root = alfContext.getLogger("ROOT");
                root.setLevel(ch.qos.logback.classic.Level.ALL);
                root.addAppender(logbackProxy);
            }
            catch (System.Exception e)
            {
            }
        }
    }
}
