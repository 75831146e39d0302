// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// the data adapter. Fill runs its command whatever the statement is (INSERT, UPDATE and DELETE add
// no table), opens a closed connection and closes it again, leaves an open one open, and fills or
// appends to the named table ("Table" by default) with Jet's column types. A repeated column name
// gets a number, as DataAdapter does (EnquiryID, EnquiryID1).
namespace System.Data.OleDb
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public sealed class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand
        {
            get { return selectCommand; }
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet, "Table");
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");
            if (srcTable == null)
                throw new ArgumentNullException("srcTable");
            if (selectCommand == null)
                throw new InvalidOperationException("The SelectCommand property has not been initialized before calling 'Fill'.");
            OleDbConnection connection = selectCommand.Connection;
            if (connection == null)
                throw new InvalidOperationException("Fill: SelectCommand.Connection property has not been initialized.");
            bool opened = false;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
                opened = true;
            }
            JetResult result;
            try
            {
                result = selectCommand.Query("Fill", int.MaxValue);
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
            if (result == null)
                return 0;
            DataTable table = dataSet.Tables[srcTable];
            if (table == null)
            {
                table = new DataTable(srcTable);
                dataSet.Tables.Add(table);
            }
            DataColumn[] columns = new DataColumn[result.Names.Length];
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < columns.Length; i++)
            {
                string baseName = result.Names[i].Length == 0 ? "Column" : result.Names[i];
                string name = baseName;
                for (int n = 1; used.Contains(name); n++)
                    name = baseName + n;
                used.Add(name);
                columns[i] = table.Columns[name] ?? table.Columns.Add(name, result.Types[i]);
            }
            foreach (object[] values in result.Rows)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < columns.Length; i++)
                    row[columns[i]] = values[i];
                table.Rows.Add(row);
                row.AcceptChanges();
            }
            return result.Rows.Count;
        }
    }
}
