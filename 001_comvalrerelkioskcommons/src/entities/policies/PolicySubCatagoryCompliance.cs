/*
 * Wraps one map of compliance details, stored and returned by reference.
 */
using java.util;

namespace com.valrerel.kiosk.commons.entities.policies
{
	public class PolicySubCatagoryCompliance : PolicySubCatagory
	{
		/// <summary>
		/// Declared as a raw map with no element types, so any keys and values pass; null until
		/// set.
		/// </summary>
		internal HashMap complianceDetails;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 153, 104 })]
		public PolicySubCatagoryCompliance() : base()
		{
		}

		public virtual HashMap getComplianceDetails()
		{
			return complianceDetails;
		}

		public virtual void setComplianceDetails(HashMap complianceDetails)
		{
			this.complianceDetails = complianceDetails;
		}
	}
}
