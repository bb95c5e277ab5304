namespace valmebex.mitavik
{
    /// <summary>
    /// Packet masks for XOR FEC, indexed [media packets - 1][FEC packets - 1]: each entry holds one mask row per FEC
    /// packet (2 bytes up to 16 media packets, 6 bytes above), bit X of a row set when the FEC packet covers media
    /// packet X. The masks are built, not tabled: media packet X is covered by FEC packet (X mod N) for the random
    /// type, and by FEC packet (X * N / M), a run of neighbouring packets, for the bursty type.
    /// </summary>
    internal class FecPacketMaskTable : java.lang.Object
    {
        private readonly byte[][][] _table;

        public FecPacketMaskTable(FecMaskType maskType, int numMediaPackets)
        {
            bool bursty = Global.equals(maskType, FecMaskType.Bursty);
            _table = new byte[numMediaPackets][][];
            for (int m = 1; m <= numMediaPackets; m++)
            {
                int maskBytes = m <= 16 ? 2 : 6;
                _table[m - 1] = new byte[m][];
                for (int n = 1; n <= m; n++)
                {
                    byte[] rows = new byte[n * maskBytes];
                    for (int x = 0; x < m; x++)
                    {
                        int row = bursty ? (x * n / m) : (x % n);
                        rows[row * maskBytes + x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                    _table[m - 1][n - 1] = rows;
                }
            }
        }

        public virtual byte[][][] getTable()
        {
            return _table;
        }
    }
}
