// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// one parameter. Its name means nothing to Jet, which binds by position; its value is turned into
// what SQLite stores for it (a DateTime, or a string that is wholly a date, as the one stored date
// text; a bool as 1 or 0).
namespace System.Data.OleDb
{
    using System;
    using System.Globalization;

    public sealed class OleDbParameter
    {
        private readonly OleDbType? type;

        internal OleDbParameter(object value, OleDbType? type)
        {
            Value = value;
            this.type = type;
        }

        public object Value { get; set; }

        // marker: how the Jet text wrote this parameter's place ("?" or "@name"); position: from 1.
        internal object ToSqlite(string marker, int position)
        {
            object value = Value;
            if (value == null)
            {
                string name = marker == "?" ? "?_" + position : marker;
                throw new OleDbException("Parameter " + name + " has no default value.");
            }
            if (value is DBNull)
                return value;
            if (type == OleDbType.Integer)
            {
                try
                {
                    return (long)Convert.ToInt32(value, CultureInfo.CurrentCulture);
                }
                catch (Exception e)
                {
                    if (!(e is FormatException || e is InvalidCastException || e is OverflowException))
                        throw;
                    throw new InvalidCastException("Failed to convert parameter value from a " + value.GetType().Name + " to a Int32.", e);
                }
            }
            string text = value as string;
            if (text != null)
            {
                DateTime date;
                return JetDates.TryParseText(text, out date) ? JetDates.ToStored(date) : text;
            }
            if (value is DateTime)
                return JetDates.ToStored((DateTime)value);
            if (value is bool)
                return (bool)value ? 1L : 0L;
            if (value is byte[])
                return value;
            if (value is float || value is double || value is decimal)
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (value is int || value is long || value is short || value is byte || value is sbyte
                || value is ushort || value is uint || value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
