/*
 * Static helpers used by the licensing code for byte-array handling, two custom 5-bit text
 * encodings, form-style URL encoding and query building, delimiter splitting, wildcard-to-regex
 * conversion, GUID formatting, and loading embedded bitmaps. Several literal strings (the 5-bit
 * alphabet, the allowed-character set, the marker strings and some format pieces) are read once
 * from EmbeddedStringTable when the class initializes, and the methods use these shared values.
 * EncodeBase32 and DecodeBase32 pack bits in the same low-bit-first order, so one reverses the
 * other. SplitByAny first runs FindDelimiters to record where each delimiter is and how long it
 * is, then passes those arrays to SplitByIndices to cut the string.
 */
using System;
namespace Licensing
{
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Reflection;
    using System.Diagnostics;
    using System.Drawing;

    internal class Helpers
    {
        internal const string ExceptionMarker = "##exception:";

        /// <summary>
        /// Fills out the short last chunk in ChunkWithSeparator when appendFix is set.
        /// </summary>
        internal const char PadChar = 'Z';
        internal const string PadString = "Z";

        internal const char BacktickChar = '`';
        internal const char TildeChar = '~';
        internal const string BangString = "!";
        internal const string TildeBangString = "~!";

        /// <summary>
        /// Only characters in this set survive KeepSafeChars.
        /// </summary>
        internal static readonly string SafeCharSet = EmbeddedStringTable.ReadString(13866);
        /// <summary>
        /// EncodeBase32 picks output characters from this string by 5-bit value, and DecodeBase32
        /// maps a character back to its index here, so both depend on the same order.
        /// </summary>
        internal static string Base32Alphabet = EmbeddedStringTable.ReadString(13998);
        internal static string ForwardMarker = EmbeddedStringTable.ReadString(14063);
        internal static string BackwardMarker = EmbeddedStringTable.ReadString(14066);

        /// <summary>
        /// Splits at the first occurrence of crypto. With no separator, or a null value, the whole
        /// value goes to data when flag is lic_XML, and to auth for any other flag, while the other
        /// output is null. For example, "abc|sig" split on '|' gives data "abc" and auth "sig".
        /// </summary>
        internal static void SplitOnce(string value, char crypto, out string data, out string auth, SplitPart flag)
        {
            if (flag == SplitPart.lic_XML)
            {
                data = value;
                auth = null;
            }
            else
            {
                data = null;
                auth = value;
            }
            if (value == null)
            {
                return;
            }
            int Pos = value.IndexOf(crypto);
            if (Pos >= 0)
            {
                data = value.Substring(0, Pos);
                auth = value.Substring(Pos + 1);
            }
        }

