/*
 * Carries a URL and a property map with string keys and untyped values; both start null and each
 * setter stores the given reference as is, so later changes to a passed map show through the
 * getter.
 */
using System;
using java.util;

namespace com.valrerel.kiosk.commons.entities.policies
{
	public class PolicySubCatagoryCMS : PolicySubCatagory
	{
		internal string url;

		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap properties;

		/// <summary>
		/// Sets nothing, so a newly made instance has both fields null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 157, 104 })]
		public PolicySubCatagoryCMS() : base()
		{
		}

		public virtual void setUrl(string url)
		{
			this.url = url;
		}

		public virtual string getUrl()
		{
			return url;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual HashMap getProperties()
		{
			return properties;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setProperties(HashMap properties)
		{
			this.properties = properties;
		}
	}
}
