// Stand-in for the XPO mapping attributes (DevExpress.Xpo). They carry the table and column names
// that the stand-in's Session reads the SQLite database by; Key, Size and Indexed are kept as
// declared but only describe the schema.
using System;

namespace DevExpress.Xpo
{
    /// <summary>Names the table of a class or the column of a member; without a name the class or
    /// member name is used.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class PersistentAttribute : Attribute
    {
        public PersistentAttribute()
        {
        }

        public PersistentAttribute(string mapTo)
        {
            MapTo = mapTo;
        }

        public string MapTo { get; }
    }

    /// <summary>Marks the key member of a persistent class.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class KeyAttribute : Attribute
    {
    }

    /// <summary>Column size of a string or binary member (-1: unlimited).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size)
        {
            Size = size;
        }

        public int Size { get; }
    }

    /// <summary>Declares an index on a column.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public sealed class IndexedAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
