using System;

namespace valrerel.common.windows.Password
{
    public class PassWordToolsException : Exception
    {
        public PassWordToolsException(USCPWd.RET_VALUES retValue, string message) : base(message)
        {
            RetValue = retValue;
        }

        public PassWordToolsException(USCPWd.RET_VALUES retValue, string message, Exception innerException)
            : base(message, innerException)
        {
            RetValue = retValue;
        }

        public USCPWd.RET_VALUES RetValue { get; private set; }
    }
}
