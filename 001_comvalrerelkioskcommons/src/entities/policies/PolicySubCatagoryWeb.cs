/*
 * Describes web filtering for a policy: a list of URLs, per-URL metadata, a blocking type from the
 * four BLOCK_TYPE constants, a secure-browser flag and a default browser package. The constructor
 * fills every field with a non-null default, but each setter accepts null and stores references
 * unchanged. Code that reads the list or map directly therefore cannot count on them being
 * present. getUrlMetaData is the one method with logic: it looks up a single URL's metadata and
 * returns null rather than failing when the URL or the map is missing.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.apache.commons.lang3;


[DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
    "description", "Web URL filtering configuration. Controls which websites can be accessed. Used in Standard Policy and Kiosk Mode." })]
public class PolicySubCatagoryWeb : PolicySubCatagory
{
    // Each constant's value is its own name; these strings are what blockingType holds.
    public const string BLOCK_TYPE_NONE = "BLOCK_TYPE_NONE";

    public const string BLOCK_TYPE_WHITE = "BLOCK_TYPE_WHITE";

    public const string BLOCK_TYPE_BLACK = "BLOCK_TYPE_BLACK";

    public const string BLOCK_TYPE_WEBCLIP = "BLOCK_TYPE_WEBCLIP";

    [Signature("Ljava/util/List<Ljava/lang/String;>;")]
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "List of URLs to allow or block", "example",
        "[\"https://www.google.com\", \"https://www.facebook.com\"]" })]
    internal List urlList;

    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Additional metadata for each URL. Key is the URL, value is metadata object.",
        "example", "{\"https://www.example.com\": {\"title\": \"Example Site\"}}" })]
    internal HashMap urlsMetaData;

    // setBlockingType stores any string, so values outside the four constants are not rejected
    // here.
    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "URL blocking type. **BLOCK_TYPE_NONE**: No URL restrictions. **BLOCK_TYPE_WHITE**: Allow only URLs in the list. **BLOCK_TYPE_BLACK**: Block URLs in the list. **BLOCK_TYPE_WEBCLIP**: Web clip mode.",
        "example", "BLOCK_TYPE_BLACK", "allowableValues", new object[] {
            (byte)91,
            "BLOCK_TYPE_NONE",
            "BLOCK_TYPE_WHITE",
            "BLOCK_TYPE_BLACK",
            "BLOCK_TYPE_WEBCLIP"
        } })]
    internal string blockingType;

    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Whether to use secure browser as default", "example", "false" })]
    internal bool useSecureBrowserAsDefault;

    [DynamicAnnotation(new object[] { (byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;",
        "description", "Default browser package name", "example", "com.android.chrome" })]
    internal string defaultBrowser;

    // Defaults are an empty ArrayList, an empty HashMap, BLOCK_TYPE_NONE, false and an empty
    // browser name, so a fresh instance means no URL restrictions.
    [LineNumberTable(new byte[] { 159, 185, 232, 41, 203, 203, 235, 73, 167, 235, 69 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicySubCatagoryWeb()
    {
        urlList = new ArrayList();
        urlsMetaData = new HashMap();
        blockingType = BLOCK_TYPE_NONE;
        useSecureBrowserAsDefault = false;
        defaultBrowser = "";
    }

    [Signature("(Ljava/lang/String;)Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
    [LineNumberTable(new byte[] { 159, 190, 154, 118, 178 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual HashMap getUrlMetaData(string url)
    {
        if (StringUtils.isEmpty(CharSequence.Cast(url)))
        {
            return null;
        }
        if (urlsMetaData != null && urlsMetaData.containsKey(url))
        {
            return (HashMap)urlsMetaData.get(url);
        }
        return null;
    }

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    public virtual HashMap getUrlsMetaData()
    {
        return urlsMetaData;
    }

    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
    public virtual void setUrlsMetaData(HashMap urlMetaDataMap)
    {
        urlsMetaData = urlMetaDataMap;
    }

    [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
    public virtual List getUrlList()
    {
        return urlList;
    }

    [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
    public virtual void setUrlList(List urlList)
    {
        this.urlList = urlList;
    }

    public virtual string getBlockingType()
    {
        return blockingType;
    }

    public virtual void setBlockingType(string blockingType)
    {
        this.blockingType = blockingType;
    }

    public virtual void setUseSecureBrowserAsDefault(bool useSecureBrowserAsDefault)
    {
        this.useSecureBrowserAsDefault = useSecureBrowserAsDefault;
    }

    public virtual bool getUseSecureBrowserAsDefault()
    {
        return useSecureBrowserAsDefault;
    }

    public virtual void setDefaultBrowser(string defaultBrowser)
    {
        this.defaultBrowser = defaultBrowser;
    }

    public virtual string getDefaultBrowser()
    {
        return defaultBrowser;
    }
}
