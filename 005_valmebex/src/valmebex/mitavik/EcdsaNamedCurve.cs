namespace valmebex.mitavik
{
    /// <summary>
    /// The NIST prime curves an ECDSA key can be on: P-256 (secp256r1), P-384 (secp384r1) and
    /// P-521 (secp521r1).
    /// </summary>
    [System.Serializable]
    public sealed class EcdsaNamedCurve : java.lang.Enum
    {
        private static readonly EcdsaNamedCurve p256 = new EcdsaNamedCurve("P256", 0, 1);
        private static readonly EcdsaNamedCurve p384 = new EcdsaNamedCurve("P384", 1, 2);
        private static readonly EcdsaNamedCurve p521 = new EcdsaNamedCurve("P521", 2, 3);
        private static readonly EcdsaNamedCurve[] allValues = new EcdsaNamedCurve[] { p256, p384, p521 };

        private readonly int value;

        private EcdsaNamedCurve(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        public static EcdsaNamedCurve P256 => p256;
        public static EcdsaNamedCurve P384 => p384;
        public static EcdsaNamedCurve P521 => p521;

        // The other names callers use for the same curves.
        public static EcdsaNamedCurve NistP256 => p256;
        public static EcdsaNamedCurve NistP384 => p384;
        public static EcdsaNamedCurve NistP521 => p521;

        public static EcdsaNamedCurve getSecp256r1() => p256;
        public static EcdsaNamedCurve getSecp384r1() => p384;
        public static EcdsaNamedCurve getSecp521r1() => p521;

        public int getAssignedValue()
        {
            return this.value;
        }

        public static EcdsaNamedCurve[] values()
        {
            return (EcdsaNamedCurve[])allValues.Clone();
        }

        public static EcdsaNamedCurve valueOf(string name)
        {
            return (EcdsaNamedCurve)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<EcdsaNamedCurve>.Value, name);
        }

        public static EcdsaNamedCurve getByAssignedValue(int value)
        {
            foreach (EcdsaNamedCurve curve in allValues)
            {
                if (curve.value == value)
                {
                    return curve;
                }
            }
            return null;
        }
    }
}
