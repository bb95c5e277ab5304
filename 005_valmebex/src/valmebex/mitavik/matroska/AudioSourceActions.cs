/*
 * Small listener objects that connect the Matroska AudioSource to its decoder, converter, ended
 * listeners and capture thread, each holding only a reference back to the source. Decoded frames
 * go from the decoder listener either straight to the source or through a lazily created
 * SoundConverter, whose output listener raises them.
 */
#pragma warning disable 109
using System;
namespace valmebex.mitavik.matroska{
	/*package*/ class AudioSourceDecoderFrameListener : java.lang.Object, IAction1{
		internal AudioSource _source;

		#region Constructors

		/*package*/ internal AudioSourceDecoderFrameListener(AudioSource source)
		{
			_source = source;
		}

		#endregion
		#region Methods

		public virtual void invoke(AudioFrame frame)
		{
			// The converter is created once, on the first frame whose format differs from the
			// output format. From then on every frame goes through it, even frames already in the
			// output format.
			if(!((AudioFormat) (object) ((AudioBuffer) frame.getLastBuffer()).getFormat()).isEquivalent(_source.getOutputFormat()) && AudioSource.getSoundConverter(_source) == null)
			{
				AudioSource.setSoundConverter(_source, new SoundConverter(((AudioFormat) (object) _source.getOutputFormat()).getConfig()));
				AudioSourceConvertedFrameListener convertedFrameListener = new AudioSourceConvertedFrameListener(this);
				AudioSource.getSoundConverter(_source).addOnProcessFrame(convertedFrameListener);
			}
			if(AudioSource.getSoundConverter(_source) == null)
			{
				AudioSource.raiseDecodedFrame(_source, frame);
			}
			else
			{
				AudioSource.getSoundConverter(_source).processFrame(frame);
			}
		}
		public virtual void invoke(object obj)
		{
			invoke((AudioFrame) obj);
		}
		#endregion
	}
	/*package*/ class AudioSourceConvertedFrameListener : java.lang.Object, IAction1{
		private AudioSourceDecoderFrameListener _parent;

		#region Constructors

		/*package*/ internal AudioSourceConvertedFrameListener(AudioSourceDecoderFrameListener parent)
		{
			_parent = parent;
		}

		#endregion
		#region Methods

		public virtual void invoke(AudioFrame convertedFrame)
		{
			AudioSource.raiseConvertedFrame(_parent._source, convertedFrame);
		}
		public virtual void invoke(object obj)
		{
			invoke((AudioFrame) obj);
		}
		#endregion
	}
	/*package*/ class AudioSourceEndedInvoker : java.lang.Object, IAction0{
		private AudioSource _source;

		#region Constructors

		/*package*/ internal AudioSourceEndedInvoker(AudioSource source)
		{
			_source = source;
		}

		#endregion
		#region Methods

		public virtual void invoke()
		{
			// Iterates over a copy of the listener list, so listeners can add or remove ended
			// listeners while they are being invoked.
			java.util.Iterator _i = new java.util.ArrayList((java.util.Collection) AudioSource.getOnEndedListeners(_source)).iterator();
			while(_i.hasNext()) {
				IAction0 listener = (IAction0) _i.next();
				listener.invoke();
			}
		}
		#endregion
	}
	/*package*/ class AudioSourceCaptureLoop : java.lang.Object, IActionDelegate1, IAction1{
		private AudioSource _source;

		#region Constructors

		/*package*/ internal AudioSourceCaptureLoop(AudioSource source)
		{
			_source = source;
		}

		#endregion
		#region Methods

		/// <summary>
		/// Thread entry point: runs the whole capture loop on the given thread until the source
		/// stops it.
		/// </summary>
		public virtual void invoke(ManagedThread thread)
		{
			AudioSource.runCaptureLoop(_source, thread);
		}
		public virtual string getId()
		{
			return (string) "fm.mitavik.matroska.AudioSource.captureLoop";
		}
		public virtual void invoke(object obj)
		{
			invoke((ManagedThread) obj);
		}
		#endregion
	}
}
