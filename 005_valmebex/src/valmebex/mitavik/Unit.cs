using IKVM.Attributes;

namespace valmebex.mitavik
{
 /// <summary>A tuple with a single item.</summary>
 [SignatureAttribute("<T:Ljava/lang/Object;>Ljava/lang/Object;")]
 public class Unit : java.lang.Object
 {
   /// <summary>Gets the item.</summary>
   /// <returns>The item.</returns>
   [SignatureAttribute("()TT;")]
   public virtual object getItem()
   {
     return this._item;
   }
   /// <summary>
   /// These attributes keep the Java generic parameter T for IKVM, while the CLR type sees plain
   /// object.
   /// </summary>
   [SignatureAttribute("TT;")]
   private object _item;
   /// <summary>
   /// Private, so the item is set only through the constructor.
   /// </summary>
   [SignatureAttribute("(TT;)V")]
   private void setItem(object value)
   {
     this._item = value;
   }

   /// <summary>Initializes an instance of the tuple.</summary>
   /// <param name="item">The item.</param>
   [SignatureAttribute("(TT;)V")]
   public Unit(object item)
   {
     this.setItem(item);
   }
 }
}
