/*
 * Plays one audio track of a Matroska file as a timed live source. The constructor reads the whole
 * file into memory and parses its segment, tracks and clusters. doStart picks an audio track,
 * builds a decoder from its codec ID and codec-private data, and starts a thread running
 * captureLoop. That loop feeds each block of the chosen track to the decoder at the block's own
 * media time, and repeats the file until doStop clears __threadActive. Decoded frames leave
 * through the listener classes in AudioSourceActions, and the ended listeners run after each pass.
 */
#pragma warning disable 109
namespace valmebex.mitavik.matroska{
	public abstract partial class AudioSource : valmebex.mitavik.AudioSource{
		internal File __file;
		/// <summary>
		/// Timestamp of the last frame sent to the decoder, in clock-rate units, and the step
		/// between the last two frames. Both start at -1, meaning no frame yet, and captureLoop
		/// adds them together to start the next pass right after the last frame.
		/// </summary>
		internal long __lastTimestamp;
		internal long __lastTimestampChange;
		internal java.util.ArrayList __onEnded;
		internal ManagedThread __thread;
		internal bool __threadActive;
		internal bool __threadExited;
		/// <summary>
		/// Non-null only while at least one ended listener is registered; captureLoop skips the
		/// call when it is null.
		/// </summary>
		internal AudioSourceEndedInvoker _onEnded;
		internal string _path;
		internal byte[] __data;
		internal Segment __segment;
		internal SegmentInfo __segmentInfo;
		internal long __timecodeScale;
		internal Track[] __tracks;
		internal Cluster[] __clusters;
		internal TrackEntry __trackEntry;
		internal long __trackNumber;
		internal int __clockRate;
		internal int __channelCount;
		internal valmebex.mitavik.AudioDecoder __decoder;
		internal SoundConverter __soundConverter;
		/// <summary>
		/// Offset added to every output timestamp in the current pass. captureLoop sets it once per
		/// pass, so timestamps keep rising across repeats of the file.
		/// </summary>
		internal long ___baseTimestamp;

		protected internal abstract valmebex.mitavik.AudioDecoder createOpusDecoder(AudioConfig config);

