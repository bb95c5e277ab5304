/*
 * Named constants for display unit values: pixels 0, centimeters 1, inches 2, display aspect ratio
 * 3.
 */
using System;
using ikvm.runtime;
using java.lang;
namespace valmebex.mitavik.matroska
{
    public class VideoDisplayUnit : java.lang.Object
    {
        public VideoDisplayUnit()
        {
        }

        public static long getPixels()
        {
            return (long)0L;
        }

        public static long getCentimeters()
        {
            return (long)1L;
        }

        public static long getInches()
        {
            return (long)2L;
        }

        public static long getDisplayAspectRatio()
        {
            return (long)3L;
        }
    }

}
