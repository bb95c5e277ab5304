/*
 * Acts as a view sink that has no real view: buffers handed to renderBuffer are dropped, and
 * getView returns null. The mirror and scale settings are still stored by their setters and
 * returned by their getters, so code that reads these properties back gets what it set. The only
 * constructor takes a video input format and hands it to the base class.
 */
using valmebex.mitavik;

using System;

namespace valmebex.mitavik
{
	[IKVM.Attributes.Signature("<T:Ljava/lang/Object;>Lfm/mitavik/ViewSink<TT;>;")]
	public class NullViewSink : ViewSink
	{

		/// <summary>
		/// Set to null in the constructor and not assigned anywhere else in this class, so getView
		/// always returns null.
		/// </summary>
		[IKVM.Attributes.Signature("TT;")]
		private object __view;

		private bool _viewMirror;

		private LayoutScale _viewScale;

		[IKVM.Attributes.LineNumberTable(19)]
		public override string getLabel()
		{
			return "Null View Sink";
		}

		[IKVM.Attributes.Signature("()TT;")]
		[IKVM.Attributes.LineNumberTable(28)]
		public override object getView()
		{
			return this.__view;
		}

		[IKVM.Attributes.LineNumberTable(37)]
		public override bool getViewMirror()
		{
			return this._viewMirror;
		}

		[IKVM.Attributes.LineNumberTable(46)]
		public override LayoutScale getViewScale()
		{
			return this._viewScale;
		}

		/// <summary>
		/// Passes the input format to ViewSink and sets the view to null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 106, 104 })]
		public NullViewSink(VideoFormat inputFormat) : base(inputFormat)
		{
			this.__view = null;
		}

		/// <summary>
		/// Every buffer is dropped, so nothing is drawn and the stored mirror and scale settings
		/// have no effect.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(67)]
		protected internal override void renderBuffer(VideoBuffer inputBuffer)
		{

		}

		/// <summary>
		/// The flag goes through an int and back unchanged, so getViewMirror later returns exactly
		/// the value given here.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 124, 161, 67, 104 })]
		public override void setViewMirror(bool value)
		{
			int _ = value ? 1 : 0;
			this._viewMirror = (_ != 0);
		}

		/// <summary>
		/// The scale is stored as given, null included, and getViewScale returns it.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 121, 66, 104 })]
		public override void setViewScale(LayoutScale value)
		{
			this._viewScale = value;
		}
	}
}
