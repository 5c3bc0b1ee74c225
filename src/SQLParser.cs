/*
 * Scans SQL text once, left to right, cutting it into tokens: line comments, block comments,
 * quoted strings, numbers, words and single other characters. Each token is written as a colour
 * switch followed by its escaped text, so the result is only an RTF body; the caller supplies the
 * header and the colour table that the indices refer to. Words are coloured as keywords only when
 * they match the keyword set, ignoring case. An empty text gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SQLParser
{
    /// <summary>
    /// SQL dialects that the parser colours.
    /// </summary>
    public enum SyntaxConstants
    {
        SqlServer
    }

    /// <summary>
    /// Turns SQL text into an RTF body coloured by token kind, for the caller's colour table.
    /// </summary>
    public class SQLParser
    {
        // entries of mainForm's colour table
        const int KeywordColor = 1;
        const int TextColor = 2;
        const int CommentColor = 3;
        const int NumberColor = 5;
        const int StringColor = 6;

        static readonly HashSet<string> sqlServerKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "ADD", "ALL", "ALTER", "AND", "AS", "ASC", "BETWEEN", "BIGINT", "BINARY", "BIT", "BY",
            "CASE", "CHECK", "COLUMN", "CONSTRAINT", "CREATE", "CROSS", "DATETIME", "DEFAULT", "DELETE",
            "DESC", "DISTINCT", "DROP", "ELSE", "END", "EXISTS", "FLOAT", "FOREIGN", "FROM", "FULL",
            "GROUP", "HAVING", "IDENTITY", "IMAGE", "IN", "INDEX", "INNER", "INSERT", "INT", "INTO", "IS",
            "JOIN", "KEY", "LEFT", "LIKE", "MONEY", "NCHAR", "NOT", "NTEXT", "NULL", "NUMERIC", "NVARCHAR",
            "ON", "OR", "ORDER", "OUTER", "PRIMARY", "REAL", "REFERENCES", "RIGHT", "SELECT", "SET",
            "SMALLINT", "TABLE", "THEN", "TINYINT", "TOP", "UNION", "UNIQUE", "UNIQUEIDENTIFIER", "UPDATE",
            "VALUES", "VARBINARY", "VIEW", "WHEN", "WHERE"
        };

        public string Parse(string text, SyntaxConstants syntax)
        {
            StringBuilder rtf = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                int start = i;
                int color = TextColor;
                char c = text[i];
                // At the last character there is no following one, so '\0' stands in and neither
                // two-character opener can match.
                char next = i + 1 < text.Length ? text[i + 1] : '\0';

                if (c == '-' && next == '-')
                {
                    // line comment, up to the line break
                    color = CommentColor;
                    // The line break is left out of the comment, so it becomes its own plain-text
                    // token on the next pass and is written as \par.
                    while (i < text.Length && text[i] != '\n' && text[i] != '\r')
                    {
                        i++;
                    }
                }
                else if (c == '/' && next == '*')
                {
                    // block comment, up to */ or the end of the text
                    color = CommentColor;
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? text.Length : end + 2;
                }
                else if (c == '\'')
                {
                    // string, where '' stands for one quote
                    color = StringColor;
                    do
                    {
                        // Searching from i + 1 skips the quote at i. Example: for 'a''b' the first
                        // search lands on the second quote, the doubled quote that follows keeps
                        // the loop going, and the next search finds the final quote, so all six
                        // characters form one token. An unclosed string runs to the end of the
                        // text.
                        i = text.IndexOf('\'', i + 1);
                        i = i < 0 ? text.Length : i + 1;
                    }
                    while (i < text.Length && text[i] == '\'');
                }
                else if (Char.IsDigit(c))
                {
                    color = NumberColor;
                    // Digits and dots are taken together, so "1.5.2" is one number token; in
                    // "1abc" only "1" is a number and "abc" becomes a separate word.
                    while (i < text.Length && (Char.IsDigit(text[i]) || text[i] == '.'))
                    {
                        i++;
                    }
                }
                else if (IsWordChar(c))
                {
                    // Digits count as word characters here, so "col1" is a single word. A word can
                    // only start with a letter or one of _ @ # $, because a leading digit is taken
                    // by the number branch first.
                    while (i < text.Length && IsWordChar(text[i]))
                    {
                        i++;
                    }
                    if (sqlServerKeywords.Contains(text.Substring(start, i - start)))
                    {
                        color = KeywordColor;
                    }
                }
                else
                {
                    // Any other character becomes a one-character token in the plain-text colour.
                    i++;
                }

                // The space ends the \cf control word, and RTF consumes it, so it does not appear
                // in the text. Example: "SELECT x" gives \cf1 SELECT\cf2  \cf2 x.
                rtf.Append(@"\cf").Append(color).Append(' ');
                AppendEscaped(rtf, text.Substring(start, i - start));
            }
            return rtf.ToString();
        }

        private static bool IsWordChar(char c)
        {
            return Char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
        }

        // RTF's own characters are escaped, line breaks become \par and other characters beyond
        // ASCII \u, so the control's text stays what was typed.
        private static void AppendEscaped(StringBuilder rtf, string token)
        {
            for (int i = 0; i < token.Length; i++)
            {
                char c = token[i];
                // Backslash and braces are RTF syntax, so each is prefixed with a backslash to
                // appear as itself.
                if (c == '\\' || c == '{' || c == '}')
                {
                    rtf.Append('\\').Append(c);
                }
                else if (c == '\n')
                {
                    rtf.Append(@"\par ");
                }
                else if (c == '\t')
                {
                    rtf.Append(@"\tab ");
                }
                else if (c > 127)
                {
                    rtf.Append(@"\u").Append((short)c).Append('?');
                }
                else if (c != '\r')
                {
                    rtf.Append(c);
                }
            }
        }
    }
}
