using System;

namespace valrerel.common.windows
{
    public static class HexEncoding
    {
        /// <summary>
        /// Decodes hex text such as "00-1A-2b:3C 4d5E" into bytes. Characters that are not hex
        /// digits are skipped and counted in discarded; an odd last digit is dropped and counted too.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            var digits = new System.Text.StringBuilder(hexString.Length);
            foreach (char c in hexString)
            {
                if (Uri.IsHexDigit(c))
                {
                    digits.Append(c);
                }
                else
                {
                    discarded++;
                }
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits.Length--;
            }

            var bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
