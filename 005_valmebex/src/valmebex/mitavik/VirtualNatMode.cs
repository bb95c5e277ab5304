/*
 * Defines the four simulated NAT behaviours used by VirtualNatMapping, each with an ordinal
 * counting from 0 and a separate assigned value from 1 to 4, plus a map from assigned value back
 * to its constant.
 */
#pragma warning disable 109
namespace valmebex.mitavik
{
  internal sealed class VirtualNatMode : java.lang.Enum
  {
    public static VirtualNatMode FullCone;
    public static VirtualNatMode AddressRestrictedCone;
    public static VirtualNatMode PortRestrictedCone;
    public static VirtualNatMode Symmetric;
    
    private int value;
    private static java.util.Map lookup;
    private static VirtualNatMode[] allModes;
    
    private VirtualNatMode(string name, int ordinal, int value) : 
            base(name, ordinal)
    {
      this.value = value;
    }
    
    public int getAssignedValue()
    {
      return this.value;
    }
    
    public static VirtualNatMode[] values()
    {
      // A clone is returned so callers cannot replace entries in the shared allModes array.
      return (VirtualNatMode[]) allModes.Clone();
    }
    
    public static VirtualNatMode getByAssignedValue(int value)
    {
      // A value with no entry, such as 0 or 5, yields null from the HashMap rather than an
      // exception.
      return (VirtualNatMode) lookup.get(java.lang.Integer.valueOf(value));
    }
    
    static VirtualNatMode()
    {
      FullCone = new VirtualNatMode("FullCone", 0, 1);
      AddressRestrictedCone = new VirtualNatMode("AddressRestrictedCone", 1, 2);
      PortRestrictedCone = new VirtualNatMode("PortRestrictedCone", 2, 3);
      Symmetric = new VirtualNatMode("Symmetric", 3, 4);
      // allModes and lookup are filled only after all four constants exist; building them earlier
      // would store nulls.
      allModes = new VirtualNatMode[] { FullCone, AddressRestrictedCone, PortRestrictedCone, Symmetric };
      lookup = new java.util.HashMap();
      foreach (VirtualNatMode mode in allModes)
      {
        lookup.put(java.lang.Integer.valueOf(mode.getAssignedValue()), mode);
      }
    }
  }
}
#pragma warning restore 109
