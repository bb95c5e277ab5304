/*
 * Represents an SCTP error cause with code 8 that lists TLV parameters the peer did not recognize.
 * parseBytes reads the cause length at offset 2 and parses parameters from offset 4 until that
 * length is reached, advancing by the size each parse leaves in offsetPlus. getBytes writes the
 * code and the parameters, then inserts the length right after the code.
 */
namespace valmebex.mitavik
{
	using System;

	internal class SctpUnrecognizedParameters : SctpErrorCause
	{
		private SctpTlvParameter[] _parameters;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpUnrecognizedParameters parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				int length = Binary.fromBytes16(bytes, 2, false);
				int offset = 4;
				java.util.ArrayList parameters = new java.util.ArrayList();
				// A length of 4 or less skips the loop, giving an empty parameter array and an
				// offsetPlus of 4.
				while (offset < length)
				{
					SctpTlvParameter parameter = SctpTlvParameter.parseBytes(bytes, offset, offsetPlus);
					// If the nested parser returns null, getType throws, and the catch below
					// returns null with offsetPlus set to 0.
					Log.debug(StringExtensions.format("SCTP Error: unrecognized parameter {0}", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(parameter.getType()))));
					offset += offsetPlus.getValue();
					parameters.add(parameter);
				}
				offsetPlus.setValue(offset);
				return new SctpUnrecognizedParameters((SctpTlvParameter[])parameters.toArray(new SctpTlvParameter[0]));
			}
			catch (Exception)
			{
				offsetPlus.setValue(0);
				return null;
			}
		}

		public virtual SctpTlvParameter[] getParameters()
		{
			return _parameters;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUnrecognizedParameters(SctpTlvParameter[] parameters)
		{
			setCauseCode(8);
			setParameters(parameters);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpUnrecognizedParameters cause)
		{
			ByteCollection collection = new ByteCollection();
			collection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			for (int i = 0; i < ArrayExtensions.getLength(cause.getParameters()); i++)
			{
				collection.addRange(cause.getParameters()[i].getBytes());
			}
			// The count holds the code plus all parameters. Adding 2 for the length field makes
			// the value cover the whole cause, so two 8-byte parameters give 2 + 16 + 2 = 20.
			collection.insertRange(2, Binary.toBytes16(collection.getCount() + 2, false));
			return collection.toArray();
		}

		public virtual void setParameters(SctpTlvParameter[] value)
		{
			this._parameters = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
