/*
 * Represents an attribute that carries no value: parsing ignores the given text, and
 * getAttributeValue returns null rather than an empty string.
 */
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp.ice
{
  public class LiteAttribute : Attribute
  {
    public static LiteAttribute fromAttributeValue(string value)
    {
      return new LiteAttribute();
    }


    public LiteAttribute()
    {
      this.setAttributeType(AttributeType.Lite);
    }

    protected internal override string getAttributeValue()
    {
      return (string) null;
    }
  }
}
