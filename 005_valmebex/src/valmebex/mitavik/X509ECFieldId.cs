using java.util;

namespace valmebex.mitavik
{
    /// <summary>
    /// <para>Represents information about an elliptic curve field.</para>
    /// </summary>
    internal class X509ECFieldId : System.Object
    {
        #region Fields

        private long[] _fieldType;
        private System.Object _parameters;

        #endregion

        #region Properties

        public virtual void setFieldType(long[] value) { _fieldType = value; }
        public virtual long[] getFieldType() { return _fieldType; }

        /// <summary>
        /// Returns null unless the input is a sequence of at least two elements: the field type
        /// object identifier, then the parameters. A first element that is not an identifier
        /// throws on the cast.
        /// </summary>
        public static X509ECFieldId fromAsn1(Asn1Any any)
        {
            Asn1Sequence sequence = (Asn1Sequence)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
            if (sequence == null) {
                return null;
            }
            if (ArrayExtensions.getLength(sequence.getValues()) < 2) {
                return null;
            }
            X509ECFieldId fieldId = new X509ECFieldId();
            int i = 0;
            fieldId.setFieldType(((Asn1ObjectIdentifier)sequence.getValues()[i++]).getValues());
            fieldId.setParameters(sequence.getValues()[i++]);
            return fieldId;
        }

        public virtual void setParameters(System.Object value) { _parameters = value; }
        public virtual System.Object getParameters() { return _parameters; }

        /// <summary>
        /// Writes a two-element sequence holding the field type and the parameters.
        /// </summary>
        public virtual Asn1Any toAsn1()
        {
            ArrayList values = new ArrayList();
            values.add(new Asn1ObjectIdentifier(getFieldType()));
            values.add((Asn1Any)getParameters());
            return new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[0]));
        }

        #endregion
    }
}
