/*
 * Plays a Matroska file as a live video source. The constructor reads the whole file into memory
 * and parses its segment, tracks and clusters. doStart picks a video track, either by matching the
 * requested input ID to a track UID or by taking the first, creates a decoder for its codec
 * through an abstract factory method, and starts a thread running captureLoop. That loop replays
 * every block of the chosen track in cluster order, sleeping to keep real-time pace, and passes
 * each through the decoder, whose frames are converted to the output format and raised. Playback
 * repeats, with on-ended handlers invoked after each pass and timestamps continuing across passes,
 * until doStop clears __threadActive and waits for the thread to exit.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.matroska
{
    public abstract partial class VideoSource : valmebex.mitavik.VideoSource
    {
		/// <summary>
		/// Offset added to every timestamp in the current pass so a repeated pass continues after
		/// the previous one.
		/// </summary>
		internal long ___baseTimestamp;
		internal File __file;
		/// <summary>
		/// Last emitted timestamp on the 90 kHz scale, or -1 before any frame.
		/// </summary>
		internal long __lastTimestamp;
		/// <summary>
		/// Gap between the last two emitted timestamps, or -1 until two frames have gone out.
		/// </summary>
		internal int __lastTimestampChange;
		internal java.util.ArrayList __onEnded;
		internal valmebex.mitavik.ManagedThread __thread;
		/// <summary>
		/// Cleared by doStop to end playback; captureLoop and processBlock check it between steps.
		/// </summary>
		internal bool __threadActive;
		/// <summary>
		/// Set by captureLoop on exit; doStop polls it.
		/// </summary>
		internal bool __threadExited;
		/// <summary>
		/// Non-null only while at least one on-ended handler is registered.
		/// </summary>
		internal OnEndedInvoker _onEnded;
		internal string _path;
		internal byte[] __data;
		internal Segment __segment;
		internal SegmentInfo __segmentInfo;
		/// <summary>
		/// Multiplier from Matroska timecodes to nanoseconds, from the segment info or the default.
		/// </summary>
		internal long __timecodeScale;
		internal Track[] __tracks;
		internal Cluster[] __clusters;
		internal TrackEntry __trackEntry;
		/// <summary>
		/// Blocks whose track number differs are skipped.
		/// </summary>
		internal long __trackNumber;
		internal valmebex.mitavik.VideoDecoder __decoder;

		/// <summary>
		/// Subclasses supply the decoders; doStart calls exactly one of these, chosen by the
		/// track's codec ID.
		/// </summary>
		protected internal abstract valmebex.mitavik.VideoDecoder createVp8Decoder();

		protected internal abstract valmebex.mitavik.VideoDecoder createVp9Decoder();

		protected internal abstract valmebex.mitavik.VideoDecoder createH264Decoder();

        private void captureLoop(valmebex.mitavik.ManagedThread thread)
        {
            try
            {
            // Each pass replays the whole file; the loop repeats until stopped.
            while (this.__threadActive)
            {
                // A new stopwatch per pass, so block times are compared with time since the pass
                // began.
                var elapsedStopwatch = new valmebex.mitavik.ManagedStopwatch();
                elapsedStopwatch.start();

                // On the first pass, or if fewer than two frames have been emitted, timestamps
                // start at 0.
                if (this.__lastTimestamp == -1 || this.__lastTimestampChange == -1)
                {
                    this.___baseTimestamp = 0;
                }
                else
                {
                    // Continues one frame interval after the last frame, e.g. last 90000 with
                    // change 3000 makes the next pass start at 93000.
                    this.___baseTimestamp = this.__lastTimestamp + this.__lastTimestampChange;
                }

                foreach (var cluster in this.__clusters)
                {
                    // Simple blocks take precedence; block groups are read only from clusters
                    // without simple blocks.
                    if (cluster.getSimpleBlocks() != null)
                    {
                        foreach (var block in cluster.getSimpleBlocks())
                        {
                            // After a stop the remaining blocks are skipped rather than the loop
                            // breaking, and the on-ended handlers still run for this pass.
                            if (this.__threadActive)
                            {
                                processBlock(block, cluster.getTimecode(), elapsedStopwatch.getElapsedTicks());
                            }
                        }
                    }
                    else if (cluster.getBlockGroups() != null)
                    {
                        foreach (var blockGroup in cluster.getBlockGroups())
                        {
                            var block = blockGroup.getBlock();
                            if (this.__threadActive)
                            {
                                processBlock(block, cluster.getTimecode(), elapsedStopwatch.getElapsedTicks());
                            }
                        }
                    }
                }

                elapsedStopwatch.stop();

                // Read into a local because removeOnEnded can set the field to null from another
                // thread between the check and the call.
                var onEnded = _onEnded;
                if (onEnded != null)
                {
                    onEnded.invoke();
                }
            }

            }
            finally
            {
                // Runs even if playback throws, so doStop's wait always ends once the loop has
                // been entered.
                this.__threadExited = true;
                System.Threading.Thread.MemoryBarrier();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void processBlock(Block block, long clusterTimecode, long elapsedTicks)
        {
            if (block.getTrackNumber() == this.__trackNumber)
            {
                // Block timecodes are relative to their cluster; e.g. cluster 1000, block 40 and
                // scale 1,000,000 give 1,040,000,000 ns.
                var blockTimestampNs = (clusterTimecode + block.getTimecode()) * this.__timecodeScale;
                // Divides by 100 to get 100 ns units (10,400,000 in the example), compared
                // directly with the stopwatch's elapsed ticks.
                var blockTimestampMs = blockTimestampNs / 100;
                // Sleeps only when the block is ahead of playback time; a late block is decoded at
                // once.
                if (blockTimestampMs > elapsedTicks)
                {
                    var sleepTimeMs = blockTimestampMs - elapsedTicks;
                    var ticksPerMillisecond = valmebex.mitavik.Constants.getTicksPerMillisecond();
                    ManagedThread.sleep((int)(sleepTimeMs / ticksPerMillisecond));
                }

                // Checked again because doStop may have run during the sleep.
                if (this.__threadActive)
                {
                    // Converts the block time to a 90,000-per-second clock, multiplying before
                    // dividing to keep precision, then adds the pass offset.
                    var timestamp = this.___baseTimestamp + (90000 * blockTimestampMs / valmebex.mitavik.Constants.getTicksPerSecond());
                    var frame = new valmebex.mitavik.VideoFrame(new valmebex.mitavik.VideoBuffer(-1, -1, valmebex.mitavik.DataBuffer.wrap(block.getData()), (valmebex.mitavik.VideoFormat)(__decoder.getInputFormat())));
                    frame.setTimestamp(timestamp);
                    this.__decoder.processFrame(frame);

                    if (this.__lastTimestamp != -1)
                    {
                        // Measured only once a previous timestamp exists; captureLoop uses it to
                        // place the next pass.
                        this.__lastTimestampChange = (int)(timestamp - this.__lastTimestamp);
                    }

                    this.__lastTimestamp = timestamp;
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static TrackEntry[] getTrackEntries(Track[] tracks)
        {
            // Collects video entries from every track, skipping tracks with no entries; the result
            // is empty when there are none.
            var videoTrackEntries = new java.util.ArrayList();
            foreach (var track in tracks)
            {
                var trackEntries = track.getTrackEntries();
                if (trackEntries != null)
                {
                    foreach (var trackEntry in trackEntries)
                    {
                        if (trackEntry.getTrackType() == TrackType.getVideo())
                        {
                            videoTrackEntries.add(trackEntry);
                        }
                    }
                }
            }

            return (TrackEntry[])videoTrackEntries.toArray(new TrackEntry[0]);
        }

        public virtual string getPath()
        {
            return this._path;
        }

        private void setPath(string value)
        {
            this._path = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void readFile()
        {
            var fileStream = new valmebex.mitavik.FileStream(this.getPath());
            fileStream.open(valmebex.mitavik.FileStreamAccess.Read);
            // Holds the whole file in memory; blocks later wrap slices of this data.
            this.__data = new byte[(int)fileStream.getLength()];
            for (int i = 0; i < this.__data.Length; )
            {
                // Reads at most 8192 bytes per call and advances by the count actually read until
                // the buffer is full.
                i += fileStream.read(this.__data, i, MathAssistant.min((this.__data.Length - i), 8192));
            }

            fileStream.close();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void parseFile()
        {
            this.__file = new File(this.__data);
            this.__segment = this.__file.getSegment();
            if (this.__segment == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Matroska file has no segment."));
            }

            this.__segmentInfo = this.__segment.getSegmentInfo();
            if (this.__segmentInfo == null)
            {
                // Without segment info the Matroska default scale applies.
                this.__timecodeScale = SegmentInfo.getDefaultTimecodeScale();
            }
            else
            {
                this.__timecodeScale = this.__segmentInfo.getTimecodeScale();
            }

            this.__tracks = this.__segment.getTracks();
            if (this.__tracks == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Matroska file has no tracks."));
            }

            // All three checks run in the constructor, so a source is never built from a file
            // missing a segment, tracks or clusters.
            this.__clusters = this.__segment.getClusters();
            if (this.__clusters == null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Matroska file has no clusters."));
            }
        }

        public virtual void addOnEnded(valmebex.mitavik.IAction0 value)
        {
            if (value != null)
            {
                // The invoker is created lazily on the first handler; null values are ignored and
                // a repeated handler is added again.
                if (this._onEnded == null)
                {
                    this._onEnded = new OnEndedInvoker(this);
                }

                this.__onEnded.add(value);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Future doStart()
        {
            var promise = new valmebex.mitavik.Promise();
            try
            {
                // Cleared so a previous start's choice does not carry over.
                this.__trackEntry = null;

                var input = this.getInput();
                var trackEntries = getTrackEntries(this.__tracks);
                if (trackEntries.Length == 0)
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Matroska file has no matching video tracks."));
                }

                if (input != null)
                {
                    // Input IDs are track UIDs as decimal strings, as produced by getInputs; no
                    // break, so the last match wins.
                    foreach (var trackEntry2 in trackEntries)
                    {
                        if (java.lang.Long.toString(trackEntry2.getTrackUid()).Equals(input.getId()))
                        {
                            this.__trackEntry = trackEntry2;
                        }
                    }
                }

                if (this.__trackEntry == null)
                {
                    // Falls back to the first video track when no input is set or none matches.
                    this.__trackEntry = trackEntries[0];
                }
                this.__trackNumber = this.__trackEntry.getTrackNumber();

                var codecId = this.__trackEntry.getCodecId();
                if (codecId == null)
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Matroska video track has no codec ID."));
                }

                if (codecId.Equals(TrackEntry.getVp8CodecId()))
                {
                    this.__decoder = this.createVp8Decoder();
                }
                else if (codecId.Equals(TrackEntry.getVp9CodecId()))
                {
                    this.__decoder = this.createVp9Decoder();
                }
                else if (codecId.Equals(TrackEntry.getH264CodecId()))
                {
                    this.__decoder = this.createH264Decoder();
                }
                else
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception(string.Format("Matroska video track has unrecognized codec ({0}).", codecId)));
                }

                // Decoded frames reach raiseFrame through this handler.
                var handler = new RaiseFrameHandler(this);

                this.__decoder.addOnRaiseFrame(handler);

                // The flags are set and published before the thread starts so captureLoop sees
                // itself active from its first check.
                this.__threadActive = true;
                this.__threadExited = false;
                System.Threading.Thread.MemoryBarrier();

                this.__thread = new valmebex.mitavik.ManagedThread(new CaptureLoopAction(this));

                this.__thread.start();

                promise.resolve(null);
            }
            catch (global::System.Exception e)
            {
                // Failures that map to a Java exception reject the promise; anything else is
                // rethrown.
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                promise.reject(ex);
            }

            return promise;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Future doStop()
        {
            var promise = new valmebex.mitavik.Promise();
            try
            {
                this.__threadActive = false;
                System.Threading.Thread.MemoryBarrier();

                // Polls every 10 ms until captureLoop's finally block reports the thread has
                // exited.
                while (!this.__threadExited)
                {
                    valmebex.mitavik.ManagedThread.sleep(10);
                }

                promise.resolve(null);
            }
            catch (global::System.Exception e)
            {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                promise.reject(ex);
            }

            return promise;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override valmebex.mitavik.Future getInputs()
        {
            var promise = new valmebex.mitavik.Promise();
            try
            {
                java.util.ArrayList videoTracks = new java.util.ArrayList();
                foreach (var videoTrackEntry in getTrackEntries(this.__tracks))
                {
                    // The ID is the track UID in decimal, the form doStart matches against.
                    videoTracks.add(new valmebex.mitavik.SourceInput(java.lang.Long.toString(videoTrackEntry.getTrackUid()), videoTrackEntry.getName()));
                }

                promise.resolve((valmebex.mitavik.SourceInput[])videoTracks.toArray(new valmebex.mitavik.SourceInput[0]));
            }
            catch (global::System.Exception e)
            {
                java.lang.Exception ex = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(e, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (ex == null)
                {
                    throw;
                }
                promise.reject(ex);
            }

            return promise;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string getLabel()
        {
            return string.Format("Matroska Video Source");
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void removeOnEnded(valmebex.mitavik.IAction0 value)
        {
            if (value is valmebex.mitavik.IActionDelegate0)
            {
                // An action delegate may be a different instance from the one stored, so the
                // stored one is looked up by ID and removed instead.
                var result = valmebex.mitavik.Global.findIActionDelegate0WithId(this.__onEnded, ((valmebex.mitavik.IActionDelegate0)value).getId());
                if (result != null)
                {
                    value = result;
                }
            }

            this.__onEnded.remove(value);

            // Dropping the invoker when no handlers remain lets captureLoop skip the call.
            if (this.__onEnded.size() == 0)
            {
                this._onEnded = null;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VideoSource(string path)
            : base(valmebex.mitavik.VideoFormat.getI420())
        {
            this.__onEnded = new java.util.ArrayList();
            this._onEnded = null;

            this.__threadActive = false;
            this.__threadExited = false;
            System.Threading.Thread.MemoryBarrier();

            // -1 marks no frame emitted yet, which makes the first pass start at timestamp 0.
            this.__lastTimestamp = -1;
            this.__lastTimestampChange = -1;

            this.setPath(path);
            // Must come before parseFile, which builds the file from __data.
            this.readFile();
            this.parseFile();
        }

        internal class OnEndedInvoker : valmebex.mitavik.IAction0
        {
            private readonly VideoSource _source;

            internal OnEndedInvoker(VideoSource source)
            {
                this._source = source;
            }

            public virtual void invoke()
            {
                // Iterates over a copy so handlers can add or remove handlers while it runs.
                java.util.Iterator iterator = new java.util.ArrayList(this._source.__onEnded).iterator();
                while (iterator.hasNext())
                {
                    var handler = (valmebex.mitavik.IAction0)iterator.next();
                    handler.invoke();
                }
            }
        }

        internal class RaiseFrameHandler : valmebex.mitavik.IAction1
        {
            private readonly VideoSource _source;

            internal RaiseFrameHandler(VideoSource source)
            {
                this._source = source;
            }

            public virtual void invoke(valmebex.mitavik.VideoFrame frame)
            {
                // Converts only when the decoder's output differs from the source's output format,
                // appending the converted buffer so it becomes the last one.
                if (!((valmebex.mitavik.VideoFormat)((valmebex.mitavik.VideoBuffer)frame.getLastBuffer()).getFormat()).isEquivalent(this._source.getOutputFormat()))
                {
                    frame.addBuffer(((valmebex.mitavik.VideoBuffer)frame.getLastBuffer()).convert((valmebex.mitavik.VideoFormat)this._source.getOutputFormat()));
                }

                this._source.raiseFrame(frame);
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.VideoFrame)obj);
            }
        }

        internal class CaptureLoopAction : valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            private readonly VideoSource _source;

            internal CaptureLoopAction(VideoSource source)
            {
                this._source = source;
            }

            public virtual void invoke(valmebex.mitavik.ManagedThread thread)
            {
                this._source.captureLoop(thread);
            }

            public virtual string getId()
            {
                // Fixed identifier returned for this action.
                return "fm.mitavik.matroska.VideoSource.captureLoop";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.ManagedThread)obj);
            }
        }
    }
}
