/*
 * Decodes text in which each char stands for six bits, taken from a caller-supplied table, back
 * into bytes and a UTF-8 string. The byte[] overload stores the table in a static field and passes
 * the chars on, and the char[] overload packs every four six-bit values into three bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using RFLib;

/// <summary>
/// Static state (_lookupTable) is shared by all callers, so concurrent decoding on several
/// threads can mix tables.
/// </summary>
public class RFBase
{
    private static byte[] _lookupTable;
    public static string GetDecoded(byte[] input, byte[] key)
    {
        // The table is set first because char2sixbit reads it for every char.
        _lookupTable = key;
        return System.Text.Encoding.UTF8.GetString(GetDecoded(System.Text.Encoding.UTF8.GetChars(input)));
    }
    public static byte[] GetDecoded(char[] input)
    {
        var paddingCount = 0;
        var length = input.Length;
        // Only the last two chars are checked for '{', so the input needs at least two chars.
        for (var i = 0; i < 2; i++)
        {
            if (input[length - i - 1].Equals('{'))
            {
                paddingCount++;
            }
        }
        // Trailing chars beyond the last full group of four are ignored.
        var groupCount = length >> 2;
        var outputLength = groupCount * 3;
        var sixBits = new byte[length];
        var output = new byte[outputLength];
        for (var i = 0; i < length; i++)
        {
            sixBits[i] = char2sixbit(input[i]);
        }
        for (var i = 0; i < groupCount; i++)
        {
            var bits0 = sixBits[i << 2];
            var bits1 = sixBits[(i << 2) + 1];
            var bits2 = sixBits[(i << 2) + 2];
            var bits3 = sixBits[(i << 2) + 3];
            // Bytes are built from 6+2, 4+4 and 2+6 bits; with values 63 and 32 the first byte is
            // 252 + 2 = 254.
            var shifted = (byte)(bits0 << 2);
            var first = (byte)((bits1 & 0x30) >> 4);
            first = (byte)(first + shifted);
            shifted = (byte)((bits1 & 0xf) << 4);
            var second = (byte)((bits2 & 60) >> 2);
            second = (byte)(second + shifted);
            shifted = (byte)((bits2 & 3) << 6);
            var third = bits3;
            third = (byte)(third + shifted);
            output[i * 3] = first;
            output[i * 3 + 1] = second;
            output[i * 3 + 2] = third;
        }
        if (paddingCount != 0)
        {
            // Eight chars ending in two '{' give six bytes, trimmed to four.
            var trimmedLength = outputLength - paddingCount;
            var trimmed = new byte[trimmedLength];
            for (var i = 0; i < trimmedLength; i++)
            {
                trimmed[i] = output[i];
            }
            return trimmed;
        }
        return output;
    }

    private static byte char2sixbit(char c)
    {
        if (c != '{')
        {
            // The char's code indexes the table, so the table must reach past every char code in
            // the input.
            return _lookupTable[(int)c];
        }
        return 0;
    }


}
