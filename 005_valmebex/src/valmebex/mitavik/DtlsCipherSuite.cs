/*
 * Defines a Java-style enumeration of DTLS cipher suites on top of java.lang.Enum, where each
 * constant carries a name, an ordinal and a separate numeric assigned value. The static
 * constructor creates nine core constants and gathers them into the array that values() copies. It
 * then fills a map from assigned value to constant, which getByAssignedValue reads. The field
 * initializers at the top run before that constructor body, so those three constants exist first.
 * C# callers reach the nine core constants through static properties hidden from Java, and a
 * nested .NET enum mirrors their names.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using valmebex.mitavik;

    /// <summary>
    /// The cipher suite that will be negotiated during DTLS handshake.
    /// </summary>
    [Serializable]
    public sealed class DtlsCipherSuite : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly DtlsCipherSuite TLS_DHE_RSA_WITH_AES_128_CBC_SHA = new DtlsCipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA", 18, 19);
        /// <summary>
        /// This constant has ordinal 19 and assigned value 20, which lie outside the 0..8 and 1..9
        /// ranges of the constructor-built constants. It is not placed in allValues, so values()
        /// does not return it.
        /// </summary>
        public static readonly DtlsCipherSuite TLS_DHE_RSA_WITH_AES_128_CBC_SHA256 = new DtlsCipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA256", 19, 20);
        public static readonly DtlsCipherSuite TLS_DHE_RSA_WITH_AES_128_GCM_SHA256 = new DtlsCipherSuite("TLS_DHE_RSA_WITH_AES_128_GCM_SHA256", 20, 21);
        #region Constructors

        /// <summary>
        /// The name and ordinal go to java.lang.Enum, while the assigned value is kept apart. For
        /// rsaAes128Sha the ordinal is 0 but getAssignedValue returns 1.
        /// </summary>
        private DtlsCipherSuite(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        static DtlsCipherSuite()
        {
            rsaAes128Sha = new DtlsCipherSuite("RsaAes128Sha", 0, 1);
            ecdheRsaAes128Sha = new DtlsCipherSuite("EcdheRsaAes128Sha", 1, 2);
            ecdheEcdsaAes128Sha = new DtlsCipherSuite("EcdheEcdsaAes128Sha", 2, 3);
            rsaAes128GcmSha256 = new DtlsCipherSuite("RsaAes128GcmSha256", 3, 4);
            ecdheRsaAes128GcmSha256 = new DtlsCipherSuite("EcdheRsaAes128GcmSha256", 4, 5);
            ecdheEcdsaAes128GcmSha256 = new DtlsCipherSuite("EcdheEcdsaAes128GcmSha256", 5, 6);
            rsaAes128CbcSha256 = new DtlsCipherSuite("RsaAes128CbcSha256", 6, 7);
            ecdheRsaAes128CbcSha256 = new DtlsCipherSuite("EcdheRsaAes128CbcSha256", 7, 8);
            ecdheEcdsaAes128CbcSha256 = new DtlsCipherSuite("EcdheEcdsaAes128CbcSha256", 8, 9);
            // The array order follows the ordinals 0 to 8. It must be filled before any caller
            // uses values(), which copies it.
            allValues = new DtlsCipherSuite[] { rsaAes128Sha, ecdheRsaAes128Sha, ecdheEcdsaAes128Sha, rsaAes128GcmSha256, ecdheRsaAes128GcmSha256, ecdheEcdsaAes128GcmSha256, rsaAes128CbcSha256, ecdheRsaAes128CbcSha256, ecdheEcdsaAes128CbcSha256 };
            // Keys are boxed Integer objects of the assigned value. A second constant with the
            // same value would replace the earlier entry, because HashMap.put overwrites.
            lookup = new global::java.util.HashMap();
            // The map is filled last, after every constant above has been created, so each entry
            // refers to a constructed instance.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<DtlsCipherSuite>.Value)).iterator();
            while (iterator.hasNext())
            {
                DtlsCipherSuite suite = (DtlsCipherSuite)iterator.next();
                lookup.put(global::java.lang.Integer.valueOf(suite.getAssignedValue()), suite);
            }
        }

        #region Getters and Setters

        /// <summary>
        /// Get the numeric value.
        /// </summary>
        public int getAssignedValue()
        {
            return value;
        }

        #endregion

        #endregion

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DtlsCipherSuite[] values()
        {
            // Clone gives each caller its own array, so writing into the result cannot change
            // allValues or what later calls return.
            return (DtlsCipherSuite[])(object)allValues.Clone();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DtlsCipherSuite valueOf(string name)
        {
            // Looks up by the constant's name string, such as "RsaAes128Sha".
            // java.lang.Enum.valueOf throws IllegalArgumentException for a name it does not know.
            return (DtlsCipherSuite)global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<DtlsCipherSuite>.Value, name);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DtlsCipherSuite getByAssignedValue(int value)
        {
            // The int is boxed to an Integer so it matches the map keys. For example, 5 returns
            // ecdheRsaAes128GcmSha256, while a value with no entry, such as 0, gives null rather
            // than an exception.
            return (DtlsCipherSuite)lookup.get((object) global::java.lang.Integer.valueOf(value));
        }
        #endregion

        #region Private

        internal static DtlsCipherSuite rsaAes128Sha;

        internal static DtlsCipherSuite ecdheRsaAes128Sha;

        internal static DtlsCipherSuite ecdheEcdsaAes128Sha;

        internal static DtlsCipherSuite rsaAes128GcmSha256;

        internal static DtlsCipherSuite ecdheRsaAes128GcmSha256;

        internal static DtlsCipherSuite ecdheEcdsaAes128GcmSha256;

        internal static DtlsCipherSuite rsaAes128CbcSha256;

        internal static DtlsCipherSuite ecdheRsaAes128CbcSha256;

        internal static DtlsCipherSuite ecdheEcdsaAes128CbcSha256;

        private int value;

        private static global::java.util.Map lookup;

        private static DtlsCipherSuite[] allValues;

        /// <summary>
        /// Gets the RsaAes128Sha value.
        /// </summary>
		public static DtlsCipherSuite RsaAes128Sha
		{
			// HideFromJava keeps this property, like the eight below it, out of the Java-facing
			// view of the class, leaving it for C# callers.
			[HideFromJava]
            get { return rsaAes128Sha; }
		} // End RsaAes128Sha

		/// <summary>
		/// Gets the EcdheRsaAes128Sha value.
		/// </summary>
		public static DtlsCipherSuite EcdheRsaAes128Sha
		{
			[HideFromJava]
		    get { return ecdheRsaAes128Sha; }
		} // End EcdheRsaAes128Sha

		/// <summary>
		/// Gets the EcdheEcdsaAes128Sha value.
		/// </summary>
		public static DtlsCipherSuite EcdheEcdsaAes128Sha
		{
			[HideFromJava]
		    get { return ecdheEcdsaAes128Sha; }
		} // End EcdheEcdsaAes128Sha

		/// <summary>
		/// Gets the RsaAes128GcmSha256 value.
		/// </summary>
		public static DtlsCipherSuite RsaAes128GcmSha256
		{
			[HideFromJava]
		    get { return rsaAes128GcmSha256; }
		} // End RsaAes128GcmSha256

		/// <summary>
		/// Gets the EcdheRsaAes128GcmSha256 value.
		/// </summary>
		public static DtlsCipherSuite EcdheRsaAes128GcmSha256
		{
			[HideFromJava]
		    get { return ecdheRsaAes128GcmSha256; }
		} // End EcdheRsaAes128GcmSha256

		/// <summary>
		/// Gets the EcdheEcdsaAes128GcmSha256 value.
		/// </summary>
		public static DtlsCipherSuite EcdheEcdsaAes128GcmSha256
		{
			[HideFromJava]
		    get { return ecdheEcdsaAes128GcmSha256; }
		} // End EcdheEcdsaAes128GcmSha256

		/// <summary>
		/// Gets the RsaAes128CbcSha256 value.
		/// </summary>
		public static DtlsCipherSuite RsaAes128CbcSha256
		{
			[HideFromJava]
		    get { return rsaAes128CbcSha256; }
		} // End RsaAes128CbcSha256

		/// <summary>
		/// Gets the EcdheRsaAes128CbcSha256 value.
		/// </summary>
		public static DtlsCipherSuite EcdheRsaAes128CbcSha256
		{
			[HideFromJava]
		    get { return ecdheRsaAes128CbcSha256; }
		} // End EcdheRsaAes128CbcSha256

		/// <summary>
		/// Gets the EcdheEcdsaAes128CbcSha256 value.
		/// </summary>
		public static DtlsCipherSuite EcdheEcdsaAes128CbcSha256
		{
			[HideFromJava]
		    get { return ecdheEcdsaAes128CbcSha256; }
		} // End EcdheEcdsaAes128CbcSha256

        [HideFromJava]
        [Serializable]
        public enum __Enum
        {
            /// <summary>
            /// Member order matches the ordinals 0 to 8, so the default underlying values equal the
            /// ordinals, not the assigned values 1 to 9.
            /// </summary>
            RsaAes128Sha, EcdheRsaAes128Sha, EcdheEcdsaAes128Sha, RsaAes128GcmSha256, EcdheRsaAes128GcmSha256, EcdheEcdsaAes128GcmSha256, RsaAes128CbcSha256, EcdheRsaAes128CbcSha256, EcdheEcdsaAes128CbcSha256
        }

        #endregion
    }
}
