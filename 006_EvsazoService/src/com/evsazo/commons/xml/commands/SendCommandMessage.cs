namespace com.evsazo.commons.xml.commands
{
    /// <summary>
    /// Custom commands the service takes from the service control manager (sc control EvsazoService
    /// &lt;code&gt;). The SCM passes only codes 128-255 to OnCustomCommand.
    /// </summary>
    public enum SendCommandMessage
    {
        STOP_CLIENT = 128,
        KIOSK_RUN = 129
    }
}
