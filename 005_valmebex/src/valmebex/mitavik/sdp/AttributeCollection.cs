/*
 * Groups attributes under the string form of their attribute type, keeping a map from that key to
 * a list of attributes in the order they were added. addAttribute appends to the key's list and
 * creates the list on first use. replaceAttribute throws away every attribute of a type and keeps
 * only the new one. The two remove overloads delete a single attribute or a whole type.
 * tryGetAttributes copies a type's list into a fresh array, and tryGetAttribute builds on it to
 * return only the first entry. toArray flattens every list into one array.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace valmebex.mitavik.sdp
{
  internal class AttributeCollection : Object
  {
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/util/ArrayList<Lfm/mitavik/sdp/Attribute;>;>;")]
    private HashMap __attributes;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Lfm/mitavik/sdp/AttributeType;Lfm/mitavik/Holder<[Lfm/mitavik/sdp/Attribute;>;)Z")]
    [LineNumberTable(new byte[] {159, 122, 130, 99, 104, 116, 109, 100, 104, 109, 105, 63, 2, 169, 131, 109})]
    public virtual bool tryGetAttributes(AttributeType type, Holder attributes)
    {
      ArrayList arrayList = null;
      Holder holder = new Holder((object) null);
      bool found = HashMapExtensions.tryGetValue(this.__attributes, (object) type.toString(), holder);
      arrayList = (ArrayList) holder.getValue();
      if (found)
      {
        int count = ArrayListExtensions.getCount(arrayList);
        // The list is copied into a new array, so a caller that changes the returned array does
        // not change the stored attributes.
        attributes.setValue((object) new Attribute[count]);
        for (int index = 0; index < count; ++index)
          ((Attribute[]) attributes.getValue())[index] = (Attribute) ArrayListExtensions.getItem(arrayList).get(index);
        return true;
      }
      // A miss still yields an empty array rather than null, so callers can loop over the result
      // without a null check.
      attributes.setValue((object) new Attribute[0]);
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 141, 162, 109, 99, 104, 111, 109, 100, 103, 105, 145, 137})]
    public virtual void addAttribute(Attribute attribute)
    {
      string typeKey = attribute.getAttributeType().toString();
      ArrayList arrayList = (ArrayList) null;
      Holder holder = new Holder((object) null);
      bool found = HashMapExtensions.tryGetValue(this.__attributes, (object) typeKey, holder);
      arrayList = (ArrayList) holder.getValue();
      // The first attribute of a type creates the list; later ones of the same type are appended
      // in arrival order.
      if (!found)
      {
        ArrayList list = new ArrayList();
        list.add((object) attribute);
        HashMapExtensions.add(this.__attributes, typeKey, (object) list);
      }
      else
        arrayList.add((object) attribute);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 137, 130, 105, 108})]
    public AttributeCollection()
    {
      __attributes = new HashMap();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 136, 162, 99, 99, 104, 121, 109, 100, 100, 131, 105, 105, 184})]
    public virtual bool remove(Attribute attribute)
    {
      int removed = 0;
      ArrayList arrayList = null;
      Holder holder = new Holder((object) null);
      bool found = HashMapExtensions.tryGetValue(this.__attributes, (object) attribute.getAttributeType().toString(), holder);
      arrayList = (ArrayList) holder.getValue();
      // The null check guards against a key that is present but mapped to null.
      if (found && arrayList != null)
      {
        // ArrayList.remove(Object) matches by equals and removes only the first equal entry, so a
        // duplicate added twice needs two calls.
        removed = arrayList.remove((object) attribute) ? 1 : 0;
        // Dropping the emptied key makes a later tryGetAttributes report not found instead of
        // returning an empty array.
        if (ArrayListExtensions.getCount(arrayList) == 0)
          HashMapExtensions.remove(this.__attributes, attribute.getAttributeType().toString());
      }
      return removed != 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(45)]
    public virtual bool remove(AttributeType attributeType)
    {
      return HashMapExtensions.remove(this.__attributes, attributeType.toString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 130, 98, 104, 115, 103, 105, 116})]
    public virtual void replaceAttribute(Attribute attribute)
    {
      AttributeType attributeType = attribute.getAttributeType();
      // The old list is removed whether or not it exists; for example, a type holding three
      // attributes holds just this one afterward.
      HashMapExtensions.remove(this.__attributes, attributeType.toString());
      ArrayList list = new ArrayList();
      list.add((object) attribute);
      HashMapExtensions.add(this.__attributes, attributeType.toString(), (object) list);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {159, 128, 98, 103, 127, 7, 104, 99})]
    public virtual Attribute[] toArray()
    {
      ArrayList arrayList = new ArrayList();
      // HashMap iteration order is unspecified, so attributes are grouped by type but the groups
      // can come out in any order.
      Iterator iterator = HashMapExtensions.getValues(this.__attributes).iterator();
      while (iterator.hasNext())
      {
        ArrayList list = (ArrayList) iterator.next();
        ArrayListExtensions.addRange(arrayList, (Iterable) list);
      }
      // Passing a typed empty array makes toArray allocate a result of runtime type Attribute[],
      // so the cast holds.
      return (Attribute[]) arrayList.toArray((object[]) new Attribute[0]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Lfm/mitavik/sdp/AttributeType;Lfm/mitavik/Holder<Lfm/mitavik/sdp/Attribute;>;)Z")]
    [LineNumberTable(new byte[] {159, 126, 98, 99, 104, 106, 109, 100, 106, 106, 131, 104, 131, 104})]
    public virtual bool tryGetAttribute(AttributeType type, Holder attribute)
    {
      Attribute[] attributeArray = (Attribute[]) null;
      Holder holder = new Holder((object) null);
      bool found = this.tryGetAttributes(type, holder);
      attributeArray = (Attribute[]) holder.getValue();
      if (!found)
      {
        attribute.setValue((object) null);
        return false;
      }
      // Guards against an empty array even when the type was found.
      if (ArrayExtensions.getLength((object[]) attributeArray) <= 0)
      {
        attribute.setValue((object) null);
        return false;
      }
      // The first attribute added for this type wins; any others stay in the collection but are
      // not returned.
      attribute.setValue((object) attributeArray[0]);
      return true;
    }
  }
}
