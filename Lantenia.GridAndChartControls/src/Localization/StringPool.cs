/*
 * Reads a byte pool once from an embedded resource of the executing assembly and returns strings
 * from it by byte offset. The static constructor fills poolBytes before LookupString first runs.
 * Each lookup decodes a length prefix at the offset, then reads that many bytes as UTF-16
 * little-endian text and interns it.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Resources;
using System.Reflection;

namespace Localization 
{
	#region Package constants
	internal class StringPool
	{		
		internal readonly static byte[] poolBytes;
		#region Static constructor
		static StringPool()
		{
			if (poolBytes == null)
            {
                // The resource name is held as Base64 of its UTF-8 bytes and is decoded before the
                // resource is opened.
                string s2 = "VHJlZXN5cy5HcmlkQW5kQ2hhcnRDb250cm9scyQ=";
                byte[] b2 = System.Convert.FromBase64String(s2);
                s2 = System.Text.Encoding.UTF8.GetString(b2, 0, b2.Length);
                Stream strm = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(s2);
				poolBytes = StreamBytesReader.ReadBytes(97L, strm);
            } //end if
        }
        #endregion

		public StringPool()
		{
		}

		#region Get compressed string
		internal static string LookupString(int index)
		{
			if (poolBytes == null) return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
			int length = 0;
			// Prefix forms: a clear top bit is a one-byte length (0 to 127). Top bits 10 give 14
			// bits over two bytes, so 0x81 0x02 gives 258. Top bits 11 give 30 bits over four
			// bytes.
			if((poolBytes[index] & (0x80)) == 0)
			{
				length = poolBytes[index];
				index++;
			} //end if
			else if((poolBytes[index] & (0x40)) == 0)
			{
				length = ((poolBytes[index] & ~(0x80)) << 8);
				length |= poolBytes[index+1];
				index += 2;
			} //end else
			else
			{
				length = ((poolBytes[index] & ~(0xC0)) << 24);
				length |= (poolBytes[index+1] << 16);
				length |= (poolBytes[index+2] << 8);
				length |= poolBytes[index+3];
				index += 4;
			} //end else
			if(length < 1)
			{
				return string.Empty;
			}
			// The length counts bytes, so a string of n characters takes 2n bytes.
			string result = System.Text.Encoding.Unicode.GetString(poolBytes, index, length);
			return string.Intern(result);
		} //end method
		#endregion

	} //end class
	#endregion
}
