/*
 * Wraps one AES encryptor in ECB mode with no padding and turns counter blocks into keystream.
 * Each 16-byte step encrypts the caller's counter array into the output, then increments that
 * array in place.
 */
using ikvm.@internal;
using java.lang;
using java.security;
using javax.crypto;
using javax.crypto.spec;

namespace valmebex.mitavik
{
	public class AesCounterContext : Object
	{
		private Cipher cipher;

		public AesCounterContext(DataBuffer key)
		{
			try
			{
				this.cipher = Cipher.getInstance("AES/ECB/NoPadding");
				this.cipher.init(1, (Key)new SecretKeySpec(key.getData(), key.getIndex(), key.getLength(), "AES"));
			}
			catch (System.Exception ex)
			{
				throw new RuntimeException(ex);
			}
		}

		/// <summary>
		/// Clears the context.
		/// </summary>
		public virtual void clear()
		{
		}

		public virtual bool generateKeystream(DataBuffer output, int length, byte[] counter)
		{
			bool result;
			try
			{
				// Callers pass whole 16-byte blocks; any exception stops the loop and returns
				// false, with earlier blocks already written.
				for (int i = 0; i < length; i += 16)
				{
					this.cipher.update(counter, 0, 16, output.getData(), output.getIndex() + i);
					AesCounterContext.incrementCounter(counter);
				}
				result = true;
			}
			catch (System.Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Increments only the last two bytes as a 16-bit big-endian value: 00 FF becomes 01 00,
		/// and FF FF wraps to 00 00 without touching byte 13.
		/// </summary>
		private static void incrementCounter(byte[] counter)
		{
			int lowByte = BitAssistant.castInteger(counter[15]);
			if (lowByte == 255)
			{
				counter[15] = 0;
				int highByte = BitAssistant.castInteger(counter[14]);
				if (highByte == 255)
				{
					counter[14] = 0;
				}
				else
				{
					counter[14] = (byte)(highByte + 1);
				}
			}
			else
			{
				counter[15] = (byte)(lowByte + 1);
			}
		}
	}
}
