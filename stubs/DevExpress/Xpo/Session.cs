// Stand-in for the XPO session, data layer and LINQ query (DevExpress.Xpo): reads the rows of a
// SQLite database through Mono.Data.Sqlite into persistent objects, by the table and column names
// that the classes declare (the Persistent name, else the class or member name). Queries run as
// LINQ to objects over the loaded rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo.DB;
using Mono.Data.Sqlite;

namespace DevExpress.Xpo
{
    /// <summary>Connection to a database that sessions read from.</summary>
    public interface IDataLayer : IDisposable
    {
    }

    /// <summary>Default data layer and session of the application.</summary>
    public static class XpoDefault
    {
        public static Session Session { get; set; }

        /// <summary>
        /// Only connection strings whose XpoProvider is SQLite are accepted, and any other provider
        /// throws NotSupportedException. XPO itself supports many database providers.
        /// </summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object provider;
            if (!builder.TryGetValue(SQLiteConnectionProvider.XpoProviderParameterName, out provider)
                || !string.Equals(provider as string, SQLiteConnectionProvider.XpoProviderTypeString, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only SQLite connection strings are supported: " + connectionString);
            }

            builder.Remove(SQLiteConnectionProvider.XpoProviderParameterName);
            if (autoCreateOption == AutoCreateOption.None)
            {
                // Nothing may be created, so a missing file is an error rather than a new empty database.
                builder["FailIfMissing"] = "True";
            }

            return new SQLiteDataLayer(builder.ConnectionString);
        }
    }

    /// <summary>Data layer on one SQLite file; the connection opens at the first read.</summary>
    internal sealed class SQLiteDataLayer : IDataLayer
    {
        private readonly string connectionString;
        private SqliteConnection connection;

        public SQLiteDataLayer(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public IDataReader ExecuteReader(string sql)
        {
            if (connection == null)
            {
                connection = new SqliteConnection(connectionString);
                connection.Open();
            }

            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteReader();
            }
        }

        public void Dispose()
        {
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }
    }

    /// <summary>Unit of work on a data layer; loads persistent objects for queries.</summary>
    public class Session : IDisposable
    {
        private readonly IDisposable[] disposeOnDisconnect;
        private IDataLayer dataLayer;

        public Session(IDataLayer layer, params IDisposable[] disposeOnDisconnect)
        {
            dataLayer = layer;
            this.disposeOnDisconnect = disposeOnDisconnect ?? new IDisposable[0];
        }

        /// <summary>
        /// Both settings are only stored and change nothing in this stub, which tracks no changes
        /// and saves nothing back. In XPO they steer how changes to objects are tracked.
        /// </summary>
        public bool? IsObjectModifiedOnNonPersistentPropertyChange { get; set; }

        public bool TrackPropertiesModifications { get; set; }

        public bool IsConnected => dataLayer != null;

        /// <summary>
        /// Each enumeration reloads the whole table and builds new objects, so one row yields a
        /// fresh instance every time. XPO's session caches loaded objects and returns the same
        /// instance for a key. Filters and ordering here run in memory after the full read, where
        /// XPO translates them to SQL.
        /// </summary>
        public XPQuery<T> Query<T>()
        {
            return new XPQuery<T>(LoadObjects<T>());
        }

