/*
 * Gives each subclass instance a string-keyed property map that is created lazily and guarded by a
 * per-instance lock object. The map stays null until the first call to getDynamicValue,
 * setDynamicValue or unsetDynamicValue, which each create it through tryInitDynamicProperties
 * while holding the lock. getDynamicProperties and setDynamicProperties move whole sets of entries
 * in and out through fresh maps, so no caller ever holds a reference to the stored map itself.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using j = global::java;

    /// <summary>
    /// Represents a heap-based key-value store. This allows application-specific context to be stored within the components.
    /// </summary>
    public abstract class Dynamic: Serializable
    {
        /// <summary>
        /// Backing map from property names to values; null means no property has ever been touched,
        /// which getDynamicProperties reports as null rather than an empty map.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        private j::util.HashMap __dynamicProperties;

        /// <summary>
        /// Dedicated monitor for every access to the map; it is never reassigned, so all threads
        /// lock the same object even while the map field itself is replaced.
        /// </summary>
        private object __dynamicPropertiesLock;

        /// <summary>
        /// Creates the map only when it is absent and reports whether it did; it takes no lock
        /// itself, so every caller invokes it while already holding the lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 121, 130, 105, 108, 131})]
        private bool tryInitDynamicProperties()
        {
            if (__dynamicProperties == null)
            {
                __dynamicProperties = new j::util.HashMap();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Leaves the map unallocated so instances that never use properties pay nothing, but
        /// creates the lock up front because the lazily created map cannot be locked before it
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 139, 130, 105, 104, 108})]
        protected internal Dynamic()
        {
            this.__dynamicProperties = null;
            this.__dynamicPropertiesLock = new j::lang.Object();
        }

        /// <summary>
        /// Returns a snapshot built by copying every key into a new map under the lock, so later
        /// edits to the snapshot or the store do not affect each other; even a read through
        /// getDynamicValue allocates the map, after which this returns an empty map instead of
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        [LineNumberTable(new byte[]{159, 136, 98, 110, 105, 142, 103, 127, 8, 127, 2, 99, 110})]
        public virtual j::util.HashMap getDynamicProperties()
        {
            lock (this.__dynamicPropertiesLock)
            {
                if (this.__dynamicProperties == null)
                {
                    return null;
                }
                j::util.HashMap copy = new j::util.HashMap();
                j::util.Iterator iterator = HashMapExtensions.getKeys(this.__dynamicProperties).iterator();
                while (iterator.hasNext())
                {
                    string key = (string)iterator.next();
                    HashMapExtensions.@set(HashMapExtensions.getItem(copy), key, HashMapExtensions.getItem(this.__dynamicProperties).@get(key));
                }
                return copy;
            }
        }

        /// <summary>
        /// Looks the key up through a Holder out-parameter and returns the value only when the key
        /// was found, so a missing key and a key stored with null both yield null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 131, 98, 99, 110, 104, 104, 111, 104, 100, 140, 121})]
        public virtual object getDynamicValue(string key)
        {
            object o = null;
            lock (this.__dynamicPropertiesLock)
            {
                this.tryInitDynamicProperties();
                Holder holder = new Holder(null);
                bool found = HashMapExtensions.tryGetValue(this.__dynamicProperties, key, holder);
                o = holder.getValue();
                if (found)
                {
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// A null argument resets the store to its never-used state; otherwise the entries are
        /// copied into a newly created map instead of keeping the caller's map, replacing all
        /// previous entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [LineNumberTable(new byte[]{159, 128, 162, 110, 100, 138, 108, 127, 2, 127, 0, 131, 112})]
        internal virtual void setDynamicProperties(j::util.HashMap value)
        {
            lock (this.__dynamicPropertiesLock)
            {
                if (value == null)
                {
                    this.__dynamicProperties = null;
                }
                else
                {
                    this.__dynamicProperties = new j::util.HashMap();
                    j::util.Iterator iterator = HashMapExtensions.getKeys(value).iterator();
                    while (iterator.hasNext())
                    {
                        string key = (string)iterator.next();
                        HashMapExtensions.@set(HashMapExtensions.getItem(this.__dynamicProperties), key, HashMapExtensions.getItem(value).@get(key));
                    }
                }
            }
        }

        /// <summary>
        /// Adds or overwrites one entry, creating the map first if needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 123, 162, 110, 104, 116, 112})]
        public virtual void setDynamicValue(string key, object value)
        {
            lock (this.__dynamicPropertiesLock)
            {
                this.tryInitDynamicProperties();
                HashMapExtensions.@set(HashMapExtensions.getItem(this.__dynamicProperties), key, value);
            }
        }

        /// <summary>
        /// Removes one entry and passes through the result of HashMapExtensions.remove; on a fresh
        /// instance this still allocates an empty map first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{159, 116, 98, 110, 104, 115})]
        public virtual bool unsetDynamicValue(string key)
        {
            lock (this.__dynamicPropertiesLock)
            {
                this.tryInitDynamicProperties();
                return HashMapExtensions.@remove(this.__dynamicProperties, key);
            }
        }
    }
}
