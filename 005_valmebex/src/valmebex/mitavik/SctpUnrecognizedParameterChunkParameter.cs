/*
 * Holds TLV parameters that were not recognized, wrapped in one parameter of type
 * _unrecognizedParameter, and converts it to and from bytes. parseBytes walks the nested
 * parameters up to the outer length, taking each one's size from offsetPlus. getBytes writes the
 * type and the parameters, then inserts the total length.
 */
namespace valmebex.mitavik
{
	using System;

	internal class SctpUnrecognizedParameterChunkParameter : SctpTlvParameter
	{
		private SctpTlvParameter[] _unrecognizedParameters;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpUnrecognizedParameterChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			int offset = 4;
			bool more = true;
			java.util.ArrayList parameters = new java.util.ArrayList();
			try
			{
				// The outer length at offset 2 includes the four header bytes. A value of 4 or
				// less therefore means no nested parameter, and the method returns null with
				// offsetPlus set to that length.
				int length = Binary.fromBytes16(bytes, 2, false);
				if (length <= 4)
				{
					Log.debug("SCTP Unrecognized Parameter Chunk must contain at least one parameter");
					offsetPlus.setValue(length);
					return null;
				}
				// Runs at least once because length exceeds 4. Each pass advances by the size left
				// in offsetPlus and stops once offset reaches length, so a length of 12 with one
				// 8-byte parameter ends at 12.
				while (more)
				{
					SctpTlvParameter parameter = SctpTlvParameter.parseBytes(bytes, offset, offsetPlus);
					if ((object)parameter == null)
					{
						offsetPlus.setValue(0);
						return null;
					}
					parameters.add(parameter);
					offset = offsetPlus.getValue() + offset;
					if (offset >= length)
					{
						more = false;
					}
				}
			}
			catch (Exception)
			{
				Log.debug("Could not parse SCTP Unrecognized Parameter Chunk Parameter");
				offsetPlus.setValue(0);
				return null;
			}
			// Reports the bytes consumed: the header plus all nested parameters.
			offsetPlus.setValue(offset);
			return new SctpUnrecognizedParameterChunkParameter((SctpTlvParameter[])parameters.toArray(new SctpTlvParameter[0]));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}

		public virtual SctpTlvParameter[] getUnrecognizedParameters()
		{
			return _unrecognizedParameters;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUnrecognizedParameterChunkParameter(SctpTlvParameter[] chunkParameter)
		{
			setType(SctpParameterType._unrecognizedParameter);
			setUnrecognizedParameters(chunkParameter);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpUnrecognizedParameterChunkParameter parameter)
		{
			ByteCollection collection = new ByteCollection();
			collection.addRange(Binary.toBytes16(SctpParameterType._unrecognizedParameter, false));
			foreach (SctpTlvParameter unrecognized in parameter.getUnrecognizedParameters())
			{
				collection.addRange(unrecognized.getBytes());
			}
			// Inserted once the parameters are known. The count already includes the two type
			// bytes, so adding 2 for this field gives 2 + 8 + 2 = 12 for one 8-byte parameter.
			collection.insertRange(2, Binary.toBytes16(2 + collection.getCount(), false));
			return collection.toArray();
		}

		public virtual void setUnrecognizedParameters(SctpTlvParameter[] value)
		{
			this._unrecognizedParameters = value;
		}
	}
}
