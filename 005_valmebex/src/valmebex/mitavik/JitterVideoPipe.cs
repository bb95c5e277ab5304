using System;
using valmebex;
using valmebex.mitavik;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a video pipe that introduces a jitter buffer.
	/// </summary>
	/// <remarks>
	/// <para>
	/// A jitter video pipe pushes incoming frames into a client-side jitter buffer and raises
	/// the frames the buffer releases. The length of the buffer can optionally be specified.
	/// </para>
	/// </remarks>
	[IKVM.Attributes.Signature("Lfm/mitavik/VideoPipe;")]
	public partial class JitterVideoPipe : VideoPipe
	{
		internal JitterBuffer __buffer;


		/// <summary>
		/// Handles frame processing.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 162, 110 })]
		protected virtual internal new void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
		{
			// The frame is not raised here. The buffer holds it and raises it later through the
			// raiser given at construction. inputBuffer is not used.
			__buffer.push(frame);
		}

		/// <summary>
		/// Handles destruction.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(17)]
		protected internal override void doDestroy()
		{
		}

		/// <summary>
		/// Gets the pipe label.
		/// </summary>
		/// <returns>
		/// The pipe label.
		/// </returns>
		[IKVM.Attributes.LineNumberTable(36)]
		public override string getLabel()
		{
			return "Jitter Video Pipe";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="fm.mitavik.JitterVideoPipe"/> class.
		/// </summary>
		/// <param name="format">
		/// The video format to expect.
		/// </param>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 162, 107, 255, 8, 72 })]
		public JitterVideoPipe(VideoFormat format) 
			: base(format, format)
		{
			JitterVideoPipe jitterVideoPipe2 = this;
			JitterBuffer.ensureInitialized();
			// The clock rate comes from the input format, which equals the output format because
			// base receives the same format twice. Without a setLength call the buffer keeps its
			// own default length.
			jitterVideoPipe2.__buffer = new JitterBuffer(((VideoFormat)getInputFormat()).getClockRate(), new JitterVideoPipe.DefaultLengthFrameRaiser(this));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="fm.mitavik.JitterVideoPipe"/> class.
		/// </summary>
		/// <param name="format">
		/// The format of video data being pumped in.
		/// </param>
		/// <param name="length">
		/// The length of the jitter buffer, in milliseconds.
		/// </param>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 126, 130, 107, 255, 3, 72, 104, 104 })]
		public JitterVideoPipe(VideoFormat format, int length) 
			: base(format, format)
		{
			JitterBuffer.ensureInitialized();
			// Same wiring as the single-argument constructor, but with the fixed-length raiser.
			JitterBuffer jitterBuffer = new JitterBuffer(((VideoFormat)getInputFormat()).getClockRate(), new JitterVideoPipe.FixedLengthFrameRaiser(this));
			// length is in milliseconds.
			jitterBuffer.setLength(length);
			// The buffer is stored only after its length is set.
			__buffer = jitterBuffer;
		}

		/// <summary>
		/// Handles pulled data.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 122, 66, 106 })]
		private void onPull(VideoFrame frame)
		{
			raiseFrame(frame);
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), IKVM.Attributes.LineNumberTable(8)]
		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			// Untyped override. The casts throw InvalidCastException if a frame or buffer of
			// another media kind arrives.
			doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
		}

		/// <summary>
		/// Callback the jitter buffer invokes with each frame it releases. It is used by the
		/// constructor that takes no length.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
		[IKVM.Attributes.EnclosingMethod(null, "<init>", "(Lfm.mitavik.VideoFormat;)V")]
		[IKVM.Attributes.Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
		internal class DefaultLengthFrameRaiser : java.lang.Object, IActionDelegate1, IAction1
		{

			private JitterVideoPipe pipe;

			[IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 98, 111 })]
			public virtual void invoke(VideoFrame frame)
			{
				// Raises on the owning pipe, so released frames reach the pipe's listeners.
				pipe.raiseFrame(frame);
			}

			[IKVM.Attributes.LineNumberTable(48)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
			public virtual void invoke(object obj)
			{
				// Untyped entry point. It throws if obj is not a VideoFrame.
				invoke((VideoFrame)obj);
			}

			[IKVM.Attributes.LineNumberTable(50)]
			public virtual string getId()
			{
				// Both raisers return this same id, naming the pipe's raiseFrame, so they cannot
				// be told apart by id.
				return "fm.mitavik.MediaPipe<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.VideoPipe,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat>.raiseFrame";
			}

			[IKVM.Attributes.LineNumberTable(48)]
			internal DefaultLengthFrameRaiser(JitterVideoPipe a)
			{
				pipe = a;
			}

		}

		/// <summary>
		/// Same behaviour as DefaultLengthFrameRaiser. It is used by the constructor that takes a
		/// length.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
		[IKVM.Attributes.EnclosingMethod(null, "<init>", "(Lfm.mitavik.VideoFormat;I)V")]
		[IKVM.Attributes.Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
		internal class FixedLengthFrameRaiser : java.lang.Object, IActionDelegate1, IAction1
		{

			private JitterVideoPipe pipe;

			[IKVM.Attributes.LineNumberTable(new byte[] { 159, 124, 66, 111 })]
			public virtual void invoke(VideoFrame frame)
			{
				pipe.raiseFrame(frame);
			}

			[IKVM.Attributes.LineNumberTable(67)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
			public virtual void invoke(object obj)
			{
				// Untyped entry point. It throws if obj is not a VideoFrame.
				invoke((VideoFrame)obj);
			}

			[IKVM.Attributes.LineNumberTable(69)]
			public virtual string getId()
			{
				return "fm.mitavik.MediaPipe<fm.mitavik.IVideoOutput,fm.mitavik.IVideoOutputCollection,fm.mitavik.IVideoInput,fm.mitavik.IVideoInputCollection,fm.mitavik.VideoPipe,fm.mitavik.VideoFrame,fm.mitavik.VideoBuffer,fm.mitavik.VideoBufferCollection,fm.mitavik.VideoFormat>.raiseFrame";
			}

			[IKVM.Attributes.LineNumberTable(67)]
			internal FixedLengthFrameRaiser(JitterVideoPipe a)
			{
				pipe = a;
			}

		}

	}
}
