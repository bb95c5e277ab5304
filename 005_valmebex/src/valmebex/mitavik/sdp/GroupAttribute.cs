/*
 * Maps an SDP group attribute between its text form and its parsed form. The text form is a
 * semantics token followed by space-separated identifiers, and the parsed form is a
 * GroupSemanticsType with an id array.
 */
namespace valmebex.mitavik.sdp {
  /// Group SDP attribute.
  public class GroupAttribute : Attribute {
    private string[] _ids;
    public virtual string[] getIds() {
      return _ids;
    }

    private void setIds(string[] value) {
      _ids = value;
    }

    private GroupSemanticsType _semantics;
    public virtual GroupSemanticsType getSemantics() {
      return _semantics;
    }

    private void setSemantics(GroupSemanticsType value) {
      _semantics = value;
    }

    public static GroupAttribute fromAttributeValue(string value) {
      // For "BUNDLE audio video" the first token picks Bundling and the rest become the ids
      // ["audio", "video"].
      string[] valueParts = StringExtensions.split(value, new char[] { ' ' });
      string type = valueParts[0];
      GroupSemanticsType semantics = GroupSemanticsType.Unknown;
      // Sized one less than the token count because the first token is the semantics, not an id.
      string[] ids = new string[valueParts.Length - 1];
      if (type == "BUNDLE") {
        semantics = GroupSemanticsType.Bundling;
      } else if (type == "FID") {
        semantics = GroupSemanticsType.FlowIdentification;
      } else if (type == "LS") {
        semantics = GroupSemanticsType.LipSynchronization;
      } else {
        // Any token other than BUNDLE, FID or LS gives Unknown, and the token text itself is not
        // stored.
        semantics = GroupSemanticsType.Unknown;
      }
      for (int i = 1; i < valueParts.Length; i++) {
        ids[i - 1] = valueParts[i];
      }
      return new GroupAttribute(semantics, ids);
    }

    public GroupAttribute(GroupSemanticsType type, string[] ids) {
      setSemantics(type);
      setIds(ids);
      setAttributeType(valmebex.mitavik.sdp.AttributeType.group);
    }

    /// <summary>
    /// Rebuilds the text by writing the semantics token and then each id after a single space;
    /// Unknown writes an empty token.
    /// </summary>
    protected internal override string getAttributeValue() {
      string retr = "";
      if (getSemantics() == GroupSemanticsType.Bundling) {
        retr = "BUNDLE";
      } else if (getSemantics() == GroupSemanticsType.FlowIdentification) {
        retr = "FID";
      } else if (getSemantics() == GroupSemanticsType.LipSynchronization) {
        retr = "LS";
      } else {
        retr = "";
      }
      string[] ids = getIds();
      for (int i = 0; i < ids.Length; i++) {
        string id = ids[i];
        retr = retr + " " + id;
      }
      return retr;
    }
  }
}
