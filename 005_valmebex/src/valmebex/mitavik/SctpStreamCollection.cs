/*
 * Hands out SCTP stream objects from a map keyed by each stream id's string form, creating a
 * stream on its first lookup. The count is fixed once in the constructor, which rejects zero or
 * negative values.
 */
namespace valmebex.mitavik {

internal class SctpStreamCollection : java.lang.Object {
/// <returns> the count<int></returns>
public virtual int getCount() { return _count; }

/// <returns> the stream<fm.SctpStream></returns>
/// <param name="streamId"> the stream_id.</param>
public virtual SctpStream getStream(int streamId) {var streamKey = IntegerExtensions.toString(java.lang.Integer.valueOf(streamId));lock (__lock) {if (!__streams.containsKey(streamKey)) {HashMapExtensions.@set(HashMapExtensions.getItem(__streams), streamKey, new SctpStream(streamId));}return (SctpStream)HashMapExtensions.getItem(__streams).@get(streamKey);}}

/// <param name="numStreams"> the num_streams</param>
public SctpStreamCollection(int numStreams) {
__lock = new java.lang.Object();if (numStreams <= 0) {throw new java.lang.RuntimeException((new java.lang.Exception("SCTP: number of streams must be positive.")));
}setCount(numStreams);__streams = new java.util.HashMap();}

/// <summary>
/// Guards getStream's check-then-insert, so two concurrent first lookups of one id receive the same
/// stream.
/// </summary>
private object __lock;

/// <summary>
/// Starts empty and is filled only by getStream.
/// </summary>
private java.util.HashMap __streams;
private int _count;
private void setCount(int value) {
_count = value;
}
}
}
