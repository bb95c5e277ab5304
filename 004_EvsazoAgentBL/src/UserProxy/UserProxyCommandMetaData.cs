/*
 * JsonObject that wraps one command string, readable and settable through Command.
 */
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
    public class UserProxyCommandMetaData : JsonObject
    {
        private string _command;

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public UserProxyCommandMetaData()
        {
        }

        public UserProxyCommandMetaData(string command)
        {
            _command = command;
        }

        /// <summary>
        /// Command must be non-null here; after the parameterless constructor, set Command before
        /// calling ToString.
        /// </summary>
        public override string ToString()
        {
            return string.Format("command: {0}", _command.ToString());
        }
    }
}
