// T-SQL -> SQLite rewriting for the statements the Repair site sends (and db/Repair.sql's DDL):
// TOP n -> LIMIT n, CONVERT(...), "alias = expr" select items, N'...',
// CREATE TABLE with IDENTITY(1,1) (filled by a trigger), NOCASE collation on text and GUID columns,
// datetime literals in the stored form 'yyyy-MM-dd HH:mm:ss.fff'. Parameter names are lower-cased.
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Lexes a T-SQL batch into tokens, nests them by parentheses and splits statements at top-level
/// semicolons. It then rewrites the listed constructs into SQLite SQL. Anything else passes through
/// as text, for SQLite to accept or reject.
/// </summary>
sealed class Tok
{
    public string T;   // text as emitted
    public char K;     // w word, s string, n number, p @param, o operator, ' ' space
    public string N;   // lower-case name of a word
    public Tok(string t, char k) { T = t; K = k; N = k == 'w' ? t.ToLowerInvariant() : null; }
}

sealed class Grp : List<object> { }   // a parenthesised group: tokens and nested groups

sealed class SqlError : Exception
{
    public SqlError(string message) : base(message) { }
}

static class Tsql
{
    public record Stmt(string Verb, List<string> Sql);

    public static string Date(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>Splits a batch at top-level ';' and rewrites each statement; Verb is the first word ("" = no-op).</summary>
    public static List<Stmt> Translate(string batch)
    {
        var res = new List<Stmt>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var t in Lex(batch).Append(new Tok(";", 'o')))
        {
            if (t.T == "(" && t.K == 'o') depth++;
            else if (t.T == ")" && t.K == 'o') depth--;
            if (t.K == 'o' && t.T == ";" && depth <= 0)
            {
                var s = One(cur);
                if (s != null) res.Add(s);
                cur = new List<Tok>();
                depth = 0;
            }
            else cur.Add(t);
        }
        return res;
    }

    static Stmt One(List<Tok> toks)
    {
        var words = toks.Where(t => t.K != ' ').ToList();
        if (words.Count == 0) return null;
        string verb = words[0].N ?? "";
        var tree = Tree(toks);
        if (verb == "create" && words.Count > 1 && words[1].N == "table") return new Stmt(verb, CreateTable(tree));
        Rw(tree);
        return new Stmt(verb, new List<string> { Emit(tree) });
    }

