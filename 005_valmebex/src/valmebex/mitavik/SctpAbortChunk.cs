/*
 * Represents an SCTP ABORT chunk and converts it to and from wire bytes. Parsing reads a flag byte
 * and a 16-bit length. When the length exceeds the 4-byte header, it walks error causes one after
 * another, and each cause reports through an IntegerHolder how many bytes it consumed. Serialising
 * writes the type and flag, appends each cause's bytes, then inserts the total length at index 2.
 * The offsetPlus holder tells the caller how far to advance, and it is set to 0 whenever null is
 * returned.
 */
namespace valmebex.mitavik
{
	internal class SctpAbortChunk : SctpControlChunk
	{
		private valmebex.mitavik.SctpErrorCause[] _errorCauses;
		private bool _verificationTagReflected;

		public static valmebex.mitavik.SctpAbortChunk parseBytes(byte[] bytes, valmebex.mitavik.IntegerHolder offsetPlus)
		{
			try
			{
				// Only a flags byte exactly equal to 1 sets the reflected flag; any other value,
				// including bit 0 set together with other bits, reads as false.
				var verificationTagReflected = bytes[1] == 1 ? true : false;
				var length = valmebex.mitavik.Binary.fromBytes16(bytes, 2, false);

				// A bare 4-byte header carries no causes, so this uses the constructor that leaves
				// the cause array null.
				if (length == 4)
				{
					offsetPlus.setValue(4);
					return new valmebex.mitavik.SctpAbortChunk(verificationTagReflected);
				}
				else
				{
					var c = 4;
					var errorCauses = new java.util.ArrayList();

					// Example: length 12 with one 8-byte cause moves c from 4 to 12, the loop
					// stops, and offsetPlus becomes 12.
					while (c < length)
					{
						var l = 0;
						var hh = new valmebex.mitavik.IntegerHolder(l);
						var h = valmebex.mitavik.SctpErrorCause.parseBytes(bytes, c, hh);
						l = hh.getValue();

						// One unreadable cause discards the whole chunk rather than keeping the
						// causes read so far.
						if (h == null)
						{
							offsetPlus.setValue (0);
							return null;
						}

						c += l;
						errorCauses.add(h);
					}

					offsetPlus.setValue (c);
					return new valmebex.mitavik.SctpAbortChunk(verificationTagReflected, (valmebex.mitavik.SctpErrorCause[])errorCauses.toArray(new valmebex.mitavik.SctpErrorCause[0]));
				}
			}
			catch (System.Exception)
			{
			}

			// Reached only after an exception, such as reading past the end of a short array, was
			// swallowed above.
			offsetPlus.setValue (0);
			return null;
		}

		public static byte[] getBytes(valmebex.mitavik.SctpAbortChunk chunk)
		{
			var bytes = new valmebex.mitavik.ByteCollection();

			bytes.add((byte)chunk.getType());
			bytes.add((byte)(chunk.getVerificationTagReflected() ? 1 : 0));

			// Starts at 4 to count the type, flag and length bytes themselves.
			var l = 4;

			if (chunk.getErrorCauses() != null)
			{
				foreach (var errorCause in chunk.getErrorCauses())
				{
					l += valmebex.mitavik.ArrayExtensions.getLength(errorCause.getBytes());
					bytes.addRange(errorCause.getBytes());
				}
			}

			// The length is known only after the causes are appended, so its two bytes are
			// inserted between the flag byte and the first cause.
			bytes.insertRange(2, valmebex.mitavik.Binary.toBytes16(l, false));
			return bytes.toArray();
		}

		public virtual valmebex.mitavik.SctpErrorCause[] getErrorCauses()
		{
			return _errorCauses;
		}
		public virtual bool getVerificationTagReflected()
		{
			return _verificationTagReflected;
		}

		/// <summary>
		/// Unlike the other constructor, this one sets no causes and does not touch the
		/// unrecognized flag.
		/// </summary>
		public SctpAbortChunk(bool verificationTagReflected)
		{
			setCanBundleWithDataAndSackChunks(false);
			setType((byte)valmebex.mitavik.SctpChunkType.getAbort());
			setVerificationTagReflected(verificationTagReflected);
		}
		public SctpAbortChunk(bool verificationTagReflected, valmebex.mitavik.SctpErrorCause[] errorCauses)
		{
			setCanBundleWithDataAndSackChunks(false);
			setType((byte)valmebex.mitavik.SctpChunkType.getAbort());
			setVerificationTagReflected(verificationTagReflected);
			setErrorCauses(errorCauses);
			setUnrecognized(false);
		}

		public virtual void setVerificationTagReflected(bool value)
		{
			_verificationTagReflected = value;
		}
		public virtual void setErrorCauses(valmebex.mitavik.SctpErrorCause[] value)
		{
			_errorCauses = value;
		}
		public override byte[] getBytes()
		{
			return valmebex.mitavik.SctpAbortChunk.getBytes(this);
		}
	}
}
