/*
 * Gives static helpers over a java.util.HashMap: key and value views, count, add, set, a removal
 * that reports whether the key existed, lookup into a Holder, and an Enumeration of key-value
 * entries. Both add and set call put, so an existing key's value is overwritten either way.
 * EntryEnumerator takes a snapshot of the keys when it is made and looks each value up as it goes.
 */
using System;
namespace valmebex
{
    public class HashMapExtensions : java.lang.Object
    {
        [IKVM.Attributes.Signature("Ljava/lang/Object;Ljava/util/Enumeration<Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;>;")]
        internal sealed class EntryEnumerator : java.lang.Object, global::java.util.Enumeration
        {
            [IKVM.Attributes.Signature("[TK;")]
            internal object[] keys;
            internal int cursor;
            internal global::java.util.HashMap map;

            [IKVM.Attributes.Signature("()Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;")]
            public global::java.util.AbstractMap.SimpleEntry nextElement()
            {
                // Callers must check hasMoreElements first. The cursor is not bounds-checked here,
                // so reading past the last key makes the array index throw.
                object key = this.keys[this.cursor++];
                return new global::java.util.AbstractMap.SimpleEntry(key, this.map.get(key));
            }

            internal EntryEnumerator(global::java.util.HashMap hm)
            {
                this.map = hm;
                this.keys = (object[])this.map.keySet().toArray();
            }

            public bool hasMoreElements()
            {
                return this.cursor < this.keys.Length;
            }

            object global::java.util.Enumeration.nextElement()
            {
                return (object)this.nextElement();
            }
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Set<TK;>;")]
		public static global::java.util.Set getKeys(global::java.util.HashMap map)
		{
            // Returns the map's live key set, so later changes to the map show through it.
            return map.keySet();
		}

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/HashMap<TK;TV;>;")]
		public static global::java.util.HashMap getItem(global::java.util.HashMap map)
		{
			// Returns the same map, not a copy.
			return map;
		}

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;Lfm/Holder<TV;>;)Z")]
		public static bool tryGetValue(global::java.util.HashMap map, object key, Holder result)
		{
            // A missing key returns false and leaves result untouched. A key mapped to null still
            // counts as found and stores null.
            if (!map.containsKey(key))
            {
                return false;
            }
            result.setValue(map.get(key));
            return true;
		}

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;)Z")]
		public static bool remove(global::java.util.HashMap map, object key)
		{
            // The containsKey check lets the result say whether anything was removed. A key mapped
            // to null is still removed and reports true.
            if (!map.containsKey(key))
            {
                return false;

            }
            map.remove(key);
            return true;
		}

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;TV;)V")]
		public static void add(global::java.util.HashMap map, object key, object value)
		{
			map.put(key, value);
		}

        public HashMapExtensions() : base ()
        {
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)I")]
        public static int getCount(global::java.util.HashMap map)
        {
            return map.size();
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Collection<TV;>;")]
        public static global::java.util.Collection getValues(global::java.util.HashMap map)
        {
            // values is a live view backed by the map.
            return map.values();
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;TV;)V")]
        public static void set(global::java.util.HashMap map, object key, object value)
        {
            map.put(key, value);
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Enumeration<Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;>;")]
        public static global::java.util.Enumeration getEnumerator(global::java.util.HashMap map)
        {
            return (global::java.util.Enumeration)new EntryEnumerator(map);
        }

        [IKVM.Attributes.Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Set<TK;>;")]
        public static global::java.util.Set getAllKeys(global::java.util.HashMap map)
        {
            return map.keySet();
        }
    }
}
