/*
 * Names four compression-algorithm codes, 0 to 3, as static long getters. ContentCompression's
 * default algorithm, 0, equals the value getZlib returns.
 */
using System;
using valmebex.mitavik;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.matroska
{
    public class ContentCompAlgo : java.lang.Object
    {

        #region Properties

        public static long getBzlib()
        {
            return 1;
        }

        public static long getHeaderStriping()
        {
            return 3;
        }

        public static long getLzo1x()
        {
            return 2;
        }

        public static long getZlib()
        {
            return 0;
        }

        #endregion

    }
}
