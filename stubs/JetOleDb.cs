// Stand-in for the Microsoft Jet 4.0 OLE DB provider (Access database engine): its OleDb classes.
// Mono's System.Data.OleDb throws NotImplementedException on every call and its finalizer then
// kills the process, so these source types take the place of System.Data's OleDb classes
// (warning CS0436) and hand on to SQLite through Mono.Data.Sqlite. Only the members the
// program calls are here. The ".mdb" named by "Data Source" is kept as an SQLite database file;
// when it is missing and "<same name>.sql" stands beside it, it is first created from that
// script. Results come back as Jet gives them: Int32, float for SINGLE columns, DateTime,
// DBNull; a column name that two tables of a SELECT * share is read as "table.column".
// The Jet SQL is translated in JetSql.cs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        // 同一进程里两个线程同时建库时只建一次
        private static readonly object createLock = new object();

        private readonly string connectionString;
        private SqliteConnection sqliteConnection;

        // 界面线程和后台线程会共用一个连接，命令一次只执行一条
        internal readonly object SyncRoot = new object();

        // BeginTransaction 开启、尚未提交或回滚的事务；和 Jet 一样，此时不带它的命令被拒绝
        internal OleDbTransaction PendingTransaction;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return sqliteConnection != null ? ConnectionState.Open : ConnectionState.Closed; }
        }

        internal SqliteConnection SqliteConnection
        {
            get
            {
                if (sqliteConnection == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return sqliteConnection;
            }
        }

        public void Open()
        {
            if (sqliteConnection != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            string path = null;
            foreach (string part in connectionString.Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0 && string.Equals(part.Substring(0, equals).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    path = part.Substring(equals + 1).Trim().Replace('\\', '/');
                }
            }
            if (string.IsNullOrEmpty(path))
            {
                throw new OleDbException("No Data Source in the connection string.", null);
            }
            try
            {
                lock (createLock)
                {
                    if (!File.Exists(path))
                    {
                        createFromScript(path);
                    }
                }
                // Journal Mode=Default：Mono.Data.Sqlite 打开时不再把库改回 DELETE 日志模式
                SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Journal Mode=Default");
                connection.Open();
                try
                {
                    // 另一个连接有未关闭的读取或正在写入时，写入等待而不是报 "database is locked"
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = "PRAGMA busy_timeout=30000; PRAGMA journal_mode=WAL;";
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
                catch
                {
                    connection.Close();
                    throw;
                }
                sqliteConnection = connection;
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        // 数据库文件不存在时，用旁边同名的 .sql 脚本建库；两者都没有时和 Jet 一样抛 OleDbException
        private static void createFromScript(string path)
        {
            string scriptPath = Path.ChangeExtension(path, ".sql");
            if (!File.Exists(scriptPath))
            {
                throw new OleDbException("Could not find file '" + path + "'.", null);
            }
            string tempPath = path + ".creating";
            File.Delete(tempPath);
            try
            {
                SqliteConnection connection = new SqliteConnection("Data Source=" + tempPath + ";Journal Mode=Default");
                connection.Open();
                try
                {
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=OFF;";
                    command.ExecuteNonQuery();
                    command.CommandText = File.ReadAllText(scriptPath);
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
                finally
                {
                    connection.Close();
                }
                File.Move(tempPath, path);
            }
            finally
            {
                File.Delete(tempPath);
                File.Delete(tempPath + "-wal");
                File.Delete(tempPath + "-shm");
            }
        }

        public void Close()
        {
            lock (SyncRoot)
            {
                if (sqliteConnection != null)
                {
                    // 和 Jet 一样，关闭连接时回滚未完成的事务
                    sqliteConnection.Close();
                    sqliteConnection = null;
                    PendingTransaction = null;
                }
            }
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        public OleDbTransaction BeginTransaction()
        {
            lock (SyncRoot)
            {
                PendingTransaction = new OleDbTransaction(SqliteConnection.BeginTransaction(), this);
                return PendingTransaction;
            }
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            lock (connection.SyncRoot)
            {
                checkTransaction("ExecuteNonQuery");
                JetSqlText text = JetSql.Translate(CommandText);
                using (SqliteCommand command = createSqliteCommand(text.Sql))
                {
                    try
                    {
                        return command.ExecuteNonQuery();
                    }
                    catch (SqliteException e)
                    {
                        throw new OleDbException(e.Message, e);
                    }
                }
            }
        }

        // 第一行第一列；没有行时为 null。COUNT(*) 是 Int32
        public object ExecuteScalar()
        {
            OleDbDataReader reader = ExecuteReader();
            object result = reader.Read() ? reader.GetValue(0) : null;
            reader.Close();
            return result;
        }

        // 结果一次读进内存，所以一个连接上可以同时开着多个 reader（有的从不关闭），也不占着数据库
        public OleDbDataReader ExecuteReader()
        {
            lock (connection.SyncRoot)
            {
                checkTransaction("ExecuteReader");
                JetSqlText text = JetSql.Translate(CommandText);
                string[] names;
                List<object[]> rows = new List<object[]>();
                try
                {
                    using (SqliteCommand command = createSqliteCommand(text.Sql))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        names = new string[reader.FieldCount];
                        string[] types = new string[reader.FieldCount];
                        for (int i = 0; i < names.Length; i++)
                        {
                            names[i] = reader.GetName(i);
                        }
                        while (reader.Read())
                        {
                            object[] row = new object[names.Length];
                            for (int i = 0; i < row.Length; i++)
                            {
                                if (types[i] == null)
                                {
                                    types[i] = reader.GetDataTypeName(i) ?? "";
                                }
                                row[i] = jetValue(reader.GetValue(i), types[i]);
                            }
                            rows.Add(row);
                        }
                    }
                    if (text.StarTables != null)
                    {
                        qualifySharedNames(names, text.StarTables);
                    }
                }
                catch (SqliteException e)
                {
                    throw new OleDbException(e.Message, e);
                }
                return new OleDbDataReader(names, rows);
            }
        }

        public void Dispose()
        {
        }

        // 连接上有未完成的事务时，命令必须带着它，否则和 OleDb 一样抛 InvalidOperationException
        private void checkTransaction(string method)
        {
            if (connection.PendingTransaction != null && Transaction != connection.PendingTransaction)
            {
                throw new InvalidOperationException(method + " requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.");
            }
        }

        private SqliteCommand createSqliteCommand(string sql)
        {
            SqliteCommand command = connection.SqliteConnection.CreateCommand();
            command.CommandText = sql;
            // ? 参数按位置绑定
            foreach (object value in parameters.Values)
            {
                SqliteParameter parameter = new SqliteParameter();
                parameter.Value = value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        // Jet 的类型：长整型 Int32，单精度 float，日期 DateTime，空值 DBNull
        private static object jetValue(object value, string declaredType)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (declaredType.IndexOf("SINGLE", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return Convert.ToSingle(value, CultureInfo.InvariantCulture);
            }
            if (value is long)
            {
                return (int)(long)value;
            }
            return value;
        }

        // 多表 SELECT *：几张表都有的列名读作 "表名.列名"，其他列保持原名
        private void qualifySharedNames(string[] names, List<string[]> tables)
        {
            List<string[]> columns = new List<string[]>();
            Dictionary<string, int> nameCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] table in tables)
            {
                using (SqliteCommand command = connection.SqliteConnection.CreateCommand())
                {
                    command.CommandText = "PRAGMA table_info(" + table[1] + ")";
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string column = reader.GetString(reader.GetOrdinal("name"));
                            columns.Add(new string[] { table[0], column });
                            int count;
                            nameCounts.TryGetValue(column, out count);
                            nameCounts[column] = count + 1;
                        }
                    }
                }
            }
            if (columns.Count != names.Length)
            {
                return;
            }
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = nameCounts[columns[i][1]] > 1 ? columns[i][0] + "." + columns[i][1] : columns[i][1];
            }
        }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        // Jet 按位置绑定，名字不用
        public void AddWithValue(string parameterName, object value)
        {
            // Returns nothing, unlike System.Data's AddWithValue, which returns the new
            // OleDbParameter.
            Values.Add(value);
        }
    }

    public sealed class OleDbDataReader
    {
        private readonly string[] names;
        private readonly List<object[]> rows;
        private readonly Dictionary<string, int> ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private int current = -1;

        internal OleDbDataReader(string[] names, List<object[]> rows)
        {
            this.names = names;
            this.rows = rows;
            for (int i = 0; i < names.Length; i++)
            {
                if (!ordinals.ContainsKey(names[i]))
                {
                    ordinals.Add(names[i], i);
                }
            }
        }

        internal string[] Names
        {
            get { return names; }
        }

        public object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public bool Read()
        {
            if (current < rows.Count)
            {
                current++;
            }
            return current < rows.Count;
        }

        /// <summary>
        /// Close does nothing and the rows stay in memory, so Read and GetValue still work
        /// afterwards, unlike System.Data's OleDbDataReader, which throws InvalidOperationException
        /// once it is closed.
        /// </summary>
        public void Close()
        {
        }

        // 列名不分大小写；没有这一列时和 OleDb 一样抛 IndexOutOfRangeException
        public int GetOrdinal(string name)
        {
            int ordinal;
            if (!ordinals.TryGetValue(name, out ordinal))
            {
                throw new IndexOutOfRangeException(name);
            }
            return ordinal;
        }

        /// <summary>
        /// Internal here, while System.Data's OleDbDataReader makes GetValue public.
        /// </summary>
        internal object GetValue(int ordinal)
        {
            if (current < 0 || current >= rows.Count)
            {
                throw new InvalidOperationException("No data exists for the row/column.");
            }
            return rows[current][ordinal];
        }

        public int GetInt32(int ordinal)
        {
            return (int)GetValue(ordinal);
        }

        public string GetString(int ordinal)
        {
            return (string)GetValue(ordinal);
        }

        public float GetFloat(int ordinal)
        {
            return (float)GetValue(ordinal);
        }

        public DateTime GetDateTime(int ordinal)
        {
            return (DateTime)GetValue(ordinal);
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            // The connection must already be open, or the InvalidOperationException from the
            // SqliteConnection property comes through, unlike System.Data's Fill, which opens a
            // closed connection itself and closes it again afterwards.
            OleDbDataReader reader = selectCommand.ExecuteReader();
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[reader.Names.Length];
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] = reader.GetValue(i);
                }
                rows.Add(row);
            }
            for (int i = 0; i < reader.Names.Length; i++)
            {
                if (!table.Columns.Contains(reader.Names[i]))
                {
                    // 列类型取第一个非空值的类型
                    Type type = typeof(string);
                    // A column that holds only DBNull ends up typed string, whereas System.Data's
                    // Fill takes each column's type from the provider's schema.
                    foreach (object[] row in rows)
                    {
                        if (!(row[i] is DBNull))
                        {
                            type = row[i].GetType();
                            break;
                        }
                    }
                    table.Columns.Add(reader.Names[i], type);
                }
            }
            foreach (object[] row in rows)
            {
                DataRow dataRow = table.NewRow();
                for (int i = 0; i < row.Length; i++)
                {
                    dataRow[reader.Names[i]] = row[i];
                }
                table.Rows.Add(dataRow);
            }
            return rows.Count;
        }
    }

    // 程序只构造它（AccessOperateTool.dataAdappterDataSetUpdate），没有调用方用它更新
    public sealed class OleDbCommandBuilder
    {
        /// <summary>
        /// Registers nothing with the adapter, so no INSERT, UPDATE or DELETE commands are
        /// generated, unlike System.Data's OleDbCommandBuilder.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
        }
    }

    public sealed class OleDbTransaction
    {
        private readonly SqliteTransaction transaction;
        private OleDbConnection connection;

        internal OleDbTransaction(SqliteTransaction transaction, OleDbConnection connection)
        {
            this.transaction = transaction;
            this.connection = connection;
        }

        // 提交或回滚之后为 null
        public OleDbConnection Connection
        {
            get { return connection; }
        }

        public void Commit()
        {
            complete(transaction.Commit);
        }

        public void Rollback()
        {
            complete(transaction.Rollback);
        }

        private void complete(Action action)
        {
            OleDbConnection owner = connection;
            if (owner == null)
            {
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            }
            connection = null;
            lock (owner.SyncRoot)
            {
                owner.PendingTransaction = null;
                action();
            }
        }
    }

    /// <summary>
    /// Carries only a message and an inner exception; System.Data's OleDbException also exposes
    /// Errors and ErrorCode, which this one lacks.
    /// </summary>
    public sealed class OleDbException : Exception
    {
        internal OleDbException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