        /// <summary>
        /// Throws if the named resource is missing, because the Bitmap constructor gets a null
        /// stream.
        /// </summary>
        internal static Bitmap LoadBitmapResource(string resourceName)
        {
            Stream stm = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // GDI+ needs a bitmap's source stream for the bitmap's lifetime, so a copy that holds
            // its own pixels is returned and the stream is disposed.
            try
            {
                using (Bitmap source = new Bitmap(stm))
                {
                    return new Bitmap(source);
                }
            }
            finally
            {
                if (stm != null)
                {
                    stm.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a regular expression from a wildcard pattern: a fixed prefix, then a fixed piece
        /// for each '*' and '?', and a fixed suffix. Every other character is passed through
        /// Regex.Escape, so it matches only itself.
        /// </summary>
        internal static string ToWildcardRegex(string pattern)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder(pattern.Length + 8);
            result.Append(EmbeddedStringTable.ReadString(13763));
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                switch (c)
                {
                    case '*':
                        result.Append(EmbeddedStringTable.ReadString(13766));
                        break;
                    case '?':
                        result.Append(EmbeddedStringTable.ReadString(13771));
                        break;
                    // A backslash makes the next character literal. For example, "a\*" yields an
                    // escaped '*', not the wildcard piece. A backslash at the very end adds
                    // nothing.
                    case '\\':
                        if (i < pattern.Length - 1)
                        {
                            c = pattern[++i];
                            result.Append(Regex.Escape(c.ToString()));
                        }
                        break;
                    default:
                        c = pattern[i];
                        result.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            result.Append(EmbeddedStringTable.ReadString(13774));
            return result.ToString();
        }

        internal static bool IsNullOrEmpty(string text)
        {
            return ((text == null) || (text.Length == 0));
        }

        internal static byte[] CloneBytes(byte[] org)
        {
            if (org == null)
            {
                return null;
            }
            byte[] copy = new byte[org.Length];
            org.CopyTo(copy, 0);
            return copy;
        }

        /// <summary>
        /// A null or empty buffer counts as all zero and returns true.
        /// </summary>
        internal static bool IsAllZero(byte[] buffer)
        {
            if (buffer != null)
            {
                foreach (byte c in buffer)
                {
                    if (c != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    
        /// <summary>
        /// Returns a copy without trailing zero bytes. For example, {1,0,2,0,0} becomes {1,0,2}.
        /// Returns null, not an empty array, when the input is empty or every byte is zero.
        /// </summary>
        internal static byte[] TrimTrailingZeros(byte[] org)
        {
            if (org == null)
            {
                return null;
            }
            int i;
            for (i = org.Length - 1; i >= 0; i--)
            {
                if (org[i] != 0)
                {
                    break;
                }
            }
            if (i == -1)
            {
                return null;
            }
            byte[] copy = new byte[i + 1];
            for (i = 0; i < copy.Length; i++)
            {
                copy[i] = org[i];
            }
            return copy;
        }

        /// <summary>
        /// Reads up to the first four bytes as a little-endian integer and clears the top bit, so
        /// the result is never negative. For example, {0x01,0x02,0x00,0x80} gives 0x80000201, then
        /// 0x00000201. An empty buffer gives 0.
        /// </summary>
        internal static FeatureFlags ToResultCode(byte[] buffer)
        {
            uint vRet = 0;
            for (int i = 0; i < 4 && i < buffer.Length; i++)
            {
                vRet |= ((uint)buffer[i] << (8 * i));
            }
            vRet &= 0x7FFFFFFF;
            return (FeatureFlags)vRet;
        }

        /// <summary>
        /// Starts the command through the shell with a verb from the string table and a maximized
        /// window. The returned Process is not kept.
        /// </summary>
        internal static void OpenWithShell(string command)
        {
            ProcessStartInfo start = new ProcessStartInfo(command, string.Empty);
            start.UseShellExecute = true;
            start.Verb = EmbeddedStringTable.ReadString(3771);
            start.WindowStyle = ProcessWindowStyle.Maximized;
            Process process = Process.Start(start);
        }

        internal static bool IsNullOrEmpty(Array obj)
        {
            return ((obj == null) || (obj.Length == 0));
        }

        internal static string ToGuidString(string text)
        {
            return ToGuidString(text, false);
        }

        /// <summary>
        /// Returns an empty string for null text or when any step throws. Guid(byte[]) throws
        /// unless there are exactly 16 bytes. Returns null when the hex converter yields no bytes.
        /// </summary>
        internal static string ToGuidString(string text, bool isGuidByted)
        {
            try
            {
                if (text == null)
                {
                    return string.Empty;
                }
                byte[] buffer = BinaryConverter.BytesFromHexString(text, 32771u);
                if (IsNullOrEmpty(buffer))
                {
                    return null;
                }
                // Reversing the bytes changes which bytes go into each Guid field and which byte
                // is buffer[0] in the replacement below.
                if (isGuidByted)
                {
                    Array.Reverse(buffer);
                }
                Guid newGuid = new Guid(buffer);
                string guid = newGuid.ToString(EmbeddedStringTable.ReadString(13777));
                // Every occurrence of the table string gets a digit from 0 to 8 placed in front of
                // it. The digit comes from the first byte, for example 0x1A (26) % 9 = 8.
                guid = guid.Replace(EmbeddedStringTable.ReadString(13780), ((buffer[0] % 9)).ToString() + EmbeddedStringTable.ReadString(13780));
                return guid;
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins name and URL-encoded value pairs with table-supplied separators and skips pairs
        /// whose name is null or empty. A null value adds only the name and separator. Any
        /// exception, such as values being shorter than names, returns an empty string.
        /// </summary>
        internal static string BuildQueryString(string[] names, string[] values)
        {
            string retVal = string.Empty;
            StringBuilder r = new StringBuilder();
            try
            {
                for (int i = 0; i < names.Length; i++)
                {
                    if (IsNullOrEmpty(names[i]))
                    {
                        continue;
                    }
                    if (r.Length > 0)
                    {
                        r.Append(EmbeddedStringTable.ReadString(13783));
                    }
                    r.Append(names[i]);
                    r.Append(EmbeddedStringTable.ReadString(13786));
                    r.Append(UrlEncode(values[i]));
                }
                retVal = r.ToString();
            }
            catch
            {
                retVal = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// Adds the separator only when uri does not already end with it. path is appended as
        /// given, and a null uri throws.
        /// </summary>
        internal static string CombineUrlPath(string uri, string path)
        {
            string retVal = uri;
            if (retVal.EndsWith(EmbeddedStringTable.ReadString(13789)))
            {
                retVal += path;
            }
            else
            {
                retVal = retVal + EmbeddedStringTable.ReadString(13789) + path;
            }
            return retVal;
        }

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        internal static string KeepSafeChars(string src)
        {
            if ((src == null)
                || (src.Length == 0))
            {
                return src;
            }
            StringBuilder r = new StringBuilder(src.Length);
            foreach (char ch in src)
            {
                if (SafeCharSet.IndexOf(ch) != -1)
                {
                    r.Append(ch);
                }
            }
            return r.ToString();
        }

        /// <summary>
        /// Removes two table strings first, then reads each remaining character as a 5-bit index,
        /// low bits first. It writes a byte whenever 8 bits are collected, giving floor(length*5/8)
        /// bytes, and leftover bits are dropped. Any character not in the alphabet throws, and the
        /// catch turns that into null. For example, indices 31 and 7 give 31 | 7&lt;&lt;5 = 0xFF.
        /// </summary>
        internal static byte[] DecodeBase32(string base64)
        {
            if ((base64 == null)
                || (base64.Length == 0))
            {
                return null;
            }
            try
            {
                base64 = base64.Replace(EmbeddedStringTable.ReadString(7241), string.Empty);
                base64 = base64.Replace(EmbeddedStringTable.ReadString(12229), string.Empty);
                uint x = 0;
                int bitCounter = 0;
                byte[] result = new byte[((base64.Length * 5) / 8)];
                int ptr = 0;
                foreach (char c in base64)
                {
                    int y = Base32Alphabet.IndexOf(c);
                    if (y == -1)
                    {
                        throw new ArgumentException(EmbeddedStringTable.ReadString(13792));
                    }
                    x |= (uint)(y << bitCounter);
                    bitCounter += 5;
                    if (bitCounter >= 8)
                    {
                        bitCounter -= 8;
                        result[ptr++] = (byte)(x & 0xFF);
                        x >>= 8;
                    }
                }
                return result;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Flips every bit in place, so calling it twice restores the buffer.
        /// </summary>
        internal static void InvertBytes(byte[] buffer)
        {
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)~buffer[i];
            }
        }

        /// <summary>
        /// Splits a string into substrings that are based on the characters in an
        /// array and populates an integer array indexOf with substring positions.
        /// </summary>
        [ComVisible(false)]
        internal static string[] SplitByAny(
            string str,
            string[] splits
            )
        {
            // With no delimiters, falls back to String.Split(null), which splits on whitespace.
            if ((splits == null) || (splits.Length == 0))
            {
                return str.Split(null);
            }
            // Each character can start at most one match, so str.Length slots are enough.
            int[] xIndex = new int[str.Length];
            int[] xLength = new int[str.Length];
            int count = FindDelimiters(str, splits, ref xIndex, ref xLength);
            if (count == 0)
            {
                return new string[] { str };
            }
            return SplitByIndices(str, xIndex, xLength, count, int.MaxValue);
        }

        /// <summary>
        /// Populates an integer array indexOf with substring positions for all substring(s)
        /// in the specified string array.
        /// </summary>
        internal static int FindDelimiters(
            string str,
            string[] splits,
            ref int[] indexOf,
            ref int[] length
            )
        {
            // Scans left to right. At each position, the first non-empty delimiter in array order
            // that matches wins, and the scan jumps past it, so matches never overlap. For
            // example, "a,,b" with {","} records positions 1 and 2, each of length 1.
            int foundCount = 0;
            int resultSize = indexOf.Length;
            int splitCount = splits.Length;
            for (int i = 0; i < str.Length && foundCount < resultSize; i++)
            {
                for (int j = 0; j < splitCount; j++)
                {
                    string s = splits[j];
                    if (IsNullOrEmpty(s))
                    {
                        continue;
                    }
                    int l = s.Length;
                    if (str[i] == s[0])
                    {
                        if (l <= str.Length - i)
                        {
                            // The first character already matched, so a one-character delimiter
                            // needs no ordinal compare.
                            if (l == 1 || string.CompareOrdinal(str, i, s, 0, l) == 0)
                            {
                                indexOf[foundCount] = i;
                                length[foundCount] = l;
                                foundCount++;
                                i = i + (l - 1);
                                break;
                            }
                        }
                    }
                }
            }
            return foundCount;
        }

        /// <summary>
        /// create a new string array using the contents of the string and the splits passed
        /// in as well as the original string
        /// </summary>
        internal static string[] SplitByIndices(
            string str,
            int[] key,
            int[] keyLen,
            int xIndex,
            int resultSize
            )
        {
            // Cuts str at the first xIndex recorded positions, with at most resultSize pieces. A
            // null keyLen treats each delimiter as one character long. For "a,b" with one comma at
            // 1, the pieces are "a" and "b". For "a,", the loop ends at the string's end, and j
            // equals max, so the last slot becomes "".
            int pos = 0;
            int j = 0;
            resultSize -= 1;
            int max = ((xIndex < resultSize) ? xIndex : resultSize);
            string[] result = new string[max + 1];
            for (int i = 0; i < max && pos < str.Length; i++)
            {
                result[j++] = str.Substring(pos, key[i] - pos);
                pos = key[i] + ((keyLen == null) ? 1 : keyLen[i]);
            }
            if (pos < str.Length && max >= 0)
            {
                result[j] = str.Substring(pos);
                return result;
            }
            if (j == max)
            {
                result[j] = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Emits one alphabet character for each 5 bits, taking low bits first. When the current
        /// byte has fewer than 5 bits left, the missing high bits come from the next byte, or 0
        /// past the end. For example, {0xFF} gives index 31, then 0xFF&gt;&gt;5 = 7, so one byte
        /// becomes two characters.
        /// </summary>
        internal static string EncodeBase32(byte[] buffer)
        {
            if ((buffer == null)
                || (buffer.Length == 0))
            {
                return string.Empty;
            }
            string result = string.Empty;
            uint x;
            uint x2;
            uint x3;
            int bitCounter = 0;
            for (int i = 0; i < buffer.Length; )
            {
                x = buffer[i];
                x >>= bitCounter;
                x &= 0x1f;
                x2 = 0;
                if (bitCounter - 3 > 0)
                {
                    x2 = ((i != (buffer.Length - 1)) ? buffer[i + 1] : 0u);
                    x2 &= ((uint)1 << (bitCounter - 3)) - 1;
                    x2 <<= 8 - bitCounter;
                }
                x3 = x + x2;
                result = result + Base32Alphabet[(int)x3];
                bitCounter += 5;
                if (bitCounter >= 8)
                {
                    i++;
                    bitCounter -= 8;
                }
            }
            return result;
        }

        internal static string UrlEncode(string str)
        {
            if (str == null)
            {
                return null;
            }
            return UrlEncode(str, Encoding.UTF8);
        }

        internal static string UrlEncode(string str, Encoding e)
        {
            if (str == null)
            {
                return null;
            }
            byte[] bytes = GetUrlEncodedBytes(str, e);
            return Encoding.ASCII.GetString(bytes, 0, bytes.Length);
        }

        internal static byte[] GetUrlEncodedBytes(string str, Encoding e)
        {
            if (str == null)
            {
                return null;
            }
            byte[] bytes = e.GetBytes(str);
            return UrlEncodeBytesToBytesInternal(bytes, 0, bytes.Length, false);
        }

        /// <summary>
        /// A first pass counts bytes that need changes. If there are none, and
        /// alwaysCreateReturnValue is false, the input array itself is returned. A space stays one
        /// byte as '+', and every other byte outside the unreserved set becomes three bytes, %XX,
        /// with lowercase hex. This includes non-ASCII UTF-8 bytes, so the new array is count +
        /// 2*unsafeCnt long. For example, "a b&amp;" becomes "a+b%26".
        /// </summary>
        private static byte[] UrlEncodeBytesToBytesInternal(byte[] bytes, int offset, int count, bool alwaysCreateReturnValue)
        {
            int spaceCnt = 0;
            int unsafeCnt = 0;
            char ch;
            for (int i = 0; i < count; i++)
            {
                ch = (char)bytes[offset + i];

                if (ch == ' ')
                {
                    spaceCnt++;
                }
                else if (!IsUnreservedChar(ch))
                {
                    unsafeCnt++;
                }
            }
            if (!alwaysCreateReturnValue && (spaceCnt == 0) && (unsafeCnt == 0))
            {
                return bytes;
            }
            byte[] bytesEncoded = new byte[count + (unsafeCnt * 2)];
            int pos = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = bytes[offset + i];
                char c = (char)b;
                if (IsUnreservedChar(c))
                {
                    bytesEncoded[pos++] = b;
                }
                else if (c == ' ')
                {
                    bytesEncoded[pos++] = (byte)'+';
                }
                else
                {
                    bytesEncoded[pos++] = (byte)'%';
                    bytesEncoded[pos++] = (byte)HexDigit((b >> 4) & 0xF);
                    bytesEncoded[pos++] = (byte)HexDigit(b & 0xF);
                }
            }
            return bytesEncoded;
        }

        /// <summary>
        /// Expects a value from 0 to 15. For example, 10 gives 'a'.
        /// </summary>
        internal static char HexDigit(int n)
        {
            if (n <= 9)
            {
                return (char)(n + (int)'0');
            }
            else
            {
                return (char)(n - 10 + (int)'a');
            }
        }

        /// <summary>
        /// ASCII letters, digits, and ! ' ( ) * - . _ are passed through unencoded.
        /// </summary>
        internal static bool IsUnreservedChar(char ch)
        {
            if ((((ch >= 'a') && (ch <= 'z')) || ((ch >= 'A') && (ch <= 'Z'))) || ((ch >= '0') && (ch <= '9')))
            {
                return true;
            }
            switch (ch)
            {
                case '!':
                case '\'':
                case '(':
                case ')':
                case '*':
                case '-':
                case '.':
                case '_':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Formats each byte with a format string from the table and adds no separators. Null gives
        /// an empty string.
        /// </summary>
        internal static string JoinByteValues(byte[] bytes)
        {
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString(EmbeddedStringTable.ReadString(13861)));
                }
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Two hex characters make each byte. A last odd character is ignored, and a non-hex pair
        /// makes byte.Parse throw.
        /// </summary>
        internal static byte[] HexToBytes(string param)
        {
            byte[] bytes = new byte[param.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(param.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>
        /// Any index out of range or null array is caught and gives false. A len of 0 gives true.
        /// </summary>
        internal static bool RangesEqual(byte[] srcarray, int srcoffset, byte[] dstarray, int dstoffset, int len)
        {
            try
            {
                for (int i = 0; i < len; i++)
                {
                    if (srcarray[srcoffset + i] != dstarray[dstoffset + i])
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Copies the arrays in argument order. A null entry throws.
        /// </summary>
        internal static byte[] ConcatArrays(params byte[][] sets)
        {
            int len = 0;
            foreach (byte[] a in sets)
            {
                len += a.Length;
            }
            byte[] result = new byte[len];
            int offsetall = 0;
            foreach (byte[] b in sets)
            {
                b.CopyTo(result, offsetall);
                offsetall += b.Length;
            }
            return result;
        }

        /// <summary>
        /// Keeps the bytes at even indices, so {a,0,b,0} becomes {a,b}. An odd last byte is
        /// dropped.
        /// </summary>
        internal static byte[] ExtractEvenBytes(byte[] src)
        {
            byte[] dst = new byte[src.Length / 2];
            for (int i = 0; i < dst.Length; i++)
            {
                dst[i] = src[i * 2];
            }
            return dst;
        }

        /// <summary>
        /// Cuts str into len-sized pieces joined by mark, then removes the trailing mark. With
        /// appendFix, a short last piece is padded with PadChar. For example, "ABCDEFG" with "-"
        /// and 3 becomes "ABC-DEF-G", then "ABC-DEF-GZZ". len must be positive for the loop to
        /// advance.
        /// </summary>
        internal static string ChunkWithSeparator(string str, string mark, int len, bool appendFix)
        {
            int startindex = 0;
            string value = string.Empty;
            while (startindex < str.Length)
            {
                value += str.Substring(startindex, Math.Min(len, (str.Length - startindex))) + mark;
                startindex += len;
            }
            if (value.EndsWith(mark))
            {
                value = value.Substring(0, value.Length - (mark.Length));
            }
            if (appendFix)
            {
                if ((str.Length % len) > 0)
                {
                    string str1 = new string(PadChar, len - (str.Length % len));
                    value += str1;
                }
            }
            return value;
        }

        /// <summary>
        /// author gets the first len bytes and data the rest. len greater than src.Length throws.
        /// </summary>
        internal static void SplitBytesAt(byte[] src, out byte[] author, out byte[] data, int len)
        {
            author = new byte[len];
            Array.Copy(src, 0, author, 0, len);
            data = new byte[src.Length - len];
            Array.Copy(src, len, data, 0, data.Length);
        }

        internal static string EscapeForwardMarker(string str)
        {
            if (str.IndexOf(ForwardMarker) != -1)
            {
                return str.Replace(ForwardMarker, BackwardMarker);
            }
            return str;
        }

        /// <summary>
        /// Replaces every BackwardMarker, including any that were in the text before escaping.
        /// </summary>
        internal static string UnescapeForwardMarker(string str)
        {
            return str.Replace(BackwardMarker, ForwardMarker);
        }

        /// <summary>
        /// Does the same as InvertBytes: a bitwise NOT of each byte, in place.
        /// </summary>
        internal static void ComplementBytes(byte[] buffer)
        {
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = (byte)~buffer[i];
        }
    }
}
