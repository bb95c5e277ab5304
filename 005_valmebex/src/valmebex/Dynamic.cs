/*
 * Abstract base that gives subclasses a bag of named values held in a HashMap from string to
 * object. Every read and write of that map happens under a lock on a private object, so threads
 * never see it half-updated. Bulk access copies: getDynamicProperties hands out a new map, and
 * setDynamicProperties copies its argument before swapping the field in.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System;

namespace valmebex
{
    public abstract class Dynamic : Serializable
    {
        /// <summary>
        /// Never handed out directly; callers only receive copies, and setDynamicProperties
        /// replaces the whole reference.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        private HashMap __dynamicProperties;

        private object __dynamicPropertiesLock;

        protected internal Dynamic()
        {
            __dynamicProperties = new HashMap();
            __dynamicPropertiesLock = new java.lang.Object();
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual HashMap getDynamicProperties()
        {
            // The result is a snapshot, so callers can iterate or change it without the lock and
            // without affecting this object.
            HashMap copy = new HashMap();
            lock (__dynamicPropertiesLock)
            {
                foreach (string key in HashMapExtensions.getKeys(__dynamicProperties))
                {
                    HashMapExtensions.getItem(copy).put((object)key, HashMapExtensions.getItem(__dynamicProperties).get((object)key));
                }
            }
            return copy;
        }

        public virtual object getDynamicValue(string key)
        {
            object value = null;
            lock (__dynamicPropertiesLock)
            {
                Holder holder = new Holder(null);
                // A missing key and a key stored with a null value both reach the caller as null.
                int found = HashMapExtensions.tryGetValue(__dynamicProperties, key, holder) ? 1 : 0;
                value = holder.getValue();
                if (found != 0)
                {
                    return value;
                }
            }
            return null;
        }

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setDynamicProperties(HashMap value)
        {
            // Null clears every property by installing an empty map.
            if (value == null)
            {
                value = new HashMap();
            }
            HashMap copy = new HashMap();
            foreach (string key in HashMapExtensions.getKeys(value))
            {
                HashMapExtensions.getItem(copy).put((object)key, HashMapExtensions.getItem(value).get((object)key));
            }
            // The copy is built outside the lock because no other thread can see it yet; only the
            // reference swap needs the lock.
            lock (__dynamicPropertiesLock)
            {
                __dynamicProperties = copy;
            }
        }

        public virtual void setDynamicValue(string key, object value)
        {
            lock (__dynamicPropertiesLock)
            {
                HashMapExtensions.getItem(__dynamicProperties).put((object)key, value);
            }
        }

        public virtual bool unsetDynamicValue(string key)
        {
            int removed;
            lock (__dynamicPropertiesLock)
            {
                removed = HashMapExtensions.remove(__dynamicProperties, key) ? 1 : 0;
            }
            return (removed != 0);
        }
    }
}
