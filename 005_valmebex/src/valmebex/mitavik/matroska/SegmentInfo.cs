using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{

using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;



///<summary>
/// This class represents segment information.
///</summary>
public class SegmentInfo : Element
{
    ///<summary>
    /// Gets the default timecode scale.
    ///</summary>
    ///<returns>
    /// The default timecode scale.
    ///</returns>
    [LineNumberTable(49)]
    public static long getDefaultTimecodeScale()
    {
        // The constructor starts every instance at this value, and getInnerBytes leaves the
        // timecode scale out when it equals this value, so changing it changes both the default
        // and which files omit the element.
        return 1000000L;
    }

    ///<summary>
    /// Gets the timecode scale.
    ///</summary>
    ///<returns>
    /// The timecode scale.
    ///</returns>
    [LineNumberTable(194)]
    public virtual long getTimecodeScale()
    {
        return _timecodeScale;
    }

    /// <summary>
    /// A null argument is ignored. Instances with different timecode scales cannot be combined, so
    /// that case throws instead of returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    ///<summary>
    /// Merges this segment information and the provided segment
    /// information. When conflicting segment information is encountered,
    /// the provided segment information takes precedence.
    ///</summary>
    ///<param name="segmentInfo">
    /// The segment information with which to merge.
    ///</param>
    [LineNumberTable(new byte[]
    {
        159, 87, 130, 114, 
        150
    })]
    public virtual void merge(SegmentInfo segmentInfo)
    {
        if (segmentInfo != null && segmentInfo.getTimecodeScale() != getTimecodeScale())
        {
            // The checked exception is wrapped in a RuntimeException, so callers need no throws
            // clause but should still expect this failure.
            java.lang.Exception ex = new java.lang.Exception("Could not merge segment infos. Timecode scales do not match.");
            throw new java.lang.RuntimeException(ex);
        }
    }

    private NullableDate _dateUtc;

    ///<summary>
    /// Gets the date/time (UTC) of muxed content.
    ///</summary>
    ///<returns>
    /// The date/time (UTC) of muxed content.
    ///</returns>
    [LineNumberTable(40)]
    public virtual NullableDate getDateUtc()
    {
        return _dateUtc;
    }

    private static byte[] _dateUtcId;

    ///<summary>
    /// Gets the matroska element identifier.
    ///</summary>
    ///<returns>
    /// The matroska element identifier.
    ///</returns>
    [LineNumberTable(67)]
    public static byte[] getEbmlId()
    {
        // A new array is built on every call, so a caller that changes the returned bytes does not
        // affect later calls.
        return new byte[]
        {
            21,
            73,
            169,
            102
        };
    }

    /// <summary>
    /// Reads child elements one after another until the input ends. Each child is an ID followed by
    /// a value. Fields that are absent keep the defaults set by this(): empty nullable values, null
    /// strings and the default timecode scale. An empty array therefore gives the same result as
    /// the parameterless constructor. If an ID repeats, the later value wins.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    ///<summary>
    /// Initializes a new instance of the <see cref="SegmentInfo">SegmentInfo</see>
    /// class.
    ///</summary>
    [LineNumberTable(new byte[]
    {
        159, 81, 66, 105, 
        99, 109, 104, 106, 
        104, 100, 105, 108, 
        105, 101, 111, 152, 
        111, 147, 111, 152, 
        111, 147, 111, 152, 
        111, 147, 111, 147, 
        111, 152, 111, 147, 
        111, 144, 111, 144, 
        111, 149, 247, 77, 
        102
    })]
    public SegmentInfo(byte[] bytes)
        : this()
    {
        int index = 0;
        while (index < ArrayExtensions.getLength(bytes))
        {
            // The holder acts as an out parameter carrying the index past the ID. The index must
            // be updated before the value is read, or the value would be read from the ID's bytes.
            IntegerHolder integerHolder = new IntegerHolder(index);
            byte[] bytes2 = readId(bytes, index, integerHolder);
            index = integerHolder.getValue();
            byte[] idBytes = bytes2;
            IntegerHolder integerHolder2 = new IntegerHolder(index);
            byte[] bytes3 = readValue(bytes, index, integerHolder2);
            index = integerHolder2.getValue();
            byte[] valueBytes = bytes3;
            // IDs are compared by content against the static tables, so the order of these checks
            // does not affect the result.
            if (compare(idBytes, _segmentUidId))
            {
                setSegmentUid(new NullableGuid(readGuid(valueBytes)));
            }
            else if (compare(idBytes, _segmentFilenameId))
            {
                setSegmentFilename(readUtf8(valueBytes));
            }
            else if (compare(idBytes, _prevUidId))
            {
                setPrevUid(new NullableGuid(readGuid(valueBytes)));
            }
            else if (compare(idBytes, _prevFilenameId))
            {
                setPrevFilename(readUtf8(valueBytes));
            }
            else if (compare(idBytes, _nextUidId))
            {
                setNextUid(new NullableGuid(readGuid(valueBytes)));
            }
            else if (compare(idBytes, _nextFilenameId))
            {
                setNextFilename(readUtf8(valueBytes));
            }
            else if (compare(idBytes, _timecodeScaleId))
            {
                setTimecodeScale(readUnsignedInteger(valueBytes));
            }
            else if (compare(idBytes, _durationId))
            {
                setDuration(new NullableFloat(readFloat(valueBytes)));
            }
            else if (compare(idBytes, _titleId))
            {
                setTitle(readUtf8(valueBytes));
            }
            else if (compare(idBytes, _muxingAppId))
            {
                // The muxing app is read with readString while the other text fields use readUtf8.
                // getInnerBytes writes it with writeString, so both directions agree.
                setMuxingApp(readString(valueBytes));
            }
            else if (compare(idBytes, _writingAppId))
            {
                setWritingApp(readUtf8(valueBytes));
            }
            else if (compare(idBytes, _dateUtcId))
            {
                setDateUtc(new NullableDate(readDate(valueBytes)));
            }
            else
            {
                // The value of an unknown child has already been consumed, so parsing continues
                // with the next child instead of stopping.
                Log.warn(StringExtensions.concat("Unrecognized ID in MatroskaSegmentInfo: ", BitAssistant.getHexString(idBytes)));
            }
        }
    }

    private NullableFloat _duration;

    ///<summary>
    /// Gets the duration in milliseconds.
    ///</summary>
    ///<returns>
    /// The duration in milliseconds.
    ///</returns>
    [LineNumberTable(58)]
    public virtual NullableFloat getDuration()
    {
        return _duration;
    }

    private static byte[] _durationId;

    private string _muxingApp;

    ///<summary>
    /// Gets the name of muxing application.
    ///</summary>
    ///<returns>
    /// The name of muxing application.
    ///</returns>
    [LineNumberTable(131)]
    public virtual string getMuxingApp()
    {
        return _muxingApp;
    }

    private static byte[] _muxingAppId;

    private string _nextFilename;

    ///<summary>
    /// Gets the filename corresponding to next segment.
    ///</summary>
    ///<returns>
    /// The filename of the next segment.
    ///</returns>
    [LineNumberTable(140)]
    public virtual string getNextFilename()
    {
        return _nextFilename;
    }

    private static byte[] _nextFilenameId;

    private NullableGuid _nextUid;

    ///<summary>
    /// Gets a unique ID to identify the next chained segment.
    ///</summary>
    ///<returns>
    /// The unique ID to identify the next chained segment.
    ///</returns>
    [LineNumberTable(149)]
    public virtual NullableGuid getNextUid()
    {
        return _nextUid;
    }

    private static byte[] _nextUidId;

    private string _prevFilename;

    ///<summary>
    /// Gets the filename corresponding to previous segment.
    ///</summary>
    ///<returns>
    /// The filename of the previous segment.
    ///</returns>
    [LineNumberTable(158)]
    public virtual string getPrevFilename()
    {
        return _prevFilename;
    }

    private static byte[] _prevFilenameId;

    private NullableGuid _prevUid;

    ///<summary>
    /// Gets a unique ID to identify the previous chained segment.
    ///</summary>
    ///<returns>
    /// The unique ID to identify the previous chained segment.
    ///</returns>
    [LineNumberTable(167)]
    public virtual NullableGuid getPrevUid()
    {
        return _prevUid;
    }

    private static byte[] _prevUidId;

    private string _segmentFilename;

    ///<summary>
    /// Gets the filename of the current segment.
    ///</summary>
    ///<returns>
    /// The filename of the current segment.
    ///</returns>
    [LineNumberTable(176)]
    public virtual string getSegmentFilename()
    {
        return _segmentFilename;
    }

    private static byte[] _segmentFilenameId;

    private NullableGuid _segmentUid;

    ///<summary>
    /// Gets the unique ID that identifies the segment.
    ///</summary>
    ///<returns>
    /// The unique ID of the segment.
    ///</returns>
    [LineNumberTable(185)]
    public virtual NullableGuid getSegmentUid()
    {
        return _segmentUid;
    }

    private static byte[] _segmentUidId;

    private long _timecodeScale;

    private static byte[] _timecodeScaleId;

    private string _title;

    ///<summary>
    /// Gets the title of the segment.
    ///</summary>
    ///<returns>
    /// The title of the segment.
    ///</returns>
    [LineNumberTable(203)]
    public virtual string getTitle()
    {
        return _title;
    }

    private static byte[] _titleId;

    private string _writingApp;

    ///<summary>
    /// Gets the name of writing application.
    ///</summary>
    ///<returns>
    /// The name of writing application.
    ///</returns>
    [LineNumberTable(212)]
    public virtual string getWritingApp()
    {
        return _writingApp;
    }

    private static byte[] _writingAppId;

    [LineNumberTable(new byte[]
    {
        159, 65, 71, 118, 
        118, 123, 123, 123, 
        123, 123, 118, 118, 
        118, 118, 118
    })]
    static SegmentInfo()
    {
        // These arrays are used both to recognise children while parsing and to tag them in
        // getInnerBytes. Editing one changes what is read and what is written in the same way.
        _segmentUidId = new byte[]
        {
            115,
            164
        };
        _segmentFilenameId = new byte[]
        {
            115,
            132
        };
        _prevUidId = new byte[]
        {
            60,
            185,
            35
        };
        _prevFilenameId = new byte[]
        {
            60,
            131,
            171
        };
        _nextUidId = new byte[]
        {
            62,
            185,
            35
        };
        _nextFilenameId = new byte[]
        {
            62,
            131,
            187
        };
        _timecodeScaleId = new byte[]
        {
            42,
            215,
            177
        };
        _durationId = new byte[]
        {
            68,
            137
        };
        _titleId = new byte[]
        {
            123,
            169
        };
        _muxingAppId = new byte[]
        {
            77,
            128
        };
        _writingAppId = new byte[]
        {
            87,
            65
        };
        _dateUtcId = new byte[]
        {
            68,
            97
        };
    }

    [LineNumberTable(new byte[]
    {
        159, 60, 66, 104
    })]
    public virtual void setDateUtc(NullableDate value)
    {
        _dateUtc = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 40, 98, 104
    })]
    public virtual void setTimecodeScale(long value)
    {
        _timecodeScale = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 42, 66, 104
    })]
    public virtual void setSegmentUid(NullableGuid value)
    {
        _segmentUid = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 45, 162, 104
    })]
    public virtual void setSegmentFilename(string value)
    {
        _segmentFilename = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 47, 130, 104
    })]
    public virtual void setPrevUid(NullableGuid value)
    {
        _prevUid = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 49, 98, 104
    })]
    public virtual void setPrevFilename(string value)
    {
        _prevFilename = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 51, 66, 104
    })]
    public virtual void setNextUid(NullableGuid value)
    {
        _nextUid = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 54, 162, 104
    })]
    public virtual void setNextFilename(string value)
    {
        _nextFilename = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 58, 98, 104
    })]
    public virtual void setDuration(NullableFloat value)
    {
        _duration = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 38, 130, 104
    })]
    public virtual void setTitle(string value)
    {
        _title = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 56, 130, 104
    })]
    public virtual void setMuxingApp(string value)
    {
        _muxingApp = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 36, 162, 104
    })]
    public virtual void setWritingApp(string value)
    {
        _writingApp = value;
    }

    [LineNumberTable(new byte[]
    {
        159, 121, 98, 103, 
        110, 152, 105, 147, 
        110, 152, 105, 147, 
        110, 152, 105, 147, 
        118, 147, 110, 152, 
        105, 147, 105, 147, 
        105, 147, 110, 152
    })]
    protected internal override byte[] getInnerBytes()
    {
        // Optional fields are written only when they are set: a nullable value with getHasValue,
        // or a string that is not null. The output order is fixed, while the parser accepts
        // children in any order.
        ByteOutputStream byteOutputStream = new ByteOutputStream();
        if (getSegmentUid().getHasValue())
        {
            writeGuid(getSegmentUid().getValue(), _segmentUidId, byteOutputStream);
        }
        if (getSegmentFilename() != null)
        {
            writeUtf8(getSegmentFilename(), _segmentFilenameId, byteOutputStream);
        }
        if (getPrevUid().getHasValue())
        {
            writeGuid(getPrevUid().getValue(), _prevUidId, byteOutputStream);
        }
        if (getPrevFilename() != null)
        {
            writeUtf8(getPrevFilename(), _prevFilenameId, byteOutputStream);
        }
        if (getNextUid().getHasValue())
        {
            writeGuid(getNextUid().getValue(), _nextUidId, byteOutputStream);
        }
        if (getNextFilename() != null)
        {
            writeUtf8(getNextFilename(), _nextFilenameId, byteOutputStream);
        }
        // Unless default values are requested, a scale equal to the default is skipped. Parsing
        // restores the default through this(), so the value survives a round trip either way.
        if (getWriteDefaultValues() || getTimecodeScale() != getDefaultTimecodeScale())
        {
            writeUnsignedInteger(getTimecodeScale(), _timecodeScaleId, byteOutputStream);
        }
        if (getDuration().getHasValue())
        {
            writeFloat(getDuration().getValue(), _durationId, byteOutputStream);
        }
        if (getTitle() != null)
        {
            writeUtf8(getTitle(), _titleId, byteOutputStream);
        }
        if (getMuxingApp() != null)
        {
            writeString(getMuxingApp(), _muxingAppId, byteOutputStream);
        }
        if (getWritingApp() != null)
        {
            writeUtf8(getWritingApp(), _writingAppId, byteOutputStream);
        }
        if (getDateUtc().getHasValue())
        {
            writeDate(getDateUtc().getValue(), _dateUtcId, byteOutputStream);
        }
        return byteOutputStream.toArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(76)]
    public override byte[] getId()
    {
        return getEbmlId();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[]
    {
        159, 84, 98, 233, 
        159, 32, 140, 236, 
        70, 204, 204, 236, 
        160, 209, 110
    })]
    public SegmentInfo()
    {
        // The nullable wrappers start as empty instances, not null, so getInnerBytes can call
        // getHasValue on them directly. String fields stay null, which means absent.
        _dateUtc = new NullableDate();
        _duration = new NullableFloat();
        _nextUid = new NullableGuid();
        _prevUid = new NullableGuid();
        _segmentUid = new NullableGuid();
        // This goes through the virtual setter, so a subclass override runs during construction.
        setTimecodeScale(getDefaultTimecodeScale());
    }
}
}
