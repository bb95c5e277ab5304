/*
 * Chunk-list parameter, a type-length-value entry whose value is raw chunk-list bytes. Parsing
 * reads the 16-bit length at offset 2, copies length minus 4 value bytes, and reports length plus
 * padding as consumed. Serialising writes the type, length, value and zero padding in that order.
 */
namespace valmebex.mitavik
{
	internal class SctpChunkListChunkParameter : SctpTlvParameter
	{
		private byte[] _chunkList;

		public static valmebex.mitavik.SctpChunkListChunkParameter parseBytes(byte[] bytes, valmebex.mitavik.IntegerHolder offsetPlus)
		{
			try
			{
				var length = valmebex.mitavik.Binary.fromBytes16(bytes, 2, false);
				// A length below 4 gives a negative array size, which throws and ends in the catch
				// with null.
				var chunkList = new byte[length - 4];
				valmebex.mitavik.BitAssistant.copy(bytes, 4, chunkList, 0, valmebex.mitavik.ArrayExtensions.getLength(chunkList));
				var padding = valmebex.mitavik.SctpChunk.calculatePaddingBytes(length);
				// Example: length 7 holds 3 list bytes and needs padding 1, so offsetPlus becomes
				// 8.
				offsetPlus.setValue (length + padding);
				return new valmebex.mitavik.SctpChunkListChunkParameter(chunkList);
			}
			catch (System.Exception)
			{
				valmebex.mitavik.Log.debug("Could not read ChunkListChunkParameter.");
				offsetPlus.setValue (0);
				return null;
			}
		}

		public static byte[] getBytes(valmebex.mitavik.SctpChunkListChunkParameter parameter)
		{
			var bytes = new valmebex.mitavik.ByteCollection();
			bytes.addRange(valmebex.mitavik.Binary.toBytes16(parameter.getType(), false));
			// The length field counts the 4 header bytes and the list, but not the padding added
			// afterwards.
			var length = valmebex.mitavik.ArrayExtensions.getLength(parameter.getChunkList()) + 4;
			bytes.addRange(valmebex.mitavik.Binary.toBytes16(length, false));
			bytes.addRange(parameter.getChunkList());
			valmebex.mitavik.SctpChunk.addPadding(bytes);
			return bytes.toArray();
		}

		public virtual byte[] getChunkList()
		{
			return _chunkList;
		}

		public SctpChunkListChunkParameter(byte[] chunkList)
		{
			setType(SctpParameterType._chunkList);
			setChunkList(chunkList);
		}
		public virtual void setChunkList(byte[] value)
		{
			_chunkList = value;
		}

		public override byte[] getBytes()
		{
			return valmebex.mitavik.SctpChunkListChunkParameter.getBytes(this);
		}
	}
}
