/*
 * Holds the text an attribute is built from, trimmed once in the constructor, with null passed
 * through unchanged.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace valmebex.mitavik.sdp
{
  internal class AttributeCreationArgs : Object
  {
    private string _value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 141, 162, 105, 100, 137, 106})]
    public AttributeCreationArgs(string value)
    {
      // Only non-null text is trimmed, so getValue returns either null or a string with no leading
      // or trailing whitespace.
      if (value != null)
        value = String.instancehelper_trim(value);
      this.setValue(value);
    }

    [LineNumberTable(15)]
    public virtual string getValue()
    {
      return this._value;
    }

    [LineNumberTable(new byte[] {159, 138, 162, 104})]
    private void setValue(string value)
    {
      this._value = value;
    }
  }
}
