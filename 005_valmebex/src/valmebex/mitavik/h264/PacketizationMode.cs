namespace valmebex.mitavik.h264 {
    using System;
    using valmebex.mitavik;

    
    /// <summary>
    /// Class PacketizationMode.
    /// </summary>
    public class PacketizationMode : java.lang.Object {
        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getDefault() {
            return valmebex.mitavik.h264.PacketizationMode.getNonInterleaved();
        }


        /// <summary>
        /// Gets the non interleaved.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getNonInterleaved() {
            return 1;
        }

        /// <summary>
        /// Gets the interleaved.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getInterleaved() {
            return 2;
        }

        /// <summary>
        /// Gets the single nal.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public static int getSingleNal() {
            return 0;
        }
    }
}
