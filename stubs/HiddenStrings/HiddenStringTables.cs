// Stand-in for the program's hidden string tables (see README, "Stand-ins"). The real tables are
// not shipped: every look-up returns a neutral marker, the id's decimal digits, and nothing else.
namespace EncodedStrings
{
    /// <summary>Stand-in for the hidden string table of the common forms: returns the id as a marker.</summary>
    public static class StringTable
    {
        public static string ReadString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace AppResources
{
    /// <summary>Stand-in for the program's hidden string table: returns the id as a marker.</summary>
    public static class StringTable
    {
        public static string ReadEncodedString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace ForestInventory
{
    /// <summary>Stand-in for the business layer's hidden string table: returns the id as a marker.</summary>
    public static class StringResources
    {
        public static string ReadString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace Licensing
{
    /// <summary>Stand-in for the licence client's hidden string table: returns the id as a marker.</summary>
    public static class EmbeddedStringTable
    {
        public static string ReadString(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace Localization
{
    /// <summary>
    /// Stand-in for the reader of StringPool's payload resource. The payload is not shipped, so
    /// there is nothing to read without a stream.
    /// </summary>
    public static class StreamBytesReader
    {
        public static byte[] ReadBytes(long offset, System.IO.Stream stream)
        {
            if (stream == null)
            {
                return null;
            }

            var memory = new System.IO.MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }
    }
}