    // ---- lexer -------------------------------------------------------------------------------
    static bool IdStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
    static bool IdPart(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
    static string Quote(string s) => "'" + s.Replace("'", "''") + "'";
    static readonly Regex DateLit = new(@"^(\d{4}-\d{2}-\d{2})[ T](\d{2}:\d{2}:\d{2})(?:\.(\d{1,3}))?$");

    static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        char At(int k) => k < n ? s[k] : '\0';
        while (i < n)
        {
            char c = s[i];
            int st = i;
            if (char.IsWhiteSpace(c))
            {
                while (i < n && char.IsWhiteSpace(s[i])) i++;
                r.Add(new Tok(s[st..i], ' '));
            }
            else if (c == '-' && At(i + 1) == '-')
            {
                while (i < n && s[i] != '\n') i++;
                r.Add(new Tok(" ", ' '));
            }
            else if (c == '/' && At(i + 1) == '*')
            {
                int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? n : e + 2;
                r.Add(new Tok(" ", ' '));
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && At(i + 1) == '\''))
            {
                i += c == '\'' ? 1 : 2;
                var sb = new StringBuilder();
                while (true)
                {
                    if (i >= n) throw new SqlError("Unclosed quotation mark after the character string '" + sb + "'.");
                    if (s[i] == '\'')
                    {
                        if (At(i + 1) == '\'') { sb.Append('\''); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(s[i++]);
                }
                var str = sb.ToString();
                var m = DateLit.Match(str);
                if (m.Success) str = m.Groups[1].Value + " " + m.Groups[2].Value + "." + m.Groups[3].Value.PadRight(3, '0');
                r.Add(new Tok(Quote(str), 's'));
            }
            else if (c == '@')
            {
                i++;
                while (i < n && (IdPart(s[i]) || s[i] == '@')) i++;
                r.Add(new Tok(s[st..i].ToLowerInvariant(), 'p'));
            }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(i + 1))))
            {
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                r.Add(new Tok(s[st..i], 'n'));
            }
            else if (IdStart(c))
            {
                while (i < n && IdPart(s[i])) i++;
                r.Add(new Tok(s[st..i], 'w'));
            }
            else
            {
                string two = s.Substring(i, Math.Min(2, n - i));
                if (two is "<>" or ">=" or "<=" or "!=" or "||") i += 2;
                else { i++; two = c.ToString(); }
                r.Add(new Tok(two, 'o'));
            }
        }
        return r;
    }

    static Grp Tree(List<Tok> toks)
    {
        var stack = new Stack<Grp>();
        var g = new Grp();
        foreach (var t in toks)
        {
            if (t.K == 'o' && t.T == "(") { stack.Push(g); g = new Grp(); }
            else if (t.K == 'o' && t.T == ")")
            {
                if (stack.Count == 0) throw new SqlError("Incorrect syntax near ')'.");
                var inner = g;
                g = stack.Pop();
                g.Add(inner);
            }
            else g.Add(t);
        }
        if (stack.Count > 0) throw new SqlError("Incorrect syntax: missing ')'.");
        return g;
    }

    static string Emit(IEnumerable<object> nodes)
    {
        var sb = new StringBuilder();
        foreach (var x in nodes)
            if (x is Tok t) sb.Append(t.T);
            else sb.Append('(').Append(Emit((Grp)x)).Append(')');
        return sb.ToString();
    }

    static bool W(object x, params string[] names) => x is Tok t && t.N != null && t.K == 'w' && names.Contains(t.N);
    static bool Op(object x, string op) => x is Tok t && t.K == 'o' && t.T == op;
    static bool Sp(object x) => x is Tok t && t.K == ' ';
    static int Next(List<object> g, int i) { for (i++; i < g.Count; i++) if (!Sp(g[i])) return i; return g.Count; }
    static object At(List<object> g, int i) => i < g.Count ? g[i] : null;

    static List<List<object>> Split(List<object> g, int from, int to)
    {
        var parts = new List<List<object>> { new() };
        for (int i = from; i < to; i++)
            if (Op(g[i], ",")) parts.Add(new List<object>());
            else parts[^1].Add(g[i]);
        return parts;
    }

    static List<object> Trim(List<object> l)
    {
        int a = 0, b = l.Count;
        while (a < b && Sp(l[a])) a++;
        while (b > a && Sp(l[b - 1])) b--;
        return l.GetRange(a, b - a);
    }

    // ---- DML rewriting ---------------------------------------------------------------------
    static readonly string[] ClauseWords = { "from", "where", "group", "order", "union", "having", "into" };

    static void Rw(Grp g)
    {
        foreach (var x in g) if (x is Grp c) Rw(c);

        string limit = null;
        for (int i = 0; i < g.Count; i++)
        {
            if (!W(g[i], "select")) continue;
            int j = Next(g, i);
            if (W(At(g, j), "top"))
            {
                int k = Next(g, j);
                limit = At(g, k) is Grp lg ? Emit(lg) : ((Tok)g[k]).T;
                int after = Next(g, k);
                g.RemoveRange(j, after - j);
            }
            int end = j;
            while (end < g.Count && !W(g[end], ClauseWords)) end++;
            var items = Split(g, j, end).Select(AliasItem).ToList();
            var list = new List<object>();
            for (int k = 0; k < items.Count; k++) { if (k > 0) list.Add(new Tok(",", 'o')); list.AddRange(items[k]); }
            g.RemoveRange(j, end - j);
            g.InsertRange(j, list);
        }

        for (int i = 0; i < g.Count; i++)
        {
            int a = Next(g, i);
            if (!W(g[i], "convert") || At(g, a) is not Grp args) continue;
            g.RemoveRange(i, a - i + 1);
            g.Insert(i, new Tok(Convert(args), 'x'));
        }
        if (limit != null) g.Add(new Tok(" LIMIT " + limit, 'x'));
    }

    // "alias = expr" -> "expr AS alias"; a float conversion inside makes the whole item REAL (as T-SQL types it)
    static List<object> AliasItem(List<object> item)
    {
        var t = Trim(item);
        if (t.Count < 3 || t[0] is not Tok a || a.K != 'w') return item;
        int eq = Next(t, 0);
        if (!Op(At(t, eq), "=")) return item;
        var expr = Trim(t.GetRange(eq + 1, t.Count - eq - 1));
        string e = Emit(expr);
        bool isFloat = Regex.IsMatch(e, @"\bconvert\s*\(\s*(float|real)\b", RegexOptions.IgnoreCase);
        var r = new List<object> { new Tok(" ", ' ') };
        if (isFloat) r.Add(new Tok("CAST(", 'x'));
        r.AddRange(expr);
        r.Add(new Tok((isFloat ? " AS REAL)" : "") + " AS " + a.T + " ", 'x'));
        return r;
    }

    static string Convert(Grp args)
    {
        var parts = Split(args, 0, args.Count).Select(p => Emit(Trim(p))).ToList();
        if (parts.Count < 2) throw new SqlError("Incorrect syntax near 'CONVERT'.");
        string type = Regex.Replace(parts[0], @"\s", "").ToLowerInvariant(), x = parts[1];
        string style = parts.Count > 2 ? parts[2].Trim() : null;
        string baseType = Regex.Match(type, @"^\w+").Value;
        var len = Regex.Match(type, @"\((\d+)\)");
        switch (baseType)
        {
            // decimal, numeric and money become SQLite REAL, a binary double. Sums and rounding
            // can therefore differ from SQL Server's exact decimal arithmetic.
            case "float": case "real": case "decimal": case "numeric": case "money": return "CAST(" + x + " AS REAL)";
            case "varchar": case "nvarchar": case "char": case "nchar":
                string s = style == "111" ? "replace(substr(" + x + ",1,10),'-','/')" : "CAST(" + x + " AS TEXT)";
                return len.Success ? "substr(" + s + ",1," + len.Groups[1].Value + ")" : s;
            // Any other target type, datetime among them, leaves the expression unconverted, and
            // styles other than 111 are ignored.
            default: return x;
        }
    }

    // ---- DDL -----------------------------------------------------------------------------------
    static readonly string[] TextTypes = { "nvarchar", "varchar", "nchar", "char", "ntext", "text", "uniqueidentifier" };

    static List<string> CreateTable(Grp tree)
    {
        int gi = tree.FindIndex(x => x is Grp);
        if (gi < 0) throw new SqlError("Incorrect syntax near 'TABLE'.");
        int ti = tree.FindIndex(x => W(x, "table"));
        var nameNodes = tree.GetRange(ti + 1, gi - ti - 1);
        var nameGrp = new Grp(); nameGrp.AddRange(nameNodes); Rw(nameGrp);
        string table = Emit(nameGrp).Trim();
        var defs = new List<string>();
        var identity = new List<string>();
        foreach (var raw in Split((Grp)tree[gi], 0, ((Grp)tree[gi]).Count))
        {
            var d = Trim(raw);
            if (d.Count == 0) continue;
            if (W(d[0], "constraint", "primary", "foreign", "unique", "check")) { defs.Add(Emit(d)); continue; }
            int ty = Next(d, 0);
            var type = (Tok)d[ty];
            int k = ty + 1;
            string typeText = type.T;
            if (At(d, k) is Grp targs)
            {
                if (!Emit(targs).Trim().Equals("max", StringComparison.OrdinalIgnoreCase)) typeText += "(" + Emit(targs) + ")";
                k++;
            }
            var rest = new Grp();
            rest.AddRange(d.Skip(k));
            int id = rest.FindIndex(x => W(x, "identity"));
            if (id >= 0)
            {
                identity.Add(((Tok)d[0]).T);
                rest.RemoveRange(id, At(rest, id + 1) is Grp ? 2 : 1);
                int nn = rest.FindIndex(x => W(x, "not"));
                if (nn >= 0 && W(At(rest, Next(rest, nn)), "null")) rest.RemoveRange(nn, Next(rest, nn) - nn + 1);
            }
            Rw(rest);
            // SQLite's NOCASE folds only ASCII letters, so text outside A-Z compares
            // case-sensitively, unlike a case-insensitive SQL Server collation.
            defs.Add(((Tok)d[0]).T + " " + typeText + (TextTypes.Contains(type.N) ? " COLLATE NOCASE" : "") + " " + Emit(rest).Trim());
        }
        var res = new List<string> { "CREATE TABLE " + table + " (\n  " + string.Join(",\n  ", defs) + "\n)" };
        foreach (var c in identity)
        {
            string trig = "\"" + table.Trim('"') + "_" + c.Trim('"') + "_identity\"";
            // Seed and increment are dropped, and each new value is the column's MAX plus one.
            // Values freed by deleting the highest rows are therefore handed out again, which SQL
            // Server's identity counter does not do.
            res.Add($"CREATE TRIGGER {trig} AFTER INSERT ON {table} WHEN NEW.{c} IS NULL BEGIN " +
                    $"UPDATE {table} SET {c} = (SELECT IFNULL(MAX({c}), 0) + 1 FROM {table}) WHERE rowid = NEW.rowid; END");
        }
        return res;
    }
}
