// Stand-in for the Windows API Code Pack's TaskbarProgressBarState (the library is not served).
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    /// <summary>
    /// The taskbar button's progress states; the values are the shell's TBPFLAG values.
    /// </summary>
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Indeterminate = 0x1,
        Normal = 0x2,
        Error = 0x4,
        Paused = 0x8
    }
}
