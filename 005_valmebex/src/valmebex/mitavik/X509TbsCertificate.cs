/*
 * Models the to-be-signed body of an X.509 certificate and converts it to and from an ASN.1
 * sequence. fromAsn1 reads an optional version element, then six fixed fields in order, then any
 * tagged optional fields. It stores each through a setter and keeps the input node as the source.
 * toAsn1 first checks that the stored version allows the optional fields that are set. It then
 * writes the version if one was read, the fixed fields in the same order, and the tagged optional
 * fields. Version numbers are zero-based, as the getVersion1 to getVersion3 constants show.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Collections;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.security;
	using java.security.cert;
	using java.util;
	using ikvm.runtime;

	internal class X509TbsCertificate : java.lang.Object
    {
		private X509Extensions _extensions;
		private X501Name _issuer;
		private byte[] _issuerUniqueId;
		/// <summary>
		/// True when fromAsn1 found no version element; toAsn1 then skips both the version checks
		/// and the version element, so its output keeps the input's shape.
		/// </summary>
		private bool _missingVersion;
		private byte[] _serialNumber;
		private X509AlgorithmIdentifier _signatureAlgorithm;
		/// <summary>
		/// The node passed to fromAsn1, kept unchanged; toAsn1 never reads it, so edits made
		/// through setters after parsing are not reflected in it.
		/// </summary>
		private Asn1Any _sourceAsn;
		private X501Name _subject;
		private X509SubjectPublicKeyInfo _subjectPublicKeyInfo;
		private byte[] _subjectUniqueId;
		private X509Validity _validity;
		/// <summary>
		/// Zero-based: 0, 1 and 2 match getVersion1, getVersion2 and getVersion3, and the value
		/// stays 0 when the version is missing.
		/// </summary>
		private int _version;

		[IKVM.Attributes.LineNumberTableAttribute((ushort)94)]
        public virtual valmebex.mitavik.X509AlgorithmIdentifier getSignatureAlgorithm()
        {
            return this._signatureAlgorithm;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)106)]
        public virtual valmebex.mitavik.X509SubjectPublicKeyInfo getSubjectPublicKeyInfo()
        {
            return this._subjectPublicKeyInfo;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)98)]
        public virtual valmebex.mitavik.Asn1Any getSourceAsn()
        {
            return this._sourceAsn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)97, (byte)130, (byte)105, (byte)126, (byte)107, (byte)131, (byte)118, (byte)107, (byte)163, (byte)103, (byte)105, (byte)159, (byte)0, (byte)120, (byte)115, (byte)115, (byte)115, (byte)115, (byte)115, (byte)105, (byte)159, (byte)1, (byte)105, (byte)159, (byte)1, (byte)105, (byte)217 })]
        public virtual valmebex.mitavik.Asn1Sequence toAsn1()
        {
            // The consistency checks run only when a version will be written, so a missing version
            // is never checked against the optional fields.
            if (!this.getMissingVersion())
            {
                // Unique IDs need a version of at least 1: with version 0 and an issuer unique ID
                // set, 0 < 1, so an error is logged and null is returned instead of a sequence.
                if ((this.getIssuerUniqueId() != null || this.getSubjectUniqueId() != null) && this.getVersion() < valmebex.mitavik.X509TbsCertificate.getVersion2())
                {
                    valmebex.mitavik.Log.error("Version must be at least v2 if IssuerUniqueId or SubjectUniqueId are not null.");
                    return null;
                }
                // Extensions need a version of at least 2: version 1 with extensions set fails
                // because 1 < 2, and nothing is encoded.
                if (this.getExtensions() != null && this.getVersion() < valmebex.mitavik.X509TbsCertificate.getVersion3())
                {
                    valmebex.mitavik.Log.error("Version must be at least v3 if Extensions is not null.");
                    return null;
                }
            }
            java.util.ArrayList values = new java.util.ArrayList();
            if (!this.getMissingVersion())
            {
                valmebex.mitavik.Asn1Integer.ensureInitialized();
                // The version goes inside explicit context tag 0 as the first element, the
                // position fromAsn1 reads it from.
                values.add(valmebex.mitavik.Asn1Explicit.wrap(0, new valmebex.mitavik.Asn1Integer((long)this.getVersion())));
            }
            valmebex.mitavik.Asn1Integer.ensureInitialized();
            // The six fixed fields follow in the order fromAsn1 reads them; each one from the
            // signature algorithm onward must be non-null, or the toAsn1 call on it throws
            // NullReferenceException.
            values.add(new valmebex.mitavik.Asn1Integer(this.getSerialNumber()));
            values.add(this.getSignatureAlgorithm().toAsn1());
            values.add(this.getIssuer().toAsn1());
            values.add(this.getValidity().toAsn1());
            values.add(this.getSubject().toAsn1());
            values.add(this.getSubjectPublicKeyInfo().toAsn1());
            if (this.getIssuerUniqueId() != null)
            {
                valmebex.mitavik.Asn1BitString.ensureInitialized();
                // The unique IDs use implicit tags 1 and 2, the same numbers that fromAsn1
                // dispatches on.
                values.add(valmebex.mitavik.Asn1Implicit.wrap(1, new valmebex.mitavik.Asn1BitString(this.getIssuerUniqueId())));
            }
            if (this.getSubjectUniqueId() != null)
            {
                valmebex.mitavik.Asn1BitString.ensureInitialized();
                values.add(valmebex.mitavik.Asn1Implicit.wrap(2, new valmebex.mitavik.Asn1BitString(this.getSubjectUniqueId())));
            }
            if (this.getExtensions() != null)
            {
                // Extensions use explicit tag 3 and are added last, so the output order is always
                // 1, 2, 3, whatever order the input had.
                values.add(valmebex.mitavik.Asn1Explicit.wrap(3, this.getExtensions().toAsn1()));
            }
            valmebex.mitavik.Asn1Sequence.ensureInitialized();
            // Only the elements actually added are copied, so the result holds between 6 and 10
            // elements.
            return new valmebex.mitavik.Asn1Sequence((valmebex.mitavik.Asn1Any[])values.toArray(new valmebex.mitavik.Asn1Any[0]));
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)114)]
        public virtual valmebex.mitavik.X509Validity getValidity()
        {
            return this._validity;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)90)]
        public virtual byte[] getSerialNumber()
        {
            return this._serialNumber;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)78)]
        public virtual valmebex.mitavik.X501Name getIssuer()
        {
            return this._issuer;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)102)]
        public virtual valmebex.mitavik.X501Name getSubject()
        {
            return this._subject;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)82)]
        public virtual byte[] getIssuerUniqueId()
        {
            return this._issuerUniqueId;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)110)]
        public virtual byte[] getSubjectUniqueId()
        {
            return this._subjectUniqueId;
        }

		[IKVM.Attributes.LineNumberTableAttribute((ushort)74)]
        public virtual valmebex.mitavik.X509Extensions getExtensions()
        {
            return this._extensions;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)88, (byte)98, (byte)105 })]
        public X509TbsCertificate()
            : base()
        {
        }

		/// <summary>
		/// Zero-based: the constant for version 3 is 2, the minimum version toAsn1 requires when
		/// extensions are present.
		/// </summary>
		[IKVM.Attributes.LineNumberTableAttribute((ushort)130)]
        public static int getVersion3()
        {
            return 2;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)98, (byte)130, (byte)104 })]
        public virtual void setVersion(int value)
        {
            this._version = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)105, (byte)130, (byte)104 })]
        public virtual void setSerialNumber(byte[] value)
        {
            this._serialNumber = value;
        }

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)104, (byte)130, (byte)104 })]
		public virtual void setSignatureAlgorithm(valmebex.mitavik.X509AlgorithmIdentifier value)
		{
			_signatureAlgorithm = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)108, (byte)130, (byte)104 })]
		public virtual void setIssuer(valmebex.mitavik.X501Name value)
		{
			_issuer = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)99, (byte)130, (byte)104 })]
		public virtual void setValidity(valmebex.mitavik.X509Validity value)
		{
			_validity = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)102, (byte)130, (byte)104 })]
		public virtual void setSubject(valmebex.mitavik.X501Name value)
		{
			_subject = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)101, (byte)130, (byte)104 })]
		public virtual void setSubjectPublicKeyInfo(valmebex.mitavik.X509SubjectPublicKeyInfo value)
		{
			_subjectPublicKeyInfo = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)107, (byte)130, (byte)104 })]
		public virtual void setIssuerUniqueId(byte[] value)
		{
			_issuerUniqueId = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)100, (byte)130, (byte)104 })]
		public virtual void setSubjectUniqueId(byte[] value)
		{
			_subjectUniqueId = value;
		}

		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)109, (byte)130, (byte)104 })]
		public virtual void setExtensions(valmebex.mitavik.X509Extensions value)
		{
			_extensions = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)137, (byte)66, (byte)114, (byte)100, (byte)131, (byte)111, (byte)131, (byte)103, (byte)99, (byte)127, (byte)3, (byte)99, (byte)105, (byte)118, (byte)105, (byte)101, (byte)121, (byte)99, (byte)136, (byte)127, (byte)3, (byte)120, (byte)120, (byte)120, (byte)120, (byte)120, (byte)114, (byte)100, (byte)106, (byte)118, (byte)106, (byte)101, (byte)101, (byte)134, (byte)120, (byte)131, (byte)134, (byte)120, (byte)131, (byte)134, (byte)206, (byte)102, (byte)104 })]
        public static valmebex.mitavik.X509TbsCertificate fromAsn1(valmebex.mitavik.Asn1Any any)
        {
            // Any input that is not a sequence yields null.
            valmebex.mitavik.Asn1Sequence sequence = (valmebex.mitavik.Asn1Sequence)valmebex.mitavik.Global.tryCast(any, ikvm.@internal.ClassLiteral<valmebex.mitavik.Asn1Sequence>.Value);
            if (sequence == null)
            {
                return null;
            }
            valmebex.mitavik.Asn1Any[] values = sequence.getValues();
            // Fewer than six elements cannot hold the fixed fields, so null is returned; extra
            // elements are read below as the version or as optional fields.
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])values) < 6)
            {
                return null;
            }
            valmebex.mitavik.X509TbsCertificate certificate = new valmebex.mitavik.X509TbsCertificate();
            int index = 0;
            // A version is taken as present only when the first element is an Asn1Unknown and the
            // second is an Asn1Integer, which would be the serial number. Otherwise reading starts
            // at element 0 and the object is marked as having no version.
            if (values[0] is valmebex.mitavik.Asn1Unknown && values[1] is valmebex.mitavik.Asn1Integer)
            {
                valmebex.mitavik.IntegerHolder versionTag = new valmebex.mitavik.IntegerHolder(-1);
                // The tag captured in versionTag is not consulted; only the unwrapped integer is
                // used, and its long value is narrowed to int for storage.
                valmebex.mitavik.Asn1Any version = valmebex.mitavik.Asn1Unknown.unwrap(values[index++], versionTag);
                certificate.setVersion((int)((valmebex.mitavik.Asn1Integer)version).getLongValue());
            }
			else {
                certificate.setMissingVersion(true);
            }
            // From here index is 1 or 0, depending on the branch above, and each fixed field takes
            // one element in turn. When no version was found, element 0 is cast directly, so a
            // non-integer element throws InvalidCastException.
            certificate.setSerialNumber(((valmebex.mitavik.Asn1Integer)values[index++]).getValue());
            certificate.setSignatureAlgorithm(valmebex.mitavik.X509AlgorithmIdentifier.fromAsn1(values[index++]));
            certificate.setIssuer(valmebex.mitavik.X501Name.fromAsn1(values[index++]));
            certificate.setValidity(valmebex.mitavik.X509Validity.fromAsn1(values[index++]));
            certificate.setSubject(valmebex.mitavik.X501Name.fromAsn1(values[index++]));
            certificate.setSubjectPublicKeyInfo(valmebex.mitavik.X509SubjectPublicKeyInfo.fromAsn1(values[index++]));
            // Each remaining element is unwrapped and dispatched by its tag: 1 sets the issuer
            // unique ID, 2 sets the subject unique ID and 3 sets the extensions. Any other tag is
            // read and dropped, and a tag seen twice keeps its later value.
            while (index < valmebex.mitavik.ArrayExtensions.getLength((object[])values))
			{
                valmebex.mitavik.IntegerHolder tagHolder = new valmebex.mitavik.IntegerHolder(-1);
                valmebex.mitavik.Asn1Any value = valmebex.mitavik.Asn1Unknown.unwrap(values[index++], tagHolder);
                int tag = tagHolder.getValue();
                if (tag == 1) {
                    // Tags 1 and 2 must wrap a bit string, or the cast throws
                    // InvalidCastException.
                    certificate.setIssuerUniqueId(((valmebex.mitavik.Asn1BitString)value).getValueBytes());
                }
				else if (tag == 2)
                {
                    certificate.setSubjectUniqueId(((valmebex.mitavik.Asn1BitString)value).getValueBytes());
                }
				else if (tag == 3)
                {
                    certificate.setExtensions(valmebex.mitavik.X509Extensions.fromAsn1(value));
                }
            }
            // The original input node is kept as the source, not a re-encoding of it.
            certificate.setSourceAsn(any);
            return certificate;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)106, (byte)129, (byte)67, (byte)104 })]
        private void setMissingVersion(bool value)
        {
            this._missingVersion = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)103, (byte)130, (byte)104 })]
        private void setSourceAsn(valmebex.mitavik.Asn1Any value)
        {
            this._sourceAsn = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)86)]
        public virtual bool getMissingVersion()
        {
            return this._missingVersion;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)118)]
        public virtual int getVersion()
        {
            return this._version;
        }

        /// <summary>
        /// Zero-based constant for version 2, the minimum version toAsn1 requires when either
        /// unique ID is set.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute((ushort)126)]
        public static int getVersion2()
        {
            return 1;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)122)]
        public static int getVersion1()
        {
            return 0;
        }
	}
}
