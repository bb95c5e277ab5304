/*
 * Holds the settings of one View/CMS kiosk page: a primary URL, a display mode string, per-monitor
 * PolicyViewMonitor entries, a per-domain permission map and a free-form property map. Every
 * setter stores its argument as given and every getter returns the stored reference, with no
 * checks and no copying. A list or map passed in therefore stays shared with the caller, and later
 * edits to it show through here.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;


[DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
    "description", "View/CMS URL configuration. Defines a single embedded URL for web content display kiosk. Used only in View/CMS policy type." })]
public class PolicySubCatagoryURL : PolicySubCatagory
{
    // Keys are domain strings and values are lists of permission names, as the Signature attribute
    // records; the field is null until setDomainToPermissions is called.
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;>;")]
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Permissions for each domain. Key is domain, value is list of permissions like videoCapture, audioCapture, geoLocation.",
        "example", "{\"example.com\": [\"videoCapture\", \"audioCapture\"]}" })]
    internal HashMap domainToPermissions;

    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "The embedded URL to display in the kiosk. Must be a valid HTTP/HTTPS URL. In MULTI display mode this mirrors monitors[0].url so pre-multi-monitor agents still render the primary screen.",
        "example", "https://dashboard.company.com/view", "required", true })]
    internal string url;

    // Kept as a plain string; setDisplayMode does not check it against SINGLE or MULTI, and the
    // schema treats null as SINGLE.
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Display mode: SINGLE (default — one URL on the primary screen) or MULTI (one URL per monitor, see monitors). Absent/null is treated as SINGLE.",
        "example", "SINGLE", "allowableValues", new object[] {
            (byte)91,
            "SINGLE",
            "MULTI"
        } })]
    internal string displayMode;

    // Setting this list does not touch url, so in MULTI mode whoever builds the policy keeps url
    // equal to the first entry's URL.
    [Signature("Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PolicyViewMonitor;>;")]
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Per-monitor URLs for MULTI display mode. Each entry binds an ordinal monitor (1 = primary live screen) to a URL. Empty/absent in SINGLE mode." })]
    internal List monitors;

    // Values are typed Object, so callers cast whatever they read back.
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Additional properties for URL configuration", "example", "{}" })]
    internal HashMap properties;

    // Sets nothing, so every field starts null until its setter runs.
    [LineNumberTable(new byte[] { 159, 180, 104 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicySubCatagoryURL()
    {
    }

    public virtual void setUrl(string url)
    {
        this.url = url;
    }

    public virtual string getUrl()
    {
        return url;
    }

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    public virtual HashMap getProperties()
    {
        return properties;
    }

    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
    public virtual void setProperties(HashMap properties)
    {
        this.properties = properties;
    }

    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;>;)V")]
    public virtual void setDomainToPermissions(HashMap domainToPermissions)
    {
        this.domainToPermissions = domainToPermissions;
    }

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;>;")]
    public virtual HashMap getDomainToPermissions()
    {
        return domainToPermissions;
    }

    public virtual string getDisplayMode()
    {
        return displayMode;
    }

    public virtual void setDisplayMode(string displayMode)
    {
        this.displayMode = displayMode;
    }

    [Signature("()Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PolicyViewMonitor;>;")]
    public virtual List getMonitors()
    {
        return monitors;
    }

    [Signature("(Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PolicyViewMonitor;>;)V")]
    public virtual void setMonitors(List monitors)
    {
        this.monitors = monitors;
    }
}
