// Stand-in for the Windows API Code Pack's ShellException (the library is not served).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>
    /// A shell call that returned a failing HRESULT.
    /// </summary>
    public class ShellException : ExternalException
    {
        public ShellException(string message, int errorCode) : base(message, errorCode)
        {
        }
    }
}
