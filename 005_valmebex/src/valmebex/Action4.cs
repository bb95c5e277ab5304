/*
 * Action4 is the four-argument form of the multicast callback. Its invoke method goes through the
 * list from getDelegates() in order and calls each entry's invoke with the same four values.
 * self() returns this instance with its specific type, and newInstance() returns a new instance.
 * The two base-type overrides return those results typed as BaseDelegate.
 */
using ms = System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex {
    [Signature("<T1:Ljava/lang/Object;T2:Ljava/lang/Object;T3:Ljava/lang/Object;T4:Ljava/lang/Object;>Lfm/BaseDelegate<Lfm/Action4<TT1;TT2;TT3;TT4;>;>;")]
    public class Action4 : BaseDelegate {
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Action4() { }

        [Signature("(TT1;TT2;TT3;TT4;)V")]
        [LineNumberTable(new byte[] {159, 138, 162, 127, 2, 108, 99})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void invoke(object p1, object p2, object p3, object p4) {
            // Each entry is cast to Action4, so an entry of any other type makes the loop throw
            // partway through. Entries before it have already been called. When the list is empty
            // nothing happens.
            java.util.Iterator iterator = this.getDelegates().iterator();
            while (true)
            {
                if (!iterator.hasNext())
                    break;
                Action4 action4 = (Action4) iterator.next();
                action4.invoke((object) p1, (object) p2, (object) p3, (object) p4);
            }
        }

        [Signature("()Lfm/Action4<TT1;TT2;TT3;TT4;>;")]
        [LineNumberTable(15)]
        public virtual Action4 self() => this;

        [Signature("()Lfm/Action4<TT1;TT2;TT3;TT4;>;")]
        [LineNumberTable(11)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Action4 newInstance() => 
            (Action4) new Action4();

        /// <summary>
        /// Returns self() typed as BaseDelegate, so the base type gets this same instance back.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override BaseDelegate __n83c2e5b1859811e5b8ec729c() => 
            (BaseDelegate) this.self();

        /// <summary>
        /// Returns newInstance() typed as BaseDelegate, so the base type can make a new Action4
        /// from any existing one.
        /// </summary>
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
        public override BaseDelegate __n8dee2fbece009505076aee96() => 
            (BaseDelegate) this.newInstance();
    }
}
