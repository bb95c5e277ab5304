/*
 * Maps between the three supported curve enum values and their object identifier arcs, and
 * supplies identifier arrays for further named curves. toEnum and fromEnum are inverses over the
 * three identifiers returned by getSecP256R1, getSecP384R1 and getSecP521R1; any other input in
 * either direction throws.
 */
using java.lang;

namespace valmebex.mitavik
{
    internal class X509ECNamedCurve : System.Object
    {
        #region Methods

        /// <summary>
        /// Compares the given arcs with each supported identifier in turn and returns the first
        /// match. An identifier for any other curve, including those produced by the later getters,
        /// throws a RuntimeException wrapping an Exception with the message shown.
        /// </summary>
        public static EcdsaNamedCurve toEnum(long[] namedCurveIdentifier)
        {
            if (Asn1ObjectIdentifier.areEqual(namedCurveIdentifier, getSecP256R1())) {
                return EcdsaNamedCurve.NistP256;
            }
            else if (Asn1ObjectIdentifier.areEqual(namedCurveIdentifier, getSecP384R1())) {
                return EcdsaNamedCurve.NistP384;
            }
            else if (Asn1ObjectIdentifier.areEqual(namedCurveIdentifier, getSecP521R1())) {
                return EcdsaNamedCurve.NistP521;
            }
            else {
                Exception error = new Exception("Unsupported named curve.");
                throw new RuntimeException(error);
            }
        }

        /// <summary>
        /// Enum values are compared with Global.equals, and any value outside the three listed ones
        /// throws the same wrapped exception as toEnum.
        /// </summary>
        public static long[] fromEnum(EcdsaNamedCurve namedCurve)
        {
            if (Global.equals(namedCurve, EcdsaNamedCurve.NistP256)) {
                return getSecP256R1();
            }
            else if (Global.equals(namedCurve, EcdsaNamedCurve.NistP384)) {
                return getSecP384R1();
            }
            else if (Global.equals(namedCurve, EcdsaNamedCurve.NistP521)) {
                return getSecP521R1();
            }
            else {
                Exception error = new Exception("Unsupported named curve.");
                throw new RuntimeException(error);
            }
        }

        /// <summary>
        /// Each getter builds a new array on every call, so a caller may change the returned array
        /// without affecting later calls or the comparisons in toEnum.
        /// </summary>
        public static long[] getSecP256R1()
        {
            return new long[] { 1, 2, 840, 10045, 3, 1, 7 };
        }

        public static long[] getSecP384R1()
        {
            return new long[] { 1, 3, 132, 0, 34 };
        }

        public static long[] getSecP521R1()
        {
            return new long[] { 1, 3, 132, 0, 35 };
        }

        /// <summary>
        /// The getters from here down are not consulted by toEnum or fromEnum, so these curves can
        /// be named by identifier but not converted to the enum.
        /// </summary>
        public static long[] getSecP192R1()
        {
            return new long[] { 1, 2, 840, 10045, 3, 1, 1 };
        }

        public static long[] getSecP224R1()
        {
            return new long[] { 1, 3, 132, 0, 33 };
        }

        public static long[] getSecT163K1()
        {
            return new long[] { 1, 3, 132, 0, 1 };
        }

        public static long[] getSecT163R2()
        {
            return new long[] { 1, 3, 132, 0, 15 };
        }

        public static long[] getSecT233K1()
        {
            return new long[] { 1, 3, 132, 0, 26 };
        }

        public static long[] getSecT233R1()
        {
            return new long[] { 1, 3, 132, 0, 27 };
        }

        public static long[] getSecT283K1()
        {
            return new long[] { 1, 3, 132, 0, 16 };
        }

        public static long[] getSecT283R1()
        {
            return new long[] { 1, 3, 132, 0, 17 };
        }

        public static long[] getSecT409K1()
        {
            return new long[] { 1, 3, 132, 0, 36 };
        }

        public static long[] getSecT409R1()
        {
            return new long[] { 1, 3, 132, 0, 37 };
        }

        public static long[] getSecT571K1()
        {
            return new long[] { 1, 3, 132, 0, 38 };
        }

        public static long[] getSecT571R1()
        {
            return new long[] { 1, 3, 132, 0, 39 };
        }

        #endregion
    }
}
