namespace valmebex.mitavik
{
    /// <summary>
    /// An ECDSA key on a named curve: the private scalar and the public point as X followed by Y
    /// (each as long as the field), either of which may be missing.
    /// </summary>
    public class EcdsaKey : AsymmetricKey
    {
        private byte[] _privateKey;

        private byte[] _publicKey;

        private EcdsaNamedCurve _namedCurve;

        public EcdsaKey()
        {
        }

        public virtual byte[] getPrivateKey()
        {
            return this._privateKey;
        }

        public virtual void setPrivateKey(byte[] value)
        {
            this._privateKey = value;
        }

        public virtual byte[] getPublicKey()
        {
            return this._publicKey;
        }

        public virtual void setPublicKey(byte[] value)
        {
            this._publicKey = value;
        }

        public virtual EcdsaNamedCurve getNamedCurve()
        {
            return this._namedCurve;
        }

        public virtual void setNamedCurve(EcdsaNamedCurve value)
        {
            this._namedCurve = value;
        }

        public override AsymmetricKeyType getType()
        {
            return AsymmetricKeyType.Ecdsa;
        }

        public override bool hasPrivate()
        {
            return this.hasPublic() && this.getPrivateKey() != null;
        }

        public override bool hasPublic()
        {
            return this.getNamedCurve() != null && this.getPublicKey() != null;
        }

        /// <summary>
        /// ECDSA with the hash that matches the curve size (as EcdsaCrypto signs).
        /// </summary>
        internal override X509AlgorithmIdentifier getPreferredSignatureAlgorithm()
        {
            if (Global.equals(this.getNamedCurve(), EcdsaNamedCurve.P384))
            {
                return X509AlgorithmIdentifier.getEcdsaWithSha384();
            }
            if (Global.equals(this.getNamedCurve(), EcdsaNamedCurve.P521))
            {
                return X509AlgorithmIdentifier.getEcdsaWithSha512();
            }
            return X509AlgorithmIdentifier.getEcdsaWithSha256();
        }

        /// <summary>
        /// A fresh key on the same curve.
        /// </summary>
        internal override AsymmetricKey regenerate()
        {
            return EcdsaCrypto.createKey(this.getNamedCurve());
        }

        internal override byte[] sign(byte[] data, X509AlgorithmIdentifier algorithm)
        {
            if (!X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, this.getPreferredSignatureAlgorithm()))
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Unsupported signature algorithm."));
            }
            return EcdsaCrypto.sign(data, this);
        }

        internal override bool verify(byte[] data, byte[] signature, X509AlgorithmIdentifier algorithm)
        {
            if (!X509AlgorithmIdentifier.algorithmsAreEqual(algorithm, this.getPreferredSignatureAlgorithm()))
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Unsupported signature algorithm."));
            }
            return EcdsaCrypto.verify(data, signature, this);
        }

        /// <summary>
        /// id-ecPublicKey with the named curve, and the public point in uncompressed form.
        /// </summary>
        internal override X509SubjectPublicKeyInfo toSubjectPublicKeyInfo()
        {
            X509SubjectPublicKeyInfo info = new X509SubjectPublicKeyInfo();
            info.setAlgorithm(X509AlgorithmIdentifier.getEcdsa(new X509ECParameters(X509ECNamedCurve.fromEnum(this.getNamedCurve()))));
            info.setSubjectPublicKey(new X509ECPoint(this.getPublicKey()).compress());
            return info;
        }
    }
}
