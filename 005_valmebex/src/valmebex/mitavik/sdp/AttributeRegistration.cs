/*
 * Describes one kind of attribute: its name, whether it may appear at session level and at media
 * level, and a function that turns AttributeCreationArgs into an Attribute. The constructor stores
 * all four through the public setters, which stay callable, so a registration can be changed after
 * it is built. Getters return the stored values with no checks, and a null name or null function
 * is accepted.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace valmebex.mitavik.sdp
{
  internal class AttributeRegistration : Object
  {
    [Signature("Lfm/mitavik/IFunction1<Lfm/mitavik/sdp/AttributeCreationArgs;Lfm/mitavik/sdp/Attribute;>;")]
    private IFunction1 _creationDelegate;
    /// <summary>
    /// Independent of the session-level flag; both can be true or both false.
    /// </summary>
    private bool _mediaLevel;
    private string _name;
    private bool _sessionLevel;

    [LineNumberTable(26)]
    public virtual string getName()
    {
      return this._name;
    }

    [Signature("()Lfm/mitavik/IFunction1<Lfm/mitavik/sdp/AttributeCreationArgs;Lfm/mitavik/sdp/Attribute;>;")]
    [LineNumberTable(18)]
    public virtual IFunction1 getCreationDelegate()
    {
      return this._creationDelegate;
    }

    [LineNumberTable(22)]
    public virtual bool getMediaLevel()
    {
      return this._mediaLevel;
    }

    [LineNumberTable(30)]
    public virtual bool getSessionLevel()
    {
      return this._sessionLevel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Ljava/lang/String;ZZLfm/mitavik/IFunction1<Lfm/mitavik/sdp/AttributeCreationArgs;Lfm/mitavik/sdp/Attribute;>;)V")]
    [LineNumberTable(new byte[] {159, 140, 129, 69, 105, 104, 104, 104, 107})]
    public AttributeRegistration(string name, bool sessionLevel, bool mediaLevel, IFunction1 creationDelegate)
    {
      // The constructor goes through the virtual setters, so a subclass that overrides a setter
      // has its override run during construction, before the subclass's own constructor body.
      this.setName(name);
      this.setSessionLevel(sessionLevel);
      this.setMediaLevel(mediaLevel);
      this.setCreationDelegate(creationDelegate);
    }

    [LineNumberTable(new byte[] {159, 132, 130, 104})]
    public virtual void setName(string value)
    {
      this._name = value;
    }

    [LineNumberTable(new byte[] {159, 131, 129, 67, 104})]
    public virtual void setSessionLevel(bool value)
    {
      this._sessionLevel = value;
    }

    [LineNumberTable(new byte[] {159, 133, 129, 67, 104})]
    public virtual void setMediaLevel(bool value)
    {
      this._mediaLevel = value;
    }

    [LineNumberTable(new byte[] {159, 134, 130, 104})]
    [Signature("(Lfm/mitavik/IFunction1<Lfm/mitavik/sdp/AttributeCreationArgs;Lfm/mitavik/sdp/Attribute;>;)V")]
    public virtual void setCreationDelegate(IFunction1 value)
    {
      this._creationDelegate = value;
    }
  }
}
