/*
 * Binds one monitor of a MULTI-mode View to its URL and an optional display override;
 * PolicySubCatagoryURL keeps a list of these. The class only stores values: it checks neither that
 * monitor is at least 1 nor that url is a valid HTTP or HTTPS address.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;


[DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
    "description", "One monitor's URL in a MULTI-monitor View. 'monitor' is the 1-based ordinal (1 = primary live screen); the agent maps it to a physical display. 'display' optionally pins an explicit X DISPLAY/connector (advanced)." })]
public class PolicyViewMonitor : Object
{
    // A boxed Integer, so it is null when unset, which differs from 0; per the schema, 1 is the
    // primary live screen.
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "1-based monitor ordinal (1 = primary live screen).", "example", "1" })]
    internal Integer monitor;

    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "URL to display on this monitor. Must be a valid HTTP/HTTPS URL.", "example",
        "https://dashboard.company.com/view", "required", true })]
    internal string url;

    // Null or empty means the ordinal decides the screen; a value such as ":0.1" names the display
    // directly.
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Optional explicit X DISPLAY/connector override (advanced; e.g. ':0.1'). Empty/absent ⇒ map the monitor ordinal to the Nth live screen on-device.",
        "example", ":0.1" })]
    internal string display;

    [LineNumberTable(new byte[] { 159, 169, 104 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicyViewMonitor()
    {
    }

    public virtual Integer getMonitor()
    {
        return monitor;
    }

    public virtual void setMonitor(Integer monitor)
    {
        this.monitor = monitor;
    }

    public virtual string getUrl()
    {
        return url;
    }

    public virtual void setUrl(string url)
    {
        this.url = url;
    }

    public virtual string getDisplay()
    {
        return display;
    }

    public virtual void setDisplay(string display)
    {
        this.display = display;
    }
}
