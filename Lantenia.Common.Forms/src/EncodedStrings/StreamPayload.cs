/*
 * Decodes an embedded byte stream that starts with three header bytes and a stored-inverted flags
 * byte, optionally DES-decrypting the remainder with an IV and key read from the stream and then
 * inflating it with deflate. The decrypted and inflated bytes go into two static MemoryStreams
 * that every call reuses, which is why reads normally go through one shared lock.
 */
namespace EncodedStrings
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.IO;
    using System.IO.Compression;
    using System.Diagnostics;
    using System.Security;
    using System.Security.Cryptography;

    #region Embedded Payload Reader

    /// <summary>
    /// Reads an embedded payload stream that may be DES encrypted and deflate compressed.
    /// </summary>
    internal class StreamPayload
    {
        #region Local variables

        /// <summary>Synchronises access across threads</summary>
        private static readonly object ThreadSynch;

        /// <summary>Holds the preset capacity of the decryption buffer.</summary>
        private static readonly int LowerSize;

        /// <summary>Holds the preset capacity of the decompression buffer.</summary>
        private static readonly int UpperSize;

        /// <summary>Holds the buffer for decrypted data.</summary>
        private static readonly MemoryStream LowerMemory;

        /// <summary>Holds the buffer for decompressed data.</summary>
        private static readonly MemoryStream UpperMemory;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before any member is used, so the buffers and lock exist before the first
        /// decode; the size fields get the sentinels int.MaxValue and int.MinValue, which
        /// DecodePayload compares against to choose between a preset capacity and one derived from
        /// the stream length.
        /// </summary>
        static StreamPayload()
        {
            LowerMemory = null;
            UpperMemory = null;
            LowerSize = int.MaxValue;
            UpperSize = int.MinValue;
            LowerMemory = new MemoryStream(0);
            UpperMemory = new MemoryStream(0);
            ThreadSynch = new object();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Converts a string representation of a strong name public key token into
        /// a byte array.
        /// </summary>
        /// <param name="assembly">The specified executing assembly.</param>
        /// <returns>The byte representation of the public key token, otherwise null if the
        /// specified assembly is not strong name signed.</returns>
        private static byte[] AssemblyPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                // Searches both casings because the token is found by plain text search in the
                // assembly's display name.
                int start = name.IndexOf("PublicKeyToken=");
                if (start < 0)
                    start = name.IndexOf("publickeytoken=");

                if (start < 0)
                    return null;

                // Skips the 15 characters of "PublicKeyToken=" so start points at the first
                // character of the token value; an unsigned assembly shows "null" there, which the
                // next check catches.
                start += 15;
                if (name[start] == 'n' || name[start] == 'N')
                    return null;

                // A token is 16 hex digits, eight bytes; a name too short for this throws and is
                // caught below, giving null.
                string pkt = name.Substring(start, 16);
                // Parsing 16 hex digits with HexNumber fills all 64 bits as two's complement, so a
                // token whose first digit is 8 or above parses as a negative number instead of
                // overflowing.
                long val = long.Parse(pkt, NumberStyles.HexNumber);
                byte[] target = BitConverter.GetBytes(val);
                // On a little-endian machine GetBytes puts the least significant byte first, so
                // the reverse restores text order: "0123456789abcdef" becomes 01 23 45 67 89 AB CD
                // EF.
                Array.Reverse(target);
                return target;
            }
            catch { }

            return null;
        }

        #endregion

        #region properties & methods

        /// <summary>
        /// Reads the payload from the specified stream while holding the shared lock.
        /// </summary>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayloadLocked(Stream stream)
        {
            byte[] byteArray;
            // Both shared MemoryStreams are rewritten during a decode, so callers that use this
            // method serialise on ThreadSynch; the 97L marker is ignored by DecodePayload.
            lock (ThreadSynch)
            { byteArray = DecodePayload(97L, stream); }

            return byteArray;
        }

        /// <summary>
        /// Reads the payload under the shared lock, falling back to an unlocked read when
        /// the host does not permit synchronisation.
        /// </summary>
        /// <param name="marker">Not used when reading.</param>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayloadSafe(long marker, Stream stream)
        {
            // When taking the lock raises HostProtectionException, the same decode runs without
            // holding the lock.
            try { return DecodePayloadLocked(stream); }
            catch (HostProtectionException)
            { return DecodePayload(97L, stream); }
        }

        /// <summary>
        /// Reads the payload from the stream, decrypting and decompressing it as its flags require.
        /// </summary>
        /// <param name="marker">Not used when reading.</param>
        /// <param name="stream">Contains the stream to read the contents from.</param>
        /// <returns>The decoded payload bytes.</returns>
        internal static byte[] DecodePayload(long marker, Stream stream)
        {
            // Starts as the input stream, positioned after the flags byte; when the payload is
            // encrypted it is replaced by the decrypted buffer so decompression reads plaintext.
            Stream sourceStream = stream;
            // Stays null when neither flag is set, which selects the raw-bytes return at the end.
            MemoryStream decompressStream = null;
            int length;

            // Skip the three header bytes.
            for (int index = 1; index < 4; index++)
                stream.ReadByte();

            // Read the flags byte.
            ushort flags = (ushort)stream.ReadByte();
            // The flags are stored inverted: bit 2 marks encryption and bit 8 compression; a
            // stored 0xF5 gives 0xFF0A, setting both. A ReadByte of -1 at end of stream gives
            // 0xFFFF, whose inverse is 0, so neither step runs.
            flags = (ushort)~flags;

            // Check to determine if the stream is encrypted.
            if ((flags & 2) != 0)
            {
                // Retrieve the initialization vector from the stream.
                DES des = new DESCryptoServiceProvider();
                // Layout after the flags byte is an eight-byte IV followed by an eight-byte key;
                // the ciphertext runs from there to the end of the stream.
                byte[] iv = new byte[8];
                int count = stream.Read(iv, 0, 8);
                des.IV = iv;

                // Read the DES encryption key from the stream.
                byte[] key = new byte[8];
                count = stream.Read(key, 0, 8);

                // Check whether the key holds only zero bytes.
                bool onlyNulls = true;
                foreach (byte b in key)
                {
                    if (b != (byte)0)
                    { onlyNulls = false; break; }
                }

                // An all-zero key is replaced by the assembly's public key token.
                if (onlyNulls)
                    key = AssemblyPublicKeyToken(Assembly.GetExecutingAssembly());

                des.Key = key;


                // Ensure that the stream has a larger enough capacity for 
                // storing the decrypted values.
                if (LowerMemory == null)
                {
                    if (LowerSize != int.MaxValue)
                        LowerMemory.Capacity = LowerSize;
                    else
                        LowerMemory.Capacity = (int)stream.Length;
                }

                // Create the decryptor and decrypt the rest of the stream.
                LowerMemory.Position = 0;
                int inputBlockSize;
                int outputBlockSize;
                ICryptoTransform transform = des.CreateDecryptor();
                inputBlockSize = transform.InputBlockSize;
                outputBlockSize = transform.OutputBlockSize;
                byte[] outBuffer = new byte[transform.OutputBlockSize];
                byte[] inBuffer = new byte[transform.InputBlockSize];
                // stop mirrors the stream position so the loop can tell how many bytes remain
                // without querying Position on each pass.
                int stop = (int)stream.Position;

                // Reads whole blocks only while strictly more than one block remains, leaving the
                // last one to eight bytes for TransformFinalBlock, which strips the padding. With
                // the ciphertext starting at 20 in a 36-byte stream, one block is read in the loop
                // (stop goes to 28) and the final eight bytes are handled below.
                while (stop + inputBlockSize < stream.Length)
                {
                    stream.Read(inBuffer, 0, inputBlockSize);
                    length = transform.TransformBlock(inBuffer, 0, inputBlockSize, outBuffer, 0);
                    LowerMemory.Write(outBuffer, 0, length);
                    stop += inputBlockSize;
                }

                length = stream.Read(inBuffer, 0, (int)(stream.Length - stop));
                // TransformFinalBlock removes the padding, so the decrypted length can be shorter
                // than the ciphertext length.
                byte[] finalBytes = transform.TransformFinalBlock(inBuffer, 0, (int)(stream.Length - stop));
                LowerMemory.Write(finalBytes, 0, finalBytes.Length);
                // Resetting the position lets the DeflateStream read the decrypted bytes from the
                // start; recording the buffer in decompressStream makes it the result when the
                // payload is not also compressed.
                sourceStream = LowerMemory;
                sourceStream.Position = 0;
                decompressStream = LowerMemory;
            }

            // Check to determine if the stream is compressed.
            if ((flags & 8) != 0)
            {
                // Ensure that the stream has a larger enough capacity for storing
                // the decompressed values.
                if (UpperMemory == null)
                {
                    if (UpperSize == int.MinValue)
                        UpperMemory.Capacity = (int)sourceStream.Length * 2;
                    else
                        UpperMemory.Capacity = UpperSize;
                }

                // Inflate the deflate compressed data.
                UpperMemory.Position = 0;
                // DeflateStream reads raw deflate data with no zlib header; if the payload was not
                // encrypted, it reads straight from the input stream after the flags byte.
                DeflateStream zLibDecompressStream = new DeflateStream(sourceStream, CompressionMode.Decompress);
                int bufSize = 1000;
                byte[] bytes = new byte[bufSize];
                // Keeps reading while each read fills the whole 1000-byte buffer and stops at the
                // first shorter read: 2500 inflated bytes arrive as reads of 1000, 1000 and 500.
                do
                {
                    length = zLibDecompressStream.Read(bytes, 0, bufSize);
                    if (length > 0)
                        UpperMemory.Write(bytes, 0, length);
                }
                while (length == bufSize);
                decompressStream = UpperMemory;
            }

            // Return the decoded contents, or the remaining raw bytes.
            if (decompressStream != null)
                return decompressStream.ToArray();

            // With no flag set, the payload is whatever follows the four leading bytes: a 10-byte
            // stream returns its last 6 bytes.
            byte[] b2 = new byte[stream.Length - stream.Position];
            length = stream.Read(b2, 0, b2.Length);
            return b2;
        }
        #endregion
    }

    #endregion
}
