/*
 * Static helpers that give java.util.HashMap dictionary-style operations. Each method takes the
 * map as its first argument and forwards to put, get, containsKey, remove, keySet, values or size.
 * The tryGetValue overloads and remove first ask containsKey, so a key stored with a null value
 * still counts as present. The typed tryGetValue overloads cast and unbox the stored value into a
 * holder. getEnumerator returns an enumelem that copies the key set once and looks up each value
 * only when that pair is reached.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using ikvm.@internal;
using ikvm.runtime;
using java.io;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    public class HashMapExtensions : global::java.lang.Object
  {
    
    /// <summary>
    /// Returns the map's live key set, so later puts and removes on the map show through it;
    /// getAllKeys does the same thing.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Set<TK;>;")]
    [LineNumberTable(15)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Set getKeys(HashMap map)
    {
      return map.keySet();
    }
    
    /// <summary>
    /// Returns the same map object unchanged, so a caller can chain a call such as get on it.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/HashMap<TK;TV;>;")]
    [LineNumberTable(12)]
    public static HashMap getItem(HashMap map)
    {
      return map;
    }

    
    /// <summary>
    /// Returns the value passed in, not the value put replaced. For example, setting "a" to 2 over
    /// an old 1 returns 2. add behaves the same way.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;TV;)TV;")]
    [LineNumberTable(new byte[] {159, 136, 98, 106})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static object set(HashMap map, object key, object value)
    {
      map.put(key, value);
      return value;
    }

    /// <summary>
    /// Stores value under key, replacing what was there.
    /// </summary>
    public static void setItem(HashMap map, object key, object value)
    {
      map.put(key, value);
    }

    
    /// <summary>
    /// Returns false and leaves result untouched when the key is absent. Otherwise it stores the
    /// mapped value in result and returns true. result must be non-null whenever the key is
    /// present.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;Lfm/mitavik/Holder<TV;>;)Z")]
    [LineNumberTable(new byte[] {159, 133, 66, 106, 131, 110})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, Holder result)
    {
      // The containsKey check comes before get because get alone returns null both for a missing
      // key and for a key stored with null. With this check, a null-mapped key still returns true
      // and sets result to null.
      if (!map.containsKey(key))
        return false;
      result.setValue(map.get(key));
      return true;
    }

    
    /// <summary>
    /// Returns whether the key was present before removal, including a key mapped to null. An
    /// absent key leaves the map unchanged and returns false.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;)Z")]
    [LineNumberTable(new byte[] {159, 135, 98, 106, 131, 105})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool @remove(HashMap map, object key)
    {
      if (!map.containsKey(key))
        return false;
      map.remove(key);
      return true;
    }

    
    /// <summary>
    /// Same behavior as set: a new or existing key gets the value, and that value is returned.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;TK;TV;)TV;")]
    [LineNumberTable(new byte[] {159, 137, 98, 106})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static object add(HashMap map, object key, object value)
    {
      map.put(key, value);
      return value;
    }

    
    /// <summary>
    /// Returns the map's live values view, backed by the map like the key set.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Collection<TV;>;")]
    [LineNumberTable(18)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static java.util.Collection getValues(HashMap map)
    {
      return map.values();
    }

    
    /// <summary>
    /// Number of entries currently stored, as reported by size.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)I")]
    [LineNumberTable(9)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int getCount(HashMap map)
    {
      return map.size();
    }

    
    [LineNumberTable(7)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HashMapExtensions()
    {
    }

    
    /// <summary>
    /// The typed overloads below repeat the Holder version's pattern. They return false on a
    /// missing key, and otherwise cast the stored value to its boxed type and pass the unboxed
    /// primitive to the holder.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Boolean;>;TK;Lfm/mitavik/BooleanHolder;)Z")]
    [LineNumberTable(new byte[] {159, 132, 162, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, BooleanHolder result)
    {
      if (!map.containsKey(key))
        return false;
      // When the key is present but mapped to null, the unboxing call throws instead of returning
      // false. The cast also throws when the stored value is a different boxed type.
      result.setValue(((java.lang.Boolean) map.get(key)).booleanValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Byte;>;TK;Lfm/mitavik/ByteHolder;)Z")]
    [LineNumberTable(new byte[] {159, 130, 130, 106, 131, 121})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, ByteHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((java.lang.Byte) map.get(key)).byteValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Character;>;TK;Lfm/mitavik/CharacterHolder;)Z")]
    [LineNumberTable(new byte[] {159, 128, 98, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, CharacterHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((Character) map.get(key)).charValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Double;>;TK;Lfm/mitavik/DoubleHolder;)Z")]
    [LineNumberTable(new byte[] {159, 126, 66, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, DoubleHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((java.lang.Double) map.get(key)).doubleValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Float;>;TK;Lfm/mitavik/FloatHolder;)Z")]
    [LineNumberTable(new byte[] {159, 125, 162, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, FloatHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((Float) map.get(key)).floatValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Integer;>;TK;Lfm/mitavik/IntegerHolder;)Z")]
    [LineNumberTable(new byte[] {159, 123, 130, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, IntegerHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((Integer) map.get(key)).intValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Long;>;TK;Lfm/mitavik/LongHolder;)Z")]
    [LineNumberTable(new byte[] {159, 121, 98, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, LongHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((Long) map.get(key)).longValue());
      return true;
    }

    
    [Signature("<K:Ljava/lang/Object;>(Ljava/util/HashMap<TK;Ljava/lang/Short;>;TK;Lfm/mitavik/ShortHolder;)Z")]
    [LineNumberTable(new byte[] {159, 119, 66, 106, 131, 120})]
    [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool tryGetValue(HashMap map, object key, ShortHolder result)
    {
      if (!map.containsKey(key))
        return false;
      result.setValue(((Short) map.get(key)).shortValue());
      return true;
    }

    
    /// <summary>
    /// Each call returns a fresh enumeration whose cursor starts at the first key, so separate
    /// enumerations over one map do not interfere.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Enumeration<Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;>;")]
    [LineNumberTable(99)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Enumeration getEnumerator(HashMap map)
    {
      return new HashMapExtensions.enumelem(map);
    }

    
    /// <summary>
    /// Identical to getKeys: the live key set of the map.
    /// </summary>
    [Signature("<K:Ljava/lang/Object;V:Ljava/lang/Object;>(Ljava/util/HashMap<TK;TV;>;)Ljava/util/Set<TK;>;")]
    [LineNumberTable(113)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Set getAllKeys(HashMap map)
    {
      return map.keySet();
    }

    /// <summary>
    /// Enumeration over key/value pairs of one map. Keys are fixed when it is built, and each value
    /// is read from the map when its pair is returned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [Signature("Ljava/lang/Object;Ljava/util/Enumeration<Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;>;")]
    [EnclosingMethod(null, "getEnumerator", "(Ljava.util.HashMap;)Ljava.util.Enumeration;")]
    internal sealed class enumelem : global::java.lang.Object, Enumeration
    {
      /// <summary>
      /// Snapshot of the map's keys, taken once in the constructor and never refreshed.
      /// </summary>
      [Signature("[TK;")]
      internal object[] keys;
      /// <summary>
      /// Index of the next key to return. It starts at the default 0 and only grows.
      /// </summary>
      internal int cursor;
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal HashMap CachedMap;

      [Signature("()Ljava/util/AbstractMap$SimpleEntry<TK;TV;>;")]
      [LineNumberTable(new byte[] {159, 116, 162, 124})]
      [MethodImpl(MethodImplOptions.NoInlining)]
      
      public AbstractMap.SimpleEntry nextElement()
      {
        // The post-increment returns keys[cursor] and advances in one step. Each call builds a new
        // SimpleEntry, so changing that entry does not write back to the map. A key removed since
        // the snapshot gives an entry with a null value, and calling past the end throws from the
        // array index.
        object keyAtCursor = this.keys[this.cursor++];
        return new AbstractMap.SimpleEntry(keyAtCursor, this.CachedMap.get(keyAtCursor));
      }

      [LineNumberTable(new byte[] {159, 118, 162, 112, 104, 53})]
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal enumelem(HashMap hm)
      {
        this.CachedMap = hm;
        // Copying the keys to an array means adding keys to the map later does not affect this
        // enumeration; those keys are simply not visited.
        this.keys = this.CachedMap.keySet().toArray();
      }

      [LineNumberTable(104)]
      public bool hasMoreElements()
      {
        // With two keys, this is true while cursor is 0 or 1 and false once it reaches 2.
        return this.cursor < this.keys.Length;
      }

      /// <summary>
      /// Satisfies the interface's object-returning nextElement by delegating to the typed version
      /// above.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      [LineNumberTable(99)]
      [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
      object Enumeration.nextElement()
      {
        return this.nextElement();
      }
    }
  }
}
