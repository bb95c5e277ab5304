/*
 * Binds the shared WMI base class to Win32_QuickFixEngineering, with no IncludeProperty list and
 * no override.
 */
using System.Management;

namespace Evsazo.Agent.BL.Wmi
{
    public class WmiClassQuickFixEngineering : WmiClassBase
    {
        public WmiClassQuickFixEngineering()
            : base("Win32_QuickFixEngineering")
        {
        }
    }
}
