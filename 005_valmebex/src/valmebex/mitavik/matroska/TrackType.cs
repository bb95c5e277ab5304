namespace valmebex.mitavik.matroska
{
    /// <summary>
    /// Matroska TrackType values (1 = video, 2 = audio).
    /// </summary>
    public class TrackType : java.lang.Object
    {
        public static long getVideo()
        {
            return 1L;
        }

        public static long getAudio()
        {
            return 2L;
        }
    }
}
