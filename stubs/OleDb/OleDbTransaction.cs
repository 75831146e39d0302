// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// a transaction on one connection, run as SQLite's BEGIN, COMMIT and ROLLBACK. Once committed or
// rolled back (or its connection closed) it can be used no more, as with OLE DB.
namespace System.Data.OleDb
{
    using System;

    public sealed class OleDbTransaction
    {
        private OleDbConnection connection;

        internal OleDbTransaction(OleDbConnection connection)
        {
            this.connection = connection;
        }

        public void Commit()
        {
            OleDbConnection owner = Owner();
            // A failed COMMIT (a reader still busy past the wait) leaves the transaction pending.
            owner.Run("COMMIT");
            owner.Completed(this);
            connection = null;
        }

        public void Rollback()
        {
            OleDbConnection owner = Owner();
            try
            {
                owner.Run("ROLLBACK");
            }
            catch (OleDbException)
            {
                // SQLite may already have rolled back after an error; nothing is left to undo.
            }
            owner.Completed(this);
            connection = null;
        }

        internal void Complete()
        {
            connection = null;
        }

        private OleDbConnection Owner()
        {
            if (connection == null)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            return connection;
        }
    }
}
