// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// a command's parameters, kept in the order they were added. Jet binds them by position, whatever
// their names (names may repeat); parameters beyond the markers in the SQL are ignored.
namespace System.Data.OleDb
{
    using System.Collections.Generic;

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        internal OleDbParameterCollection()
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        internal List<OleDbParameter> Items
        {
            get { return items; }
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(value, null);
            items.Add(parameter);
            return parameter;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parameter = new OleDbParameter(null, oleDbType);
            items.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
