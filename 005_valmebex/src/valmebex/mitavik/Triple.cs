/*
 * Holds three values of any type, set once through the constructor and read back through getItem1,
 * getItem2 and getItem3. The constructor routes each argument through a private setter, so no
 * public path changes an item after construction. The SignatureAttribute strings record type
 * parameters T1, T2 and T3, but in C# every item is typed object, so callers cast what they read.
 */
using System;
namespace valmebex.mitavik {
    [IKVM.Attributes.SignatureAttribute("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;>Ljava/lang/Object;")]
    public class Triple {
        [IKVM.Attributes.SignatureAttribute("TT1;")]
        private object _item1;
        [IKVM.Attributes.SignatureAttribute("TT2;")]
        private object _item2;
        [IKVM.Attributes.SignatureAttribute("TT3;")]
        private object _item3;
        [IKVM.Attributes.SignatureAttribute("(TT1;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)132, (byte)98, (byte)104 })]
        private void setItem1(object value) {
            this._item1 = value;
        }
        [IKVM.Attributes.SignatureAttribute("(TT2;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)131, (byte)98, (byte)104 })]
        private void setItem2(object value) {
            this._item2 = value;
        }
        [IKVM.Attributes.SignatureAttribute("(TT3;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)130, (byte)98, (byte)104 })]
        private void setItem3(object value) {
            this._item3 = value;
        }
        [IKVM.Attributes.SignatureAttribute("()TT1;")]
        [IKVM.Attributes.LineNumberTableAttribute(19)]
        public virtual object getItem1() {
            return this._item1;
        }
        [IKVM.Attributes.SignatureAttribute("()TT2;")]
        [IKVM.Attributes.LineNumberTableAttribute(28)]
        public virtual object getItem2() {
            return this._item2;
        }
        [IKVM.Attributes.SignatureAttribute("()TT3;")]
        [IKVM.Attributes.LineNumberTableAttribute(37)]
        public virtual object getItem3() {
            return this._item3;
        }
        /// <summary>
        /// Null is accepted for any item. No argument is checked, and each is stored as the same
        /// reference that was passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(TT1;TT2;TT3;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)127, (byte)98, (byte)105, (byte)104, (byte)104, (byte)106 })]
        public Triple(object item1, object item2, object item3) {
            this.setItem1(item1);
            this.setItem2(item2);
            this.setItem3(item3);
        }
    }
}
