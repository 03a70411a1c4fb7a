/*
 * Turns text or bytes into printable characters and back. Each group of 3 characters becomes 4
 * characters, each holding 6 bits plus 32, so codes below 256 map to characters 32 to 95. One
 * leading digit records how many zero padding characters completed the last group. uuDecode reads
 * that digit, rebuilds 3 characters from each 4, then drops the padding. Both encoders pad with
 * zero values and give the same output for the same character codes.
 */
using System;

namespace UtilityClassLibrary
{
    public static class UUEncoding
    {

        /// <summary>
        /// Each decoded value comes back as a char, so output from the byte encoder returns as a
        /// string of chars with codes 0 to 255.
        /// </summary>
        public static string uuDecode(string sBuffer)
        {
            string uudec = string.Empty;
            int padChar = 0;

            switch (Convert.ToChar(sBuffer.Substring(0, 1)))
            {
                case '0':
                    padChar = 0;
                    break ;

                case '1':
                    padChar = 1 ;
                    break;

                case '2':
                    padChar = 2;
                    break;

                // Any prefix other than 0, 1 or 2 returns an empty string.
                default:
                    return uudec;
            }

            // Index 0 holds the prefix, so i points at the second character of each 4-character
            // group. "0", the encoding of "", runs no iterations and decodes to "".
            for (int i = 2, n = sBuffer.Length; i <= n; i += 4)
            {
                uudec += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i - 1, 1)) - 32) * 4 + (Convert.ToChar(sBuffer.Substring(i, 1)) - 32) / 16));
                // c % 16 equals (c - 32) % 16 because 32 is a multiple of 16, so the offset
                // needn't be removed here; the same holds for % 4 below.
                uudec += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i, 1)) % 16) * 16 + (Convert.ToChar(sBuffer.Substring(i + 1, 1)) - 32) / 4));
                uudec += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i + 1, 1)) % 4) * 64 + Convert.ToChar(sBuffer.Substring(i + 2, 1)) - 32));
            }

            if (padChar > 0)
            {
                // For example, "A" encodes as "2" then "00" and two spaces. Decoding gives 65, 0
                // and 0, i.e. "A\0\0", and the prefix 2 trims it back to "A".
                uudec = uudec.Remove(uudec.Length - padChar);
            }

            return uudec;
        }

        /// <summary>
        /// Pads the text with zero characters to a multiple of 3 and prefixes the pad count, e.g.
        /// "ab" becomes "1" plus 4 encoded characters. Input that is already a multiple of 3 gets
        /// the prefix "0".
        /// </summary>
        public static string uuEncode(string sBuffer)
        {
            string uuenc = string.Empty;

            // For example, length 4 gives (3 - 1) % 3 = 2, so the prefix is "2".
            switch ((3 - (sBuffer.Length % 3)) % 3)
            {
                case 0:
                    uuenc = Convert.ToString('0');
                    break;

                case 1:
                    uuenc = Convert.ToString('1');
                    break;

                case 2:
                    uuenc = Convert.ToString('2');
                    break;
            }

            // read the buffer in 3 byte chunks and convert each 
            if (sBuffer.Length % 3 != 0)
            {
                // The decoder later strips these '\0' characters using the prefix digit.
                sBuffer = sBuffer + new string('\0', 3 - (sBuffer.Length % 3));
            }

            // i is 1-based, so i - 1, i and i + 1 are the group's three indexes.
            for (int i = 1, n = sBuffer.Length; i <= n; i += 3)
            {
                uuenc += Convert.ToString((char)(Convert.ToChar(sBuffer.Substring(i - 1, 1)) / 4 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i - 1, 1)) % 4) * 16 + Convert.ToChar(sBuffer.Substring(i, 1)) / 16 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i, 1)) % 16) * 4 + Convert.ToChar(sBuffer.Substring(i + 1, 1)) / 64 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer.Substring(i + 1, 1)) % 64) + 32));
            }

            return uuenc;
        }

        public static string uuEncode(byte[] sBuffer)
        {
            string uuenc = string.Empty;
            int n = sBuffer.Length;

            // For example, 7 bytes give evenLength 6 and odd3Count 1, so the prefix is '2'.
            int evenLength = n / 3 * 3;
            int odd3Count = n - evenLength;

            // With no remainder this gives case 0, so exact multiples of 3 get the prefix '0'.
            switch ((3 - odd3Count) % 3)
            {
                case 0:
                    uuenc = Convert.ToString('0');
                    break;

                case 1:
                    uuenc = Convert.ToString('1');
                    break;

                case 2:
                    uuenc = Convert.ToString('2');
                    break;
            }

            // evenLength is a multiple of 3, so i + 1 stays inside the array.
            for (int i = 1; i <= evenLength; i += 3)
            {
                uuenc += Convert.ToString((char)(Convert.ToChar(sBuffer[i - 1]) / 4 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer[i - 1]) % 4) * 16 + Convert.ToChar(sBuffer[i]) / 16 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer[i]) % 16) * 4 + Convert.ToChar(sBuffer[i + 1]) / 64 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(sBuffer[i + 1]) % 64) + 32));
            }


            if (odd3Count > 0)
            {
                // A fresh array is zeroed, so the missing one or two bytes encode as zeros,
                // matching the string overload's '\0' padding.
                var byteArray = new byte[3];
                for (int i = 0; i < odd3Count; ++i)
                {
                    byteArray[i] = sBuffer[evenLength + i];
                }

                uuenc += Convert.ToString((char)(Convert.ToChar(byteArray[0]) / 4 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(byteArray[0]) % 4) * 16 + Convert.ToChar(byteArray[1]) / 16 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(byteArray[1]) % 16) * 4 + Convert.ToChar(byteArray[2]) / 64 + 32));
                uuenc += Convert.ToString((char)((Convert.ToChar(byteArray[2]) % 64) + 32));
            }

            return uuenc;
        }
    }
}
