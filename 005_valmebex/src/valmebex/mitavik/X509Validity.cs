namespace valmebex.mitavik
{
    /// <summary>
    /// The validity period of an X.509 certificate (RFC 5280 section 4.1.2.5): SEQUENCE of
    /// notBefore and notAfter.
    /// </summary>
    internal class X509Validity : java.lang.Object
    {
        private X509Time _notBefore;

        private X509Time _notAfter;

        public X509Validity()
        {
        }

        public virtual X509Time getNotBefore()
        {
            return this._notBefore;
        }

        public virtual void setNotBefore(X509Time value)
        {
            this._notBefore = value;
        }

        public virtual X509Time getNotAfter()
        {
            return this._notAfter;
        }

        public virtual void setNotAfter(X509Time value)
        {
            this._notAfter = value;
        }

        /// <summary>
        /// Null unless the value is a sequence of two times.
        /// </summary>
        public static X509Validity fromAsn1(Asn1Any any)
        {
            Asn1Sequence sequence = any as Asn1Sequence;
            if (sequence == null || sequence.getValues().Length < 2)
            {
                return null;
            }
            X509Time notBefore = X509Time.fromAsn1(sequence.getValues()[0]);
            X509Time notAfter = X509Time.fromAsn1(sequence.getValues()[1]);
            if (notBefore == null || notAfter == null)
            {
                return null;
            }
            X509Validity validity = new X509Validity();
            validity.setNotBefore(notBefore);
            validity.setNotAfter(notAfter);
            return validity;
        }

        public virtual Asn1Sequence toAsn1()
        {
            return new Asn1Sequence(new Asn1Any[] { this.getNotBefore().toAsn1(), this.getNotAfter().toAsn1() });
        }
    }
}
