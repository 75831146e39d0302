// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// a result read from SQLite and given Jet's column types. By declared column type: INTEGER -> Int32
// (Int64 only if a value does not fit), BOOLEAN -> Boolean, DATETIME -> DateTime, REAL -> Double,
// TEXT -> String, BLOB -> Byte[]. A column that is an expression takes its type from the SELECT item
// (Count -> Int32, Sum -> Double, Max and Min of a column -> that column's type) or else from its
// values (whole numbers -> Int32, numbers -> Double, text -> String).
namespace System.Data.OleDb
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Mono.Data.Sqlite;

    internal sealed class JetResult
    {
        private enum Declared
        {
            None,
            Whole,
            YesNo,
            Date,
            Number,
            Text,
            Binary
        }

        internal string[] Names;
        internal Type[] Types;
        internal List<object[]> Rows = new List<object[]>();

        // Null when the statement returns no columns (INSERT, UPDATE, DELETE).
        internal static JetResult Read(SqliteDataReader reader, JetStatement statement, OleDbConnection connection, int maxRows)
        {
            List<JetItem> items = statement.Items;
            int count = reader.FieldCount;
            if (count == 0)
                return null;
            JetResult result = new JetResult();
            result.Names = new string[count];
            result.Types = new Type[count];
            Declared[] declared = new Declared[count];
            for (int i = 0; i < count; i++)
            {
                result.Names[i] = reader.GetName(i) ?? string.Empty;
                declared[i] = Classify(reader.GetDataTypeName(i));
                // Max(col) and Min(col) have the type of col, even over no rows.
                if (declared[i] == Declared.None && items != null && items.Count == count && items[i] == JetItem.MaxMin)
                    declared[i] = Classify(connection.DeclaredType(statement.ItemColumns[i]));
            }
            while (result.Rows.Count < maxRows && reader.Read())
            {
                object[] row = new object[count];
                for (int i = 0; i < count; i++)
                    row[i] = ReadRaw(reader, i, declared[i]);
                result.Rows.Add(row);
            }
            for (int i = 0; i < count; i++)
            {
                JetItem item = items != null && items.Count == count ? items[i] : JetItem.Plain;
                result.Types[i] = ChooseType(declared[i], item, result.Rows, i);
                foreach (object[] row in result.Rows)
                    row[i] = ConvertTo(row[i], result.Types[i]);
            }
            return result;
        }

        private static Declared Classify(string declType)
        {
            string type = (declType ?? string.Empty).ToUpperInvariant();
            if (type.Length == 0)
                return Declared.None;
            if (type.Contains("BOOL") || type == "BIT" || type.Contains("YESNO"))
                return Declared.YesNo;
            if (type.Contains("DATE") || type.Contains("TIME"))
                return Declared.Date;
            if (type.Contains("INT") || type == "COUNTER" || type == "AUTOINCREMENT")
                return Declared.Whole;
            if (type.Contains("CHAR") || type.Contains("TEXT") || type.Contains("CLOB") || type == "MEMO")
                return Declared.Text;
            if (type.Contains("BLOB") || type.Contains("BINARY") || type == "IMAGE")
                return Declared.Binary;
            return Declared.Number;
        }

        // The value as SQLite holds it: DBNull, Int64, Double, String, Byte[], or for the YesNo and
        // Date columns Boolean and DateTime. Mono.Data.Sqlite's own GetValue reads REAL as Single and
        // throws on date text it does not know, so those two are read here.
        private static object ReadRaw(SqliteDataReader reader, int i, Declared declared)
        {
            if (reader.IsDBNull(i))
                return DBNull.Value;
            switch (declared)
            {
                case Declared.Date:
                    try
                    {
                        DateTime date;
                        if (JetDates.TryParseStored(reader.GetString(i), out date))
                            return date;
                        return DBNull.Value;
                    }
                    catch (InvalidCastException)
                    {
                        // A number where a date should be: Jet counts dates in days from 1899-12-30.
                        return DateTime.FromOADate(reader.GetDouble(i));
                    }
                case Declared.Number:
                    try
                    {
                        return reader.GetDouble(i);
                    }
                    catch (InvalidCastException)
                    {
                        return reader.GetString(i);
                    }
                default:
                    return reader.GetValue(i);
            }
        }

        private static Type ChooseType(Declared declared, JetItem item, List<object[]> rows, int i)
        {
            switch (declared)
            {
                case Declared.Whole:
                    return FitsInt32(rows, i) ? typeof(int) : typeof(long);
                case Declared.YesNo:
                    return typeof(bool);
                case Declared.Date:
                    return typeof(DateTime);
                case Declared.Number:
                    return typeof(double);
                case Declared.Text:
                    return typeof(string);
                case Declared.Binary:
                    return typeof(byte[]);
            }
            if (item == JetItem.Count)
                return typeof(int);
            if (item == JetItem.Sum)
                return typeof(double);
            bool any = false;
            bool whole = true;
            bool number = true;
            bool binary = true;
            foreach (object[] row in rows)
            {
                object value = row[i];
                if (value is DBNull)
                    continue;
                any = true;
                whole &= value is long;
                number &= value is long || value is double;
                binary &= value is byte[];
            }
            if (!any)
                return typeof(string);
            if (whole)
                return FitsInt32(rows, i) ? typeof(int) : typeof(long);
            if (number)
                return typeof(double);
            if (binary)
                return typeof(byte[]);
            return typeof(string);
        }

        private static bool FitsInt32(List<object[]> rows, int i)
        {
            foreach (object[] row in rows)
            {
                if (row[i] is long && ((long)row[i] < int.MinValue || (long)row[i] > int.MaxValue))
                    return false;
            }
            return true;
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value is DBNull || value.GetType() == type)
                return value;
            try
            {
                if (type == typeof(string))
                {
                    byte[] bytes = value as byte[];
                    return bytes != null ? Encoding.UTF8.GetString(bytes) : Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                if (type == typeof(DateTime))
                {
                    DateTime date;
                    string text = value as string;
                    if (text != null)
                        return JetDates.TryParseStored(text, out date) ? (object)date : DBNull.Value;
                    return DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                }
                if (type == typeof(byte[]))
                    return Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                if (type == typeof(int) && value is double)
                    return (int)Math.Round((double)value);
                if (type == typeof(long) && value is double)
                    return (long)Math.Round((double)value);
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return DBNull.Value;
            }
            catch (InvalidCastException)
            {
                return DBNull.Value;
            }
            catch (OverflowException)
            {
                return DBNull.Value;
            }
        }
    }
}
