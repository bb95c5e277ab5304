// Stand-in for the FM.LiveSwitch .NET SDK (FM.LiveSwitch.WinForms): the picture-box view and sink, and the screen
// source. The screen source lists the screens as inputs; it captures nothing.
using System.Linq;
using System.Windows.Forms;

namespace FM.LiveSwitch.WinForms
{
    public class PictureBoxControl : PictureBox
    {
    }

    public class PictureBoxSink : ViewSink<PictureBoxControl>
    {
        private PictureBoxControl view;

        /// <summary>Created on first use, on the caller's thread.</summary>
        public override PictureBoxControl View => view ?? (view = new PictureBoxControl());
    }

    public class ScreenSource : VideoSource
    {
        public ScreenSource(double frameRate) : base(VideoFormat.Bgr)
        {
            FrameRate = frameRate;
        }

        public double FrameRate { get; }
        public SourceInput Input { get; private set; }
        public override string Label => "Screen Source";

        public Future<SourceInput[]> GetInputs()
        {
            var promise = new Promise<SourceInput[]>();
            try
            {
                promise.Resolve(Screen.AllScreens.Select((s, i) => new SourceInput(i.ToString(), s.DeviceName)).ToArray());
            }
            catch (System.Exception e)
            {
                promise.Reject(e);
            }
            return promise;
        }

        public Future<object> ChangeInput(SourceInput input)
        {
            Input = input;
            return Promise<object>.ResolveNow(null);
        }

        protected override Future<object> DoStart() => Promise<object>.ResolveNow(null);

        protected override Future<object> DoStop() => Promise<object>.ResolveNow(null);
    }
}
