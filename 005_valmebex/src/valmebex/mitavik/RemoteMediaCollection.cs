/*
 * Keeps a collection of RemoteMedia items together with a map from each item's id to the item, so
 * getById can find an item without scanning the list. The object-typed add and remove hooks cast
 * their argument and forward to the RemoteMedia-typed versions. Those versions run the base
 * class's bookkeeping first and then update the id map. Every read and write of the map happens
 * while holding one lock object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a collection of RemoteMedia.
    /// </summary>
    [IKVM.Attributes.Signature("Lfm/mitavik/Collection<Lfm/mitavik/RemoteMedia;Lfm/mitavik/RemoteMediaCollection;>;")]
    public partial class RemoteMediaCollection
        : valmebex.mitavik.Collection
    {
		/// <summary>
		/// Map from each added item's getId() value to that item; read and written only inside lock
		/// (__lookupLock).
		/// </summary>
		internal java.util.HashMap __lookup;
		/// <summary>
		/// Lock object for __lookup, shared by addSuccess, removeSuccess and getById.
		/// </summary>
		internal java.lang.Object __lookupLock;

        [LineNumberTable(new byte[] { 159, 126, 66, 105, 108, 108 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoteMediaCollection()
            : base()
        {
            __lookup = new java.util.HashMap();
            __lookupLock = new java.lang.Object();
        }
        
        [LineNumberTable(new byte[] { 159, 123, 66, 104, 110, 115, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void removeSuccess(RemoteMedia value)
        {
            // The base bookkeeping runs before the id entry is dropped from the map.
            base.removeSuccess((object)value);

            lock (__lookupLock)
            {
                HashMapExtensions.remove(__lookup, value.getId());
            }
        }
        
        [LineNumberTable(41)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Collection createCollection()
        {
            // Each new instance gets its own empty map and lock, so collections made here never
            // share lookup state with this one.
            return new RemoteMediaCollection();
        }
        
        [LineNumberTable(32)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/RemoteMedia;>;)[Lfm/mitavik/RemoteMedia;")]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // Passing a zero-length RemoteMedia array makes toArray return a typed array sized to
            // the list, e.g. three items give a RemoteMedia[3].
            return (RemoteMedia[])(object[])list.toArray(new RemoteMedia[0]);
        }
        
        [LineNumberTable(new byte[] { 159, 138, 162, 104, 110, 121, 112 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void addSuccess(RemoteMedia value)
        {
            base.addSuccess((object)value);

            lock (__lookupLock)
            {
                // The item is stored under its own id, which is the key getById later searches
                // with.
                HashMapExtensions.set(HashMapExtensions.getItem(__lookup), value.getId(), value);
            }
        }
        
        [LineNumberTable(new byte[] { 159, 130, 162, 99, 110, 104, 111, 109, 100, 140, 121 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual RemoteMedia getById(string idValue)
        {
            lock (__lookupLock)
            {
                Holder item = new Holder(null);
                // Presence is reported by the returned flag rather than by the holder's value, so
                // an unknown id gives null.
                bool found = HashMapExtensions.tryGetValue(__lookup, (object)idValue, item);
                RemoteMedia _val = (RemoteMedia)item.getValue();
                if (found)
                {
                    return _val;
                }
                return null;
            }
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void removeSuccess(object obj)
        {
            // A non-RemoteMedia argument fails at this cast before any bookkeeping runs.
            removeSuccess((RemoteMedia)obj);
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual Collection createBaseCollection()
        {
            return createCollection();
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual object[] arrayFromBaseList(java.util.ArrayList list)
        {
            return arrayFromList(list);
        }

        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override void addSuccess(object obj)
        {
            // The cast here means only RemoteMedia items reach the typed addSuccess and get an
            // entry in the id map.
            addSuccess((RemoteMedia)obj);
        }
    }
}
