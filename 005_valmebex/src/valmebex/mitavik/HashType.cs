/*
 * Enumeration of three hash kinds, Md5, Sha1 and Sha256, each carrying an assigned integer 1, 2
 * and 3 that is separate from its ordinal 0, 1 and 2. The static constructor creates the
 * constants, the array that values() copies, and a map from assigned integer back to constant.
 * Lookup by assigned number goes through that map; lookup by name goes through the standard enum
 * valueOf.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using ikvm.runtime;
using java.io;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
  [Signature("Ljava/lang/Enum<Lfm/mitavik/HashType;>;")]
  [Serializable]
  [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
  public sealed class HashType : java.lang.Enum
  {
    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    internal static HashType md5;
    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    internal static HashType sha1;
    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    internal static HashType sha256;
    /// <summary>
    /// Assigned number given at construction, exposed through getAssignedValue and used as the key
    /// in lookup.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Final)]
    private int value;
    /// <summary>
    /// Maps each boxed assigned integer to its constant. It is filled once in the static
    /// constructor and only read afterward.
    /// </summary>
    [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/HashType;>;")]
    [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static Map lookup;
    [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
    private static HashType[] allValues;

    /// <summary>
    /// Returns a copy so that callers changing the array cannot alter the shared one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(8)]
    public static HashType[] values()
    {
      return (HashType[]) HashType.allValues.Clone();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(I)V")]
    [LineNumberTable(new byte[] {159, 135, 130, 107, 104})]
    private HashType(string str, int i, int value)
      : base(str, i)
    {
      this.value = value;
      GC.KeepAlive((object) this);
    }

    [LineNumberTable(40)]
    public int getAssignedValue()
    {
      return this.value;
    }

    [LineNumberTable(8)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static HashType valueOf(string name)
    {
      // Matches the constant names exactly as created, "Md5", "Sha1" and "Sha256". A name such as
      // "MD5" has no match.
      return (HashType) java.lang.Enum.valueOf(ClassLiteral<HashType>.Value, name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(42)]
    public static HashType getByAssignedValue(int value)
    {
      // Returns null for a number with no constant: 2 gives Sha1, while 0 or 4 gives null.
      return (HashType) HashType.lookup.get((object) Integer.valueOf(value));
    }

    /// <summary>
    /// The constants must exist before allValues and lookup are built from them. Otherwise allOf
    /// would find no constants to enter into the map.
    /// </summary>
    [LineNumberTable(new byte[] {159, 139, 130, 242, 70, 242, 70, 242, 46, byte.MaxValue, 5, 91, 139, 127, 6, 122})]
    static HashType()
    {
      HashType.md5 = new HashType("Md5", 0, 1);
      HashType.sha1 = new HashType("Sha1", 1, 2);
      HashType.sha256 = new HashType("Sha256", 2, 3);
      HashType.allValues = new HashType[3]{ HashType.md5, HashType.sha1, HashType.sha256 };
      HashType.lookup = (Map) new HashMap();
      // EnumSet.allOf yields every constant in ordinal order, so each one gets an entry keyed by
      // its assigned value.
      Iterator iterator = ((AbstractCollection) EnumSet.allOf(ClassLiteral<HashType>.Value)).iterator();
      while (iterator.hasNext())
      {
        HashType hashType = (HashType) iterator.next();
        HashType.lookup.put((object) Integer.valueOf(hashType.getAssignedValue()), (object) hashType);
      }
    }

    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    public static HashType Md5
    {
      [HideFromJava] get
      {
        return HashType.md5;
      }
    }

    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    public static HashType Sha1
    {
      [HideFromJava] get
      {
        return HashType.sha1;
      }
    }

    [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Public | Modifiers.Enum)]
    public static HashType Sha256
    {
      [HideFromJava] get
      {
        return HashType.sha256;
      }
    }

    /// <summary>
    /// The C# members here take the default values 0, 1 and 2, which match the ordinals, not the
    /// assigned values 1, 2 and 3.
    /// </summary>
    [HideFromJava]
    [System.Serializable]
    public enum __Enum
    {
      Md5,
      Sha1,
      Sha256,
    }
  }
}
