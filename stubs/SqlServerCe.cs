// Stands in for System.Data.SqlServerCe (SQL Server Compact), which does not run here. It works on
// the database file through Mono.Data.Sqlite: values come back in the CLR types SQL CE gives for the
// declared column types, and the T-SQL forms the program's own SQL uses (TOP n, (NOLOCK), ISNULL,
// CONVERT(VARCHAR, x, style), LEFT, N'...', + joining strings, DELETE without FROM) are rewritten
// for SQLite, which reads [bracketed] names itself. Only the members the program calls are here.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum ResultSetOptions
    {
        Updatable = 2
    }

    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class SqlCeConnection
    {
        internal readonly SqliteConnection Inner;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(TsqlLeft));
            SqliteFunction.RegisterFunction(typeof(TsqlConvert));
        }

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (SqliteException e)
            {
                throw new SqlCeException(e.Message, e);
            }
        }

        public void Close()
        {
            Inner.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }
    }

    public class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlCeParameter
    {
        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText, connection, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            CommandText = commandText;
            CommandType = CommandType.Text;
            this.connection = connection;
            Transaction = transaction;
            Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The rows are read at once into a table whose columns have SQL CE's types: a declared
        /// column keeps its type, and an expression column takes the type of its first value, with
        /// SQLite's 64-bit integers given as Int32 as SQL CE gives count(*), sums and literals.
        /// </summary>
        public DbDataReader ExecuteReader()
        {
            return Run(command =>
            {
                DataTable table = new DataTable();
                List<object[]> rows = new List<object[]>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Type type = reader.GetDataTypeName(i).Length != 0 ? reader.GetFieldType(i) : typeof(object);
                        foreach (object[] row in rows)
                        {
                            if (type == typeof(object) && !(row[i] is DBNull))
                            {
                                type = row[i] is long ? typeof(int) : row[i].GetType();
                            }
                        }
                        string name = reader.GetName(i);
                        for (int k = 1; table.Columns.Contains(name); k++)
                        {
                            name = reader.GetName(i) + k;
                        }
                        table.Columns.Add(name, type);
                    }
                }
                foreach (object[] row in rows)
                {
                    table.Rows.Add(row);
                }
                return (DbDataReader)table.CreateDataReader();
            });
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // The options are ignored, so Insert is always allowed, whereas SQL CE gives a
            // read-only result set unless Updatable is passed.
            return new SqlCeResultSet(this);
        }

        /// <summary>
        /// This is empty, unlike SQL CE's command, which frees its resources here; each
        /// SqliteCommand is instead disposed at the end of Run.
        /// </summary>
        public void Dispose()
        {
        }

        internal T Run<T>(Func<SqliteCommand, T> run)
        {
            string sql = CommandType == CommandType.TableDirect ? "SELECT * FROM [" + CommandText + "]" : Translate(CommandText);
            using (SqliteCommand command = new SqliteCommand(sql, connection.Inner))
            {
                if (Transaction != null)
                {
                    command.Transaction = Transaction.Inner;
                }
                foreach (SqlCeParameter p in Parameters)
                {
                    string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                    command.Parameters.Add(new SqliteParameter(name, p.Value ?? DBNull.Value));
                }
                try
                {
                    return run(command);
                }
                catch (SqliteException e)
                {
                    throw new SqlCeException(e.Message, e);
                }
            }
        }

        /// <summary>
        /// Rewrites the T-SQL forms outside the string literals; odd parts of the split are the
        /// literals. TOP n becomes a LIMIT at the end of the statement.
        /// </summary>
        internal static string Translate(string sql)
        {
            const RegexOptions ic = RegexOptions.IgnoreCase;
            string[] parts = Regex.Split(sql, "('(?:[^']|'')*')");
            string limit = null;
            for (int i = 0; i < parts.Length; i += 2)
            {
                string s = Regex.Replace(parts[i], @"(\bWITH\s*)?\(\s*NOLOCK\s*\)", "", ic);
                s = Regex.Replace(s, @"\bSELECT\s+TOP\s+(\d+)", m => { limit = m.Groups[1].Value; return "SELECT"; }, ic);
                s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", ic);
                s = Regex.Replace(s, @"(?<![\w.\[])(\d+_\w+)", "[$1]"); // firm tables such as 1_TURTIPLERI
                s = Regex.Replace(s, @"\bLEFT\s*\(", "TSQL_LEFT(", ic);
                s = Regex.Replace(s, @"\bCONVERT\s*\(\s*N?VARCHAR\s*(\(\s*\d+\s*\))?\s*,", "TSQL_CONVERT(", ic);
                if (i == 0)
                {
                    s = Regex.Replace(s, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", ic);
                }
                if (i > 0)
                {
                    s = Regex.Replace(s, @"^(\s*)\+", "$1||");
                }
                if (i + 1 < parts.Length)
                {
                    s = Regex.Replace(Regex.Replace(s, @"(?<!\w)N$", ""), @"\+(\s*)$", "||$1");
                }
                parts[i] = s;
            }
            sql = string.Concat(parts);
            return limit == null ? sql : Regex.Replace(sql, @"[\s;]*$", "") + " LIMIT " + limit;
        }
    }

    /// <summary>The updatable cursor of a TableDirect command: it appends records to the table.</summary>
    public class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeCommand command;
        private readonly List<string> names = new List<string>();
        private readonly List<string> types = new List<string>();

        internal SqlCeResultSet(SqlCeCommand command)
        {
            this.command = command;
            string table = command.CommandText;
            command.CommandType = CommandType.Text;
            command.CommandText = "PRAGMA table_info([" + table + "])";
            foreach (DataRow row in Load(command).Rows)
            {
                names.Add((string)row["name"]);
                // SQL CE names the type without its size, in lower case: nvarchar(20) is nvarchar.
                types.Add(Regex.Replace((string)row["type"], @"\(.*$", "").Trim().ToLowerInvariant());
            }
            command.CommandText = table;
            if (names.Count == 0)
            {
                throw new SqlCeException("The specified table does not exist. [ " + table + " ]", null);
            }
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(names, types);
        }

        /// <summary>Inserts the record's set fields; a field never set keeps the column default.</summary>
        public void Insert(SqlCeUpdatableRecord record)
        {
            string table = command.CommandText;
            List<string> columns = new List<string>();
            List<string> values = new List<string>();
            command.Parameters.Clear();
            for (int i = 0; i < names.Count; i++)
            {
                if (record.Values[i] != null)
                {
                    columns.Add("[" + names[i] + "]");
                    values.Add("@p" + i);
                    command.Parameters.AddWithValue("@p" + i, record.Values[i]);
                }
            }
            command.CommandType = CommandType.Text;
            command.CommandText = "INSERT INTO [" + table + "] (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")";
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                command.CommandText = table;
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Close and Dispose do nothing here, unlike SQL CE, where they close the result set.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }

        private static DataTable Load(SqlCeCommand command)
        {
            DataTable table = new DataTable();
            table.Load(command.ExecuteReader());
            return table;
        }
    }

    public class SqlCeUpdatableRecord
    {
        private readonly List<string> names;
        private readonly List<string> types;
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(List<string> names, List<string> types)
        {
            this.names = names;
            this.types = types;
            Values = new object[names.Count];
        }

        public int FieldCount
        {
            get { return names.Count; }
        }

        public string GetName(int ordinal)
        {
            return names[ordinal];
        }

        public string GetDataTypeName(int ordinal)
        {
            return types[ordinal];
        }

        /// <summary>
        /// This takes a plain string where SQL CE takes SqlString, and a null string is stored as
        /// DBNull.
        /// </summary>
        public void SetSqlString(int ordinal, string value)
        {
            Values[ordinal] = (object)value ?? DBNull.Value;
        }

        public void SetSqlDateTime(int ordinal, DateTime value)
        {
            Values[ordinal] = value;
        }

        public void SetSqlDouble(int ordinal, double value)
        {
            Values[ordinal] = value;
        }

        public void SetSqlBinary(int ordinal, byte[] value)
        {
            Values[ordinal] = (object)value ?? DBNull.Value;
        }

        public void SetSqlInt16(int ordinal, short value)
        {
            Values[ordinal] = value;
        }

        public void SetSqlInt32(int ordinal, int value)
        {
            Values[ordinal] = value;
        }
    }

    /// <summary>T-SQL LEFT(text, n): the first n characters.</summary>
    [SqliteFunction(Name = "TSQL_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class TsqlLeft : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull)
            {
                return DBNull.Value;
            }
            string text = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            int length = Convert.ToInt32(args[1]);
            return text.Length > length ? text.Substring(0, length) : text;
        }
    }

    /// <summary>
    /// T-SQL CONVERT(VARCHAR, value, style): a stored date is written in style 104 (dd.MM.yyyy) or
    /// 108 (HH:mm:ss); any other value becomes its text, as T-SQL ignores the style there.
    /// </summary>
    [SqliteFunction(Name = "TSQL_CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class TsqlConvert : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull)
            {
                return DBNull.Value;
            }
            string text = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            DateTime date;
            if (args.Length > 1 && args[0] is string && DateTime.TryParseExact(text, new[] { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                // Any style other than 108 also gives dd.MM.yyyy, whereas SQL Server formats each
                // style its own way; for example, style 120 gives yyyy-mm-dd hh:mi:ss.
                return date.ToString(Convert.ToInt32(args[1]) == 108 ? "HH:mm:ss" : "dd.MM.yyyy", CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
