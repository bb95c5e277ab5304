namespace valmebex.mitavik
{
    /// <summary>
    /// What the library needs to know about the machine it runs on.
    /// </summary>
    public interface IPlatform
    {
        OperatingSystem getOperatingSystem();
        Architecture getArchitecture();
        int getProcessId();
        bool getIsMobile();
        bool getIsLittleEndian();
        bool getUseFipsAlgorithms();
    }
}
