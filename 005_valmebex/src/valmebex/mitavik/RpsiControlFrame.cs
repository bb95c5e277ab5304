/*
 * Builds a payload-specific feedback frame whose feedback message type byte is 3. It carries an
 * Rpsi object through a plain getter and setter. Nothing shown here fills that field, so it stays
 * null until the setter is called.
 */
using IKVM.Runtime;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	public class RpsiControlFrame : PayloadSpecificControlFrame
	{
		Rpsi _referencePictureSelectionIndication;

		[IKVM.Attributes.LineNumberTable(17)]
		public static byte getFeedbackMessageTypeByte()
		{
		    return 3;
		}

		[IKVM.Attributes.LineNumberTable(26)]
		public virtual Rpsi getReferencePictureSelectionIndication()
		{
		    return _referencePictureSelectionIndication;
		}

		/// <summary>
		/// Widens the type byte to int for the base constructor.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 162, 111 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RpsiControlFrame() : base((int)getFeedbackMessageTypeByte())
		{
		}

		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 66, 104 })]
		public virtual void setReferencePictureSelectionIndication(Rpsi value)
		{
		    _referencePictureSelectionIndication = value;
		}
	}
}
