// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// a connection. It opens the Data Source of Jet's connection string (relative to the working
// directory, or absolute) as an SQLite database file; a missing file is an error, as with Jet.
// A second connection may read while another holds a transaction: a write waits (up to a few
// seconds) for readers to finish instead of failing at once.
namespace System.Data.OleDb
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using Mono.Data.Sqlite;

    public sealed class OleDbConnection
    {
        private const int BusySeconds = 5;

        private readonly string connectionString;
        private SqliteConnection sqlite;
        private OleDbTransaction pending;
        private Dictionary<string, string> columnTypes;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Sqlite
        {
            get { return sqlite; }
        }

        public void Open()
        {
            if (sqlite != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string path = DataSource();
            if (!File.Exists(path))
                throw new OleDbException("Could not find file '" + path + "'.");
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            builder.DefaultTimeout = BusySeconds;
            SqliteConnection connection = new SqliteConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw OleDbException.FromSqlite(e);
            }
            sqlite = connection;
        }

        // Closing a closed connection does nothing; closing with a transaction pending rolls it back.
        public void Close()
        {
            if (sqlite == null)
                return;
            if (pending != null)
            {
                try
                {
                    Run("ROLLBACK");
                }
                catch (OleDbException)
                {
                }
                pending.Complete();
                pending = null;
            }
            sqlite.Close();
            sqlite.Dispose();
            sqlite = null;
            columnTypes = null;
        }

        public OleDbTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        // SQLite's transactions are serializable; Jet's ReadCommitted is accepted as it is.
        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (sqlite == null)
                throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is Closed.");
            if (pending != null)
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            Run("BEGIN");
            pending = new OleDbTransaction(this);
            return pending;
        }

        internal void Run(string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, sqlite))
            {
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw OleDbException.FromSqlite(e);
                }
            }
        }

        // The declared type of a column of that name in the database's tables, or null when no
        // table has it or tables disagree. Read once per Open.
        internal string DeclaredType(string column)
        {
            if (columnTypes == null)
            {
                Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string sql = "SELECT p.name, p.type FROM sqlite_master AS m, pragma_table_info(m.name) AS p WHERE m.type = 'table'";
                using (SqliteCommand command = new SqliteCommand(sql, sqlite))
                {
                    try
                    {
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string name = reader.GetString(0);
                                string type = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                                string known;
                                if (!types.TryGetValue(name, out known))
                                    types[name] = type;
                                else if (known != null && !string.Equals(known, type, StringComparison.OrdinalIgnoreCase))
                                    types[name] = null;
                            }
                        }
                    }
                    catch (SqliteException e)
                    {
                        throw OleDbException.FromSqlite(e);
                    }
                }
                columnTypes = types;
            }
            string declared;
            return column != null && columnTypes.TryGetValue(column, out declared) ? declared : null;
        }

        internal void Completed(OleDbTransaction transaction)
        {
            if (pending == transaction)
                pending = null;
        }

        private string DataSource()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            object value = null;
            try
            {
                builder.ConnectionString = connectionString ?? string.Empty;
                builder.TryGetValue("Data Source", out value);
            }
            catch (ArgumentException e)
            {
                throw new OleDbException(e.Message, e);
            }
            string path = Convert.ToString(value) ?? string.Empty;
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            if (path.Length == 0)
                throw new OleDbException("Could not find file ''.");
            return Path.GetFullPath(path);
        }
    }
}
