/*
 * Mutable box around one value, used as an output slot: for example, tryGetValue writes the found
 * value into it through setValue.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
  [Signature("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
  public class Holder : global::java.lang.Object
  {
    /// <summary>
    /// Public field, so callers can read or write it directly as well as through getValue and
    /// setValue.
    /// </summary>
    [Signature("TT;")]
    public object value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(TT;)V")]
    [LineNumberTable(new byte[] {159, 141, 98, 105, 104})]
    public Holder(object value)
    {
      this.value = value;
    }

    [Signature("()TT;")]
    [LineNumberTable(9)]
    public virtual object getValue()
    {
      return this.value;
    }

    [Signature("(TT;)V")]
    [LineNumberTable(new byte[] {159, 139, 66, 104})]
    public virtual void setValue(object value)
    {
      this.value = value;
    }
  }
}
