/*
 * A video source with no device behind it. Start and stop return futures that are already
 * resolved, destroy has nothing to release, and each VideoFrame passed to processFrame is raised
 * unchanged to downstream consumers. The label shows the full name of the output format.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class NullVideoSource :  global::valmebex.mitavik.VideoSource
	{
		protected internal override void doDestroy ()
		{
		}

		protected internal override global::valmebex.mitavik.Future doStart ()
		{
			return global::valmebex.mitavik.PromiseBase.resolveNow ();
		}

		protected internal override global::valmebex.mitavik.Future doStop ()
		{
			return global::valmebex.mitavik.PromiseBase.resolveNow ();
		}

		public override string getLabel ()
		{
			return global::valmebex.StringExtensions.format ("Null Video Source ({0})", ( base.getOutputFormat ()).getFullName ());
		}
		
		public NullVideoSource (global::valmebex.mitavik.VideoFormat outputFormat) : base (outputFormat)
		{

		}

		public virtual void processFrame (global::valmebex.mitavik.VideoFrame frame)
		{
			raiseFrame (frame);
		}
	}
}