        public void Disconnect()
        {
            if (dataLayer == null)
            {
                return;
            }

            // As in XPO, the data layer is closed only when it is among the objects handed in to
            // dispose on disconnect.
            dataLayer = null;
            foreach (var item in disposeOnDisconnect)
            {
                item?.Dispose();
            }
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>Reads the table of T each time the query is enumerated.</summary>
        private IEnumerable<T> LoadObjects<T>()
        {
            var layer = dataLayer as SQLiteDataLayer;
            if (layer == null)
            {
                throw new InvalidOperationException("The session is not connected.");
            }

            var classInfo = XPClassInfo.Get(typeof(T));
            using (var reader = layer.ExecuteReader("SELECT * FROM " + XPClassInfo.Quote(classInfo.TableName)))
            {
                var ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!ordinals.ContainsKey(reader.GetName(i)))
                    {
                        ordinals.Add(reader.GetName(i), i);
                    }
                }

                while (reader.Read())
                {
                    yield return (T)classInfo.Load(this, reader, ordinals);
                }
            }
        }
    }

    /// <summary>LINQ query over the objects of one persistent class in a session.</summary>
    public sealed class XPQuery<T> : EnumerableQuery<T>
    {
        internal XPQuery(IEnumerable<T> objects) : base(objects)
        {
        }
    }

    /// <summary>Table and column mapping of a persistent class, read from its attributes.</summary>
    internal sealed class XPClassInfo
    {
        private static readonly Dictionary<Type, XPClassInfo> Cache = new Dictionary<Type, XPClassInfo>();

        private readonly Type type;
        private readonly List<XPMemberInfo> members = new List<XPMemberInfo>();

        private XPClassInfo(Type type)
        {
            this.type = type;
            TableName = GetMappedName(type, type.Name);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && !property.DeclaringType.IsAssignableFrom(typeof(XPLiteObject)))
                {
                    members.Add(new XPMemberInfo(property, property.PropertyType, GetMappedName(property, property.Name)));
                }
            }

            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.IsDefined(typeof(PersistentAttribute), true))
                {
                    members.Add(new XPMemberInfo(field, field.FieldType, GetMappedName(field, field.Name)));
                }
            }
        }

        public string TableName { get; }

        public static XPClassInfo Get(Type type)
        {
            lock (Cache)
            {
                XPClassInfo info;
                if (!Cache.TryGetValue(type, out info))
                {
                    info = new XPClassInfo(type);
                    Cache.Add(type, info);
                }

                return info;
            }
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public object Load(Session session, IDataRecord record, IDictionary<string, int> ordinals)
        {
            var obj = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, session);
            foreach (var member in members)
            {
                member.Load(session, obj, record, ordinals);
            }

            return obj;
        }

        private static string GetMappedName(MemberInfo member, string defaultName)
        {
            var attribute = (PersistentAttribute)member.GetCustomAttributes(typeof(PersistentAttribute), true).FirstOrDefault();
            return string.IsNullOrEmpty(attribute?.MapTo) ? defaultName : attribute.MapTo;
        }

        /// <summary>One mapped member: a column, or a struct whose members are columns (a composite key).</summary>
        private sealed class XPMemberInfo
        {
            private readonly MemberInfo member;
            private readonly Type memberType;
            private readonly string columnName;
            private readonly XPClassInfo structInfo;

            public XPMemberInfo(MemberInfo member, Type memberType, string columnName)
            {
                this.member = member;
                this.memberType = memberType;
                this.columnName = columnName;
                if (memberType.IsValueType && !memberType.IsPrimitive && !memberType.IsEnum
                    && memberType != typeof(decimal) && memberType != typeof(DateTime)
                    && Nullable.GetUnderlyingType(memberType) == null)
                {
                    structInfo = Get(memberType);
                }
            }

            public void Load(Session session, object obj, IDataRecord record, IDictionary<string, int> ordinals)
            {
                object value;
                if (structInfo != null)
                {
                    value = structInfo.Load(session, record, ordinals);
                }
                else
                {
                    int ordinal;
                    // A column that the table lacks leaves the member at its default.
                    if (!ordinals.TryGetValue(columnName, out ordinal))
                    {
                        return;
                    }

                    value = Convert(record.GetValue(ordinal), memberType);
                }

                var property = member as PropertyInfo;
                if (property != null)
                {
                    property.SetValue(obj, value, null);
                }
                else
                {
                    ((FieldInfo)member).SetValue(obj, value);
                }
            }

            private static object Convert(object value, Type targetType)
            {
                var underlying = Nullable.GetUnderlyingType(targetType);
                if (value == null || value is DBNull)
                {
                    return targetType.IsValueType && underlying == null ? Activator.CreateInstance(targetType) : null;
                }

                var type = underlying ?? targetType;
                if (type.IsInstanceOfType(value))
                {
                    return value;
                }

                if (type == typeof(bool) && value is string)
                {
                    var text = ((string)value).Trim();
                    return text == "1" || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
                }

                if (type == typeof(byte[]) && value is string)
                {
                    return System.Text.Encoding.UTF8.GetBytes((string)value);
                }

                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
        }
    }
}
