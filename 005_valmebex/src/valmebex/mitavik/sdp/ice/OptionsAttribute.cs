/*
 * Holds a list of ICE option tags parsed from a space-separated value and written back by joining
 * each tag's toString with single spaces. Parsing turns every token into a tag through
 * OptionTag.parse, so unrecognised tokens are kept, not dropped. The trickle flag is read and
 * changed by scanning the list for a tag of type Trickle.
 */
using valmebex.mitavik.sdp;
using IKVM.Attributes;
using java.util;

namespace valmebex.mitavik.sdp.ice
{
  public class OptionsAttribute : Attribute
  {
    [Signature("Ljava/util/ArrayList<Lfm/mitavik/sdp/ice/OptionTag;>;")]
    private ArrayList _tags;

    /// <summary>
    /// Returns true as soon as any tag has type Trickle; an empty list gives false.
    /// </summary>
    public virtual bool getTrickleOptionSet()
    {
      Iterator iterator = this.getTags().iterator();
      while (iterator.hasNext())
      {
        if (Global.equals((object) ((OptionTag) iterator.next()).getType(), (object) OptionTagType.Trickle))
          return true;
      }
      return false;
    }


    [Signature("(Ljava/util/ArrayList<Lfm/mitavik/sdp/ice/OptionTag;>;)V")]
    public OptionsAttribute(ArrayList tags)
    {
      // A null list is replaced by an empty one, so the tag list is never null after this
      // constructor.
      if (tags == null)
        tags = new ArrayList();
      this.setAttributeType(AttributeType.Options);
      this.setTags(tags);
    }

    public static OptionsAttribute fromAttributeValue(string value)
    {
      string[] strArray = StringExtensions.split(value, new char[] { ' ' });
      ArrayList tags = new ArrayList();
      string[] parts = strArray;
      int length = parts.Length;
      for (int index = 0; index < length; ++index)
      {
        OptionTag optionTag = OptionTag.parse(parts[index]);
        if (optionTag != null)
          tags.add((object) optionTag);
      }
      OptionsAttribute attribute = new OptionsAttribute();
      attribute.setTags(tags);
      return attribute;
    }


    private OptionsAttribute()
    {
      this.setTags(new ArrayList());
      this.setAttributeType(AttributeType.Options);
    }

    [Signature("(Ljava/util/ArrayList<Lfm/mitavik/sdp/ice/OptionTag;>;)V")]
    private void setTags(ArrayList value)
    {
      this._tags = value;
    }

    [Signature("()Ljava/util/ArrayList<Lfm/mitavik/sdp/ice/OptionTag;>;")]
    public virtual ArrayList getTags()
    {
      return this._tags;
    }

    protected internal override string getAttributeValue()
    {
      // An empty tag list joins to an empty string.
      if (this.getTags() == null)
        return "";
      int count = ArrayListExtensions.getCount(this.getTags());
      string[] strArray = new string[count];
      for (int index = 0; index < count; ++index)
        strArray[index] = ((OptionTag) ArrayListExtensions.getItem(this.getTags()).@get(index)).toString();
      return StringExtensions.join(" ", strArray);
    }

    /// <summary>
    /// Setting true appends one TrickleIceOptionTag only if none is present, so repeated calls add
    /// no duplicates. Setting false keeps the last Trickle tag found and removes that one; if there
    /// is none, removing null leaves the list unchanged.
    /// </summary>
    public virtual void setTrickleOptionSet(bool value)
    {
      if (value)
      {
        Iterator iterator = this.getTags().iterator();
        while (iterator.hasNext())
        {
          if (Global.equals((object) ((OptionTag) iterator.next()).getType(), (object) OptionTagType.Trickle))
            return;
        }
        this.getTags().add((object) new TrickleIceOptionTag());
      }
      else
      {
        OptionTag optionTag = (OptionTag) null;
        Iterator iterator = this.getTags().iterator();
        while (iterator.hasNext())
        {
          OptionTag tag = (OptionTag) iterator.next();
          if (Global.equals((object) tag.getType(), (object) OptionTagType.Trickle))
            optionTag = tag;
        }
        this.getTags().remove((object) optionTag);
      }
    }
  }
}
