// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// the parameter type the program names. The value is System.Data.OleDb's own.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3
    }
}
