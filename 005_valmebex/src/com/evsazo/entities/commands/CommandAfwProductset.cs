/*
 * Payload that names a set of products, held as strings, together with a behavior string; it
 * reports a fixed description and the ovn permission. Its getters and setters pass the list and
 * the string through unchanged.
 */
using System;
using IKVM.Attributes;
using evsazo.security;
using java.lang;
using java.util;

namespace com.evsazo.entities.commands
{
  [Serializable]
  public class CommandAfwProductset : CommandData
  {
    /// <summary>
    /// The list is stored and returned by reference, so changes made through either the setter's
    /// argument or the getter's result show up in the command.
    /// </summary>
    [Signature("Ljava/util/List<Ljava/lang/String;>;")]
    internal List products;
    internal string productSetBehavior;

    [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
    [LineNumberTable(20)]
    public virtual List getProducts()
    {
      return this.products;
    }

    [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
    [LineNumberTable(new byte[] {159, 136, 66, 104})]
    public virtual void setProducts(List products)
    {
      this.products = products;
    }

    [LineNumberTable(28)]
    public virtual string getProductSetBehavior()
    {
      return this.productSetBehavior;
    }

    [LineNumberTable(new byte[] {159, 134, 66, 104})]
    public virtual void setProductSetBehavior(string productSetBehavior)
    {
      this.productSetBehavior = productSetBehavior;
    }

    [LineNumberTable(new byte[] {159, 133, 130, 105})]
    public CommandAfwProductset()
    {
    }

    [LineNumberTable(43)]
    public override CommandData genMockData()
    {
      // Returns null, so this type has no mock payload.
      return null;
    }

    [LineNumberTable(47)]
    public override string createDesc()
    {
      return "AFW Product Set";
    }

    [LineNumberTable(51)]
    public override ACLConsts.PermissionsAC1 getPermission()
    {
      return ACLConsts.PermissionsAC1.ovn;
    }
  }
}
