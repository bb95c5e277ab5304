namespace valmebex.mitavik {
    using System;
    using java.lang;
    using System = global::System;

    /// <summary>
    /// Every member takes _randomLock, so the single shared Randomizer is never used by two threads
    /// at once.
    /// </summary>
    public abstract class LockedRandomizer : java.lang.Object {
        private static Randomizer _randomizer = new Randomizer();
        private static object _randomLock = new java.lang.Object();

        ///<summary>
        ///Nexts the bytes.
        ///</summary>
        ///<param name="buffer"></param>
        public static void nextBytes(byte[] buffer) {
            lock(_randomLock) {
                _randomizer.nextBytes(buffer);
            }
        }

        ///<summary>
        ///Nexts this instance.
        ///</summary>
        ///<returns>System.Int32.</returns>
        public static int next() {
            lock(_randomLock) {
                return _randomizer.next();
            }
        }

        ///<summary>
        ///Nexts the specified minimum value.
        ///</summary>
        ///<param name="minValue">The minimum value.</param>
        ///<param name="maxValue">The maximum value.</param>
        ///<returns>System.Int32.</returns>
        public static int next(int minValue, int maxValue) {
            lock(_randomLock) {
                return _randomizer.next(minValue, maxValue);
            }
        }

        ///<summary>
        ///Nexts the specified maximum value.
        ///</summary>
        ///<param name="maxValue">The maximum value.</param>
        ///<returns>System.Int32.</returns>
        public static int next(int maxValue) {
            lock(_randomLock) {
                return _randomizer.next(maxValue);
            }
        }

        ///<summary>
        ///Nexts the double.
        ///</summary>
        ///<returns>System.Double.</returns>
        public static double nextDouble() {
            lock(_randomLock) {
                return _randomizer.nextDouble();
            }
        }

        ///<summary>
        ///Nexts the long.
        ///</summary>
        ///<returns>System.Int64.</returns>
        public static long nextLong() {
            // Scales nextDouble by long.MaxValue, so 0.5 gives about 4.61e18. Each value comes
            // from one double, so only as many distinct longs as doubles in that range can appear.
            lock(_randomLock) {
                return (long)(_randomizer.nextDouble() * long.MaxValue);
            }
        }

        ///<summary>
        ///Randoms the string.
        ///</summary>
        ///<param name="size">The size.</param>
        ///<returns>System.String.</returns>
        public static string randomString(int size) {
            lock(_randomLock) {
                return _randomizer.randomString(size);
            }
        }
    }
}
