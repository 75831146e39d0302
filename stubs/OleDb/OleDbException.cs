// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// the error the provider raises. Every SQLite error, and every error the stand-in raises itself in
// Jet's place, reaches the program as this type, carrying SQLite's (or Jet's) message.
namespace System.Data.OleDb
{
    using System;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message)
            : base(message)
        {
        }

        internal OleDbException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        // Mono.Data.Sqlite puts a line of its own ("SQLite error", "The database file is locked")
        // before SQLite's message; only SQLite's message is kept.
        internal static OleDbException FromSqlite(SqliteException exception)
        {
            string message = exception.Message ?? string.Empty;
            int newline = message.IndexOf('\n');
            if (newline >= 0 && newline < message.Length - 1)
                message = message.Substring(newline + 1);
            return new OleDbException(message.Trim(), exception);
        }
    }
}
