/*
 * An exception type that adds nothing beyond the message it passes to Exception.
 */
using System;

namespace valrerel.common.windows.ProcessTools
{
    public class MoreThanOneInstanceException : Exception
    {
        public MoreThanOneInstanceException(string message) : base(message)
        {
            
        }
    }
}
