using System.Windows.Forms;
using Evsazo.Agent.BL.UserProxy.UserProxyWcfIpc;
using log4net;

namespace SellaBex
{
    /// <summary>
    /// The helper run in session 0 (the services' session): a windowless user proxy connected to
    /// the agent as "Session0", living until the session ends.
    /// </summary>
    static class Session0InteractionProgram
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Session0InteractionProgram));

        public static void Run()
        {
            log.Debug("session 0 helper");
            UserProxyWcfIpcClientManager.Instance.Start("Session0");
            Application.Run();
        }
    }
}
