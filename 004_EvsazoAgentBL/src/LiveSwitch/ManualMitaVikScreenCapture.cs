using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FM.LiveSwitch;
using log4net;

namespace Evsazo.Agent.BL.LiveSwitch
{
    /// <summary>
    /// Screen capture done by hand: the primary screen is copied into a 24bpp bitmap at the given frame rate and
    /// raised as a BGR frame.
    /// </summary>
    public class ManualMitaVikScreenCapture : VideoSource
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ManualMitaVikScreenCapture));
        private readonly uint framerate;
        private System.Threading.Timer timer;
        private int capturing;

        public ManualMitaVikScreenCapture(uint framerate) : base(VideoFormat.Bgr)
        {
            this.framerate = framerate == 0 ? 1 : framerate;
        }

        public override string Label => "Manual Screen Capture";

        protected override Future<object> DoStart()
        {
            var period = (int)(1000 / framerate);
            timer = new System.Threading.Timer(_ => Capture(), null, 0, period);
            var promise = new Promise<object>();
            promise.Resolve(null);
            return promise;
        }

        protected override Future<object> DoStop()
        {
            var t = timer;
            timer = null;
            t?.Dispose();
            var promise = new Promise<object>();
            promise.Resolve(null);
            return promise;
        }

        private void Capture()
        {
            // a slow capture is not overlapped by the next tick
            if (Interlocked.Exchange(ref capturing, 1) == 1) return;
            try
            {
                var bounds = Screen.PrimaryScreen.Bounds;
                using (var bitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format24bppRgb))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.CopyFromScreen(bounds.X, bounds.Y, 0, 0, bounds.Size, CopyPixelOperation.SourceCopy);
                    }
                    var data = bitmap.LockBits(new Rectangle(0, 0, bounds.Width, bounds.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    try
                    {
                        var bytes = new byte[data.Stride * data.Height];
                        Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                        var buffer = new VideoBuffer(bounds.Width, bounds.Height, DataBuffer.Wrap(bytes), VideoFormat.Bgr) { Stride = data.Stride };
                        RaiseFrame(new VideoFrame(buffer));
                    }
                    finally
                    {
                        bitmap.UnlockBits(data);
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug("screen capture failed: " + e.Message);
            }
            finally
            {
                Interlocked.Exchange(ref capturing, 0);
            }
        }
    }
}
