/*
 * User name and password validator whose Validate only writes a debug log entry and throws
 * nothing.
 */
using System.IdentityModel.Selectors;
using log4net;

namespace WcfIpcLib.Server
{
    internal class Authenticate : UserNamePasswordValidator
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(Authenticate));

        public override void Validate(string userName, string password)
        {
            log.Debug($"in validate");
        }
    }
}
