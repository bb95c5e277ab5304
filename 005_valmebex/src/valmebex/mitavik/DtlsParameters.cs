using System;
using ikvm.runtime;
namespace valmebex.mitavik
{
	public class DtlsParameters : java.lang.Object
	{
		private DtlsFingerprint[] _fingerprints;
		private DtlsRole _role;
		// <summary>
		// The DTLS fingerprints.
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(31)]
		public virtual DtlsFingerprint getFingerprint()
		{
			// This gives only the first entry of getFingerprints. With several fingerprints, the
			// rest are not reachable through this getter.
			return (DtlsFingerprint)Utility.firstOrDefault((object[])this.getFingerprints());
		}
		
		// <summary>
		// The DTLS role.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(49)]
		public virtual DtlsRole getRole()
		{
			return _role;
		}
		
		// <summary>
		// Sets the DTLS role.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 123, 66, 104 })]
		public virtual void setRole(DtlsRole value)
		{
			_role = value;
		}
		
		// <summary>
		// Creates an instance of the <c1>DtlsParameters</c1> class.
		
		// </summary>
		// <param name="role">
		// The DTLS role.
		// </param>
		// <param name="fingerprints">
		// The DTLS fingerprints.
		// </param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 105, 104, 106 })]
		public DtlsParameters(DtlsRole role, DtlsFingerprint[] fingerprints) : base()
		{
			setRole(role);
			// The array is kept as passed, not copied, so later changes the caller makes to it
			// show through here.
			setFingerprints(fingerprints);
		}
		
		// <summary>
		// Sets the DTLS fingerprints.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 126, 162, 104 })]
		public virtual void setFingerprints(DtlsFingerprint[] value)
		{
			_fingerprints = value;
		}
		
		// <summary>
		// The DTLS fingerprints.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual DtlsFingerprint[] getFingerprints()
		{
			return _fingerprints;
		}
		
		// <summary>
		// Sets the DTLS fingerprint.
		
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 130, 121 })]
		public virtual void setFingerprint(DtlsFingerprint value)
		{
			// A null value clears the list to null instead of storing a one-element array holding
			// null.
			setFingerprints((value != null) ? new DtlsFingerprint[] { value } : null);
		}
	}
}
