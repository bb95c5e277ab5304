/*
 * Drives a timed callback from a background thread, passing a byte count and the milliseconds it
 * covers. Bytes are computed as clock rate times channel count times two bytes per channel, scaled
 * by time, then rounded up to a multiple of the block align. start spawns a ManagedThread whose
 * delegate runs innerLoop, and stop clears the running flag and drops the thread reference, both
 * of which the loop checks on each pass. With a strict duration set, callbacks come only in whole
 * fixed periods; otherwise each one reports all time elapsed since the last.
 */
namespace valmebex.mitavik
{
	public class AudioClock : java.lang.Object
	{
		private IAction2 __raiseCallback;
		private ManagedThread __thread;
		private int _blockAlign;
		private int _channelCount;
		private int _clockRate;
		private bool _running;
		private int _strictDuration;

		private void innerLoop(ManagedThread thread)
		{
			// Strict mode is decided once per start, while the period itself is reread on each
			// pass.
			bool useStrictDuration = getStrictDuration() > 0;

			var stopwatch = new ManagedStopwatch();
			long totalElapsed = 0;

			stopwatch.start();
			// A loop left behind by stop exits here because __thread no longer refers to its
			// thread.
			while (getRunning() && __thread == thread)
			{
				int elapsed = (int)(stopwatch.getElapsedMilliseconds() - totalElapsed);
				// After more than 10 seconds of unreported time, the loop resets instead of firing
				// a burst of catch-up callbacks.
				if (elapsed > 10000)
				{
					totalElapsed = 0;
					stopwatch.restart();
				}
				else
				{
					if (elapsed > 0)
					{
						if (useStrictDuration && elapsed >= getStrictDuration())
						{
							// Only whole periods are raised, and the remainder carries over: with
							// 45 ms elapsed and a 20 ms period, two callbacks fire, totalElapsed
							// grows by 40, and 5 ms remain for the next pass.
							int times = elapsed / getStrictDuration();

							// Adding blockAlign minus 1 before dividing rounds up: at 48000 Hz, 2
							// channels, 20 ms and block align 4, this gives 3840 plus 3, which
							// divides to 960 blocks, or 3840 bytes.
							var desiredByteCount = getClockRate() * getChannelCount() * 2 * getStrictDuration() / 1000 + getBlockAlign() - 1;
							var blockAlignMultiple = desiredByteCount / getBlockAlign();
							var byteCount = blockAlignMultiple * getBlockAlign();

							for (int i = 0; i < times; i++)
							{
								__raiseCallback.invoke(java.lang.Integer.valueOf(byteCount), java.lang.Integer.valueOf(getStrictDuration()));

								// Clock may be off, so add raised clock.
								totalElapsed += getStrictDuration();
							}
						}
						else if (!useStrictDuration)
						{
							var desiredByteCount = getClockRate() * getChannelCount() * 2 * elapsed / 1000 + getBlockAlign() - 1;
							var blockAlignMultiple = desiredByteCount / getBlockAlign();
							var byteCount = blockAlignMultiple * getBlockAlign();

							__raiseCallback.invoke(java.lang.Integer.valueOf(byteCount), java.lang.Integer.valueOf(elapsed));

							// Clock may be off, so add raised clock.
							totalElapsed += elapsed;
						}

						ManagedThread.sleep(useStrictDuration ? getStrictDuration() : 20);
					}
				}
			}
		}

		private void setClockRate(int value)
		{
			_clockRate = value;
		}

		private void setChannelCount(int value)
		{
			_channelCount = value;
		}

		private void setBlockAlign(int value)
		{
			_blockAlign = value;
		}

		public virtual void setStrictDuration(int value)
		{
			_strictDuration = value;
		}

		public AudioClock(int clockRate, int channelCount, int blockAlign, IAction2 raiseCallback)
		{
			this.setClockRate(clockRate);
			this.setChannelCount(channelCount);
			this.setBlockAlign(blockAlign);
			this.setStrictDuration(0);

			this.__raiseCallback = raiseCallback;
		}

		public virtual int getStrictDuration()
		{
			return _strictDuration;
		}

		public virtual bool getRunning()
		{
			return _running;
		}

		public virtual int getClockRate()
		{
			return _clockRate;
		}

		public virtual int getChannelCount()
		{
			return _channelCount;
		}

		public virtual int getBlockAlign()
		{
			return _blockAlign;
		}

		private void setRunning(bool value)
		{
			var runningValue = (value)? 1 : 0;
			_running = (runningValue != 0);
		}

		/// <summary>
		/// The default block align assumes two bytes per channel per frame.
		/// </summary>
		public AudioClock(int clockRate, int channelCount, IAction2 raiseCallback)
			: this(clockRate, channelCount, channelCount * 2, raiseCallback)
		{
		}

		public virtual void start()
		{
			if (getRunning())
			{
				var ex = new java.lang.Exception("Already running.");
				throw new java.lang.RuntimeException(ex);
			}

			this.setRunning(true);
			this.__thread = new ManagedThread(new AudioClock.InnerLoopDelegate(this));
			__thread.start();
		}

		/// <summary>
		/// stop does not wait for the thread; the loop ends at its next check.
		/// </summary>
		public virtual void stop()
		{
			this.setRunning(false);
			__thread = null;
		}

		internal class InnerLoopDelegate : java.lang.Object, IActionDelegate1, IAction1
		{
			internal AudioClock _clock;

			internal InnerLoopDelegate(AudioClock clock)
			{
				_clock = clock;
			}

			public virtual void invoke(ManagedThread thread)
			{
				_clock.innerLoop(thread);
			}

			public virtual string getId()
			{
				return "fm.mitavik.AudioClock.innerLoop";
			}

			public virtual void invoke(object obj)
			{
				invoke((ManagedThread)obj);
			}
		}
	}
}
