/*
 * Wraps a java.util.List of Policy objects so the list can be passed or serialized as a single
 * object. It can be built empty and filled with setPolicies, or built directly from a list through
 * the one-argument constructor.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public class PoliciesList : java.lang.Object
    {
        [IKVM.Attributes.Signature("Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/Policy;>;")]
        internal java.util.List policies;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159,
            150,
            136
        })]
        public PoliciesList() : base()
        {
        }

        /// <summary>
        /// Chains to the no-argument constructor first, then keeps the given list reference as is;
        /// a null argument leaves the field null, just as the empty constructor does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159,
            154,
            104,
            135
        })]
        [IKVM.Attributes.Signature("(Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/Policy;>;)V")]
        public PoliciesList(java.util.List _policies) : this()
        {
            this.policies = _policies;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/Policy;>;")]
        public virtual java.util.List getPolicies()
        {
            return this.policies;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Lcom/valrerel/kiosk/commons/entities/policies/Policy;>;)V")]
        public virtual void setPolicies(java.util.List policies)
        {
            this.policies = policies;
        }
    }
}
