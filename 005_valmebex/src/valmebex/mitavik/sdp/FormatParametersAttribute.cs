/*
 * Holds an SDP format-parameters attribute as a format number and one raw parameter string, such
 * as "96 profile-level-id=42e01f;packetization-mode=1". Each per-parameter call parses that string
 * into a fresh HashMap. Set and unset then edit the map and write the whole string back, so the
 * stored string is the single source of state. Because the string is rebuilt from a HashMap, a
 * rewrite may reorder parameters and drops the spaces that followed semicolons.
 */
namespace valmebex.mitavik.sdp {
  public class FormatParametersAttribute : Attribute {
    public FormatParametersAttribute(int format) : this(format, null) {
    }

    public virtual bool tryGetFormatSpecificParameter(string key, Holder value) {
      java.util.HashMap map = deserializeFormatSpecificParameters();
      // Cleared first so the holder reads null when the key is absent.
      value.setValue(null);
      return HashMapExtensions.tryGetValue(map, key, value);
    }

    public virtual void setFormatSpecificParameter(string key, string value) {
      java.util.HashMap map = deserializeFormatSpecificParameters();
      HashMapExtensions.set(HashMapExtensions.getItem(map), key, value);
      serializeFormatSpecificParameters(map);
    }

    public static FormatParametersAttribute fromAttributeValue(string value) {
      // Everything before the first space is the format number, and everything after it, spaces
      // included, is kept as the raw parameter string.
      int spaceIdx = value.IndexOf(' ');
      int format = valmebex.mitavik.ParseAssistant.parseIntegerValue(value.Substring(0, spaceIdx));
      string fsp = value.Substring(spaceIdx + 1);
      FormatParametersAttribute attribute = new FormatParametersAttribute();
      attribute.setFormat(format);
      attribute.setFormatSpecificParameters(fsp);
      return attribute;
    }

    private int _format;
    public virtual int getFormat() {
      return _format;
    }

    private void setFormat(int value) {
      _format = value;
    }

    private string _formatSpecificParameters;
    public virtual string getFormatSpecificParameters() {
      return _formatSpecificParameters;
    }

    private void setFormatSpecificParameters(string value) {
      _formatSpecificParameters = value;
    }

    public FormatParametersAttribute(int format, string formatSpecificParameters) {
      setAttributeType(valmebex.mitavik.sdp.AttributeType.formatparameters);
      setFormat(format);
      setFormatSpecificParameters(formatSpecificParameters);
    }

    private FormatParametersAttribute() {
      setAttributeType(valmebex.mitavik.sdp.AttributeType.formatparameters);
    }

    public virtual java.util.HashMap deserializeFormatSpecificParameters() {
      java.util.HashMap map = new java.util.HashMap();
      string fsp = getFormatSpecificParameters();
      if (fsp != null) {
        string[] parts = StringExtensions.split(fsp, new char[] { ';' });
        for (int i = 0; i < parts.Length; i++) {
          string part = parts[i];
          // Each part is trimmed and split at its first '=' only, so "a=b=c" maps key a to "b=c",
          // and a part with no '=' maps its key to null.
          string[] subparts = part.Trim().Split(new char[] { '=' }, 2);
          if (subparts.Length == 1) {
            HashMapExtensions.set(HashMapExtensions.getItem(map), subparts[0], null);
          } else {
            HashMapExtensions.set(HashMapExtensions.getItem(map), subparts[0], subparts[1]);
          }
        }
      }
      return map;
    }

    public virtual void serializeFormatSpecificParameters(java.util.HashMap map) {
      java.util.ArrayList list = new java.util.ArrayList();
      java.util.Iterator it = HashMapExtensions.getKeys(map).iterator();
      while (it.hasNext()) {
        string key = (string)it.next();
        // A key whose value is null goes back out bare, matching how a part without '=' was read.
        if (HashMapExtensions.getItem(map).get(key) == null) {
          list.add(key);
        } else {
          list.add(valmebex.StringExtensions.join("=", new string[] { key, (string)HashMapExtensions.getItem(map).get(key) }));
        }
      }
      setFormatSpecificParameters(valmebex.StringExtensions.join(";", (string[])list.toArray(new string[0])));
    }

    protected internal override string getAttributeValue() {
      java.lang.StringBuilder buf = new java.lang.StringBuilder();
      // Output is the format, one space, then the stored string unchanged, the inverse of
      // fromAttributeValue.
      StringBuilderExtensions.append(buf, java.lang.Integer.toString(getFormat()));
      StringBuilderExtensions.append(buf, " ");
      StringBuilderExtensions.append(buf, getFormatSpecificParameters());
      return buf.ToString();
    }

    public virtual string getFormatSpecificParameter(string key) {
      return (string)HashMapExtensions.getItem(deserializeFormatSpecificParameters()).get(key);
    }

    public virtual bool unsetFormatSpecificParameter(string key) {
      java.util.HashMap map = deserializeFormatSpecificParameters();
      // Only a removal rewrites the string; an absent key leaves it as it was.
      bool result = HashMapExtensions.remove(map, key);
      if (result) {
        serializeFormatSpecificParameters(map);
        return true;
      }
      return false;
    }
  }
}
