/*
 * A PayloadSpecificControlFrame whose feedback message type is fixed at 2. Every constructor
 * passes 2 to the base constructor. The number of Sli entries is worked out from the payload
 * length in 4-byte units, which matches the 4-byte buffer a default Sli gets. Every constructor
 * sets the Sli array field to null, and its getter returns the field.
 */
namespace valmebex.mitavik
{
	public class SliControlFrame:PayloadSpecificControlFrame
	{
        private Sli[] __sliceLossIndications;

        [IKVM.Attributes.LineNumberTableAttribute(17)]
		public static int getRegisteredFedbackMessageType()
		{
			// The constant 2, used both in the base-constructor calls and in
			// setFeedbackMessageType.
			return 2;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 123, 98, 111, 104, 110})]
		public SliControlFrame(DataBuffer buffer):base(SliControlFrame.getRegisteredFedbackMessageType(), buffer)
		{
            this.__sliceLossIndications = null;
			// After the base constructor has taken the buffer, the type is set to 2 again, so the
			// frame reports 2 whatever the base constructor did with the buffer.
			this.setFeedbackMessageType(SliControlFrame.getRegisteredFedbackMessageType());
		}

        [IKVM.Attributes.LineNumberTableAttribute(26)]
		public virtual valmebex.mitavik.Sli[] getSliceLossIndications()
		{
			return this.__sliceLossIndications;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(35)]
		public virtual int getSliceLossIndicationsCount()
		{
			// Integer division by 4 per entry. A 12-byte payload gives 3, and a 10-byte payload
			// gives 2 because the 2 leftover bytes are dropped.
			return this.getPayload().getLength() / 4;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 131, 98, 110, 104})]
		public SliControlFrame(Sli sli):base(SliControlFrame.getRegisteredFedbackMessageType())
		{
            this.__sliceLossIndications = null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[]{159, 128, 66, 110, 104})]
		public SliControlFrame(Sli[] slis):base(SliControlFrame.getRegisteredFedbackMessageType())
		{
            this.__sliceLossIndications = null;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 126, 130, 110, 104 })]
        public SliControlFrame()
            : base(SliControlFrame.getRegisteredFedbackMessageType())
		{
            this.__sliceLossIndications = null;
		}
	}
}
