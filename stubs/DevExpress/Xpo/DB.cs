// Stand-in for DevExpress.Xpo.DB: the SQLite connection string and the schema option. The stand-in
// reads existing SQLite files only; it creates no schema.
using System.Data.Common;

namespace DevExpress.Xpo.DB
{
    /// <summary>What the data layer may create: None opens an existing database only.</summary>
    public enum AutoCreateOption
    {
        None
    }

    /// <summary>Builds XPO connection strings for a SQLite file.</summary>
    public static class SQLiteConnectionProvider
    {
        internal const string XpoProviderParameterName = "XpoProvider";

        internal const string XpoProviderTypeString = "SQLite";

        public static string GetConnectionString(string database)
        {
            var builder = new DbConnectionStringBuilder();
            builder[XpoProviderParameterName] = XpoProviderTypeString;
            builder["Data Source"] = database;
            return builder.ConnectionString;
        }
    }
}
