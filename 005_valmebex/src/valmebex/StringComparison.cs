/*
 * Defines a Java-style enum of six string-comparison modes as a sealed java.lang.Enum subclass.
 * The static constructor creates each constant with its name, its ordinal and an int value equal
 * to that ordinal, then fills _values in ordinal order. The static properties return those single
 * instances, so they can be compared by reference. values() hands out a clone, so callers can't
 * reorder or replace the shared array. valueOf resolves a constant by its exact name through
 * java.lang.Enum.valueOf, which throws for a name it doesn't know.
 */
namespace valmebex
{
  [System.Serializable]
  [IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Final |
    IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
  public sealed class StringComparison : java.lang.Enum
  {
    private static StringComparison currentCulture;
    private static StringComparison currentCultureIgnoreCase;
    private static StringComparison invariantCulture;
    private static StringComparison invariantCultureIgnoreCase;
    private static StringComparison ordinal;
    private static StringComparison ordinalIgnoreCase;
    /// <summary>
    /// Number exposed by value(); the static constructor sets it equal to the ordinal, 0 to 5.
    /// </summary>
    private int _value;
    private static StringComparison[] _values;

    /// <summary>
    /// str and i go to java.lang.Enum as the constant's name and ordinal; value is stored
    /// separately.
    /// </summary>
    private StringComparison(string str, int i, int value)
      : base(str, i)
    {
      this._value = value;
    }

    public static StringComparison CurrentCulture
    {
      get => StringComparison.currentCulture;
    }

    public static StringComparison CurrentCultureIgnoreCase
    {
      get => StringComparison.currentCultureIgnoreCase;
    }

    public static StringComparison InvariantCulture
    {
      get => StringComparison.invariantCulture;
    }

    public static StringComparison InvariantCultureIgnoreCase
    {
      get => StringComparison.invariantCultureIgnoreCase;
    }

    public static StringComparison Ordinal
    {
      get => StringComparison.ordinal;
    }

    public static StringComparison OrdinalIgnoreCase
    {
      get => StringComparison.ordinalIgnoreCase;
    }

    public static StringComparison[] values() => (StringComparison[]) StringComparison._values.Clone();

    public static StringComparison valueOf(string name) => (StringComparison) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<StringComparison>.Value, name);

    public int value() => this._value;

    static StringComparison()
    {
      StringComparison.currentCulture = new StringComparison("CurrentCulture", 0, 0);
      StringComparison.currentCultureIgnoreCase = new StringComparison("CurrentCultureIgnoreCase", 1, 1);
      StringComparison.invariantCulture = new StringComparison("InvariantCulture", 2, 2);
      StringComparison.invariantCultureIgnoreCase = new StringComparison("InvariantCultureIgnoreCase", 3, 3);
      StringComparison.ordinal = new StringComparison("Ordinal", 4, 4);
      StringComparison.ordinalIgnoreCase = new StringComparison("OrdinalIgnoreCase", 5, 5);
      // Order here must match the ordinals passed above, because values() and ordinal-based
      // lookups depend on it.
      StringComparison._values = new StringComparison[6]
      {
        StringComparison.currentCulture,
        StringComparison.currentCultureIgnoreCase,
        StringComparison.invariantCulture,
        StringComparison.invariantCultureIgnoreCase,
        StringComparison.ordinal,
        StringComparison.ordinalIgnoreCase
      };
    }
  }
}
