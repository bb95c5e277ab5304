/*
 * Wraps a point in time together with the ASN.1 form it is encoded in, so a value read as UTCTime
 * is written back as UTCTime and one read as GeneralizedTime is written back as GeneralizedTime.
 * fromAsn1 picks the form by trying each node type in turn. toAsn1 picks the node class from the
 * stored X509TimeType alone. The parameterless constructor starts at the current UTC time in the
 * Utc form.
 */
namespace valmebex.mitavik
{
    using System;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.security;
	using java.security.cert;
	using java.util;
	using ikvm.runtime;

	internal class X509Time : java.lang.Object
    {
		/// <summary>
		/// Decides which node type toAsn1 produces; any type other than Utc or Generalized, null
		/// included, makes toAsn1 return null.
		/// </summary>
		private valmebex.mitavik.X509TimeType _type;
		/// <summary>
		/// Holds the reference passed to setValue; java.util.Date is mutable, so later changes the
		/// caller makes to that object show through getValue.
		/// </summary>
		private java.util.Date _value;

		[IKVM.Attributes.LineNumberTableAttribute((ushort)24)]
        public virtual java.util.Date getValue()
        {
            return this._value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)131, (byte)130, (byte)233, (byte)23, (byte)236, (byte)106, (byte)104, (byte)106 })]
        public X509Time(java.util.Date value, valmebex.mitavik.X509TimeType type)
            : base()
        {
            this._value = new java.util.Date();
            this.setValue(value);
            this.setType(type);
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)20)]
        public virtual valmebex.mitavik.X509TimeType getType()
        {
            return this._type;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)134, (byte)66, (byte)104 })]
        public virtual void setValue(java.util.Date value)
        {
            this._value = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)135, (byte)66, (byte)104 })]
        public virtual void setType(valmebex.mitavik.X509TimeType value)
        {
            this._type = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)140, (byte)66, (byte)114, (byte)100, (byte)148, (byte)114, (byte)100, (byte)148 })]
        public static valmebex.mitavik.X509Time fromAsn1(valmebex.mitavik.Asn1Any any)
        {
            // UTCTime is tried first; a node that is in neither form yields null rather than an
            // exception.
            valmebex.mitavik.Asn1UtcTime utcTime = (valmebex.mitavik.Asn1UtcTime)valmebex.mitavik.Global.tryCast(any, ikvm.@internal.ClassLiteral<valmebex.mitavik.Asn1UtcTime>.Value);
            if (utcTime != null)
            {
                return new valmebex.mitavik.X509Time(utcTime.getValue(), valmebex.mitavik.X509TimeType.Utc);
            }
            valmebex.mitavik.Asn1GeneralizedTime generalizedTime = (valmebex.mitavik.Asn1GeneralizedTime)valmebex.mitavik.Global.tryCast(any, ikvm.@internal.ClassLiteral<valmebex.mitavik.Asn1GeneralizedTime>.Value);
            if (generalizedTime != null)
            {
                return new valmebex.mitavik.X509Time(generalizedTime.getValue(), valmebex.mitavik.X509TimeType.Generalized);
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)133, (byte)66, (byte)115, (byte)148, (byte)115, (byte)148 })]
        public virtual valmebex.mitavik.Asn1Any toAsn1()
        {
            // The form comes only from the stored type, never from the date, so a Utc-typed value
            // is written as UTCTime whatever year it holds.
            if (valmebex.mitavik.Global.equals(this.getType(), valmebex.mitavik.X509TimeType.Utc))
            {
                valmebex.mitavik.Asn1UtcTime.ensureInitialized();
                return new valmebex.mitavik.Asn1UtcTime(this.getValue());
            }
            if (valmebex.mitavik.Global.equals(this.getType(), valmebex.mitavik.X509TimeType.Generalized))
            {
                valmebex.mitavik.Asn1GeneralizedTime.ensureInitialized();
                return new valmebex.mitavik.Asn1GeneralizedTime(this.getValue());
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)129, (byte)66, (byte)115 })]
        public X509Time()
            : this(valmebex.mitavik.DateExtensions.getUtcNow(), valmebex.mitavik.X509TimeType.Utc)
        {
        }
    }
}
