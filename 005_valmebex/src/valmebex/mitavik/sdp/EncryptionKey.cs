/*
 * Turns an SDP key line into one of four key kinds by its method word. It also writes a key back
 * out as "k=" plus the method and value that each subclass supplies.
 */
namespace valmebex.mitavik.sdp {
  /// Encryption Key SDP.
  public abstract class EncryptionKey {
    protected internal EncryptionKey() {
    }

    internal abstract string getMethodAndValue();

    public static EncryptionKey parse(string s) {
      // Drops the first two characters, the "k=" that ToString puts in front, before splitting the
      // method from the value.
      s = s.Substring(2);
      int colonIdx = s.IndexOf(':');
      string method;
      string value;
      if (colonIdx == -1) {
        method = s;
        value = null;
      } else {
        method = s.Substring(0, colonIdx);
        value = s.Substring(colonIdx + 1);
      }
      switch (method != null ? method : "") {
        case "clear":
          return new ClearEncryptionKey(value);
        case "base64":
          return new Base64EncryptionKey(value);
        case "uri":
          try
          {
          	return new UriEncryptionKey(new java.net.URI(value));
          }
          catch (System.Exception)
          {
          	// A value that does not form a URI yields null, as an unknown method does.
          	return null;
          }
        case "prompt":
          return new PromptEncryptionKey();
        default:
          return null;
      }
    }

    public override string ToString() {
      return "k=" + getMethodAndValue();
    }
  }
}
