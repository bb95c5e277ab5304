using System;

namespace Evsazo.Agent.BL.Services.ScreenClass
{
    /// <summary>
    /// Difference hash over a luma grid, used to compare frames coarsely:
    /// two frames are the same when their hashes are within a small Hamming
    /// distance and their average luma is close.
    /// </summary>
    public static class DHash
    {
        public const int GridWidth = 9;   // 8 gradient columns + 1
        public const int GridHeight = 8;

        /// <summary>
        /// Up to 2 of the 64 bits may differ and the luma may differ by up to 6.0 before two frames
        /// stop counting as the same. Both limits must hold together.
        /// </summary>
        public const int FrozenHammingMax = 2;
        public const double FrozenLumaMaxDelta = 6.0;

        public static bool Same(ulong hashA, double lumaA, ulong hashB, double lumaB)
        {
            return Hamming(hashA, hashB) <= FrozenHammingMax
                   && Math.Abs(lumaA - lumaB) <= FrozenLumaMaxDelta;
        }

        /// <summary>
        /// 64 bits from a downsampled luma grid (9x8): bit (x,y) is set when
        /// grid[y*9+x] &lt; grid[y*9+x+1]. Returns 0 for a missing or
        /// wrongly sized grid.
        /// </summary>
        public static ulong FromLumaGrid(double[] grid)
        {
            // A hash of 0 cannot be told apart from a real grid where no cell is darker than its
            // right-hand neighbour, so callers cannot treat 0 as an error signal.
            if (grid == null || grid.Length != GridWidth * GridHeight) return 0;
            ulong h = 0;
            int bit = 0;
            for (int y = 0; y < GridHeight; y++)
            {
                int row = y * GridWidth;
                // This covers the 8 horizontal neighbour pairs in each row of 9, and 8 rows of 8
                // pairs give exactly 64 bits. The bit order is row by row, left to right.
                for (int x = 0; x < 8; x++)
                {
                    if (grid[row + x] < grid[row + x + 1]) h |= 1UL << bit;
                    bit++;
                }
            }
            return h;
        }

        /// <summary>Number of differing bits (bit-trick popcount).</summary>
        public static int Hamming(ulong a, ulong b)
        {
            // The XOR leaves set bits only where the two hashes differ. The later steps count them
            // by adding neighbouring bits in pairs, then in nibbles, then in bytes, and the
            // multiply sums all the bytes into the top byte.
            ulong x = a ^ b;
            x -= (x >> 1) & 0x5555555555555555UL;
            x = (x & 0x3333333333333333UL) + ((x >> 2) & 0x3333333333333333UL);
            x = (x + (x >> 4)) & 0x0F0F0F0F0F0F0F0FUL;
            return (int)((x * 0x0101010101010101UL) >> 56);
        }
    }

    /// <summary>
    /// Run-length tracker of whether the captured output has changed: counts
    /// repeated matching frames and keeps the time the output last changed.
    /// </summary>
    public sealed class FrozenTracker
    {
        public const int FrozenMinRepeats = 3;

        private readonly object _lock = new object();
        private bool _have;
        private ulong _lastHash;
        private double _lastLuma;
        private int _repeats;
        private DateTime _lastChange;   // start of the current unchanged window
        private DateTime _lastSample;
        private bool _havePendingRestore;
        private DateTime _pendingRestoreSince;
        private ulong _pendingRestoreHash;

        public void Update(ulong hash, double luma, DateTime now,
                           out bool frozen, out int repeats)
        {
            lock (_lock)
            {
                _lastSample = now;
                // The first sample sets the baseline and is never frozen, whatever its content.
                if (!_have)
                {
                    _have = true;
                    _lastHash = hash; _lastLuma = luma;
                    _repeats = 1;
                    _lastChange = now;
                    frozen = false;
                    repeats = _repeats;
                    return;
                }

                // Each frame is compared only with the one just before it, so a slow drift that
                // stays within the limits at every step can still count as frozen.
                if (DHash.Same(_lastHash, _lastLuma, hash, luma))
                {
                    _repeats++;
                }
                else
                {
                    _repeats = 1;
                    _lastChange = now;           // the output changed: clock resets
                    _havePendingRestore = false; // a change ends the unchanged window
                }
                _lastHash = hash; _lastLuma = luma;

                // A frame is frozen when it is the third matching frame in a row; the first sample
                // counts as one.
                frozen = _repeats >= FrozenMinRepeats;
                repeats = _repeats;

                // Once frozen again, if the frame still matches the primed
                // one, the unchanged window began at the primed time.
                if (frozen && _havePendingRestore)
                {
                    // The restore is applied only if the current frame is within the Hamming limit
                    // of the primed hash, and the pending restore is dropped either way, so it is
                    // used at most once.
                    if (DHash.Hamming(hash, _pendingRestoreHash) <= DHash.FrozenHammingMax)
                        _lastChange = _pendingRestoreSince;
                    _havePendingRestore = false;
                }
            }
        }

        /// <summary>
        /// Stash an earlier unchanged-since time and frame hash; the next
        /// frozen verdict restores that time if the frame still matches.
        /// </summary>
        public void PrimeRestore(DateTime frozenSince, ulong dHash)
        {
            lock (_lock)
            {
                // A default time means there is nothing to restore, and any restore that is
                // already pending is left as it was.
                if (frozenSince == default(DateTime)) return;
                _havePendingRestore = true;
                _pendingRestoreSince = frozenSince;
                _pendingRestoreHash = dHash;
            }
        }

        /// <summary>
        /// A frame that could not be read: while frozen, the unchanged-since
        /// time moves forward by the blind interval.
        /// </summary>
        public void NoteBlindSample(DateTime now)
        {
            lock (_lock)
            {
                // The clock is shifted only while the output is frozen, only when both times are
                // set, and only when time has moved forward. For example, a last sample at
                // 10:00:00 and a blind sample at 10:00:30 move the unchanged-since time 30 seconds
                // later.
                if (_repeats >= FrozenTracker.FrozenMinRepeats
                    && !IsZero(_lastChange)
                    && !IsZero(_lastSample)
                    && now > _lastSample)
                {
                    _lastChange += now - _lastSample;
                }
                // The sample time moves forward even when no shift is made, so the next blind
                // interval is measured from this point.
                _lastSample = now;
            }
        }

        private static bool IsZero(DateTime t)
        {
            return t == default(DateTime);
        }

        /// <summary>Local time since the output last changed.</summary>
        public DateTime UnchangedSince()
        {
            // This returns the default DateTime until the first Update call.
            lock (_lock) { return _lastChange; }
        }
    }
}
