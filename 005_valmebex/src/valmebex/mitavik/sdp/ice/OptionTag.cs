/*
 * Base for ICE option tags. parse turns the exact, case-sensitive string trickle into a
 * TrickleIceOptionTag and passes any other string to a new UnknownIceOptionTag. Subclasses must
 * supply toString, which is used when tags are written back.
 */
using java.lang;

namespace valmebex.mitavik.sdp.ice
{
  public abstract class OptionTag : java.lang.Object
  {
    private OptionTagType _type;

    public static OptionTag parse(string tagString)
    {
      if (Global.equals((object) tagString, (object) OptionTag.getTrickle()))
        return (OptionTag) new TrickleIceOptionTag();
      return (OptionTag) new UnknownIceOptionTag(tagString);
    }

    public virtual OptionTagType getType()
    {
      return this._type;
    }

    public static string getTrickle()
    {
      return "trickle";
    }

    protected internal OptionTag()
    {
    }

    protected internal virtual void setType(OptionTagType value)
    {
      this._type = value;
    }

    public abstract override string toString();
  }
}
