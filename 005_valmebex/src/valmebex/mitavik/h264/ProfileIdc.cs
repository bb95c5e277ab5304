namespace valmebex.mitavik.h264 {
    using System;
    using valmebex.mitavik;

	
    
    /// <summary>
    /// Class ProfileIdc.
    /// </summary>
    public class ProfileIdc : java.lang.Object {
        /// <summary>
        /// Gets the baseline.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getBaseline() {
            return 66;
        }

        /// <summary>
        /// Gets the cavlc444.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getCavlc444() {
            return 44;
        }

        /// <summary>
        /// Gets the extended.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getExtended() {
            return 88;
        }

        /// <summary>
        /// Gets the high.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getHigh() {
            return 100;
        }

        /// <summary>
        /// Gets the high10.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getHigh10() {
            return 110;
        }

        /// <summary>
        /// Gets the high422.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getHigh422() {
            return 122;
        }

        /// <summary>
        /// Gets the high444.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getHigh444() {
            return 144;
        }

        /// <summary>
        /// Gets the main.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getMain() {
            return 77;
        }

        /// <summary>
        /// Gets the scalable baseline.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getScalableBaseline() {
            return 83;
        }

        /// <summary>
        /// Gets the scalable high.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getScalableHigh() {
            return 86;
        }
    }
}
