namespace com.evsazo.commons.xml.commands
{
    /// <summary>
    /// Custom commands the service accepts from the service control manager (they must be 128-255).
    /// </summary>
    public enum SendCommandMessage
    {
        STOP_CLIENT = 128,
        KIOSK_RUN = 129
    }
}
