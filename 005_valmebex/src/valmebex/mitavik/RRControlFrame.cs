/*
 * Defines a report control frame whose payload type is fixed at 201. Each constructor passes that
 * value to ReportControlFrame. The frame is built in one of three ways: by wrapping an existing
 * buffer, from one or several report blocks under a synchronization source, or from a new buffer
 * sized for the headers alone.
 */
using IKVM.Runtime;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
	public class RRControlFrame : ReportControlFrame
	{
		[IKVM.Attributes.LineNumberTable(15)]
		public static int getRegisteredPayloadType()
		{
		    return 201;
		}
		/// <summary>
		/// Wraps an existing buffer. The header length passed on is the common frame header plus
		/// the report payload header.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 122 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RRControlFrame(DataBuffer buffer) : base(RRControlFrame.getRegisteredPayloadType(), MediaControlFrame.getFixedHeaderLength() + ReportControlFrame.getFixedPayloadHeaderLength(), buffer)
		{
		}
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 130, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RRControlFrame(long synchronizationSource, ReportBlock reportBlock) : base(RRControlFrame.getRegisteredPayloadType(), synchronizationSource, reportBlock)
		{
		}
		/// <summary>
		/// Same as the single-block form, but passes an array of report blocks to the base class.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 133, 98, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RRControlFrame(long synchronizationSource, ReportBlock[] reportBlocks) : base(RRControlFrame.getRegisteredPayloadType(), synchronizationSource, reportBlocks)
		{
		}
		/// <summary>
		/// Allocates a buffer sized exactly for both fixed headers, then reuses the buffer-wrapping
		/// constructor.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 130, 121 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RRControlFrame() : this(DataBuffer.allocate(MediaControlFrame.getFixedHeaderLength() + ReportControlFrame.getFixedPayloadHeaderLength()))
		{
		}
	}
}
