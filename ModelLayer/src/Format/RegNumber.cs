/*
 * Formats registry numbers two ways: an 8-byte array becomes four space-separated groups of four
 * digits, and a string gets a space after every four characters.
 */
using System;
using System.Linq;
using System.Text;

namespace ModelLayer.Format
{
    public static class RegNumber
    {
        const int groupCount = 4;
        const int groupWidth = 4;

        public static string FormatRegistryNumber(byte[] regNum)
        {
            if (regNum == null || regNum.Length != 8)
                return string.Empty;

            // The bytes are reversed before BitConverter, so on a little-endian machine the first
            // array byte is the most significant.
            var numeric = BitConverter.ToInt64(regNum.Reverse().ToArray(), 0);
            var builder = new StringBuilder();

            // The result is four groups of four digits, most significant first; 12345678 gives
            // "0000 0000 1234 5678". The leading group takes any digits beyond
            // sixteen.
            for (var group = groupCount - 1; group >= 0; group--)
            {
                // Factors run 10^12, 10^8, 10^4 and 1; the double from Math.Pow is exact at these
                // sizes, so the cast loses nothing.
                var factor = (long)Math.Pow(10, groupWidth * group);
                var groupValue = numeric / factor;
                numeric = numeric % factor;
                builder.AppendFormat("{0:D" + groupWidth + "}", groupValue);
                if (group != 0)
                    builder.Append(" ");
            }

            return builder.ToString();
        }

        public static string FormatRegistryNumber(string regNum)
        {
            // Null input gives null here, whereas the byte overload returns an empty string.
            if (regNum == null)
                return null;

            var buffer = new StringBuilder(regNum);

            // The index steps by five because each inserted space shifts the rest right, so
            // "12345678" becomes "1234 5678" with no trailing space.
            for (var index = groupWidth; index < buffer.Length; index += groupWidth + 1)
                buffer.Insert(index, ' ');

            return buffer.ToString();
        }
    }
}
