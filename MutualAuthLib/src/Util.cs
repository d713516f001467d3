/*
 * Byte helpers for the exchange: one turns hex key IDs into bytes, the other joins fields into one
 * buffer for signing or verification.
 */
using System;
using System.IO;

namespace MutualAuthLib;

internal static class Util
{
    /// <summary>
    /// Spaces are removed first, so "0A FF" becomes "0AFF" and then {0x0A, 0xFF}; an odd length
    /// throws, and non-hex pairs make Convert.ToByte throw.
    /// </summary>
    public static byte[] HexStringToByteArray(this string hexString)
    {
        hexString = hexString.Replace(" ", "");
        if ((hexString.Length & 1) == 1)
            throw new ArgumentException("Hex string length is not even");
        int        numberChars = hexString.Length >> 1;
        byte[] bytes       = new byte[numberChars];
        for (int i = 0; i < numberChars; i++)
            bytes[i] = Convert.ToByte(hexString.Substring(i << 1, 2), 16);
        return bytes;
    }

    /// <summary>
    /// Arrays are appended in argument order with no separators or lengths.
    /// </summary>
    public static byte[] Concat(params byte[][] data)
    {
        using var stream = new MemoryStream();
        foreach (var bytes in data)
            stream.Write(bytes, 0, bytes.Length);
        return stream.ToArray();
    }
}
