/*
 * Describes a media stream: an id, a repository item name, a loop flag and an ordered list of
 * PlaylistItem entries. All fields are set and read through plain accessors with no checks; the
 * reference fields start null and loop starts false.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;


public class Stream : Object
{
    internal string streamId;

    internal string repositoryItemName;

    /// <summary>
    /// Read through isLoop, following the Java bean naming for booleans.
    /// </summary>
    internal bool loop;

    /// <summary>
    /// List order is kept as given; the setter stores the caller's list itself, so later changes to
    /// it show here.
    /// </summary>
    [Signature("Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PlaylistItem;>;")]
    internal List playlistItems;

    [LineNumberTable(new byte[] { 159, 148, 104 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Stream()
    {
    }

    public virtual string getRepositoryItemName()
    {
        return repositoryItemName;
    }

    public virtual void setRepositoryItemName(string repositoryItemName)
    {
        this.repositoryItemName = repositoryItemName;
    }

    public virtual string getStreamId()
    {
        return streamId;
    }

    public virtual void setStreamId(string streamId)
    {
        this.streamId = streamId;
    }

    [Signature("()Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PlaylistItem;>;")]
    public virtual List getPlaylistItems()
    {
        return playlistItems;
    }

    [Signature("(Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/PlaylistItem;>;)V")]
    public virtual void setPlaylistItems(List playlistItems)
    {
        this.playlistItems = playlistItems;
    }

    public virtual bool isLoop()
    {
        return loop;
    }

    public virtual void setLoop(bool loop)
    {
        this.loop = loop;
    }
}
