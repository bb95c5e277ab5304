/*
 * Holds per-session RTP settings: a canonical name, the negotiated media formats, a payload type
 * map, and lists of local and remote synchronization sources plus local contributing sources. The
 * local and remote source lists each have their own lock object, so work on one list does not
 * block the other. Adding a source replaces the array with a new one that is one element longer;
 * the old array is never written to here.
 */
using System.Threading;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
  internal class RtpParameters : Object
  {
    private string _canonicalName;
    private long[] _localContributingSources;
    private long[] _localSynchronizationSources;
    /// <summary>
    /// Guards additions to and searches of the local source array; the remote array has a separate
    /// lock.
    /// </summary>
    private object _localSynchronizationSourcesLock;
    private MediaFormatCollection _negotiatedFormats;
    private HashMap _payloadTypeRegistry;
    private long[] _remoteSynchronizationSources;
    private object _remoteSynchronizationSourcesLock;

    internal virtual void setCanonicalName(string value)
    {
      this._canonicalName = value;
    }

    public virtual MediaFormatCollection getNegotiatedFormats()
    {
      return this._negotiatedFormats;
    }

    /// <summary>
    /// Both source lists start as empty arrays rather than null, so the has and add methods can
    /// iterate them before any source is added; the given collection becomes the initial negotiated
    /// formats.
    /// </summary>
    public RtpParameters(MediaFormatCollection emptyFormatCollection)
    {
      this._remoteSynchronizationSourcesLock = new Object();
      this._localSynchronizationSourcesLock = new Object();
      this.setPayloadTypeRegistry(new HashMap());
      this.setNegotiatedFormats(emptyFormatCollection);
      this.setLocalSynchronizationSources(new long[0]);
      this.setRemoteSynchronizationSources(new long[0]);
    }

    public virtual void addLocalSynchronizationSource(long localSynchronizationSource)
    {
      object obj = this._localSynchronizationSourcesLock;
      Monitor.Enter(obj);
      try
      {
        // The check enters the same lock again; Monitor locks are reentrant, so this succeeds on
        // the thread that already holds it. A value already present is ignored, so there are no
        // duplicates; e.g. with [5, 9], adding 9 changes nothing and adding 7 gives [5, 9, 7].
        if (!this.hasLocalSynchronizationSource(localSynchronizationSource))
        {
          long[] sources = new long[ArrayExtensions.getLength(this.getLocalSynchronizationSources()) + 1];
          for (int index = 0; index < ArrayExtensions.getLength(this.getLocalSynchronizationSources()); ++index)
            sources[index] = this.getLocalSynchronizationSources()[index];
          sources[ArrayExtensions.getLength(sources) - 1] = localSynchronizationSource;
          this.setLocalSynchronizationSources(sources);
        }
      }
      finally
      {
        Monitor.Exit(obj);
      }
    }

    public virtual void addRemoteSynchronizationSource(long remoteSynchronizationSource)
    {
      object obj = this._remoteSynchronizationSourcesLock;
      Monitor.Enter(obj);
      try
      {
        // Same duplicate-free, append-at-end rule as the local list, under the remote lock.
        if (!this.hasRemoteSynchronizationSource(remoteSynchronizationSource))
        {
          long[] sources = new long[ArrayExtensions.getLength(this.getRemoteSynchronizationSources()) + 1];
          for (int index = 0; index < ArrayExtensions.getLength(this.getRemoteSynchronizationSources()); ++index)
            sources[index] = this.getRemoteSynchronizationSources()[index];
          sources[ArrayExtensions.getLength(sources) - 1] = remoteSynchronizationSource;
          this.setRemoteSynchronizationSources(sources);
        }
      }
      finally
      {
        Monitor.Exit(obj);
      }
    }

    public virtual HashMap getPayloadTypeRegistry()
    {
      return this._payloadTypeRegistry;
    }

    internal virtual string getCanonicalName()
    {
      return this._canonicalName;
    }

    /// <summary>
    /// Returns the current array without taking the lock; since adds replace the array rather than
    /// write into it, an array a caller already holds keeps its contents after later adds.
    /// </summary>
    public virtual long[] getLocalSynchronizationSources()
    {
      return this._localSynchronizationSources;
    }

    public virtual long[] getRemoteSynchronizationSources()
    {
      return this._remoteSynchronizationSources;
    }

    public virtual bool hasRemoteSynchronizationSource(long synchronizationSource)
    {
      object obj = this._remoteSynchronizationSourcesLock;
      Monitor.Enter(obj);
      try
      {
        // Linear scan, so lookups and adds take longer as sources accumulate; an empty list
        // returns false.
        foreach (long source in this.getRemoteSynchronizationSources())
        {
          if (synchronizationSource == source)
          {
            return true;
          }
        }
        return false;
      }
      finally
      {
        Monitor.Exit(obj);
      }
    }

    public virtual bool hasLocalSynchronizationSource(long synchronizationSource)
    {
      object obj = this._localSynchronizationSourcesLock;
      Monitor.Enter(obj);
      try
      {
        foreach (long source in this.getLocalSynchronizationSources())
        {
          if (synchronizationSource == source)
          {
            return true;
          }
        }
        return false;
      }
      finally
      {
        Monitor.Exit(obj);
      }
    }

    private void setLocalSynchronizationSources(long[] value)
    {
      this._localSynchronizationSources = value;
    }

    private void setRemoteSynchronizationSources(long[] value)
    {
      this._remoteSynchronizationSources = value;
    }

    public virtual void setPayloadTypeRegistry(HashMap value)
    {
      this._payloadTypeRegistry = value;
    }

    public virtual void setNegotiatedFormats(MediaFormatCollection value)
    {
      this._negotiatedFormats = value;
    }

    /// <summary>
    /// Not set by the constructor, so this stays null until setLocalContributingSources is called,
    /// and it has no lock.
    /// </summary>
    public virtual long[] getLocalContributingSources()
    {
      return this._localContributingSources;
    }

    public virtual void setLocalContributingSources(long[] value)
    {
      this._localContributingSources = value;
    }
  }
}
