// Stand-in for SQL Server: translates the T-SQL that SqlClient and EF6 send into PostgreSQL SQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Token-level translation of the T-SQL EF6 generates (and of SqlClient's own small batches):
    /// [names] become lower-case quoted names (PostgreSQL folds unquoted names itself), N'..' plain
    /// strings, TOP becomes LIMIT, CAST/CONVERT types become PostgreSQL types, APPLY becomes a
    /// lateral join, EF6's INSERT/UPDATE plus "SELECT .. WHERE @@ROWCOUNT > 0 AND .. =
    /// scope_identity()" becomes INSERT/UPDATE .. RETURNING, and @parameters take the names the
    /// caller gives. Functions PostgreSQL lacks come from compat.sql.
    /// </summary>
    public static class SqlTranslator
    {
        private static readonly HashSet<string> SetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOCOUNT", "ANSI_NULLS", "ANSI_PADDING", "ANSI_WARNINGS", "ARITHABORT", "CONCAT_NULL_YIELDS_NULL", "QUOTED_IDENTIFIER",
            "NUMERIC_ROUNDABORT", "XACT_ABORT", "IMPLICIT_TRANSACTIONS", "DATEFORMAT", "DATEFIRST", "LANGUAGE", "LOCK_TIMEOUT",
            "TEXTSIZE", "DEADLOCK_PRIORITY", "ANSI_NULL_DFLT_ON", "CURSOR_CLOSE_ON_COMMIT", "TRANSACTION"
        };

        /// <summary>
        /// Unlike SQL Server, SCOPE_IDENTITY here becomes lastval. lastval gives the last sequence
        /// value drawn anywhere in the session, including by a trigger, and raises an error when
        /// none has been drawn yet. SQL Server limits SCOPE_IDENTITY to the current scope and gives
        /// NULL when there is no value. ISNULL likewise becomes coalesce, whose result type follows
        /// all of its arguments, not only the first as in SQL Server.
        /// </summary>
        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ISNULL", "coalesce" }, { "DATALENGTH", "octet_length" }, { "SCOPE_IDENTITY", "lastval" }, { "COUNT_BIG", "count" },
            { "NEWID", "gen_random_uuid" }, { "CEILING", "ceil" }, { "SQUARE", "tds_square" }, { "CHAR", "chr" }, { "NCHAR", "chr" }, { "SUM", "tds_sum" }
        };

        private static readonly Dictionary<string, string> Variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "VERSION", "version()" }, { "SPID", "pg_backend_pid()" }, { "IDENTITY", "lastval()" }, { "TRANCOUNT", "tds_trancount()" }
        };

        /// <summary>
        /// Translates <paramref name="sql"/>; <paramref name="parameter"/> maps a T-SQL parameter
        /// name (with "@") to the Npgsql name to use, or null to leave it. <paramref name="names"/>
        /// maps each lower-cased name back to its spelling in the T-SQL, so that result columns
        /// keep the case the caller asked for (EF6 looks generated keys up by name).
        /// </summary>
        public static string Translate(string sql, Func<string, string> parameter, out Dictionary<string, string> names)
        {
            var t = Tokenize(sql);
            names = new Dictionary<string, string>();
            foreach (var token in t.Where(x => x.Kind == 'q' || x.Kind == 'w'))
            {
                if (!names.ContainsKey(token.Text.ToLowerInvariant())) names[token.Text.ToLowerInvariant()] = token.Text;
            }

            Returning(t);
            for (var i = 0; i < t.Count; i++)
            {
                var next = i + 1 < t.Count ? t[i + 1].Text : "";
                // Unlike SQL Server, which applies these options to the session, none of them
                // takes effect here; after SET TRANSACTION ISOLATION LEVEL, for one, PostgreSQL's
                // own default isolation level stays in force.
                if (Is(t[i], "SET") && (i == 0 || t[i - 1].Text == ";" || t[i].LineStart) && i + 1 < t.Count && t[i + 1].Kind == 'w' && SetOptions.Contains(next))
                {
                    // Session options: dropped up to the end of the statement or line.
                    var end = i + 1;
                    while (end < t.Count && t[end].Text != ";" && !t[end].LineStart) end++;
                    t.RemoveRange(i, end - i);
                    i--;
                }
                else if (Is(t[i], "SELECT")) Top(t, i);
                else if (Is(t[i], "CONVERT") && next == "(") Convert(t, i);
                else if (Is(t[i], "CAST") && next == "(") CastType(t, i);
                else if (Is(t[i], "COUNT") && next == "(") { t[i].Text = "CAST(COUNT"; t[Close(t, i + 1)].Text = ") AS integer)"; }
                else if ((Is(t[i], "DATEPART") || Is(t[i], "DATEADD") || Is(t[i], "DATEDIFF") || Is(t[i], "DATENAME")) && next == "(" && t[i + 2].Kind == 'w')
                    t[i + 2] = new Token('s', "'" + t[i + 2].Text.ToLowerInvariant() + "'");
                else if (Is(t[i], "INSERT") && !Is(Next(t, i), "INTO")) t[i].Text = "INSERT INTO";
                else if (Is(t[i], "DELETE") && !Is(Next(t, i), "FROM")) t[i].Text = "DELETE FROM";
                else if (Is(t[i], "CROSS") && Is(Next(t, i), "APPLY")) { t[i].Text = "CROSS JOIN"; t[i + 1].Text = "LATERAL"; }
                else if (Is(t[i], "OUTER") && Is(Next(t, i), "APPLY")) OuterApply(t, i);
            }

            var text = new StringBuilder();
            foreach (var token in t)
            {
                string mapped;
                if (token.Kind == 'q')
                    text.Append('"').Append(token.Text.ToLowerInvariant().Replace("\"", "\"\"")).Append('"');
                else if (token.Kind == 'p') text.Append(parameter(token.Text) ?? token.Text);
                else if (token.Kind == 'v') text.Append(Variables.TryGetValue(token.Text, out mapped) ? mapped : "@@" + token.Text);
                else text.Append(token.Kind == 'f' && Functions.TryGetValue(token.Text, out mapped) ? mapped : token.Text);
                text.Append(' ');
            }

            return text.ToString().Trim();
        }

        /// <summary>Lower-case name of a stored procedure as a quoted PostgreSQL name (schema.name).</summary>
        public static string ProcedureName(string name, out string schema, out string function)
        {
            var parts = Tokenize(name).Where(p => p.Kind == 'q' || p.Kind == 'w' || p.Kind == 'f').Select(p => p.Text.ToLowerInvariant()).ToList();
            function = parts[parts.Count - 1];
            schema = parts.Count > 1 ? parts[parts.Count - 2] : null;
            return (schema == null ? "" : "\"" + schema + "\".") + "\"" + function + "\"";
        }

        private static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            var lineStart = true;
            for (var i = 0; i < sql.Length;)
            {
                var c = sql[i];
                var start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) lineStart |= sql[i++] == '\n';
                    continue;
                }

                if (c == '-' && At(sql, i + 1) == '-') { while (i < sql.Length && sql[i] != '\n') i++; continue; }
                if (c == '/' && At(sql, i + 1) == '*') { i = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? sql.Length : i + 2; continue; }

                Token token;
                if (c == '\'' || ((c == 'N' || c == 'n') && At(sql, i + 1) == '\''))
                {
                    if (c != '\'') start = ++i;
                    for (i++; i < sql.Length; i++)
                    {
                        if (sql[i] == '\'' && At(sql, i + 1) == '\'') i++;
                        else if (sql[i] == '\'') break;
                    }

                    token = new Token('s', sql.Substring(start, Math.Min(++i, sql.Length) - start));
                }
                else if (c == '[' || c == '"')
                {
                    var close = c == '[' ? ']' : '"';
                    var name = new StringBuilder();
                    for (i++; i < sql.Length; i++)
                    {
                        if (sql[i] == close && At(sql, i + 1) == close) name.Append(sql[i++]);
                        else if (sql[i] == close) break;
                        else name.Append(sql[i]);
                    }

                    i++;
                    token = new Token('q', name.ToString());
                }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    var variable = c == '@' && At(sql, i + 1) == '@';
                    i += variable ? 2 : 1;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@')) i++;
                    var word = sql.Substring(start, i - start);
                    token = variable ? new Token('v', word.Substring(2)) : new Token(c == '@' ? 'p' : 'w', word);
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(sql, i + 1))))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.' || ((sql[i] == '-' || sql[i] == '+') && char.ToUpperInvariant(sql[i - 1]) == 'E'))) i++;
                    token = new Token('n', sql.Substring(start, i - start));
                }
                else
                {
                    var pair = sql.Substring(i, Math.Min(2, sql.Length - i));
                    i += pair == "<>" || pair == "!=" || pair == ">=" || pair == "<=" ? 2 : 1;
                    token = new Token('o', sql.Substring(start, i - start));
                }

                token.LineStart = lineStart;
                lineStart = false;
                tokens.Add(token);
            }

            for (var i = 0; i + 1 < tokens.Count; i++)
            {
                if (tokens[i].Kind == 'w' && tokens[i + 1].Text == "(") tokens[i].Kind = 'f';
            }

            return tokens;
        }

        /// <summary>
        /// EF6's INSERT/UPDATE followed by "SELECT cols FROM t WHERE @@ROWCOUNT > 0 AND key =
        /// scope_identity()" becomes the INSERT/UPDATE with "RETURNING cols".
        /// </summary>
        private static void Returning(List<Token> t)
        {
            var rowCount = t.FindIndex(x => x.Kind == 'v' && Is(x, "ROWCOUNT"));
            if (rowCount < 0) return;
            var select = t.FindLastIndex(rowCount, x => Is(x, "SELECT"));
            var from = t.FindIndex(select, x => Is(x, "FROM"));
            if (select <= 0 || from < 0) return;
            var columns = new List<Token> { new Token('o', "RETURNING") };
            for (var i = select + 1; i < from; i++)
            {
                if (i + 1 < from && t[i + 1].Text == "." && !(i + 3 < from && t[i + 3].Text == ".")) i++;
                else columns.Add(t[i]);
            }

            var end = t.FindIndex(rowCount, x => x.Text == ";");
            end = end < 0 ? t.Count : end;
            t.RemoveRange(select, end - select);
            t.InsertRange(select, columns);
        }

        /// <summary>SELECT [DISTINCT] TOP (n) ... becomes SELECT [DISTINCT] ... LIMIT n at the end of that query.</summary>
        private static void Top(List<Token> t, int select)
        {
            var top = select + (Is(Next(t, select), "DISTINCT") ? 2 : 1);
            if (top >= t.Count || !Is(t[top], "TOP")) return;
            var last = t[top + 1].Text == "(" ? Close(t, top + 1) : top + 1;
            var limit = t.GetRange(top + 1, last - top);
            t.RemoveRange(top, last - top + 1);
            var depth = 0;
            var end = select;
            for (; end < t.Count; end++)
            {
                if (t[end].Text == "(") depth++;
                else if ((t[end].Text == ")" && depth-- == 0) || (t[end].Text == ";" && depth == 0)) break;
            }

            limit.Insert(0, new Token('o', "LIMIT"));
            t.InsertRange(end, limit);
        }

        /// <summary>CONVERT(type, expression[, style]) becomes CAST(expression AS type).</summary>
        private static void Convert(List<Token> t, int index)
        {
            var close = Close(t, index + 1);
            var comma = Comma(t, index + 1, close);
            var type = t.GetRange(index + 2, comma - index - 2);
            var styleComma = Comma(t, comma, close);
            var expression = t.GetRange(comma + 1, styleComma - comma - 1);
            t.RemoveRange(index, close - index + 1);
            var cast = new List<Token> { new Token('f', "CAST"), new Token('o', "(") };
            cast.AddRange(expression);
            cast.Add(new Token('o', "AS"));
            cast.AddRange(type);
            cast.Add(new Token('o', ")"));
            t.InsertRange(index, cast);
            CastType(t, index);
        }

        /// <summary>Maps the SQL Server type named after AS in CAST(... AS type) to a PostgreSQL type.</summary>
        private static void CastType(List<Token> t, int index)
        {
            var close = Close(t, index + 1);
            var asIndex = t.FindLastIndex(close, close - index, x => Is(x, "AS"));
            if (asIndex < 0 || asIndex + 1 >= close) return;
            var name = t[asIndex + 1].Text.ToLowerInvariant();
            var args = string.Concat(t.GetRange(asIndex + 2, close - asIndex - 2).Select(x => x.Text));
            string type;
            switch (name)
            {
                case "bit": type = "boolean"; break;
                case "tinyint": type = "smallint"; break;
                case "nvarchar": case "varchar": case "sysname": type = args == "" || args.ToLowerInvariant() == "(max)" ? "text" : "varchar" + args; break;
                case "nchar": case "char": type = "char" + args; break;
                case "ntext": case "text": case "sql_variant": type = "text"; break;
                case "datetime": case "datetime2": case "smalldatetime": type = "timestamp"; break;
                case "datetimeoffset": type = "timestamptz"; break;
                case "time": type = "time"; break;
                case "uniqueidentifier": type = "uuid"; break;
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": type = "bytea"; break;
                case "float": type = "double precision"; break;
                case "money": case "smallmoney": type = "numeric(19,4)"; break;
                case "decimal": case "numeric": type = "numeric" + args; break;
                default: type = name + args; break;
            }

            t.RemoveRange(asIndex + 1, close - asIndex - 1);
            t.Insert(asIndex + 1, new Token('o', type));
        }

        /// <summary>OUTER APPLY (query) AS x becomes LEFT JOIN LATERAL (query) AS x ON true.</summary>
        private static void OuterApply(List<Token> t, int index)
        {
            t[index].Text = "LEFT JOIN";
            t[index + 1].Text = "LATERAL";
            if (t[index + 2].Text != "(") return;
            var end = Close(t, index + 2) + 1;
            if (end < t.Count && Is(t[end], "AS")) end++;
            t.Insert(Math.Min(end + 1, t.Count), new Token('o', "ON true"));
        }

        private static int Close(List<Token> t, int open)
        {
            var depth = 0;
            for (var i = open; i < t.Count; i++)
            {
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")" && --depth == 0) return i;
            }

            throw new FormatException("Unbalanced parentheses in the SQL sent to the SQL Server stand-in.");
        }

        private static int Comma(List<Token> t, int from, int close)
        {
            var depth = 0;
            for (var i = from + 1; i < close; i++)
            {
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")") depth--;
                else if (t[i].Text == "," && depth == 0) return i;
            }

            return close;
        }

        private static char At(string text, int index) { return index < text.Length ? text[index] : '\0'; }

        private static Token Next(List<Token> t, int index) { return index + 1 < t.Count ? t[index + 1] : null; }

        private static bool Is(Token token, string word) { return token != null && token.Kind != 's' && token.Kind != 'q' && Is(token.Text, word); }

        private static bool Is(string text, string word) { return string.Equals(text, word, StringComparison.OrdinalIgnoreCase); }

        /// <summary>One token: w word, f function name, q quoted name, s string, n number, p @parameter, v @@variable, o other.</summary>
        private sealed class Token
        {
            public Token(char kind, string text) { Kind = kind; Text = text; }

            public char Kind { get; set; }

            public string Text { get; set; }

            public bool LineStart { get; set; }
        }
    }
}