		internal static java.util.List getOnEndedListeners(AudioSource source)
		{
			return source.__onEnded;
		}
		internal static SoundConverter getSoundConverter(AudioSource source)
		{
			return source.__soundConverter;
		}
		internal static SoundConverter setSoundConverter(AudioSource source, SoundConverter value)
		{
			source.__soundConverter = value;
			return value;
		}
		internal static void raiseConvertedFrame(AudioSource source, AudioFrame frame)
		{
			source.raiseFrame(frame);
		}
		internal static void raiseDecodedFrame(AudioSource source, AudioFrame frame)
		{
			source.raiseFrame(frame);
		}
		internal static void runCaptureLoop(AudioSource source, ManagedThread thread)
		{
			source.captureLoop(thread);
		}
		/// <summary>
		/// Each iteration of the outer loop is one full pass over the file. The stopwatch restarts
		/// for each pass because processBlock compares block times, which start again at the first
		/// cluster, with the time elapsed in the current pass.
		/// </summary>
		private void captureLoop(ManagedThread thread)
		{
			while(__threadActive)
			{
				ManagedStopwatch stopwatch = new ManagedStopwatch();
				stopwatch.start();
				// On the first pass both values are still -1, so timestamps start at 0. On later
				// passes, a last frame at 96000 with a step of 960 gives a base of 96960.
				if(__lastTimestamp == (long) - 1 || __lastTimestampChange == (long) - 1)
					___baseTimestamp = (long) 0;
				else
					___baseTimestamp = __lastTimestamp + __lastTimestampChange;
				{
					Cluster[] _g33 = __clusters;
					int _g1 = 0;
					int _g2 = _g33.Length;
					while (_g1 < _g2)
					{
						Cluster cluster = _g33[_g1];
						++_g1;
						// A cluster holding SimpleBlocks has its BlockGroups ignored; BlockGroups
						// are read only when the cluster has no SimpleBlocks.
						if(cluster.getSimpleBlocks() != null)
						{
							{
								SimpleBlock[] _g35 = cluster.getSimpleBlocks();
								int _g34 = 0;
								int _g36 = _g35.Length;
								while (_g34 < _g36)
								{
									SimpleBlock block = _g35[_g34];
									++_g34;
									// Checked before each block so doStop halts output mid-pass;
									// the loops still run to their end without processing
									// anything.
									if(__threadActive)
										processBlock(block, cluster.getTimecode(), stopwatch.getElapsedTicks());
								}
							}
						}
						else if(cluster.getBlockGroups() != null)
						{
							{
								BlockGroup[] _g37 = cluster.getBlockGroups();
								int _g36 = 0;
								int _g38 = _g37.Length;
								while (_g36 < _g38)
								{
									BlockGroup group = _g37[_g36];
									++_g36;
									if(__threadActive)
										processBlock(group.getBlock(), cluster.getTimecode(), stopwatch.getElapsedTicks());
								}
							}
						}
					}
				}stopwatch.stop();
				{
					// Read once into a local, then null-checked and called. The ended listeners
					// fire after every pass, including a pass cut short by doStop, before the loop
					// checks __threadActive again.
					IAction0 _onEnded_ = this._onEnded;
					if(_onEnded_ != null)
					{
						_onEnded_.invoke();
					}
				}
			}
			// doStop spins until this flag is set, so setting it must be the thread's last step;
			// the barrier makes the write visible to the stopping thread.
			__threadExited = true;
			System.Threading.Thread.MemoryBarrier();
		}
		/// <summary>
		/// Null is ignored. The first listener creates the shared invoker; a duplicate is added
		/// again and runs once per entry.
		/// </summary>
		public virtual void addOnEnded(IAction0 value)
		{
			if(value != null)
			{
				if(_onEnded == null)
				{
					_onEnded = new AudioSourceEndedInvoker(this);
				}
				__onEnded.add(value);
			}
		}
		/// <summary>
		/// Output format is fixed at 48000 Hz stereo PCM. The constructor reads and parses the
		/// whole file, so a missing file or a malformed structure throws here rather than in
		/// doStart.
		/// </summary>
		public AudioSource(string path):base((AudioFormat) new valmebex.mitavik.pcm.Format((int) 48000, (int) 2))
		{
			__onEnded = new java.util.ArrayList();
			_onEnded = null;
			__threadActive = false;
			__threadExited = false;
			System.Threading.Thread.MemoryBarrier();
			__lastTimestamp = -1L;
			__lastTimestampChange = -1L;
			setPath(path);
			readFile();
			parseFile();
		}
		private void setPath(string value)
		{
			this._path = value;
		}
		/// <summary>
		/// Failures caught here reject the returned promise instead of propagating. On success, the
		/// decoder is wired to the frame listener and the capture thread is running before the
		/// promise resolves.
		/// </summary>
		protected internal override Future doStart()
		{
			Promise promise = new Promise();
			try
			{
				IAction1 _decoderFrame = null;
				__trackEntry = (TrackEntry) null;
				// Set the active track based on the input parameter.
				SourceInput input = (SourceInput) getInput();
				TrackEntry[] audioTracks = AudioSource.getTrackEntries(__tracks);
				if(((object[]) audioTracks).Length == (int) 0)
				{
					java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska file has no matching audio tracks.");
					throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
				}
				// The input's id is matched against the decimal string of each track UID, the same
				// form getInputs hands out. If several tracks match, the last one wins.
				if(input != null)
				{
					{
						TrackEntry[] _g23 = audioTracks;
						int _g26 = 0;
						int _g24 = _g23.Length;
						while (_g26 < _g24)
						{
							TrackEntry audioTrack = _g23[_g26];
							++_g26;
							if(Global.equals(java.lang.Long.toString(audioTrack.getTrackUid()), input.getId()))
							{
								__trackEntry = audioTrack;
							}
						}
					}
				}
				// Use the first track if no active track was determined.
				if(__trackEntry == null)
					__trackEntry = audioTracks[0];
				__trackNumber = __trackEntry.getTrackNumber();
				// Determine the codec of the active track.
				string codecId = __trackEntry.getCodecId();
				if(codecId == null)
				{
					java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska audio track has no codec ID.");
					throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
				}
				// Read clock rate and channel count.
				__clockRate = (int) valmebex.mitavik.matroska.Audio.getDefaultSamplingFrequency();
				__channelCount = (int) valmebex.mitavik.matroska.Audio.getDefaultChannels();
				valmebex.mitavik.matroska.Audio audio = (valmebex.mitavik.matroska.Audio) __trackEntry.getAudio();
				if(audio != null)
				{
					__clockRate = (int) audio.getSamplingFrequency();
					__channelCount = (int) audio.getChannels();
				}
				// Create the appropriate decoder.
				if(Global.equals(codecId, TrackEntry.getOpusCodecId()))
				{
					// Retrieve the codec private data in the track entry element.
					byte[] codecPrivate = __trackEntry.getCodecPrivate();
					if(codecPrivate == null)
					{
						java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska audio track has no codec-private data.");
						throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
					}
					// Offsets follow the Opus ID header: byte 8 is the version, byte 9 the channel
					// count and bytes 12 to 15 the input sample rate. Each field is read only when
					// the buffer is long enough; otherwise the earlier value stays.
					if(((byte[]) codecPrivate).Length >= 9)
					{
						int version = (sbyte) codecPrivate[8];
						// Header version 1.
						if(version == 1)
						{
							if(((byte[]) codecPrivate).Length >= 10)
							{
								__channelCount = (sbyte) codecPrivate[9];
							}
							if(((byte[]) codecPrivate).Length >= 16)
							{
								__clockRate = (int) Binary.fromBytes32((byte[]) codecPrivate, (int) 12, (bool) true);
							}
						}
					}
					__decoder = this.createOpusDecoder(new AudioConfig(__clockRate, __channelCount));
				}
				else if(Global.equals(codecId, TrackEntry.getPcmCodecId()))
				{
					// Retrieve the codec private data in the track entry element.
					byte[] codecPrivate = __trackEntry.getCodecPrivate();
					if(codecPrivate == null)
					{
						java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska audio track has no codec-private data.");
						throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
					}
					// An old, legacy WAVEFORMATEX structure serialized via OBS is used here.
					//
					// WORD  wFormatTag;      // 2 bytes: 6 == PCMA (A-law), 7 == PCMU (mu-law) (https://msdn.microsoft.com/en-us/library/windows/desktop/ee415783(v=vs.85).aspx)
					// WORD  nChannels;       // 2 bytes: 1 == mono
					// DWORD nSamplesPerSec;  // 4 bytes: 8000 == 8 khz
					// DWORD nAvgBytesPerSec; // 4 bytes: 8000 == 8 kb/s
					// WORD  nBlockAlign;     // 2 bytes: 1
					// WORD  wBitsPerSample;  // 2 bytes: 8
					// WORD  cbSize;          // 2 bytes: 0
					//
					// For an example of an up-to-date, modern, WAVEFORMATEX being parsed, please
					// see: https://goo.gl/9WBnGG.
					if(((byte[]) codecPrivate).Length >= 4)
					{
						// nChannels sits at offset 2; nSamplesPerSec at offset 4 is read here as a
						// 16-bit value.
						__channelCount = Binary.fromBytes16((byte[]) codecPrivate, (int) 2, (bool) true);
					}
					if(((byte[]) codecPrivate).Length >= 8)
					{
						__clockRate = Binary.fromBytes16((byte[]) codecPrivate, (int) 4, (bool) true);
					}
					// This length check for the format tag comes after the optional reads, so a
					// buffer of 0 or 1 bytes still reaches this error.
					if(((byte[]) codecPrivate).Length < 2)
					{
						java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska audio track has unrecognized PCM codec.");
						throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
					}
					// Only the two G.711 tags are accepted; any other format tag is rejected.
					int formatTag = Binary.fromBytes16((byte[]) codecPrivate, (int) 0, (bool) true);
					if(formatTag == TrackEntry.getPcmuFormatTag())
					{
						__decoder = this.createPcmuDecoder(new AudioConfig(__clockRate, __channelCount));
					}
					else if(formatTag == TrackEntry.getPcmaFormatTag())
					{
						__decoder = this.createPcmaDecoder(new AudioConfig(__clockRate, __channelCount));
					}
					else
					{
						java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska audio track has unrecognized PCM codec.");
						throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
					}
				}
				else
				{
					java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception(StringExtensions.format("Matroska audio track has unrecognized codec ({0}).", (object) codecId));
					throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
				}
				// Convert the PCM samples output by the decoder appropriately (if
				// necessary).
				_decoderFrame = (IAction1) new AudioSourceDecoderFrameListener(this);
				__decoder.addOnRaiseFrame(_decoderFrame);
				// The flags are set and published before the thread starts; otherwise captureLoop
				// could see __threadActive still false and exit at once.
				__threadActive = true;
				__threadExited = false;
				System.Threading.Thread.MemoryBarrier();
				__thread = new ManagedThread((IActionDelegate1) new AudioSourceCaptureLoop(this));
				__thread.start();
				promise.resolve((java.lang.Object) null);
			}
			catch(java.lang.Exception t)
			{
				promise.reject(t);
			}
			return (Future) promise;
		}
		/// <summary>
		/// Blocks the caller, polling every 10 ms, until captureLoop has exited. The wait can last
		/// as long as the sleep in processBlock before the next block.
		/// </summary>
		protected internal override Future doStop()
		{
			Promise promise = new Promise();
			try
			{
				__threadActive = false;
				System.Threading.Thread.MemoryBarrier();
				while(__threadExited == false)
				{
					ManagedThread.sleep((int) 10);
				}
				promise.resolve((java.lang.Object) null);
			}
			catch(java.lang.Exception t)
			{
				promise.reject(t);
			}
			return (Future) promise;
		}
		public virtual string getPath()
		{
			return (string) this._path;
		}
		/// <summary>
		/// Returns one input per audio track. The id is the track UID as a decimal string, which
		/// doStart later matches, and the label is the track name.
		/// </summary>
		public override Future getInputs()
		{
			Promise promise = new Promise();
			try
			{
				java.util.ArrayList inputs = new java.util.ArrayList();
				TrackEntry[] audioTracks = AudioSource.getTrackEntries(__tracks);
				{
					TrackEntry[] _g25 = audioTracks;
					int _g27 = 0;
					int _g26 = _g25.Length;
					while (_g27 < _g26)
					{
						TrackEntry audioTrack = _g25[_g27];
						++_g27;
						inputs.add((object) new SourceInput(java.lang.Long.toString(audioTrack.getTrackUid()), audioTrack.getName()));
					}
				}promise.resolve((object[]) inputs.toArray((object[]) new SourceInput[0]));
			}
			catch(java.lang.Exception t)
			{
				promise.reject(t);
			}
			return (Future) promise;
		}
		public override string getLabel()
		{
			return (string) StringExtensions.format("Matroska Audio Source", new object[0]);
		}
		/// <summary>
		/// Delegate listeners are matched by id, so an equivalent delegate instance removes the
		/// registered one. When the list becomes empty, the invoker is dropped so captureLoop stops
		/// calling it.
		/// </summary>
		public virtual void removeOnEnded(IAction0 value)
		{
			if(value is IActionDelegate0)
			{
				IAction0 foundListener = (IAction0) Global.findIActionDelegate0WithId(__onEnded, ((IActionDelegate0) value).getId());
				if(foundListener != null)
				{
					value = foundListener;
				}
			}
			__onEnded.remove((object) value);
			if(__onEnded.size() == 0)
			{
				_onEnded = null;
			}
		}
		/// <summary>
		/// Loads the whole file into __data, reading at most 8192 bytes per call until the array is
		/// full; the stream length is cast to int.
		/// </summary>
		private void readFile()
		{
			FileStream inputStream = new FileStream(this.getPath());
			inputStream.open(FileStreamAccess.Read);
			__data = new byte[(int) inputStream.getLength()];
			int readIndex = 0;
			while(readIndex < ((byte[]) __data).Length)
			{
				readIndex += inputStream.read((byte[]) __data, (int) readIndex, (int) MathAssistant.min((int) (((byte[]) __data).Length - readIndex), (int) 8192));
			}
			inputStream.close();
		}
		/// <summary>
		/// A missing segment, track list or cluster list throws; a missing SegmentInfo only falls
		/// back to the default timecode scale.
		/// </summary>
		private void parseFile()
		{
			__file = new File(this.__data);
			__segment = __file.getSegment();
			if(__segment == null)
			{
				java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska file has no segment.");
				throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
			}
			__segmentInfo = __segment.getSegmentInfo();
			if(__segmentInfo == null)
			{
				__timecodeScale = valmebex.mitavik.matroska.SegmentInfo.getDefaultTimecodeScale();
			}
			else
			{
				__timecodeScale = __segmentInfo.getTimecodeScale();
			}
			__tracks = __segment.getTracks();
			if(__tracks == null)
			{
				java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska file has no tracks.");
				throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
			}
			__clusters = __segment.getClusters();
			if(__clusters == null)
			{
				java.lang.Throwable t = (java.lang.Throwable) new java.lang.Exception("Matroska file has no clusters.");
				throw (java.lang.Throwable) new java.lang.RuntimeException((System.Exception) t);
			}
		}
		/// <summary>
		/// Blocks of other tracks are skipped. A block's time is the cluster timecode plus its
		/// relative timecode, times the timecode scale. With the scale in nanoseconds, as Matroska
		/// defines it, dividing by 100 gives 100-nanosecond ticks: (1000 + 20) * 1000000 / 100 =
		/// 10200000.
		/// </summary>
		private void processBlock(Block block, long clusterTimecode, long elapsedTicks)
		{
			if(block.getTrackNumber() == __trackNumber)
			{
				long variedTimestamp = (clusterTimecode + block.getTimecode()) * __timecodeScale;
				long timestamp = (variedTimestamp) / (long) 100;
				// Sleeps until the block's time within this pass; if the pass is running behind,
				// the block is sent at once.
				if(timestamp > elapsedTicks)
				{
					long sleepTicks = timestamp - elapsedTicks;
					long sleepMilliseconds = sleepTicks / Constants.getTicksPerMillisecond();
					ManagedThread.sleep((int) sleepMilliseconds);
				}
				// Rechecked because doStop may have cleared the flag during the sleep.
				if(__threadActive)
				{
					long baseTimestamp = ___baseTimestamp;
					// Ticks become clock-rate units, and then the pass base is added. If ticks per
					// second is 10000000, then 10200000 ticks at 48000 Hz give 48960.
					long variedOutputTimestamp = __clockRate * timestamp;
					long outputTimestamp = variedOutputTimestamp / Constants.getTicksPerSecond();
					long finalTimestamp = baseTimestamp + outputTimestamp;
					AudioFrame frame = new AudioFrame((int) - 1, (AudioBuffer) new valmebex.mitavik.AudioBuffer(valmebex.mitavik.DataBuffer.wrap((byte[]) block.getData()), (AudioFormat) (object) __decoder.getInputFormat()));
					frame.setTimestamp(finalTimestamp);
					__decoder.processFrame(frame);
					// The step is measured only from the second frame on. After a single-frame
					// pass it stays -1, and the next pass starts again at 0.
					if(__lastTimestamp != (long) - 1)
					{
						__lastTimestampChange = (int) (finalTimestamp - __lastTimestamp);
					}
					__lastTimestamp = finalTimestamp;
				}
			}
		}
		/// <summary>
		/// Flattens the TrackEntries of every Track element, skipping Tracks without entries, and
		/// keeps only audio-type entries in file order; the result may be empty.
		/// </summary>
		private static TrackEntry[] getTrackEntries(Track[] tracks)
		{
			java.util.ArrayList trackEntriesList = new java.util.ArrayList();
			TrackEntry[] trackEntries;
			{
				Track[] _g28 = tracks;
				int _g1 = 0;
				int _g9 = _g28.Length;
					while (_g1 < _g9)
				{
					Track track = _g28[_g1];
					++_g1;
					trackEntries = track.getTrackEntries();
					if(trackEntries != null)
					{
						{
							TrackEntry[] _g29 = trackEntries;
							int _g2 = 0;
							int _g10 = _g29.Length;
							while (_g2 < _g10)
							{
								TrackEntry trackEntry = _g29[_g2];
								++_g2;
								if(trackEntry.getTrackType() == valmebex.mitavik.matroska.TrackType.getAudio())
								{
									trackEntriesList.add((object) trackEntry);
								}
							}
						}
					}
				}
			}return (TrackEntry[]) trackEntriesList.toArray((object[]) new TrackEntry[0]);
		}
		/// <summary>
		/// Default PCMA and PCMU decoders; subclasses may override them.
		/// </summary>
		protected internal virtual valmebex.mitavik.AudioDecoder createPcmaDecoder(AudioConfig config)
		{
			return (valmebex.mitavik.AudioDecoder) new valmebex.mitavik.pcma.Decoder(config);
		}
		protected internal virtual valmebex.mitavik.AudioDecoder createPcmuDecoder(AudioConfig config)
		{
			return (valmebex.mitavik.AudioDecoder) new valmebex.mitavik.pcmu.Decoder(config);
		}
		#pragma warning restore 109
	}
}
