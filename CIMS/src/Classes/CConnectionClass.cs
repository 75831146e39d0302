using System;
using System.IO;

namespace CIMS.Classes
{
    /// <summary>
    /// Gives the connection string of the program's Access database. The database is CIMS.mdb in
    /// the working directory, the same folder where VallaNo's BackupRestore looks for *.mdb files,
    /// so a backup or restore always works on the file the program opens.
    /// </summary>
    class CConnectionClass
    {
        /// <summary>
        /// Returns the Jet OLE DB connection string for CIMS.mdb in the current working directory.
        /// The directory is read on every call, so the string follows the working directory the
        /// program has when the connection is made.
        /// </summary>
        public string Connection()
        {
            string path = Path.Combine(Environment.CurrentDirectory, "CIMS.mdb");
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
        }
    }
}
