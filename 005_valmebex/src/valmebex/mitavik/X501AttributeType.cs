namespace valmebex.mitavik {
	/// <summary>
	/// Represents an X501 attribute type.
	/// </summary>
	internal class X501AttributeType {
		/// <summary>
		/// Check if two attribute types are equal.
		/// </summary>
		/// <param name="type1">
		/// The first type.
		/// </param>
		/// <param name="type2">
		/// The second type.
		/// </param>
		/// <returns>
		/// A boolean indicating equality.
		/// </returns>
		public static bool areEqual(long[] type1, long[] type2) {
			// Every getter below returns a new array, so two types must be compared with this
			// method; == on two results is always false.
			return valmebex.mitavik.Asn1ObjectIdentifier.areEqual(type1, type2);
		}

		/// <summary>
		/// Get the attribute type identifying the common name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getCommonName() {
			// All types here sit under the X.500 attribute arc 2.5.4, and only the last arc
			// differs, e.g. common name is 2.5.4.3.
			return (new long[] { 2, 5, 4, 3 });
		}

		/// <summary>
		/// Get the attribute type identifying the aliased object name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getAliasedObjectName() {
			// A fresh array is built on each call, so a caller may change the result without
			// affecting other callers.
			return (new long[] { 2, 5, 4, 1 });
		}

		/// <summary>
		/// Get the attribute type identifying the country name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getCountryName() {
			return (new long[] { 2, 5, 4, 6 });
		}

		/// <summary>
		/// Get the attribute type identifying the description.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getDescription() {
			return (new long[] { 2, 5, 4, 13 });
		}

		/// <summary>
		/// Get the attribute type identifying the knowledge information.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getKnowledgeInformation() {
			return (new long[] { 2, 5, 4, 2 });
		}

		/// <summary>
		/// Get the attribute type identifying the locality name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getLocalityName() {
			return (new long[] { 2, 5, 4, 7 });
		}

		/// <summary>
		/// Get the attribute type identifying the object class.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getObjectClass() {
			// The getters are listed by name, not by arc; object class is arc 0 and title is arc
			// 12, the lowest and highest used here.
			return (new long[] { 2, 5, 4, 0 });
		}

		/// <summary>
		/// Get the attribute type identifying the organization name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getOrganizationName() {
			return (new long[] { 2, 5, 4, 10 });
		}

		/// <summary>
		/// Get the attribute type identifying the organization unit name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getOrganizationUnitName() {
			return (new long[] { 2, 5, 4, 11 });
		}

		/// <summary>
		/// Get the attribute type identifying the serial number.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getSerialNumber() {
			return (new long[] { 2, 5, 4, 5 });
		}

		/// <summary>
		/// Get the attribute type identifying the state or province name.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getStateOrProvinceName() {
			return (new long[] { 2, 5, 4, 8 });
		}

		/// <summary>
		/// Get the attribute type identifying the street address.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getStreetAddress() {
			return (new long[] { 2, 5, 4, 9 });
		}

		/// <summary>
		/// Get the attribute type identifying the surname.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getSurname() {
			return (new long[] { 2, 5, 4, 4 });
		}

		/// <summary>
		/// Get the attribute type identifying the title.
		/// </summary>
		/// <returns>
		/// The attribute type.
		/// </returns>
		public static long[] getTitle() {
			return (new long[] { 2, 5, 4, 12 });
		}
	}
}
