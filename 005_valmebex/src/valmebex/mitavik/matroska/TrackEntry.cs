namespace valmebex.mitavik.matroska
{
    /// <summary>
    /// One track's description in a segment's Tracks element: number, UID, type, lacing, name,
    /// codec ID, codec-private data and the audio or video settings.
    /// </summary>
    public class TrackEntry : Element
    {
        private static readonly byte[] _trackNumberId = new byte[] { (byte)0xD7 };
        private static readonly byte[] _trackUidId = new byte[] { (byte)0x73, (byte)0xC5 };
        private static readonly byte[] _trackTypeId = new byte[] { (byte)0x83 };
        private static readonly byte[] _flagLacingId = new byte[] { (byte)0x9C };
        private static readonly byte[] _nameId = new byte[] { (byte)0x53, (byte)0x6E };
        private static readonly byte[] _codecIdId = new byte[] { (byte)0x86 };
        private static readonly byte[] _codecPrivateId = new byte[] { (byte)0x63, (byte)0xA2 };

        private long _trackNumber;
        private long _trackUid;
        private long _trackType;
        private bool _flagLacing = true;
        private string _name;
        private string _codecId;
        private byte[] _codecPrivate;
        private Audio _audio;
        private Video _video;

        public static byte[] getEbmlId()
        {
            return new byte[] { (byte)0xAE };
        }

        public static string getVp8CodecId()
        {
            return "V_VP8";
        }

        public static string getVp9CodecId()
        {
            return "V_VP9";
        }

        public static string getH264CodecId()
        {
            return "V_MPEG4/ISO/AVC";
        }

        public static string getOpusCodecId()
        {
            return "A_OPUS";
        }

        /// <summary>
        /// PCM in a WAVEFORMATEX structure (codec-private data) whose format tag names the G.711 law.
        /// </summary>
        public static string getPcmCodecId()
        {
            return "A_MS/ACM";
        }

        /// <summary>
        /// WAVE_FORMAT_ALAW.
        /// </summary>
        public static int getPcmaFormatTag()
        {
            return 6;
        }

        /// <summary>
        /// WAVE_FORMAT_MULAW.
        /// </summary>
        public static int getPcmuFormatTag()
        {
            return 7;
        }

        public TrackEntry()
        {
        }

        public TrackEntry(byte[] bytes)
            : this()
        {
            for (int i = 0; i < ArrayExtensions.getLength(bytes); )
            {
                var idHolder = new IntegerHolder(i);
                var id = readId(bytes, i, idHolder);
                i = idHolder.getValue();
                var valueHolder = new IntegerHolder(i);
                var value = readValue(bytes, i, valueHolder);
                i = valueHolder.getValue();

                if (compare(id, _trackNumberId))
                {
                    setTrackNumber(readUnsignedInteger(value));
                }
                else if (compare(id, _trackUidId))
                {
                    setTrackUid(readUnsignedInteger(value));
                }
                else if (compare(id, _trackTypeId))
                {
                    setTrackType(readUnsignedInteger(value));
                }
                else if (compare(id, _flagLacingId))
                {
                    setFlagLacing(readBool(value));
                }
                else if (compare(id, _nameId))
                {
                    setName(readUtf8(value));
                }
                else if (compare(id, _codecIdId))
                {
                    setCodecId(readString(value));
                }
                else if (compare(id, _codecPrivateId))
                {
                    setCodecPrivate(value);
                }
                else if (compare(id, Audio.getEbmlId()))
                {
                    setAudio(new Audio(value));
                }
                else if (compare(id, Video.getEbmlId()))
                {
                    setVideo(new Video(value));
                }
                else
                {
                    Log.warn("Unrecognized ID in MatroskaTrackEntry: " + BitAssistant.getHexString(id));
                }
            }
        }

        public override byte[] getId()
        {
            return getEbmlId();
        }

        protected internal override byte[] getInnerBytes()
        {
            var stream = new ByteOutputStream();
            writeUnsignedInteger(getTrackNumber(), _trackNumberId, stream);
            writeUnsignedInteger(getTrackUid(), _trackUidId, stream);
            writeUnsignedInteger(getTrackType(), _trackTypeId, stream);
            writeBool(getFlagLacing(), _flagLacingId, stream);
            if (getName() != null)
            {
                writeUtf8(getName(), _nameId, stream);
            }
            if (getCodecId() != null)
            {
                writeString(getCodecId(), _codecIdId, stream);
            }
            if (getCodecPrivate() != null)
            {
                write(getCodecPrivate(), _codecPrivateId, stream);
            }
            if (getAudio() != null)
            {
                stream.writeBuffer(getAudio().getBytes());
            }
            if (getVideo() != null)
            {
                stream.writeBuffer(getVideo().getBytes());
            }
            return stream.toArray();
        }

        public virtual long getTrackNumber() { return _trackNumber; }
        public virtual void setTrackNumber(long value) { _trackNumber = value; }
        public virtual long getTrackUid() { return _trackUid; }
        public virtual void setTrackUid(long value) { _trackUid = value; }
        public virtual long getTrackType() { return _trackType; }
        public virtual void setTrackType(long value) { _trackType = value; }
        public virtual bool getFlagLacing() { return _flagLacing; }
        public virtual void setFlagLacing(bool value) { _flagLacing = value; }
        public virtual string getName() { return _name; }
        public virtual void setName(string value) { _name = value; }
        public virtual string getCodecId() { return _codecId; }
        public virtual void setCodecId(string value) { _codecId = value; }
        public virtual byte[] getCodecPrivate() { return _codecPrivate; }
        public virtual void setCodecPrivate(byte[] value) { _codecPrivate = value; }
        public virtual Audio getAudio() { return _audio; }
        public virtual void setAudio(Audio value) { _audio = value; }
        public virtual Video getVideo() { return _video; }
        public virtual void setVideo(Video value) { _video = value; }
    }
}
