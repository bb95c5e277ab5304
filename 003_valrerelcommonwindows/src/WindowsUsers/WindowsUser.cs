namespace valrerel.common.windows.WindowsUsers
{
    /// <summary>
    /// A local account: its name and whether it is disabled.
    /// </summary>
    public class WindowsUser
    {
        public WindowsUser(string name, bool disabled)
        {
            Name = name;
            Disabled = disabled;
        }

        public string Name { get; private set; }
        public bool Disabled { get; private set; }
    }
}
