// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// a command. Its Jet SQL is turned into SQLite's (JetSql) and really run by SQLite; the parameters
// are bound by position to the markers (? or @name) and any beyond them are ignored.
// ExecuteScalar gives null when there is no row and DBNull for a NULL.
namespace System.Data.OleDb
{
    using System;
    using System.Data;
    using Mono.Data.Sqlite;

    public sealed class OleDbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        // Kept as OLE DB keeps it. SQLite runs every statement of the connection inside its pending
        // transaction, so a command without it (or with a finished one) is not refused.
        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare("ExecuteNonQuery"))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw OleDbException.FromSqlite(e);
                }
            }
        }

        public object ExecuteScalar()
        {
            JetResult result = Query("ExecuteScalar", 1);
            if (result == null || result.Rows.Count == 0)
                return null;
            return result.Rows[0][0];
        }

        // Runs the statement, whatever it is, and reads at most maxRows rows of its result
        // (null when it returns no columns).
        internal JetResult Query(string caller, int maxRows)
        {
            JetStatement statement;
            using (SqliteCommand command = Prepare(caller, out statement))
            {
                try
                {
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        return JetResult.Read(reader, statement, Connection, maxRows);
                    }
                }
                catch (SqliteException e)
                {
                    throw OleDbException.FromSqlite(e);
                }
            }
        }

        private SqliteCommand Prepare(string caller)
        {
            JetStatement statement;
            return Prepare(caller, out statement);
        }

        private SqliteCommand Prepare(string caller, out JetStatement statement)
        {
            if (Connection == null)
                throw new InvalidOperationException(caller + ": Connection property has not been initialized.");
            if (Connection.State != ConnectionState.Open)
                throw new InvalidOperationException(caller + " requires an open and available Connection. The connection's current state is closed.");
            if (string.IsNullOrEmpty(CommandText))
                throw new InvalidOperationException(caller + ": CommandText property has not been initialized");
            statement = JetSql.Translate(CommandText);
            if (parameters.Count < statement.Markers.Count)
                throw new OleDbException("No value given for one or more required parameters.");
            SqliteCommand command = new SqliteCommand(statement.Sql, Connection.Sqlite);
            try
            {
                for (int i = 0; i < statement.Markers.Count; i++)
                {
                    object value = parameters.Items[i].ToSqlite(statement.Markers[i], i + 1);
                    command.Parameters.Add(new SqliteParameter("@p" + (i + 1), value));
                }
            }
            catch
            {
                command.Dispose();
                throw;
            }
            return command;
        }
    }
}
