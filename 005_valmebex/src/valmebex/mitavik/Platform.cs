namespace valmebex.mitavik
{
    /// <summary>
    /// The platform this process runs on, read from the .NET runtime.
    /// </summary>
    public class Platform : java.lang.Object, IPlatform
    {
        private static readonly Platform __instance = new Platform();

        public static IPlatform getInstance()
        {
            return __instance;
        }

        public virtual OperatingSystem getOperatingSystem()
        {
            switch (global::System.Environment.OSVersion.Platform)
            {
                case global::System.PlatformID.Win32NT:
                case global::System.PlatformID.Win32Windows:
                case global::System.PlatformID.Win32S:
                case global::System.PlatformID.WinCE:
                    return OperatingSystem.Windows;
                case global::System.PlatformID.MacOSX:
                    return OperatingSystem.MacOS;
                case global::System.PlatformID.Unix:
                    return global::System.IO.Directory.Exists("/System/Library/CoreServices") ? OperatingSystem.MacOS : OperatingSystem.Linux;
                default:
                    return OperatingSystem.Unknown;
            }
        }

        public virtual Architecture getArchitecture()
        {
            switch (global::System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture)
            {
                case global::System.Runtime.InteropServices.Architecture.X86:
                    return Architecture.X86;
                case global::System.Runtime.InteropServices.Architecture.X64:
                    return Architecture.X64;
                case global::System.Runtime.InteropServices.Architecture.Arm:
                    return Architecture.Armv7;
                case global::System.Runtime.InteropServices.Architecture.Arm64:
                    return Architecture.Arm64;
                default:
                    return Architecture.Unknown;
            }
        }

        public virtual int getProcessId()
        {
            return global::System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        public virtual bool getIsMobile()
        {
            return false;
        }

        public virtual bool getIsLittleEndian()
        {
            return global::System.BitConverter.IsLittleEndian;
        }

        public virtual bool getUseFipsAlgorithms()
        {
            return global::System.Security.Cryptography.CryptoConfig.AllowOnlyFipsAlgorithms;
        }
    }
}
