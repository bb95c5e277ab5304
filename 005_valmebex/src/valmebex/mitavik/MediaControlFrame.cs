/*
 * Gives typed access to a control packet held in a DataBuffer, and turns a raw buffer into typed
 * frames. Each instance wraps its buffer in an RtcpPacket view, and the version, payload-type and
 * payload accessors read and write through that view. The static parse(DataBuffer) splits the
 * buffer with RtcpPacket.parse. It then passes each packet to parse(RtcpPacket), which picks a
 * subclass by payload type, and for two payload types also by getByte1Last5Bits. Unrecognised
 * packets fall back to a plain MediaControlFrame. The stream id lives only in this object and is
 * never part of the buffer.
 */
using valmebex.mitavik;
using java.lang;
using java.util;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik{public class MediaControlFrame:java.lang.Object
{private DataBuffer __dataBuffer;
/// <summary>
/// All delegating getters and setters go through this packet, which is replaced each time
/// setDataBuffer runs.
/// </summary>
private RtcpPacket _packet;
/// <summary>
/// Stays null until setStreamId is called; nothing here reads it from the buffer.
/// </summary>
private string _streamId;
[LineNumberTable((ushort)37)]
public static int getFixedHeaderLength()

{
// This is the minimum length the constructor accepts, and the buffer size the parameterless
// constructor allocates.
return 4;
}

[LineNumberTable(new byte[]{(byte)159, (byte)96, (byte)98, (byte)104, (byte)114})]
[MethodImpl(MethodImplOptions.NoInlining)]
protected internal virtual void setDataBuffer(DataBuffer value)

{
__dataBuffer=value;
// Rebuilding the packet keeps the accessors on the new buffer; otherwise they would keep using the
// previous one.
_packet=new RtcpPacket(__dataBuffer);
}

[LineNumberTable(new byte[]{(byte)159, (byte)119, (byte)66, (byte)105, (byte)104, (byte)110, (byte)159, (byte)16, 
(byte)106})]
[MethodImpl(MethodImplOptions.NoInlining)]
public MediaControlFrame(DataBuffer buffer)

{
// For example, a 3-byte buffer is rejected because 3 < 4, while a 4-byte buffer passes.
if (buffer.getLength()<getFixedHeaderLength())
{
java.lang.Exception exception=new java.lang.Exception(StringExtensions.concat("DataBuffer must be at least ",IntegerExtensions.toString(java.lang.Integer.valueOf(getFixedHeaderLength()))," bytes long."));
throw new RuntimeException(exception);
}
// Because setDataBuffer is virtual, a subclass override runs here, before the subclass's own
// constructor body.
setDataBuffer(buffer);
}

[LineNumberTable(new byte[]
    {159, 115, 130, 104, 105, 143, 105, 143, 105, 143,
        105, 143, 105, 143, 105, 110, 143, 143, 108, 104,
        105, 143, 105, 143, 105, 143, 105, 143, 143})]
[MethodImpl(MethodImplOptions.NoInlining)]
internal static MediaControlFrame parse(RtcpPacket packet)

{
int payloadType=packet.getPayloadType();
MediaControlFrame result;
// The payload type is compared with each class's registered type in turn, and the first match
// decides the subclass.
if (payloadType==SRControlFrame.getRegisteredPayloadType())
{
result=new SRControlFrame(packet.getBuffer());
}
else if (payloadType==RRControlFrame.getRegisteredPayloadType())
{
result=new RRControlFrame(packet.getBuffer());
}
else if (payloadType==SdesControlFrame.getRegisteredPayloadType())
{
result=new SdesControlFrame(packet.getBuffer());
}
else if (payloadType==ByeControlFrame.getRegisteredPayloadType())
{
result=new ByeControlFrame(packet.getBuffer());
}
else if (payloadType==AppControlFrame.getRegisteredPayloadType())
{
result=new AppControlFrame(packet.getBuffer());
}
else if (payloadType==RtpControlFrame.getRegisteredPayloadType())
{
// Under this payload type only the generic NACK message type gets its own class; any other value
// stays a base frame.
if (packet.getByte1Last5Bits()==GenericNackControlFrame.getRegisteredFeedbackMessageType())
result=new GenericNackControlFrame(packet.getBuffer());
else
result=new MediaControlFrame(packet.getBuffer());
}
else if (payloadType==PayloadSpecificControlFrame.getRegisteredPayloadType())
{
// The value is read once and then compared against the four payload-specific feedback classes.
int feedbackMessageType=packet.getByte1Last5Bits();
if (feedbackMessageType==PliControlFrame.getRegisteredFeedbackMessageType())
{
result=new PliControlFrame(packet.getBuffer());
}
else if (feedbackMessageType==FirControlFrame.getRegisteredFeedbackMessageType())
{
result=new FirControlFrame(packet.getBuffer());
}
else if (feedbackMessageType==SliControlFrame.getRegisteredFedbackMessageType())
{
result=new SliControlFrame(packet.getBuffer());
}
else if (feedbackMessageType==RembControlFrame.getRegisteredFeedbackMessageType())
{
result=new RembControlFrame(packet.getBuffer());
}
else
{
result=new MediaControlFrame(packet.getBuffer());
}
}
else
{
// An unknown payload type still produces a base frame, so the result never holds null and has one
// entry per input packet.
result=new MediaControlFrame(packet.getBuffer());
}
return result;
}

[LineNumberTable((ushort)19)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual int getByte1Last5Bits()

{
return _packet.getByte1Last5Bits();
}

[LineNumberTable((ushort)28)]
public virtual DataBuffer getDataBuffer()

{
return __dataBuffer;
}

[LineNumberTable((ushort)46)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual DataBuffer getPayload()

{
return _packet.getPayload();
}

[LineNumberTable((ushort)55)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual int getPayloadLengthWithPadding()

{
return _packet.getPayloadLengthWithPadding();
}

[LineNumberTable((ushort)64)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual int getPayloadType()

{
return _packet.getPayloadType();
}

[LineNumberTable((ushort)73)]
public virtual string getStreamId()

{
return _streamId;
}

[LineNumberTable((ushort)82)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual int getVersion()

{
return _packet.getVersion();
}

/// <summary>
/// Allocating exactly the fixed header length means the length check in the chained constructor
/// passes.
/// </summary>
[LineNumberTable(new byte[]{(byte)159, (byte)116, (byte)130, (byte)115})]
[MethodImpl(MethodImplOptions.NoInlining)]
public MediaControlFrame():this(DataBuffer.allocate(getFixedHeaderLength()))

{
}

[LineNumberTable(new byte[]
    {159, 103, 162, 104, 100, 131, 103, 116, 47, 169})]
[MethodImpl(MethodImplOptions.NoInlining)]
public static MediaControlFrame[] parse(DataBuffer dataBuffer)

{
RtcpPacket[] array=RtcpPacket.parse(dataBuffer);
MediaControlFrame[] result;
// A null result from RtcpPacket.parse is passed on as null rather than as an empty array.
if (array==null)
result=null;
else
{
ArrayList arrayList=new ArrayList();
foreach (RtcpPacket packet in array)
{
arrayList.add(MediaControlFrame.parse(packet));
}
// Passing a zero-length MediaControlFrame array makes toArray return an array of that element
// type, which the cast needs.
result=(MediaControlFrame[]) arrayList.toArray(new MediaControlFrame[0]);
}
return result;
}

[LineNumberTable(new byte[]{(byte)159, (byte)98, (byte)66, (byte)111})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual void setByte1Last5Bits(int value)

{
_packet.setByte1Last5Bits(value);
}

[LineNumberTable(new byte[]{(byte)159, (byte)95, (byte)130, (byte)111})]
[MethodImpl(MethodImplOptions.NoInlining)]
private void setPayload(DataBuffer value)

{
_packet.setPayload(value);
}

[LineNumberTable(new byte[]{(byte)159, (byte)93, (byte)162, (byte)111})]
[MethodImpl(MethodImplOptions.NoInlining)]
protected internal virtual void setPayloadLengthWithPadding(int value)

{
_packet.setPayloadLengthWithPadding(value);
}

[LineNumberTable(new byte[]{(byte)159, (byte)90, (byte)66, (byte)111})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual void setPayloadType(int value)

{
_packet.setPayloadType(value);
}

[LineNumberTable(new byte[]{(byte)159, (byte)89, (byte)66, (byte)104})]
internal virtual void setStreamId(string value)

{
_streamId=value;
}

[LineNumberTable(new byte[]{(byte)159, (byte)87, (byte)98, (byte)111})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual void setVersion(int value)

{
_packet.setVersion(value);
}
}
}
