/*
 * Writes encoded VP8, VP9 or H.264 frames into a single-track Matroska file. The constructor fixes
 * the codec from the input format. doWriteHeader writes the EBML header and a Segment with a video
 * track, records where the segment size lives, and starts an empty cluster. doWrite drops frames
 * until the first key frame, then writeFrame buffers blocks into the current cluster and
 * flushCluster appends finished clusters to the file. doUpdateHeader flushes the pending cluster
 * and patches the segment size in place, so doWriteHeader must run before any write.
 */
using System;
using System.Threading;
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
    public partial class VideoRecorder : valmebex.mitavik.VideoRecorder
    {
        /// <summary>
        /// Kept so writeFrame can read its clock rate when converting presentation timestamps.
        /// </summary>
        private valmebex.mitavik.VideoFormat __inputFormat;
        /// <summary>
        /// Blocks for _currentCluster that have not been written yet; created in doWriteHeader.
        /// </summary>
        private java.util.ArrayList _currentClusterBlocks;
        /// <summary>
        /// Byte position of the segment's size field: the EBML header length plus the segment ID
        /// length.
        /// </summary>
        private int _segmentSizeOffset;

		internal bool __isH264;
		internal bool __isVp8;
		internal bool __isVp9;
		internal int _clusterInterval;
		internal Cluster _currentCluster;
		internal int _frameCount;
		internal bool _keyFrameWritten;
		/// <summary>
		/// Running segment size, starting from the header segment's size and growing by each
		/// flushed cluster.
		/// </summary>
		internal int _segmentSize;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void flushCluster()
        {
            // An empty cluster is never written, so a flush with no pending blocks leaves the file
            // and _segmentSize unchanged.
            if (_currentClusterBlocks.size() > 0)
            {
                _currentCluster.setSimpleBlocks((SimpleBlock[])_currentClusterBlocks.toArray(new SimpleBlock[0]));
                _currentClusterBlocks.clear();

                var clusterData = _currentCluster.getBytes();
                this.getFile().write(clusterData, 0, clusterData.Length);
                _segmentSize += clusterData.Length;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void writeFrame(DataBuffer encodedFrame, long presentationTimestamp)
        {
            // Scales to milliseconds before dividing by the clock rate, e.g. 180000 at a 90000 Hz
            // clock gives 180000000 / 90000 = 2000 ms.
            var presentationTimestampMs = presentationTimestamp * 1000;
            var clockRate = __inputFormat.getClockRate();
            var timestamp = (clockRate == -1) ? -presentationTimestampMs : (presentationTimestampMs / clockRate);

            // Starts a new cluster once a frame is more than _clusterInterval past the cluster's
            // timecode: with a cluster at 0 and a 30000 ms interval, a frame at 30000 stays and
            // one at 30001 opens a new cluster at 30001.
            if (timestamp - _currentCluster.getTimecode() > _clusterInterval)
            {
                flushCluster();
                _currentCluster = new Cluster();
                _currentCluster.setTimecode(timestamp);
            }

            int flags = 0;
            if ((__isVp8 && valmebex.mitavik.vp8.Utility.isKeyFrame(encodedFrame)) ||
                (__isH264 && valmebex.mitavik.h264.Utility.isKeyFrame(encodedFrame)) ||
                (__isVp9 && valmebex.mitavik.vp9.Utility.isKeyFrame(encodedFrame)))
            {
                flags = (sbyte)SimpleBlockFlags.getKeyframe();
            }

            var block = new SimpleBlock();
            block.setFlags((byte)flags);
            // Block timecodes are relative to their cluster, so this value stays within the
            // cluster interval.
            block.setTimecode((int)(timestamp - _currentCluster.getTimecode()));
            // Always track 1, the only track declared in doWriteHeader.
            block.setTrackNumber(1);
            block.setData(encodedFrame.toArray());
            _currentClusterBlocks.add(block);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual bool doWrite(valmebex.mitavik.VideoBuffer buffer, long presentationTimestamp)
        {
            var encodedFrame = buffer.getDataBuffer();
            // Until a key frame has been accepted, frames that are not key frames are rejected,
            // because the decoder could not start from them.
            if (!_keyFrameWritten)
            {
                if (__isVp8)
                {
                    if (!valmebex.mitavik.vp8.Utility.isKeyFrame(encodedFrame))
                    {
                        return false; // Wait until we hit our first key frame to start recording.
                    }

                    this._keyFrameWritten = true;
                    // Publishes the flag to other threads that read it.
                    System.Threading.Thread.MemoryBarrier();
                }
                else if (__isVp9)
                {
                    if (!valmebex.mitavik.vp9.Utility.isKeyFrame(encodedFrame))
                    {
                        return false; // Wait until we hit our first key frame to start recording.
                    }

                    this._keyFrameWritten = true;
                    System.Threading.Thread.MemoryBarrier();
                }
                else if (__isH264)
                {
                    if (!valmebex.mitavik.h264.Utility.isKeyFrame(encodedFrame))
                    {
                        return false; // Wait until we hit our first key frame to start recording.
                    }

                    this._keyFrameWritten = true;
                    System.Threading.Thread.MemoryBarrier();
                }
            }

            // Runs for the first key frame and for every frame after it.
            writeFrame(encodedFrame, presentationTimestamp);
            this._frameCount++;
            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override void doUpdateHeader()
        {
            // Writes any buffered blocks first so the patched size includes them.
            flushCluster();

            // Encoded in 8 bytes to match the size length the header reserved with
            // setSizeLength(8), so the rewrite fits exactly in place.
            var segmentSize = Element.serializeVariableInteger(_segmentSize, 8);
            this.getFile().writeTo(_segmentSizeOffset, segmentSize, 0, segmentSize.Length);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override void doWriteHeader()
        {
            var ebml = new Ebml();
            ebml.setWriteDefaultValues(true);
            ebml.setDocTypeVersion(4);
            ebml.setDocTypeReadVersion(2);

            var ebmlData = ebml.getBytes();
            this.getFileStream().write(ebmlData, 0, ebmlData.Length);

            var codecId = "";
            if (__isVp8)
            {
                codecId = TrackEntry.getVp8CodecId();
            }
            else if (__isVp9)
            {
                codecId = TrackEntry.getVp9CodecId();
            }
            else if (__isH264)
            {
                codecId = TrackEntry.getH264CodecId();
            }

            var trackEntry = new TrackEntry();
            trackEntry.setTrackNumber(1);
            trackEntry.setTrackType(TrackType.getVideo());
            trackEntry.setCodecId(codecId);
            trackEntry.setFlagLacing(false);
            var track = new Track();
            track.setTrackEntries(new TrackEntry[] { trackEntry });

            var segment = new Segment();
            // Fixes the size field at 8 bytes so doUpdateHeader can later overwrite it without
            // moving data.
            segment.setSizeLength(8);
            segment.setSegmentInfo(new SegmentInfo());
            segment.setTracks(new Track[] { track });

            var segmentData = segment.getBytes();
            this.getFileStream().write(segmentData, 0, segmentData.Length);
            _segmentSize = segment.getSize();
            _segmentSizeOffset = ebmlData.Length + segment.getId().Length;

            // Sets up the cluster and block list that writeFrame and flushCluster rely on.
            _currentCluster = new Cluster();
            _currentCluster.setTimecode(0);
            _currentClusterBlocks = new global::java.util.ArrayList();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VideoRecorder(string path, valmebex.mitavik.VideoFormat inputFormat)
            : base(path)
        {
            this._clusterInterval = 30000; // Max cluster duration in milliseconds (30 seconds).
            // Exactly one codec flag ends up set; any other format throws, so no recorder exists
            // for it.
            if (inputFormat.getIsVp8())
            {
                this.__isVp8 = true;
            }
            else if (inputFormat.getIsVp9())
            {
                this.__isVp9 = true;
            }
            else if (inputFormat.getIsH264())
            {
                this.__isH264 = true;
            }
            else
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Matroska video recorder does not currently support the '" + inputFormat.getName() + "' codec."));
            }

            this.__inputFormat = inputFormat;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override bool doWrite(global::valmebex.mitavik.MediaBuffer mb, long l)
        {
            // Routes the general buffer to the video overload; a buffer that is not a VideoBuffer
            // fails the cast.
            return this.doWrite((global::valmebex.mitavik.VideoBuffer)mb, l);
        }
    }
}
