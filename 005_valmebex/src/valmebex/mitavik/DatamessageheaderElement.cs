/*
 * Base for typed header elements: it stores the type code and declares the length and
 * serialization that each subclass provides. parseBytes reads the type byte at the given offset
 * and hands off to the matching subclass parser. Unrecognized types go to the unknown-element
 * parser, so they are kept rather than rejected. Each parser writes its consumed byte count into
 * the IntegerHolder, which DataMessage.parseBytes uses to find the next element.
 */
using System;
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal abstract class DatamessageheaderElement : java.lang.Object
	{
		/// <summary>
		/// Type code; each subclass constructor sets it through setType.
		/// </summary>
		private int _type;
		
		/// <summary>
		/// Must equal the size of the buffer that getBytes returns, because DataMessage packs
		/// elements by this value.
		/// </summary>
		public abstract int getLength();
		
		public abstract DataBuffer getBytes();
		
		[LineNumberTable(15)]
		public virtual int getType()
		{
			return this._type;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			105,
			106,
			106,
			131,
			106,
			106,
			131,
			106,
			106,
			131,
			107
		})]
		public static DatamessageheaderElement parseBytes(DataBuffer buffer, int offset, IntegerHolder offsetPlus)
		{
			var type = buffer.read8(offset);
			// Codes 1, 2 and 3 go to the time-to-live, delivery-attempts and connection-ID
			// parsers; every other code goes to the unknown parser.
			if (type == (sbyte) DatamessageheaderType.getTimeToLive())
			{
				var datamessageheaderElement = DatamessageheaderTimeToLiveElement.doParseBytes(buffer, offset, offsetPlus);
				return datamessageheaderElement;
			}
			if (type == (sbyte) DatamessageheaderType.getDeliveryAttempts())
			{
				var datamessageheaderElement2 = DatamessageheaderDeliveryAttemptsElement.doParseBytes(buffer, offset, offsetPlus);
				return datamessageheaderElement2;
			}
			if (type == (sbyte) DatamessageheaderType.getConnectionId())
			{
				var datamessageheaderElement3 = DatamessageheaderConnectionIdElement.doParseBytes(buffer, offset, offsetPlus);
				return datamessageheaderElement3;
			}
			return DatamessageheaderUnknownElement.doParseBytes(buffer, offset, offsetPlus);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			141,
			162,
			105
		})]
		protected internal DatamessageheaderElement()
		{
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			133,
			98,
			104
		})]
		protected internal virtual void setType(int value)
		{
			this._type = value;
		}
	}
}
