/*
 * Routes video frames through a VideoSynchronizeQueue instead of raising them directly. The pipe's
 * input and output formats are two separate clones of the given format. The queue emits frames
 * back through RaiseFrameAction, which calls the pipe's raiseFrame, so when and in what order
 * frames leave is decided by the queue. The master, slave, delay, data-limit and count members all
 * read or write the queue's state, and destroying the pipe destroys the queue.
 */
using System;
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.ISynchronizer" })]
	public partial class VideoSynchronizer : VideoPipe, ISynchronizer
	{
		// Owned by this pipe: created in the constructor and destroyed in doDestroy.
		internal VideoSynchronizeQueue __queue;

		// Cloning twice gives the input and output sides distinct format objects. A null format
		// throws at the first clone, before the queue exists. The queue's static setup is run
		// before the queue is constructed.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 66, 117, 247, 72 })]
		public VideoSynchronizer(VideoFormat format) : base(format.clone(), format.clone()) {
			VideoSynchronizeQueue.initializeStatic();
			this.__queue = new VideoSynchronizeQueue(new VideoSynchronizer.RaiseFrameAction(this));
		}

		// Hands the whole frame to the queue, which raises it later through RaiseFrameAction
		// rather than in this call.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 98, 111 })]
		protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer) {
			this.__queue.processFrame(frame);
		}

		// Tears down the queue when the pipe is destroyed.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 130, 110 })]
		protected internal override void doDestroy() {
			this.__queue.destroy();
		}

		[global::IKVM.Attributes.LineNumberTable(38)]
		public override string getLabel() {
			return "Video Synchronizer";
		}

		// The read accessors below return the queue's current values unchanged.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(47)]
		public virtual bool getMaster() {
			return this.__queue.getMaster();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(56)]
		public virtual long getMasterSystemTimestamp() {
			return this.__queue.getMasterSystemTimestamp();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(65)]
		public virtual long getMaxData() {
			return this.__queue.getMaxData();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(74)]
		public virtual int getMaxDelay() {
			return this.__queue.getMaxDelay();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(83)]
		public virtual int getQueueCount() {
			return this.__queue.getCount();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(92)]
		public virtual ISynchronizer[] getSlaves() {
			return this.__queue.getSlaves();
		}

		// The setters pass the value straight to the queue, which applies its own handling.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 117, 98, 111 })]
		public virtual void setMasterSystemTimestamp(long value) {
			this.__queue.setMasterSystemTimestamp(value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 115, 130, 111 })]
		public virtual void setMaxData(long value) {
			this.__queue.setMaxData(value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 113, 162, 111 })]
		public virtual void setMaxDelay(int value) {
			this.__queue.setMaxDelay(value);
		}

		// Registers the given synchronizers with the queue as slaves; getSlaves reads them back
		// from the queue.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 110, 130, 111 })]
		public virtual void synchronize(ISynchronizer[] slaves) {
			this.__queue.synchronize(slaves);
		}

		// Base-typed hook that casts to the video types and forwards to the queue-feeding
		// overload.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::IKVM.Attributes.LineNumberTable(9)]
		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb) {
			this.doProcessFrame((VideoFrame)(object)mf, (VideoBuffer)(object)mb);
		}

		// Callback handed to the queue. It holds the owning synchronizer and turns each frame the
		// queue emits into a raiseFrame call on that pipe.
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
		[global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
		internal class RaiseFrameAction : global::java.lang.Object, IActionDelegate1, IAction1
		{
			private VideoSynchronizer synchronizer;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 130, 111 })]
			public virtual void invoke(VideoFrame frame) {
				this.synchronizer.raiseFrame(frame);
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(141)]
			internal RaiseFrameAction(VideoSynchronizer synchronizer) {
				this.synchronizer = synchronizer;
			}

			// Returns a constant identifier string for this delegate.
			[global::IKVM.Attributes.LineNumberTable(143)]
			public virtual string getId() {
				return "fm.mitavik.MediaPipe<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.VideoPipe,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat>.raiseFrame";
			}

			// Object-typed entry point; a value that is not a VideoFrame throws on the cast.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
			[global::IKVM.Attributes.LineNumberTable(141)]
			public virtual void invoke(object obj) {
				this.invoke((VideoFrame)obj);
			}
		}
	}
}
