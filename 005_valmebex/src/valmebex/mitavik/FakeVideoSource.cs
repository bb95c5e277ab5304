/*
 * Generates synthetic video frames that show one solid colour whose hue steps a little on every
 * frame. doStart resets the colour state, builds a ManagedTimer whose period comes from the
 * configured frame rate, and starts it. The timer's RaiseDataAction calls the static
 * invokeRaiseData, which calls the private raiseData on the source. Each raiseData call takes a
 * pooled buffer sized for the configured width, height and output format, fills it with the
 * current colour, raises it as a frame and then frees the buffer. The hue, saturation and
 * brightness fields carry state from one tick to the next, and doStop relies on the timer that
 * doStart created.
 */
using System;
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using java.util;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik
{
    public partial class FakeVideoSource : VideoSource
    {
		/// <summary>
		/// Hue in the 0..1 range. It rises by 0.005 per frame and wraps to 0 once it reaches 1.0,
		/// so one full cycle takes 200 frames, which is about 6.7 seconds at 30 fps.
		/// </summary>
		internal float __hue;
		internal float __saturation;
		internal float __brightness;
		/// <summary>
		/// Created in doStart and stopped in doStop, so it is unset until the source has started.
		/// </summary>
		internal ManagedTimer __timer;
		internal VideoConfig _config;

        /// <summary>
        /// Static bridge that lets the nested RaiseDataAction reach the private raiseData method.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static void invokeRaiseData(FakeVideoSource source)
        {
            source.raiseData();
        }

        [LineNumberTable(new byte[] { 159, 127, 66, 106, 106 })]
        public FakeVideoSource(VideoConfig config, VideoFormat format) : base(format)
        {
            // Runs after the base constructor has taken the format, so the config is stored before
            // doStart can read it.
            setConfig(config);
        }

        [IKVM.Attributes.Signature("()Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        [LineNumberTable(new byte[] 
        {
            159, 137, 98, 135, 109, 109, 109, byte.MaxValue, 17, 
            72, 109, 223, 1, 3, 98, 137
        })]
        protected internal override Future doStart()
        {
            // The promise is resolved once the timer is running, or rejected with the mapped
            // exception if any setup step throws.
            Promise promise = new Promise();
            try
            {
                // Resetting here means every start begins again at hue 0, with full saturation and
                // full brightness.
                __hue = 0f;
                __saturation = 1f;
                __brightness = 1f;
                ManagedTimer.ensureInitialized();
                // Integer division turns frames per second into milliseconds, so 30 fps gives 1000
                // / 30 = 33 ms and 25 fps gives 40 ms. A frame rate of 0 makes this division
                // throw, and the exception reaches the catch below.
                int interval = 1000 / getConfig().getFrameRate();
                __timer = new ManagedTimer(interval, new FakeVideoSource.RaiseDataAction(this));
                __timer.start();
                promise.resolve(null);
            }
            catch (global::System.Exception ex)
            {
                // Only exceptions that map to java.lang.Exception reject the promise. Any other
                // exception is rethrown to the caller.
                global::java.lang.Exception ex2 = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (ex2 == null)
                {
                    throw;
                }
                promise.reject(ex2);
            }
            return promise;
        }

        [LineNumberTable(new byte[] { 159, 125, 162, 111 })]
        public FakeVideoSource(VideoConfig config) : this(config, VideoFormat.getBgr())
        {
        }

        [LineNumberTable(new byte[] 
        {
            159, 119, 98, 104, 109, 121, 141, 122, 120, 110, 
            141, 127, 17, byte.MaxValue, 2, 70, 104, 40, 104, 231, 
            59, 99, 177, 104, 36, 99, 99
        })]
        private void raiseData()
        {
            VideoConfig config = getConfig();
            VideoFormat videoFormat = (VideoFormat)getOutputFormat();
            // The byte length depends on both the frame size and the output format name, so the
            // pooled buffer matches what createCustom will write.
            int minimumBufferLength = VideoBuffer.getMinimumBufferLength(config.getWidth(), config.getHeight(), ((MediaFormat)videoFormat).getName());
            DataBuffer dataBuffer = DataBufferPool.getInstance().take(minimumBufferLength);
            try
            {
                // The colour is taken before the hue advances, so the first frame after a start
                // uses hue 0.
                Color color = Color.fromHsb(__hue, __saturation, __brightness);
                __hue += 0.005f;
                // Example: starting from 0.995, adding 0.005 gives 1.0, which meets the test and
                // wraps back to 0.
                if ((double)__hue >= 1.0)
                {
                    __hue = 0f;
                }
                VideoBuffer buffer = VideoBuffer.createCustom(config.getWidth(), config.getHeight(), (int)color.getR(), (int)color.getG(), (int)color.getB(), ((MediaFormat)videoFormat).getName(), dataBuffer);
                raiseFrame(new VideoFrame(buffer));
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Exception ex2 = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (ex2 == null)
                {
                    throw;
                }
                // A failed frame is logged instead of thrown, so the failure does not leave this
                // tick.
                Log.error("Could not raise frame.", ex2);
            }
            finally
            {
                // The pooled buffer is freed in the finally block whether raising the frame
                // succeeded or failed.
                dataBuffer.free();
            }
        }

        [LineNumberTable(80)]
        public virtual VideoConfig getConfig()
        {
            return _config;
        }

        [LineNumberTable(new byte[] { 159, 112, 66, 104 })]
        public virtual void setConfig(VideoConfig value)
        {
            _config = value;
        }

        [LineNumberTable(49)]
        [IKVM.Attributes.Signature("()Lfm/mitavik/Future<Ljava/lang/Object;>;")]
        protected internal override Future doStop()
        {
            // Uses the timer set in doStart and returns the timer's own asynchronous stop result
            // as the stop future.
            return __timer.stopAsync();
        }

        [LineNumberTable(89)]
        public override string getLabel()
        {
            return "Fake Video Source";
        }

        /// <summary>
        /// Timer callback bound to one source. Each invoke runs one raiseData cycle on that source.
        /// </summary>
        internal class RaiseDataAction : java.lang.Object, IActionDelegate0, IAction0
        {
            private FakeVideoSource _source;

            [LineNumberTable(26)]
            internal RaiseDataAction(FakeVideoSource source)
            {
                _source = source;
            }

            [LineNumberTable(28)]
            public virtual string getId()
            {
                return "fm.mitavik.FakeVideoSource.raiseData";
            }

            [LineNumberTable(new byte[] { 159, 135, 162, 110 })]
            public virtual void invoke()
            {
                FakeVideoSource.invokeRaiseData(_source);
            }
        }
    }
}
