/*
 * Holds a fingerprint attribute as a hash function name and a fingerprint, written back as the two
 * joined by a space. The public constructor normalises the fingerprint into colon-separated
 * upper-case pairs. fromAttributeValue splits on the first space and keeps the rest exactly as
 * read.
 */
using valmebex.mitavik.sdp;
using java.lang;
using java.util;

namespace valmebex.mitavik.sdp.ice
{
  public class FingerprintAttribute : Attribute
  {
    private string _fingerprint;
    private string _hashFunction;

    public virtual string getHashFunction()
    {
      return this._hashFunction;
    }

    public virtual string getFingerprint()
    {
      return this._fingerprint;
    }

    public FingerprintAttribute(string hashFunction, string fingerprint)
    {
      this.setAttributeType(AttributeType.Fingerprint);
      this.setHashFunction(hashFunction);
      // Only text with no colon is split: it is cut into two-character pieces and joined with
      // colons, so ab12cd becomes ab:12:cd, then AB:12:CD after upper-casing. Text that already
      // contains a colon is only upper-cased.
      if (StringExtensions.indexOf(fingerprint, ":") < 0)
      {
        ArrayList arrayList = new ArrayList();
        for (int index = 0; index < StringExtensions.getLength(fingerprint); index += 2)
          arrayList.add((object) StringExtensions.substring(fingerprint, index, 2));
        fingerprint = StringExtensions.join(":", (string[]) arrayList.toArray(new string[0]));
      }
      this.setFingerprint(StringExtensions.toUpper(fingerprint));
    }

    /// <summary>
    /// No normalisation happens here, so a parsed fingerprint keeps its original case and
    /// separators.
    /// </summary>
    public static FingerprintAttribute fromAttributeValue(string value)
    {
      int num = StringExtensions.indexOf(value, " ");
      string hashFunction = StringExtensions.substring(value, 0, num);
      value = java.lang.String.instancehelper_substring(value, num + 1);
      string fingerprint = value;
      FingerprintAttribute attribute = new FingerprintAttribute();
      attribute.setHashFunction(hashFunction);
      attribute.setFingerprint(fingerprint);
      return attribute;
    }


    private void setHashFunction(string value)
    {
      this._hashFunction = value;
    }

    private void setFingerprint(string value)
    {
      this._fingerprint = value;
    }


    private FingerprintAttribute()
    {
      this.setAttributeType(AttributeType.Fingerprint);
    }

    protected internal override string getAttributeValue()
    {
      StringBuilder stringBuilder = new StringBuilder();
      StringBuilderExtensions.append(stringBuilder, this.getHashFunction());
      StringBuilderExtensions.append(stringBuilder, " ");
      StringBuilderExtensions.append(stringBuilder, this.getFingerprint());
      return stringBuilder.toString();
    }
  }
}
