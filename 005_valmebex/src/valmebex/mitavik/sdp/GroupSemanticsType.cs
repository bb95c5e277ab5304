/*
 * Defines four fixed group semantics as Java-style enum constants, each with an ordinal and a
 * separate assigned value from 1 to 4. The static constructor builds the constants first and then
 * builds the array and the lookup map from them. Lookups by name and by assigned value therefore
 * both draw on that one set of instances.
 */
namespace valmebex.mitavik.sdp {
  /// Group Semantic Types.
  public sealed class GroupSemanticsType : java.lang.Enum {
    public static GroupSemanticsType LipSynchronization { get; private set; }
    public static GroupSemanticsType FlowIdentification { get; private set; }
    public static GroupSemanticsType Bundling { get; private set; }
    public static GroupSemanticsType Unknown { get; private set; }

    private static GroupSemanticsType[] allValues;

    static GroupSemanticsType() {
      LipSynchronization = new GroupSemanticsType("LipSynchronization", 0, 1);
      FlowIdentification = new GroupSemanticsType("FlowIdentification", 1, 2);
      Bundling = new GroupSemanticsType("Bundling", 2, 3);
      Unknown = new GroupSemanticsType("Unknown", 3, 4);
      allValues = new GroupSemanticsType[] { LipSynchronization, FlowIdentification, Bundling, Unknown };
      lookup = new java.util.HashMap();
      foreach (GroupSemanticsType type in allValues) {
        // Keyed by the assigned value rather than the ordinal, so 3 finds Bundling.
        lookup.put(java.lang.Integer.valueOf(type.getAssignedValue()), type);
      }
    }

    private GroupSemanticsType(string str, int i, int value) : base(str, i) {
      this.value = value;
    }

    private readonly int value;
    public int getAssignedValue() {
      return value;
    }

    private static java.util.Map lookup;

    public static GroupSemanticsType[] values() {
      // Returns a copy so callers cannot change the shared array.
      return (GroupSemanticsType[])allValues.Clone();
    }

    public static GroupSemanticsType valueOf(string name) {
      if (name == null) {
        throw new java.lang.NullPointerException("Name is null");
      }
      foreach (GroupSemanticsType type in allValues) {
        // Matches the exact constant name, such as "Bundling", not the SDP token "BUNDLE".
        if (type.name() == name) {
          return type;
        }
      }
      throw new java.lang.IllegalArgumentException("No enum constant valmebex.mitavik.sdp.GroupSemanticsType." + name);
    }

    public static GroupSemanticsType getByAssignedValue(int value) {
      // An assigned value outside 1 to 4 finds nothing and returns null.
      return (GroupSemanticsType)lookup.get(java.lang.Integer.valueOf(value));
    }
  }
}
