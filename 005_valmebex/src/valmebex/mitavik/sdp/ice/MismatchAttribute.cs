/*
 * Mismatch attribute with no value: fromAttributeValue ignores its argument and getAttributeValue
 * returns null, so only the attribute type carries meaning.
 */
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp.ice
{
  public class MismatchAttribute : Attribute
  {
    public static MismatchAttribute fromAttributeValue(string value)
    {
      return new MismatchAttribute();
    }


    public MismatchAttribute()
    {
      this.setAttributeType(AttributeType.Mismatch);
    }

    protected internal override string getAttributeValue()
    {
      return (string) null;
    }
  }
}
