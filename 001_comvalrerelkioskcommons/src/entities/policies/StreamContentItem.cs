/*
 * Describes one content item that can feed a stream: its URL, type string, snapshot string,
 * arbitrary metadata, last update time, id, name and whether it is connected to a stream. Each
 * field has a plain getter and setter with no checks; reference fields start null and
 * connectedToStream starts false.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;


public class StreamContentItem : Object
{
    internal string url;

    internal string type;

    internal string snapshot;

    /// <summary>
    /// Typed as object, so any value may be stored and callers cast on read.
    /// </summary>
    internal object metaData;

    /// <summary>
    /// java.util.Date is mutable and is stored and returned by reference, so changing the returned
    /// Date changes this item.
    /// </summary>
    internal Date lastUpdate;

    internal string contentId;

    internal string contentName;

    internal bool connectedToStream;

    [LineNumberTable(5)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StreamContentItem()
    {
    }

    public virtual string getContentName()
    {
        return contentName;
    }

    public virtual void setContentName(string contentName)
    {
        this.contentName = contentName;
    }

    public virtual string getContentId()
    {
        return contentId;
    }

    public virtual void setContentId(string contentId)
    {
        this.contentId = contentId;
    }

    public virtual bool isConnectedToStream()
    {
        return connectedToStream;
    }

    public virtual void setConnectedToStream(bool connectedToStream)
    {
        this.connectedToStream = connectedToStream;
    }

    public virtual Date getLastUpdate()
    {
        return lastUpdate;
    }

    public virtual void setLastUpdate(Date lastUpdate)
    {
        this.lastUpdate = lastUpdate;
    }

    public virtual object getMetaData()
    {
        return metaData;
    }

    public virtual void setMetaData(object metaData)
    {
        this.metaData = metaData;
    }

    public virtual string getSnapshot()
    {
        return snapshot;
    }

    public virtual void setSnapshot(string snapshot)
    {
        this.snapshot = snapshot;
    }

    public virtual string getType()
    {
        return type;
    }

    /// <summary>
    /// Any string is accepted as the type; nothing here limits its values.
    /// </summary>
    public virtual void setType(string type)
    {
        this.type = type;
    }

    public virtual string getUrl()
    {
        return url;
    }

    public virtual void setUrl(string url)
    {
        this.url = url;
    }
}
