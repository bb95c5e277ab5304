/*
 * Holds elliptic curve domain parameters in one of three forms: a named curve identifier, an
 * explicit description (field, curve, base point, order and optional cofactor), or neither.
 * fromAsn1 picks the form from the node type, and toAsn1 picks it from which fields are set.
 * toAsn1 checks the named curve first, so an instance with both forms set is written as the
 * identifier. The explicit parts are parsed and written by the field id, curve and point types in
 * this package.
 */
namespace valmebex.mitavik
{
    internal class X509ECParameters : System.Object
    {
        #region Fields

        private X509ECPoint _basePoint;
        private NullableLong _cofactor;
        private X509ECCurve _curve;
        private X509ECFieldId _fieldId;
        private long[] _namedCurve;
        private long _order;

        #endregion

        #region Properties

        public virtual long[] getNamedCurve() { return _namedCurve; }

        /// <summary>
        /// An object identifier becomes a named curve, and a sequence is read as the explicit form.
        /// Any other node, such as a null, becomes an instance with nothing set, which toAsn1
        /// writes back as a null.
        /// </summary>
        public static X509ECParameters fromAsn1(Asn1Any any)
        {
            Asn1ObjectIdentifier namedCurveOid = (Asn1ObjectIdentifier)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1ObjectIdentifier>.Value);
            if (namedCurveOid != null) {
                return new X509ECParameters(namedCurveOid.getValues());
            }
            else {
                Asn1Sequence sequence = (Asn1Sequence)Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
                if (sequence != null) {
                    // The explicit form needs a version, field id, curve, base point and order, so
                    // fewer than five elements, or a version other than 1, returns null.
                    if (ArrayExtensions.getLength(sequence.getValues()) < 5) {
                        return null;
                    }
                    int i = 0;
                    Asn1Integer version = (Asn1Integer)sequence.getValues()[i++];
                    if (version.getLongValue() != 1) {
                        return null;
                    }
                    // The nested parsers return null on malformed input instead of throwing, so
                    // the resulting fields may be null; a null curve makes toAsn1 fall through to
                    // the null branch.
                    X509ECFieldId fieldId = X509ECFieldId.fromAsn1(sequence.getValues()[i++]);
                    X509ECCurve curve = X509ECCurve.fromAsn1(sequence.getValues()[i++]);
                    X509ECPoint basePoint = X509ECPoint.fromAsn1(sequence.getValues()[i++]);
                    long order = ((Asn1Integer)sequence.getValues()[i++]).getLongValue();
                    X509ECParameters parameters = new X509ECParameters(fieldId, curve, basePoint, order);
                    // A sixth element, if present, is taken as the cofactor, and any further
                    // elements are ignored.
                    if (ArrayExtensions.getLength(sequence.getValues()) > i) {
                        parameters.setCofactor(new NullableLong(((Asn1Integer)sequence.getValues()[i++]).getLongValue()));
                    }
                    return parameters;
                }
                else {
                    return new X509ECParameters();
                }
            }
        }

        public X509ECParameters(long[] namedCurve)
        {
            _cofactor = new NullableLong();
            setNamedCurve(namedCurve);
        }

        public virtual Asn1Any toAsn1()
        {
            if (getNamedCurve() != null) {
                return new Asn1ObjectIdentifier(getNamedCurve());
            }
            else if (getCurve() != null) {
                // Whenever the curve is set, the field id and base point must be set too, since
                // both are dereferenced here. The version is always written as 1.
                java.util.ArrayList values = new java.util.ArrayList();
                values.add(new Asn1Integer(1));
                values.add(getFieldId().toAsn1());
                values.add(getCurve().toAsn1());
                values.add(getBasePoint().toAsn1());
                values.add(new Asn1Integer(getOrder()));
                if (getCofactor().getHasValue()) {
                    values.add(new Asn1Integer(getCofactor().getValue()));
                }
                return new Asn1Sequence((Asn1Any[])values.toArray(new Asn1Any[0]));
            }
            else {
                return new Asn1Null();
            }
        }

        public X509ECParameters(X509ECFieldId fieldId, X509ECCurve curve, X509ECPoint basePoint, long order)
        {
            _cofactor = new NullableLong();
            setFieldId(fieldId);
            setCurve(curve);
            setBasePoint(basePoint);
            setOrder(order);
        }

        public virtual NullableLong getCofactor()
        {
            return _cofactor;
        }

        public virtual void setCofactor(NullableLong value)
        {
            _cofactor = value;
        }

        public X509ECParameters()
        {
            _cofactor = new NullableLong();
        }

        public virtual X509ECCurve getCurve()
        {
            return _curve;
        }

        public virtual X509ECFieldId getFieldId()
        {
            return _fieldId;
        }

        public virtual X509ECPoint getBasePoint()
        {
            return _basePoint;
        }

        public virtual long getOrder()
        {
            return _order;
        }

        public virtual void setNamedCurve(long[] value)
        {
            _namedCurve = value;
        }

        public virtual void setFieldId(X509ECFieldId value)
        {
            _fieldId = value;
        }

        public virtual void setCurve(X509ECCurve value)
        {
            _curve = value;
        }

        public virtual void setBasePoint(X509ECPoint value)
        {
            _basePoint = value;
        }

        public virtual void setOrder(long value)
        {
            _order = value;
        }

        #endregion
    }
}
