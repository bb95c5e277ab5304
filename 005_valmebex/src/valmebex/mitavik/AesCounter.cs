/*
 * Produces AES counter-mode keystream and XORs it with packet data, using a 16-byte key and a
 * 14-byte salt that seeds a 16-byte offset block. encrypt builds a counter block from the offset,
 * an SSRC and a 48-bit packet index, asks the shared AesCounterContext for enough keystream to
 * cover the buffer, and XORs it in. decrypt is the same operation, and generate derives keystream
 * from a label through a context of its own.
 */
using ikvm.@internal;
using java.lang;
using java.security;

namespace valmebex.mitavik
{
	internal class AesCounter : Object
	{
		private AesCounterContext _context;

		private byte[] _counterData;

		private DataBuffer _key;

		private byte[] _offset;

		private DataBuffer _output;

		private byte[] _packetIndexBytes;

		private DataBuffer _salt;

		private byte[] _ssrcBytes;

		public virtual DataBuffer encrypt(DataBuffer buffer, long ssrc, long packetIndex)
		{
			// Counter bytes 0–7 are built only on the first call and kept afterward: bytes 0–3
			// copy the offset and bytes 4–7 are the offset XOR the four SSRC bytes.
			if (this._counterData == null)
			{
				this._counterData = new byte[16];
				for (int i = 0; i < 4; i++)
				{
					this._counterData[i] = this._offset[i];
				}
				Binary.toBytes32(ssrc, false, this._ssrcBytes, 0);
				int ssrcIndex = 0;
				int counterIndex = 4;
				while (ssrcIndex < ArrayExtensions.getLength(this._ssrcBytes))
				{
					this._counterData[counterIndex] = (byte)(this._offset[counterIndex] ^ this._ssrcBytes[ssrcIndex]);
					ssrcIndex++;
					counterIndex++;
				}
			}
			// Bytes 8–13 take the low 48 bits of packetIndex, most significant byte first, each
			// XORed with the matching offset byte; any higher bits are masked away.
			this._counterData[8] = (byte)(this._offset[8] ^ BitAssistant.rightShiftLong(packetIndex & 0xFF0000000000L, 40));
			this._counterData[9] = (byte)(this._offset[9] ^ BitAssistant.rightShiftLong(packetIndex & 0xFF00000000L, 32));
			this._counterData[10] = (byte)(this._offset[10] ^ BitAssistant.rightShiftLong(packetIndex & 0xFF000000L, 24));
			this._counterData[11] = (byte)(this._offset[11] ^ BitAssistant.rightShiftLong(packetIndex & 16711680L, 16));
			this._counterData[12] = (byte)(this._offset[12] ^ BitAssistant.rightShiftLong(packetIndex & 65280L, 8));
			this._counterData[13] = (byte)(this._offset[13] ^ BitAssistant.rightShiftLong(packetIndex & 255L, 0));
			// Reset on every call because generateKeystream increments bytes 14 and 15 in place;
			// with a 14-byte salt they come from the zeroed tail of the offset.
			this._counterData[14] = this._offset[14];
			this._counterData[15] = this._offset[15];
			// Rounds up to whole 16-byte blocks: a 20-byte buffer gives 16, which is short, so 32
			// bytes of keystream are made; an exact 32 stays 32.
			int keystreamLength = buffer.getLength() / 16 * 16;
			if (keystreamLength < buffer.getLength())
			{
				keystreamLength += 16;
			}
			bool generated = this._context.generateKeystream(this._output, keystreamLength, this._counterData);
			DataBuffer result;
			if (generated)
			{
				DataBuffer dataBuffer = DataBuffer.wrap(this._output.getData(), this._output.getIndex(), buffer.getLength());
				byte[] data = dataBuffer.getData();
				int outputIndex = dataBuffer.getIndex();
				byte[] data2 = buffer.getData();
				int inputIndex = buffer.getIndex();
				for (int j = 0; j < dataBuffer.getLength(); j++)
				{
					data[outputIndex] = (byte)(data[outputIndex] ^ data2[inputIndex]);
					outputIndex++;
					inputIndex++;
				}
				result = dataBuffer;
			}
			else
			{
				result = DataBuffer.getEmpty();
			}
			return result;
		}

		public AesCounter(DataBuffer key, DataBuffer salt)
		{
			if (key.getLength() != 16)
			{
				Exception ex = new Exception("Invalid key length.");
				throw new RuntimeException(ex);
			}
			if (salt.getLength() != 14)
			{
				Exception ex2 = new Exception("Invalid salt length.");
				throw new RuntimeException(ex2);
			}
			this._key = key;
			this._salt = salt;
			this._context = new AesCounterContext(key);
			this._offset = new byte[16];
			this._ssrcBytes = new byte[4];
			this._packetIndexBytes = new byte[6];
			this._output = DataBuffer.allocate(65536);
			for (int i = 0; i < ArrayExtensions.getLength(this._offset); i++)
			{
				this._offset[i] = 0;
			}
			for (int j = 0; j < this._salt.getLength(); j++)
			{
				this._offset[j] = (byte)this._salt.read8(j);
			}
		}

		public virtual void clear()
		{
			if (this._context != null)
			{
				this._context.clear();
				this._context = null;
			}
		}

		/// <summary>
		/// XOR with the same keystream undoes itself, so decryption is encryption with the same
		/// SSRC and packet index.
		/// </summary>
		public virtual DataBuffer decrypt(DataBuffer buffer, long ssrc, long packetIndex)
		{
			return this.encrypt(buffer, ssrc, packetIndex);
		}

		public virtual DataBuffer generate(byte label, int length)
		{
			// The label sits at byte 7 and is XORed into the offset; every other byte of the block
			// is the offset unchanged.
			byte[] labelBlock = new byte[]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				0,
				label,
				0,
				0,
				0,
				0,
				0,
				0,
				0,
				0
			};
			byte[] counter = new byte[16];
			for (int i = 0; i < ArrayExtensions.getLength(counter); i++)
			{
				counter[i] = (byte)(this._offset[i] ^ labelBlock[i]);
			}
			int keystreamLength = length / 16 * 16;
			if (keystreamLength < length)
			{
				keystreamLength += 16;
			}
			DataBuffer dataBuffer = DataBuffer.allocate(keystreamLength);
			AesCounterContext aesCounterContext = null;
			// A fresh context is created and cleared here, leaving the one used by encrypt alone;
			// if creating it throws, an empty buffer is returned.
			try
			{
				aesCounterContext = new AesCounterContext(this._key);
			}
			catch (System.Exception)
			{
				return DataBuffer.getEmpty();
			}
			try
			{
				if (!aesCounterContext.generateKeystream(dataBuffer, keystreamLength, counter))
				{
					return DataBuffer.getEmpty();
				}
			}
			finally
			{
				if (aesCounterContext != null)
				{
					aesCounterContext.clear();
				}
			}
			return dataBuffer.subset(0, length);
		}
	}
}
