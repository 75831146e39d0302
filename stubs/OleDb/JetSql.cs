// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist on Linux:
// Jet's SQL turned into SQLite's, where SQLite rejects it or reads it otherwise.
//   #date# literals, and dates given as quoted text  -> 'yyyy-MM-dd HH:mm:ss'
//   + beside a string literal                        -> ||
//   UPDATE a INNER JOIN b ON c SET a.x=… WHERE w    -> UPDATE a SET x=… FROM b WHERE (c) AND (w)
//   DELETE * FROM                                    -> DELETE FROM
//   @@Identity                                       -> last_insert_rowid()
//   Month(x), Day(x)                                 -> CAST(strftime('%m'|'%d', x) AS INTEGER)
//   ? and @name                                      -> @p1, @p2, … in order (Jet binds by position)
// Text inside string literals and [bracketed] names is never rewritten, except that a string that is
// wholly a date is stored in the one date form.
namespace System.Data.OleDb
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    // What the kind of an item of the outer SELECT list says about its Jet type.
    internal enum JetItem
    {
        Plain,
        Count,
        Sum,
        MaxMin
    }

    internal sealed class JetStatement
    {
        // The SQLite text; the parameter markers are @p1, @p2, … in the order of the Jet text.
        internal string Sql;

        // Each marker as the Jet text wrote it ("?" or "@name"), in order.
        internal List<string> Markers = new List<string>();

        // One entry per item of the outer SELECT list, or null when not a SELECT or when the list
        // holds a * (the columns then cannot be matched to items).
        internal List<JetItem> Items;

        // Per item: for Max(col) or Min(col) of a plain column, that column's name; else null.
        internal List<string> ItemColumns;
    }

    internal static class JetSql
    {
        private enum Kind
        {
            Space,
            Text,
            Date,
            Word,
            Number,
            Marker,
            Variable,
            Bracket,
            Symbol,
            Raw
        }

        private sealed class Token
        {
            internal Kind Kind;
            internal string Text;

            internal Token(Kind kind, string text)
            {
                Kind = kind;
                Text = text;
            }
        }

        internal static JetStatement Translate(string jet)
        {
            JetStatement statement = new JetStatement();
            List<Token> tokens = Tokenize(jet);
            RewriteTokens(tokens, statement.Markers);
            TrimEnd(tokens);
            foreach (Token token in tokens)
            {
                if (token.Kind == Kind.Symbol && token.Text == ";")
                    throw new OleDbException("Characters found after end of SQL statement.");
            }
            List<int> words = Significant(tokens);
            if (words.Count > 0 && IsWord(tokens[words[0]], "DELETE") && words.Count > 1
                && tokens[words[1]].Kind == Kind.Symbol && tokens[words[1]].Text == "*")
            {
                tokens[words[1]] = new Token(Kind.Raw, string.Empty);
            }
            if (words.Count > 0 && IsWord(tokens[words[0]], "SELECT"))
            {
                statement.ItemColumns = new List<string>();
                statement.Items = SelectItems(tokens, statement.ItemColumns);
            }
            string sql = null;
            if (words.Count > 0 && IsWord(tokens[words[0]], "UPDATE"))
                sql = UpdateJoin(tokens);
            statement.Sql = sql ?? Join(tokens, 0, tokens.Count);
            return statement;
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                        i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'')
                {
                    // The value between the quotes, with a doubled quote read as one.
                    StringBuilder value = new StringBuilder();
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == c)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == c)
                            {
                                value.Append(c);
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        value.Append(sql[i]);
                        i++;
                    }
                    if (i >= sql.Length)
                    {
                        // Unterminated: left as written, for SQLite to report.
                        tokens.Add(new Token(Kind.Raw, sql.Substring(start)));
                    }
                    else
                    {
                        i++;
                        tokens.Add(new Token(Kind.Text, value.ToString()));
                    }
                }
                else if (c == '#')
                {
                    int end = sql.IndexOf('#', i + 1);
                    if (end < 0)
                    {
                        tokens.Add(new Token(Kind.Raw, sql.Substring(start)));
                        i = sql.Length;
                    }
                    else
                    {
                        tokens.Add(new Token(Kind.Date, sql.Substring(i + 1, end - i - 1)));
                        i = end + 1;
                    }
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i + 1);
                    i = end < 0 ? sql.Length : end + 1;
                    tokens.Add(new Token(Kind.Bracket, sql.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    tokens.Add(new Token(Kind.Marker, "?"));
                }
                else if (c == '@')
                {
                    bool variable = i + 1 < sql.Length && sql[i + 1] == '@';
                    i += variable ? 2 : 1;
                    while (i < sql.Length && IsWordChar(sql[i]))
                        i++;
                    tokens.Add(new Token(variable ? Kind.Variable : Kind.Marker, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < sql.Length && IsWordChar(sql[i]))
                        i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.'
                        || ((sql[i] == '+' || sql[i] == '-') && (sql[i - 1] == 'e' || sql[i - 1] == 'E'))))
                    {
                        i++;
                    }
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : string.Empty;
                    if (two == "<>" || two == "<=" || two == ">=" || two == "||" || two == "!=")
                        i += 2;
                    else
                        i++;
                    tokens.Add(new Token(Kind.Symbol, sql.Substring(start, i - start)));
                }
            }
            return tokens;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$';
        }

        private static void RewriteTokens(List<Token> tokens, List<string> markers)
        {
            // Decided on the tokens as written, before any of them is replaced.
            bool[] concatenates = new bool[tokens.Count];
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Kind == Kind.Symbol && tokens[i].Text == "+")
                {
                    int before = Previous(tokens, i);
                    int after = Next(tokens, i);
                    concatenates[i] = (before >= 0 && tokens[before].Kind == Kind.Text)
                        || (after >= 0 && tokens[after].Kind == Kind.Text);
                }
            }
            for (int i = 0; i < tokens.Count; i++)
            {
                Token token = tokens[i];
                DateTime date;
                switch (token.Kind)
                {
                    case Kind.Date:
                        if (!JetDates.TryParseLiteral(token.Text, out date))
                            throw new OleDbException("Syntax error in date in query expression '#" + token.Text + "#'.");
                        tokens[i] = new Token(Kind.Text, JetDates.ToStored(date));
                        break;
                    case Kind.Text:
                        if (JetDates.TryParseText(token.Text, out date))
                            token.Text = JetDates.ToStored(date);
                        break;
                    case Kind.Symbol:
                        if (concatenates[i])
                            token.Text = "||";
                        break;
                    case Kind.Variable:
                        if (string.Equals(token.Text, "@@Identity", StringComparison.OrdinalIgnoreCase))
                            tokens[i] = new Token(Kind.Raw, "last_insert_rowid()");
                        break;
                    case Kind.Marker:
                        markers.Add(token.Text);
                        tokens[i] = new Token(Kind.Raw, "@p" + markers.Count);
                        break;
                    case Kind.Word:
                        RewriteDatePart(tokens, i);
                        break;
                }
            }
            foreach (Token token in tokens)
            {
                if (token.Kind == Kind.Text)
                {
                    token.Kind = Kind.Raw;
                    token.Text = "'" + token.Text.Replace("'", "''") + "'";
                }
            }
        }

        // Month(x) and Day(x): the stored date text is read with strftime. The two parentheses become
        // Raw together, so the depth counted on Symbol tokens stays right.
        private static void RewriteDatePart(List<Token> tokens, int index)
        {
            string name = tokens[index].Text;
            string part;
            if (string.Equals(name, "Month", StringComparison.OrdinalIgnoreCase))
                part = "%m";
            else if (string.Equals(name, "Day", StringComparison.OrdinalIgnoreCase))
                part = "%d";
            else
                return;
            int before = Previous(tokens, index);
            if (before >= 0 && tokens[before].Kind == Kind.Symbol && tokens[before].Text == ".")
                return;
            int open = Next(tokens, index);
            if (open < 0 || tokens[open].Kind != Kind.Symbol || tokens[open].Text != "(")
                return;
            int close = Matching(tokens, open);
            if (close < 0)
                return;
            tokens[index] = new Token(Kind.Raw, "CAST(strftime('" + part + "', ");
            tokens[open] = new Token(Kind.Raw, string.Empty);
            tokens[close] = new Token(Kind.Raw, ") AS INTEGER)");
        }

        private static void TrimEnd(List<Token> tokens)
        {
            while (tokens.Count > 0)
            {
                Token last = tokens[tokens.Count - 1];
                if (last.Kind == Kind.Space || (last.Kind == Kind.Symbol && last.Text == ";"))
                    tokens.RemoveAt(tokens.Count - 1);
                else
                    break;
            }
        }

        private static List<JetItem> SelectItems(List<Token> tokens, List<string> columns)
        {
            List<JetItem> items = new List<JetItem>();
            List<int> words = Significant(tokens);
            int k = 1;
            while (k < words.Count && IsWord(tokens[words[k]], "DISTINCT"))
                k++;
            int depth = 0;
            bool itemStart = true;
            int previous = -1;
            for (; k < words.Count; k++)
            {
                Token token = tokens[words[k]];
                if (depth == 0 && (IsWord(token, "FROM") || IsWord(token, "WHERE") || IsWord(token, "ORDER")
                    || IsWord(token, "GROUP")))
                {
                    break;
                }
                if (token.Kind == Kind.Symbol && token.Text == "*" && depth == 0
                    && (itemStart || (previous >= 0 && tokens[previous].Text == ".")))
                {
                    return null;
                }
                if (itemStart)
                {
                    JetItem item = JetItem.Plain;
                    string column = null;
                    int next = k + 1 < words.Count ? words[k + 1] : -1;
                    if (token.Kind == Kind.Word && next >= 0 && tokens[next].Text == "(")
                    {
                        if (IsWord(token, "COUNT"))
                            item = JetItem.Count;
                        else if (IsWord(token, "SUM"))
                            item = JetItem.Sum;
                        else if (IsWord(token, "MAX") || IsWord(token, "MIN"))
                        {
                            item = JetItem.MaxMin;
                            column = ColumnArgument(tokens, words, k + 2);
                        }
                    }
                    items.Add(item);
                    columns.Add(column);
                    itemStart = false;
                }
                if (IsTopComma(token, ref depth))
                    itemStart = true;
                previous = words[k];
            }
            return items;
        }

        // The column named by "col )" or "x.col )" starting at words[k], without brackets; else null.
        private static string ColumnArgument(List<Token> tokens, List<int> words, int k)
        {
            string name = null;
            for (; k < words.Count; k++)
            {
                Token token = tokens[words[k]];
                if (token.Kind == Kind.Word || token.Kind == Kind.Bracket)
                    name = token.Text.Trim('[', ']');
                else if (token.Kind == Kind.Symbol && token.Text == ")")
                    return name;
                else if (!(token.Kind == Kind.Symbol && token.Text == "." && name != null))
                    return null;
            }
            return null;
        }

        // UPDATE a [AS x] INNER JOIN b [AS y] ON cond SET x.c = v, … [WHERE w]
        //   -> UPDATE a [AS x] SET c = v, … FROM b [AS y] WHERE (cond) [AND (w)]
        // Returns null when the UPDATE has no join.
        private static string UpdateJoin(List<Token> tokens)
        {
            List<int> top = new List<int>();
            int depth = 0;
            foreach (int index in Significant(tokens))
            {
                Token token = tokens[index];
                if (token.Kind == Kind.Symbol && token.Text == ")")
                    depth--;
                if (depth == 0)
                    top.Add(index);
                if (token.Kind == Kind.Symbol && token.Text == "(")
                    depth++;
            }
            int join = -1;
            int on = -1;
            int set = -1;
            int where = -1;
            for (int k = 1; k < top.Count; k++)
            {
                Token token = tokens[top[k]];
                if (set < 0 && join < 0 && IsWord(token, "JOIN"))
                    join = k;
                else if (join >= 0 && on < 0 && IsWord(token, "ON"))
                    on = k;
                else if (set < 0 && IsWord(token, "SET"))
                    set = k;
                else if (set >= 0 && where < 0 && IsWord(token, "WHERE"))
                    where = k;
            }
            if (join < 0 || on < 0 || set < 0 || on > set)
                return null;
            // The target ends before "INNER JOIN", the only join the program's UPDATEs use.
            int targetEnd = IsWord(tokens[top[join - 1]], "INNER") ? join - 1 : join;
            string target = Join(tokens, top[0] + 1, top[targetEnd]);
            string joined = Join(tokens, top[join] + 1, top[on]);
            string condition = Join(tokens, top[on] + 1, top[set]);
            int setEnd = where >= 0 ? top[where] : tokens.Count;
            string assignments = Assignments(tokens, top[set] + 1, setEnd);
            StringBuilder sql = new StringBuilder();
            sql.Append(Join(tokens, 0, top[0] + 1)).Append(' ').Append(target.Trim());
            sql.Append(" SET ").Append(assignments.Trim());
            sql.Append(" FROM ").Append(joined.Trim());
            sql.Append(" WHERE (").Append(condition.Trim()).Append(')');
            if (where >= 0)
                sql.Append(" AND (").Append(Join(tokens, top[where] + 1, tokens.Count).Trim()).Append(')');
            return sql.ToString();
        }

        // The SET list with the table name or alias taken off each column assigned (x.c = v -> c = v).
        private static string Assignments(List<Token> tokens, int from, int to)
        {
            StringBuilder text = new StringBuilder();
            int depth = 0;
            bool start = true;
            for (int i = from; i < to; i++)
            {
                Token token = tokens[i];
                if (start && token.Kind != Kind.Space)
                {
                    start = false;
                    int dot = Next(tokens, i);
                    int column = dot >= 0 ? Next(tokens, dot) : -1;
                    if ((token.Kind == Kind.Word || token.Kind == Kind.Bracket) && dot >= 0 && dot < to
                        && tokens[dot].Kind == Kind.Symbol && tokens[dot].Text == "." && column >= 0 && column < to)
                    {
                        i = column - 1;
                        continue;
                    }
                }
                if (IsTopComma(token, ref depth))
                    start = true;
                text.Append(token.Text);
            }
            return text.ToString();
        }

        // Follows the parentheses in depth; true for a comma outside all of them.
        private static bool IsTopComma(Token token, ref int depth)
        {
            if (token.Kind != Kind.Symbol)
                return false;
            if (token.Text == "(")
                depth++;
            else if (token.Text == ")")
                depth--;
            else
                return token.Text == "," && depth == 0;
            return false;
        }

        private static List<int> Significant(List<Token> tokens)
        {
            List<int> indexes = new List<int>();
            for (int i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Space && !(tokens[i].Kind == Kind.Raw && tokens[i].Text.Length == 0))
                    indexes.Add(i);
            }
            return indexes;
        }

        private static int Previous(List<Token> tokens, int index)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                if (tokens[i].Kind != Kind.Space)
                    return i;
            }
            return -1;
        }

        private static int Next(List<Token> tokens, int index)
        {
            for (int i = index + 1; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Space)
                    return i;
            }
            return -1;
        }

        private static int Matching(List<Token> tokens, int open)
        {
            int depth = 0;
            for (int i = open; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Symbol)
                    continue;
                if (tokens[i].Text == "(")
                    depth++;
                else if (tokens[i].Text == ")" && --depth == 0)
                    return i;
            }
            return -1;
        }

        private static bool IsWord(Token token, string word)
        {
            return token.Kind == Kind.Word && string.Equals(token.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        private static string Join(List<Token> tokens, int from, int to)
        {
            StringBuilder text = new StringBuilder();
            for (int i = from; i < to; i++)
                text.Append(tokens[i].Text);
            return text.ToString();
        }
    }
}
