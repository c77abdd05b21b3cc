// Stand-in for the Microsoft Jet 4.0 OLE DB provider (Access database engine), its SQL translation:
// turns the Jet SQL that the program sends into SQLite SQL (see JetOleDb.cs).
// Only what the program's code sends is translated: #date# literals, TOP n at any depth,
// FORMAT(col,'YYYY-MM-DD'), [bracketed] names, a trailing ';', qualified SET targets and the
// multi-table UPDATE a, b SET ... WHERE ... (SQLite's UPDATE ... FROM).
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    /// <summary>
    /// 翻译结果：SQLite 语句，以及多表 SELECT * 的表（别名、表名），单表或其他语句为 null
    /// </summary>
    internal sealed class JetSqlText
    {
        public string Sql;
        public List<string[]> StarTables;
    }

    internal static class JetSql
    {
        private enum Kind
        {
            Space,
            Word,
            Text,
            Punct
        }

        private sealed class Token
        {
            public Kind Kind;
            public string Value;

            public Token(Kind kind, string value)
            {
                Kind = kind;
                Value = value;
            }
        }

        // 日期一律存成这一种文本格式，写入和查询的 = 比较才能一致
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public static JetSqlText Translate(string jetSql)
        {
            List<Token> tokens = tokenize(jetSql);
            while (tokens.Count > 0 && (tokens[tokens.Count - 1].Kind == Kind.Space || tokens[tokens.Count - 1].Value == ";"))
            {
                tokens.RemoveAt(tokens.Count - 1);
            }
            replaceFormat(tokens);
            moveTop(tokens);
            tokens = rewriteUpdate(tokens);

            JetSqlText result = new JetSqlText();
            result.StarTables = findStarTables(tokens);
            StringBuilder sql = new StringBuilder();
            foreach (Token token in tokens)
            {
                sql.Append(token.Value);
            }
            result.Sql = sql.ToString();
            return result;
        }

        private static List<Token> tokenize(string s)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    while (j < s.Length && char.IsWhiteSpace(s[j]))
                    {
                        j++;
                    }
                    tokens.Add(new Token(Kind.Space, " "));
                }
                else if (c == '\'')
                {
                    while (j < s.Length)
                    {
                        if (s[j] == '\'')
                        {
                            if (j + 1 < s.Length && s[j + 1] == '\'')
                            {
                                j += 2;
                                continue;
                            }
                            j++;
                            break;
                        }
                        j++;
                    }
                    tokens.Add(new Token(Kind.Text, s.Substring(i, j - i)));
                }
                else if (c == '#' && s.IndexOf('#', j) > 0)
                {
                    // #yyyy-MM-dd HH:mm:ss# 或 #yyyy-MM-dd# → 'yyyy-MM-dd HH:mm:ss'
                    j = s.IndexOf('#', j);
                    DateTime date = parseDate(s.Substring(i + 1, j - i - 1).Trim());
                    tokens.Add(new Token(Kind.Text, "'" + date.ToString(DateFormat, CultureInfo.InvariantCulture) + "'"));
                    j++;
                }
                else if (c == '[' && s.IndexOf(']', j) > 0)
                {
                    j = s.IndexOf(']', j);
                    tokens.Add(new Token(Kind.Word, "\"" + s.Substring(i + 1, j - i - 1).Replace("\"", "\"\"") + "\""));
                    j++;
                }
                else if (char.IsLetterOrDigit(c) || c == '_')
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_'))
                    {
                        j++;
                    }
                    tokens.Add(new Token(Kind.Word, s.Substring(i, j - i)));
                }
                else
                {
                    tokens.Add(new Token(Kind.Punct, c.ToString()));
                }
                i = j;
            }
            return tokens;
        }

        private static DateTime parseDate(string text)
        {
            DateTime date;
            string[] formats = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd H:mm:ss", "yyyy-MM-dd HH.mm.ss", "yyyy-MM-dd" };
            if (DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private static bool isWord(List<Token> tokens, int index, string word)
        {
            return index >= 0 && index < tokens.Count && tokens[index].Kind == Kind.Word
                && string.Equals(tokens[index].Value, word, StringComparison.OrdinalIgnoreCase);
        }

        private static bool isPunct(List<Token> tokens, int index, string punct)
        {
            return index >= 0 && index < tokens.Count && tokens[index].Kind == Kind.Punct && tokens[index].Value == punct;
        }

        private static int nextNonSpace(List<Token> tokens, int index)
        {
            for (int i = index + 1; i < tokens.Count; i++)
            {
                if (tokens[i].Kind != Kind.Space)
                {
                    return i;
                }
            }
            return -1;
        }

        // 与 start 同一层括号内，第一个满足条件的位置；遇到本层的 ")" 或末尾时返回该位置
        private static int findAtDepth(List<Token> tokens, int start, params string[] words)
        {
            int depth = 0;
            for (int i = start; i < tokens.Count; i++)
            {
                if (isPunct(tokens, i, "("))
                {
                    depth++;
                }
                else if (isPunct(tokens, i, ")"))
                {
                    if (depth == 0)
                    {
                        return i;
                    }
                    depth--;
                }
                else if (depth == 0)
                {
                    foreach (string word in words)
                    {
                        if (word == "," ? isPunct(tokens, i, ",") : isWord(tokens, i, word))
                        {
                            return i;
                        }
                    }
                }
            }
            return tokens.Count;
        }

        // FORMAT(col,'YYYY-MM-DD') → strftime('%Y-%m-%d',col)
        private static void replaceFormat(List<Token> tokens)
        {
            for (int i = 0; i < tokens.Count; i++)
            {
                int open = nextNonSpace(tokens, i);
                if (!isWord(tokens, i, "FORMAT") || !isPunct(tokens, open, "("))
                {
                    continue;
                }
                int comma = findAtDepth(tokens, open + 1, ",");
                int pattern = nextNonSpace(tokens, comma);
                int close = nextNonSpace(tokens, pattern);
                if (!isPunct(tokens, comma, ",") || pattern < 0 || !isPunct(tokens, close, ")")
                    || !string.Equals(tokens[pattern].Value, "'YYYY-MM-DD'", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                List<Token> column = tokens.GetRange(open + 1, comma - open - 1);
                tokens.RemoveRange(i, close - i + 1);
                List<Token> replacement = new List<Token>();
                replacement.Add(new Token(Kind.Word, "strftime"));
                replacement.Add(new Token(Kind.Punct, "("));
                replacement.Add(new Token(Kind.Text, "'%Y-%m-%d'"));
                replacement.Add(new Token(Kind.Punct, ","));
                replacement.AddRange(column);
                replacement.Add(new Token(Kind.Punct, ")"));
                tokens.InsertRange(i, replacement);
            }
        }

        // SELECT [DISTINCT] TOP n ... → SELECT [DISTINCT] ... LIMIT n（放在该 SELECT 所在括号的末尾）
        private static void moveTop(List<Token> tokens)
        {
            for (int i = tokens.Count - 1; i >= 0; i--)
            {
                if (!isWord(tokens, i, "SELECT"))
                {
                    continue;
                }
                int top = nextNonSpace(tokens, i);
                if (isWord(tokens, top, "DISTINCT"))
                {
                    top = nextNonSpace(tokens, top);
                }
                int count = nextNonSpace(tokens, top);
                int number;
                if (!isWord(tokens, top, "TOP") || count < 0 || !int.TryParse(tokens[count].Value, out number))
                {
                    continue;
                }
                // LIMIT n returns exactly n rows, unlike Jet, whose TOP n also returns every row
                // tied with the last one under ORDER BY.
                string limit = tokens[count].Value;
                tokens.RemoveRange(top, count - top + 1);
                int end = findAtDepth(tokens, i + 1);
                tokens.InsertRange(end, new Token[] { new Token(Kind.Space, " "), new Token(Kind.Word, "LIMIT"),
                    new Token(Kind.Space, " "), new Token(Kind.Word, limit) });
            }
        }

        // UPDATE a [AS x], b, ... SET x.col=... WHERE ... → UPDATE a [AS x] SET col=... FROM b, ... WHERE ...
        private static List<Token> rewriteUpdate(List<Token> tokens)
        {
            int update = nextNonSpace(tokens, -1);
            if (!isWord(tokens, update, "UPDATE"))
            {
                return tokens;
            }
            int set = findAtDepth(tokens, update + 1, "SET");
            if (!isWord(tokens, set, "SET"))
            {
                return tokens;
            }
            int where = findAtDepth(tokens, set + 1, "WHERE");
            int comma = findAtDepth(tokens, update + 1, ",");
            int targetEnd = comma < set ? comma : set;

            // 目标表的限定名：别名，没有别名时就是表名
            string qualifier = null;
            for (int i = update + 1; i < targetEnd; i++)
            {
                if (tokens[i].Kind == Kind.Word)
                {
                    qualifier = tokens[i].Value;
                }
            }
            // SQLite 的 SET 左边不能带表名
            List<Token> setPart = tokens.GetRange(set, where - set);
            for (int i = 0; i + 2 < setPart.Count; i++)
            {
                if (setPart[i].Kind == Kind.Word && string.Equals(setPart[i].Value, qualifier, StringComparison.OrdinalIgnoreCase)
                    && isPunct(setPart, i + 1, ".") && isPunct(setPart, nextNonSpace(setPart, i + 2), "=")
                    && (i == 0 || isPunct(setPart, i - 1, ",") || setPart[i - 1].Kind == Kind.Space))
                {
                    setPart.RemoveRange(i, 2);
                }
            }

            List<Token> result = tokens.GetRange(0, targetEnd);
            result.Add(new Token(Kind.Space, " "));
            result.AddRange(setPart);
            if (comma < set)
            {
                result.Add(new Token(Kind.Space, " "));
                result.Add(new Token(Kind.Word, "FROM"));
                result.AddRange(tokens.GetRange(comma + 1, set - comma - 1));
            }
            result.Add(new Token(Kind.Space, " "));
            result.AddRange(tokens.GetRange(where, tokens.Count - where));
            return result;
        }

        // SELECT * FROM t1, t2 [AS] x, ... ：返回 {别名或表名, 表名}；单表或其他语句返回 null
        private static List<string[]> findStarTables(List<Token> tokens)
        {
            int select = nextNonSpace(tokens, -1);
            int star = nextNonSpace(tokens, select);
            int from = nextNonSpace(tokens, star);
            if (!isWord(tokens, select, "SELECT") || !isPunct(tokens, star, "*") || !isWord(tokens, from, "FROM"))
            {
                return null;
            }
            int end = findAtDepth(tokens, from + 1, "WHERE", "ORDER", "GROUP", "HAVING", "LIMIT");
            List<string[]> tables = new List<string[]>();
            List<string> words = new List<string>();
            for (int i = from + 1; i <= end; i++)
            {
                if (i == end || isPunct(tokens, i, ","))
                {
                    if (words.Count == 3 && string.Equals(words[1], "AS", StringComparison.OrdinalIgnoreCase))
                    {
                        words.RemoveAt(1);
                    }
                    if (words.Count == 1)
                    {
                        tables.Add(new string[] { words[0], words[0] });
                    }
                    else if (words.Count == 2)
                    {
                        tables.Add(new string[] { words[1], words[0] });
                    }
                    else
                    {
                        return null;
                    }
                    words.Clear();
                }
                else if (tokens[i].Kind == Kind.Word)
                {
                    words.Add(tokens[i].Value);
                }
                else if (tokens[i].Kind != Kind.Space)
                {
                    return null;
                }
            }
            return tables.Count > 1 ? tables : null;
        }
    }
}
