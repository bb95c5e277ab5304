/*
 * Holds an array of TrackEntry elements and converts between that array and encoded bytes. The
 * byte constructor walks the child elements, turning each TrackEntry id into a TrackEntry and
 * logging any other id, and getInnerBytes writes the entries back in array order. merge joins two
 * tracks' entries into one new array. The array stays null until something sets it, so callers
 * check for null.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
using IKVM.Attributes;
using System.Runtime.CompilerServices;



///<summary>
/// This class represents a track.
///</summary>
public class Track : Element
{
    ///<summary>
    /// Gets the matroska element identifier.
    ///</summary>
    ///<returns>
    /// The matroska element identifier.
    ///</returns>
    [LineNumberTable(17)]
    public static byte[] getEbmlId()
    {
        // A new array is built on every call, so a caller that alters the result cannot change the
        // id seen by later calls.
        return new byte[]
        {
            22,
            84,
            174,
            107
        };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    ///<summary>
    /// Initializes a new instance of the <see cref="Track">Track</see> class.
    ///</summary>
    [LineNumberTable(new byte[]
    {
        159, 119, 98, 105, 
        103, 99, 109, 104, 
        107, 104, 101, 105, 
        108, 105, 101, 111, 
        145, 151, 102, 106, 
        154
    })]
    public Track(byte[] bytes)
        : this()
    {
        java.util.ArrayList arrayList = new java.util.ArrayList();
        int index = 0;
        while (index < ArrayExtensions.getLength(bytes))
        {
            // readId reports the index just past the id through the holder, and readValue does the
            // same past the value, so each pass consumes one child element.
            IntegerHolder integerHolder = new IntegerHolder(index);
            byte[] bytes2 = readId(bytes, index, integerHolder);
            index = integerHolder.getValue();
            byte[] idBytes = bytes2;
            IntegerHolder integerHolder2 = new IntegerHolder(index);
            byte[] bytes3 = readValue(bytes, index, integerHolder2);
            index = integerHolder2.getValue();
            byte[] valueBytes = bytes3;
            if (compare(idBytes, TrackEntry.getEbmlId()))
            {
                arrayList.add(new TrackEntry(valueBytes));
            }
            else
            {
                // Unknown children are skipped with a warning and do not stop the parse.
                Log.warn(StringExtensions.concat("Unrecognized ID in MatroskaTrack: ", BitAssistant.getHexString(idBytes)));
            }
        }
        // With no TrackEntry children, the array is left null and not set to an empty array. For
        // example, input holding only two unknown ids logs two warnings and yields a null array.
        if (ArrayListExtensions.getCount(arrayList) > 0)
        {
            setTrackEntries((TrackEntry[])arrayList.toArray(new TrackEntry[0]));
        }
    }

    private TrackEntry[] _trackEntries;

    ///<summary>
    /// Gets the array of track entries.
    ///</summary>
    ///<returns>
    /// The array of track entries.
    ///</returns>
    [LineNumberTable(50)]
    public virtual TrackEntry[] getTrackEntries()
    {
        return _trackEntries;
    }

    [LineNumberTable(new byte[]
    {
        159, 127, 66, 100, 
        103, 109, 109, 154
    })]
    ///<summary>
    /// Merges this track and the provided track. When conflicting tracks
    /// are encountered, the provided track takes precedence.
    ///</summary>
    ///<param name="track">
    /// The track with which to merge.
    ///</param>
    public virtual void merge(Track track)
    {
        // A null track leaves this one unchanged. Otherwise the result is this track's entries
        // followed by the other's in a new array, and duplicates are kept.
        if (track != null)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            ArrayListExtensions.addRange(arrayList, getTrackEntries());
            ArrayListExtensions.addRange(arrayList, track.getTrackEntries());
            setTrackEntries((TrackEntry[])arrayList.toArray(new TrackEntry[0]));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        159, 122, 162, 105
    })]
    public Track()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(26)]
    public override byte[] getId()
    {
        return getEbmlId();
    }

    [LineNumberTable(new byte[]
    {
        159, 134, 162, 103, 
        105, 118, 46, 199
    })]
    protected internal override byte[] getInnerBytes()
    {
        ByteOutputStream byteOutputStream = new ByteOutputStream();
        // Each entry's own getBytes output is appended in array order, so a null or empty array
        // writes nothing.
        if (getTrackEntries() != null)
        {
            TrackEntry[] _trackEntries = getTrackEntries();
            int length = _trackEntries.Length;
            int index = 0;
            while (index < length)
            {
                TrackEntry trackEntry = _trackEntries[index];
                byteOutputStream.writeBuffer(trackEntry.getBytes());
                index++;
            }
        }
        return byteOutputStream.toArray();
    }

    [LineNumberTable(new byte[]
    {
        159, 124, 130, 104
    })]
    public virtual void setTrackEntries(TrackEntry[] value)
    {
        // The given array itself is kept, so later changes to it show through getTrackEntries.
        _trackEntries = value;
    }
}
}
