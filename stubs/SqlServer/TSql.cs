// Stands in for SQL Server: reads T-SQL - tokens, GO batches, statements, IF/ELSE, BEGIN/END,
// DECLARE/SET, CREATE PROCEDURE, procedure calls - and rewrites the T-SQL forms that the
// project uses into SQLite's SQL ([names], schema and three-part names, TOP n, N'..', getdate(),
// IsNull, '+' on text, sys.objects/OBJECT_ID, master.dbo.sysdatabases, IDENTITY, (max)).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>
    /// Splits T-SQL into tokens and statements and rewrites each statement into SQLite's SQL text;
    /// there is no query engine of its own, so typing, collation and locking are whatever SQLite
    /// does and not what SQL Server does. Lexer output feeds Parser, and Parser's Stmt nodes go
    /// through Rewriter.Emit.
    /// </summary>
    enum T { Word, Quoted, Str, Num, Var, Op }

    sealed class Tok
    {
        public T K;
        public string S;
        public int Pos;
        public bool Is(string w) => K == T.Word && string.Equals(S, w, StringComparison.OrdinalIgnoreCase);
        public bool Op(string o) => K == T.Op && S == o;
        public bool Name => K == T.Word || K == T.Quoted;
    }

    static class Lexer
    {
        /// <summary>
        /// In SQL Server, GO is a batch separator of client tools such as sqlcmd, not of the server
        /// itself. Here the split is done on the script text, and a count after GO does not match
        /// the pattern.
        /// </summary>
        static readonly Regex Go = new Regex(@"^\s*GO\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>Scripts are split into batches at lines holding only GO.</summary>
        public static string[] SplitGo(string sql) => Go.Split(sql);

        public static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && At(s, i + 1) == '*')
                {
                    // SQL Server allows nested block comments and reports an error when a block
                    // comment is not closed. This stub ends the comment at the first closing mark
                    // and, when none is found, silently skips the rest of the text.
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] == close) { if (At(s, i + 1) == close) { sb.Append(close); i++; } else break; }
                        else sb.Append(s[i]);
                    }
                    i++;
                    list.Add(new Tok { K = T.Quoted, S = sb.ToString(), Pos = start });
                    continue;
                }
                // The N prefix is dropped, so N'..' and '..' give the same token, whereas SQL
                // Server treats a literal without N as varchar in the database's code page.
                if ((c == 'N' || c == 'n') && At(s, i + 1) == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] == '\'') { if (At(s, i + 1) == '\'') { sb.Append('\''); i++; } else break; }
                        else sb.Append(s[i]);
                    }
                    if (i >= s.Length) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                    i++;
                    list.Add(new Tok { K = T.Str, S = sb.ToString(), Pos = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
                {
                    if (c == '0' && (At(s, i + 1) == 'x' || At(s, i + 1) == 'X')) i += 2;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    list.Add(new Tok { K = T.Num, S = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    list.Add(new Tok { K = c == '@' ? T.Var : T.Word, S = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||") { list.Add(new Tok { K = T.Op, S = two, Pos = start }); i += 2; continue; }
                list.Add(new Tok { K = T.Op, S = c.ToString(), Pos = start });
                i++;
            }
            return list;
        }

        static char At(string s, int i) => i < s.Length ? s[i] : '\0';
    }

    abstract class Node { }
    sealed class Stmt : Node { public List<Tok> T; }
    sealed class IfNode : Node { public List<Tok> Cond; public Node Then, Else; }
    sealed class Block : Node { public List<Node> Body = new List<Node>(); }
    sealed class SetVar : Node { public string Name; public List<Tok> Expr; }
    sealed class Call : Node { public string Name; public List<KeyValuePair<string, List<Tok>>> Args = new List<KeyValuePair<string, List<Tok>>>(); }
    sealed class Return : Node { public List<Tok> Expr; }
    sealed class DropProc : Node { public string Name; public bool IfExists; }
    sealed class NoOp : Node { }
    sealed class NoCount : Node { public bool On; }
    sealed class ProcParam { public string Name, Type; public Tok Default; }
    sealed class ProcDef : Node
    {
        public string Name, Src;
        public bool Alter;
        public List<ProcParam> Params = new List<ProcParam>();
        public List<Node> Body = new List<Node>();
    }

    /// <summary>Splits one batch into statements (T-SQL needs no ';' between them).</summary>
    sealed class Parser
    {
        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "EXEC", "EXECUTE",
          "CREATE", "DROP", "ALTER", "RETURN", "PRINT", "WHILE", "TRUNCATE", "COMMIT", "ROLLBACK" };
        readonly List<Tok> t;
        readonly string src;
        int i;

        public Parser(string sql) { src = sql; t = Lexer.Lex(sql); }

        public List<Node> Batch()
        {
            var list = new List<Node>();
            while (Semis()) list.Add(Statement(list.Count == 0));
            return list;
        }

        bool Semis() { while (i < t.Count && t[i].Op(";")) i++; return i < t.Count; }
        Tok At(int j) => j < t.Count ? t[j] : new Tok { K = T.Op, S = "" };
        List<Tok> Until(int end) { var r = t.GetRange(i, end - i); i = end; return r; }

        Node Statement(bool first)
        {
            Tok k = t[i];
            if (k.Is("IF"))
            {
                i++;
                var n = new IfNode { Cond = Until(End(i, true)) };
                if (!Semis()) throw Syntax();
                n.Then = Statement(false);
                int save = i;
                if (Semis() && t[i].Is("ELSE")) { i++; Semis(); n.Else = Statement(false); }
                else i = save;
                return n;
            }
            if (k.Is("BEGIN") && !At(i + 1).Is("TRAN") && !At(i + 1).Is("TRANSACTION"))
            {
                i++;
                var b = new Block();
                while (Semis() && !t[i].Is("END")) b.Body.Add(Statement(false));
                if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near 'BEGIN': END is missing.");
                i++;
                return b;
            }
            if ((k.Is("CREATE") || k.Is("ALTER")) && (At(i + 1).Is("PROC") || At(i + 1).Is("PROCEDURE") || At(i + 1).Is("OR")))
                return Proc();
            if (k.Is("DROP") && (At(i + 1).Is("PROC") || At(i + 1).Is("PROCEDURE")))
            {
                int end = End(i, false);
                i += 2;
                var d = new DropProc();
                if (t[i].Is("IF")) { d.IfExists = true; i += 2; }
                d.Name = NameChain();
                i = end;
                return d;
            }
            if (k.Is("DECLARE"))
            {
                int end = End(i, false);
                i++;
                var b = new Block();
                while (i < end)
                {
                    var v = new SetVar { Name = Engine.VarKey(t[i].S) };
                    int depth = 0;
                    while (i < end && !(depth == 0 && (t[i].Op("=") || t[i].Op(",")))) { if (t[i].Op("(")) depth++; if (t[i].Op(")")) depth--; i++; }
                    if (i < end && t[i].Op("="))
                    {
                        int s = ++i;
                        while (i < end && !(depth == 0 && t[i].Op(","))) { if (t[i].Op("(")) depth++; if (t[i].Op(")")) depth--; i++; }
                        v.Expr = t.GetRange(s, i - s);
                    }
                    b.Body.Add(v);
                    if (i < end) i++;
                }
                return b;
            }
            if (k.Is("SET"))
            {
                int end = End(i, false);
                if (At(i + 1).K == T.Var && At(i + 2).Op("="))
                {
                    var v = new SetVar { Name = Engine.VarKey(t[i + 1].S) };
                    i += 3;
                    v.Expr = Until(end);
                    return v;
                }
                bool? noCount = At(i + 1).Is("NOCOUNT") ? At(i + 2).Is("ON") : (bool?)null;
                // Only NOCOUNT is kept. SQL Server honours other options such as ANSI_NULLS,
                // DATEFORMAT and XACT_ABORT, which change how later statements behave.
                i = end; // SET ANSI_NULLS ON and the like: session options with nothing to do here
                return noCount == null ? new NoOp() : new NoCount { On = noCount.Value };
            }
            if (k.Is("RETURN")) { int end = End(i, false); i++; return new Return { Expr = Until(end) }; }
            // BEGIN TRAN, COMMIT and ROLLBACK do nothing here, so a ROLLBACK does not undo earlier
            // statements as it does in SQL Server. PRINT sends no informational message to the
            // client.
            if (k.Is("PRINT") || k.Is("COMMIT") || k.Is("ROLLBACK") || k.Is("BEGIN")) { i = End(i, false); return new NoOp(); }
            if (k.Is("EXEC") || k.Is("EXECUTE")) { i++; return CallOf(); }
            // Only statements that start with a word in Starts are accepted. SQL Server also runs
            // statements such as WITH (common table expressions) and MERGE, which here give a
            // syntax error unless they open the batch, where they are taken as a procedure call.
            if (k.K == T.Word && Starts.Contains(k.S) && !k.Is("ELSE") && !k.Is("END"))
                return new Stmt { T = Until(End(i, false)) };
            if (first && k.Name) return CallOf();
            throw Syntax();
        }

        SqlError Syntax() => new SqlError(102, $"Incorrect syntax near '{(i < t.Count ? t[i].S : "end of batch")}'.");

        /// <summary>Where the statement (or IF condition) starting at 'from' ends.</summary>
        int End(int from, bool cond)
        {
            string kind = cond ? "IF" : t[from].S.ToUpperInvariant();
            int depth = 0, cases = 0;
            bool sawSet = false, sawBody = false;
            for (int j = cond ? from : from + 1; j < t.Count; j++)
            {
                Tok x = t[j], prev = t[j - 1];
                if (x.Op("(")) depth++;
                else if (x.Op(")")) depth--;
                else if (depth == 0 && x.Op(";")) return j;
                if (depth > 0 || x.K != T.Word) continue;
                if (x.Is("CASE")) { cases++; continue; }
                if (x.Is("END") && cases > 0) { cases--; continue; }
                if (x.Is("VALUES")) sawBody = true;
                if (!Starts.Contains(x.S)) continue;
                if (x.Is("SELECT") && ((kind == "INSERT" && !sawBody) || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT")
                    || prev.Is("INTERSECT") || (prev.Is("AS") && (kind == "CREATE" || kind == "ALTER")))) { sawBody = true; continue; }
                if (x.Is("SET") && kind == "UPDATE" && !sawSet) { sawSet = true; continue; }
                if ((x.Is("DELETE") || x.Is("UPDATE")) && prev.Is("ON")) continue;
                return j;
            }
            return t.Count;
        }

        string NameChain()
        {
            var parts = new List<string>();
            while (i < t.Count && (t[i].Name || t[i].Op(".")))
            {
                if (t[i].Name) parts.Add(t[i].S);
                else if (At(i + 1).Op(".")) parts.Add("");
                i++;
                if (!At(i).Op(".") && parts.Count > 0 && t[i - 1].Name) break;
            }
            return string.Join(".", parts);
        }

        Call CallOf()
        {
            int end = End(i, false);
            var c = new Call { Name = NameChain() };
            while (i < end)
            {
                string name = null;
                if (t[i].K == T.Var && At(i + 1).Op("=")) { name = Engine.VarKey(t[i].S); i += 2; }
                int s = i, depth = 0;
                while (i < end && !(depth == 0 && t[i].Op(","))) { if (t[i].Op("(")) depth++; if (t[i].Op(")")) depth--; i++; }
                var val = t.GetRange(s, i - s).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList();
                c.Args.Add(new KeyValuePair<string, List<Tok>>(name, val));
                if (i < end) i++;
            }
            return c;
        }

        ProcDef Proc()
        {
            var p = new ProcDef { Src = src.Substring(t[i].Pos), Alter = t[i].Is("ALTER") };
            i++;
            if (t[i].Is("OR")) { p.Alter = true; i += 2; }
            i++;
            p.Name = NameChain();
            bool paren = At(i).Op("(");
            if (paren) i++;
            while (At(i).K == T.Var)
            {
                var pp = new ProcParam { Name = Engine.VarKey(t[i++].S) };
                p.Params.Add(pp);
                if (At(i).Is("AS")) i++;
                int s = i++;
                if (At(i).Op("(")) while (!t[i++].Op(")")) { }
                pp.Type = string.Concat(t.GetRange(s, i - s).Select(x => x.S)).ToLowerInvariant();
                if (At(i).Op("="))
                {
                    i++;
                    if (At(i).Op("-")) { i++; pp.Default = new Tok { K = T.Num, S = "-" + t[i].S }; }
                    else pp.Default = t[i];
                    i++;
                }
                while (At(i).Is("OUTPUT") || At(i).Is("OUT") || At(i).Is("READONLY")) i++;
                if (At(i).Op(",")) i++;
            }
            if (paren && At(i).Op(")")) i++;
            while (i < t.Count && !t[i].Is("AS")) i++;
            if (i >= t.Count) throw new SqlError(102, "Incorrect syntax near '" + p.Name + "': AS is missing.");
            i++;
            while (Semis()) p.Body.Add(Statement(false));
            return p;
        }
    }

    /// <summary>Turns a T-SQL statement or expression into SQLite's SQL.</summary>
    sealed class Rewriter
    {
        /// <summary>
        /// object_id here is the lower-cased name as text, while in SQL Server it is an integer.
        /// Only tables, views and procedures are listed, as types U, V and P.
        /// </summary>
        public const string SysObjects =
            "(SELECT lower(name) AS object_id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type FROM sqlite_master " +
            "WHERE type IN ('table','view') AND substr(name,1,7) <> '__stub_' UNION ALL SELECT name, name, 'P' FROM __stub_procs)";
        static readonly Regex Ymd = new Regex(@"^(\d{4})-(\d{1,2})-(\d{1,2})(?:[ T](\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?)?$");
        static readonly Regex Dmy = new Regex(@"^(\d{1,2})([./-])(\d{1,2})\2(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2})(?:\.(\d{1,7}))?)?)?$");
        static readonly HashSet<string> TableWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "TABLE", "VIEW" };
        readonly Engine e;

        public Rewriter(Engine engine) { e = engine; }

        public static string Quote(string n) => "[" + n + "]";

        public string Emit(List<Tok> t) => Emit(t, 0, t.Count);

        public string Emit(List<Tok> t, int from, int to)
        {
            var sb = new StringBuilder();
            void Add(string s) { if (sb.Length > 0) sb.Append(' '); sb.Append(s); }
            var limits = new Stack<KeyValuePair<int, string>>();
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                Tok x = t[i], prev = i > from ? t[i - 1] : null, next = i + 1 < to ? t[i + 1] : new Tok { K = T.Op, S = "" };
                if (x.Name && next.Op("."))
                {
                    var parts = new List<string> { x.S };
                    int j = i + 1;
                    string star = "";
                    while (j < to && t[j].Op("."))
                    {
                        if (j + 1 < to && t[j + 1].Name) { parts.Add(t[j + 1].S); j += 2; }
                        else if (j + 1 < to && t[j + 1].Op(".")) { parts.Add(""); j++; }
                        else if (j + 1 < to && t[j + 1].Op("*")) { star = ".*"; j += 2; break; }
                        else break;
                    }
                    Add(Chain(parts, prev, out _) + star);
                    i = j - 1;
                    continue;
                }
                switch (x.K)
                {
                    case T.Quoted:
                        Add(Quote(x.S));
                        break;
                    case T.Str:
                        {
                            string s = x.S;
                            if (Compared(prev) || Compared(next)) s = DateText(s) ?? s;
                            Add("'" + s.Replace("'", "''") + "'");
                            break;
                        }
                    case T.Num:
                        Add(x.S.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? "X'" + x.S.Substring(2) + "'" : x.S);
                        break;
                    case T.Var:
                        // SQLite's changes() counts only rows changed by INSERT, UPDATE or DELETE,
                        // while SQL Server's @@ROWCOUNT also counts rows returned by a SELECT.
                        // @@IDENTITY and SCOPE_IDENTITY() both map to last_insert_rowid(), which
                        // makes no distinction of scope or triggers as SQL Server does.
                        if (x.S.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) Add("last_insert_rowid()");
                        else if (x.S.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase)) Add("changes()");
                        else Add("@" + Engine.VarKey(x.S));
                        break;
                    case T.Op:
                        if (x.S == "(" && next.Op(")") && prev != null && prev.Is("IN")) throw new SqlError(102, "Incorrect syntax near ')'.");
                        if (x.S == "(") depth++;
                        if (x.S == ")")
                        {
                            if (limits.Count > 0 && limits.Peek().Key == depth) Add("LIMIT " + limits.Pop().Value);
                            depth--;
                        }
                        // '+' becomes concatenation only when a string literal is next to it. Two
                        // text columns added together stay numeric addition in SQLite, whereas SQL
                        // Server concatenates them.
                        Add(x.S == "+" && (prev?.K == T.Str || next.K == T.Str) ? "||" : x.S);
                        break;
                    default:
                        if (x.Is("SELECT"))
                        {
                            Add("SELECT");
                            int j = i + 1;
                            if (j < to && t[j].Is("DISTINCT")) { Add("DISTINCT"); j++; }
                            if (j < to && t[j].Is("TOP"))
                            {
                                bool p = t[j + 1].Op("(");
                                limits.Push(new KeyValuePair<int, string>(depth, Emit(t, j + (p ? 2 : 1), j + (p ? 3 : 2))));
                                j += p ? 4 : 2;
                                // SQL Server supports TOP ... PERCENT and WITH TIES; here PERCENT
                                // raises an error and WITH TIES is not handled.
                                if (j < to && t[j].Is("PERCENT")) throw new SqlError(50000, "TOP ... PERCENT is not supported here.");
                            }
                            i = j - 1;
                        }
                        else if ((x.Is("GETDATE") || x.Is("SCOPE_IDENTITY")) && next.Op("(") && i + 2 < to && t[i + 2].Op(")"))
                        {
                            Add(x.Is("GETDATE") ? "strftime('%Y-%m-%d %H:%M:%f','now','localtime')" : "last_insert_rowid()");
                            i += 2;
                        }
                        else if ((x.Is("CAST") || x.Is("CONVERT")) && next.Op("("))
                        {
                            int close = Close(t, i + 1), mid = i + 2, depthIn = 0;
                            string type, expr;
                            if (x.Is("CAST"))
                            {
                                for (mid = close - 1; mid > i + 2 && !(t[mid].Is("AS") && depthIn == 0); mid--) { if (t[mid].Op(")")) depthIn++; if (t[mid].Op("(")) depthIn--; }
                                expr = Emit(t, i + 2, mid);
                                type = string.Concat(t.GetRange(mid + 1, close - mid - 1).Select(y => y.S));
                            }
                            else
                            {
                                var a = Args(t, i + 2, close);
                                type = a[0].Replace(" ", ""); expr = a[1];
                            }
                            Add(CastTo(expr, type));
                            i = close;
                        }
                        else if (x.Is("CURRENT_TIMESTAMP")) Add("strftime('%Y-%m-%d %H:%M:%f','now','localtime')");
                        else if (x.Is("ISNULL")) Add("ifnull");
                        else if (x.Is("COLLATE")) i++;
                        else if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) { }
                        else if (x.Is("OBJECT_ID") && next.Op("("))
                        {
                            // OBJECT_ID returns an integer in SQL Server. Here it returns the
                            // lower-cased name, or null, so comparing it with a number gives a
                            // different result.
                            int close = Close(t, i + 1);
                            var args = Args(t, i + 2, close);
                            Add($"(SELECT object_id FROM {SysObjects} WHERE object_id = stub_objname({args[0]})"
                                + (args.Count > 1 ? $" AND type = trim({args[1]}))" : ")"));
                            i = close;
                        }
                        else Add(x.S);
                        break;
                }
            }
            while (limits.Count > 0) Add("LIMIT " + limits.Pop().Value);
            return sb.ToString();
        }

        /// <summary>CAST/CONVERT to the SQLite form that keeps the value's meaning (dates stay text, cut to the day for date).</summary>
        static string CastTo(string expr, string type)
        {
            switch (Engine.KindOf(type).Kind)
            {
                case Kind.DateTime:
                    return type.StartsWith("date", StringComparison.OrdinalIgnoreCase) && !type.StartsWith("datetime", StringComparison.OrdinalIgnoreCase)
                        ? $"date({expr})" : $"strftime('%Y-%m-%d %H:%M:%f', {expr})";
                case Kind.Int: case Kind.Bit: return $"CAST({expr} AS INTEGER)";
                case Kind.Float: case Kind.Decimal: return $"CAST({expr} AS REAL)";
                case Kind.Binary: return $"CAST({expr} AS BLOB)";
                case Kind.Text: return $"CAST({expr} AS TEXT)";
                default: return expr;
            }
        }

        static bool Compared(Tok x) => x != null && ((x.K == T.Op && (x.S == "=" || x.S == "<" || x.S == ">" || x.S == "<=" || x.S == ">=" || x.S == "<>" || x.S == "!="))
                                                     || x.Is("BETWEEN") || x.Is("AND"));

        public static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].Op("(")) depth++;
                if (t[j].Op(")") && --depth == 0) return j;
            }
            throw new SqlError(102, "Incorrect syntax: ')' is missing.");
        }

        List<string> Args(List<Tok> t, int from, int to)
        {
            var list = new List<string>();
            int depth = 0, s = from;
            for (int j = from; j <= to; j++)
            {
                if (j == to || (depth == 0 && t[j].Op(","))) { list.Add(Emit(t, s, j)); s = j + 1; continue; }
                if (t[j].Op("(")) depth++;
                if (t[j].Op(")")) depth--;
            }
            return list;
        }

        /// <summary>A date written as text, as SQL Server (us_english; '.' as day.month) reads it, in the stored form.</summary>
        public static string DateText(string s)
        {
            s = s.Trim();
            Match m = Ymd.Match(s);
            int y, mo, d, at;
            if (m.Success) { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); d = int.Parse(m.Groups[3].Value); at = 4; }
            else
            {
                m = Dmy.Match(s);
                if (!m.Success) return null;
                int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[3].Value);
                bool dayFirst = m.Groups[2].Value == ".";
                y = int.Parse(m.Groups[4].Value); mo = dayFirst ? b : a; d = dayFirst ? a : b; at = 5;
            }
            int G(int n) => m.Groups[n].Success ? int.Parse(m.Groups[n].Value) : 0;
            if (mo < 1 || mo > 12 || d < 1 || d > DateTime.DaysInMonth(y, mo))
                throw new SqlError(242, "The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.");
            // Digits of the fraction past the third are cut off, whereas SQL Server's datetime
            // rounds to steps of .000, .003 and .007. Years before 1753, which datetime rejects,
            // are accepted here.
            string frac = m.Groups[at + 3].Success ? (m.Groups[at + 3].Value + "000").Substring(0, 3) : "000";
            return new DateTime(y, mo, d, G(at), G(at + 1), G(at + 2)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "." + frac;
        }

        /// <summary>A (possibly schema- or database-qualified) name as SQLite knows it. 'table' is the table's own name.</summary>
        public string Chain(List<string> names, Tok prev, out string table)
        {
            string prefix = "";
            if (names.Count >= 3 && names[0].Length > 0 && !names[0].Equals("dbo", StringComparison.OrdinalIgnoreCase))
            {
                string db = names[0], last = names[names.Count - 1];
                if (db.Equals("master", StringComparison.OrdinalIgnoreCase) && (last.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase) || last.Equals("databases", StringComparison.OrdinalIgnoreCase)))
                {
                    table = null;
                    // SQL Server's sysdatabases has many columns, such as dbid. This stub supplies
                    // only name.
                    return "(SELECT column1 AS name FROM (VALUES " + string.Join(",", e.Databases().Select(n => "('" + n.Replace("'", "''") + "')")) + "))";
                }
                if (db.Equals(e.Db, StringComparison.OrdinalIgnoreCase)) names.RemoveAt(0);
                else if (e.DatabaseExists(db)) { prefix = Quote(e.Attach(db)) + "."; names.RemoveAt(0); }
                else if (!e.IsSchema("", db)) throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
            }
            if (names.Count >= 2 && (names[0].Length == 0 || names[0].Equals("dbo", StringComparison.OrdinalIgnoreCase))) names.RemoveAt(0);
            if (names.Count == 2 && names[0].Equals("sys", StringComparison.OrdinalIgnoreCase))
            {
                table = null;
                string type = names[1].ToLowerInvariant() switch { "objects" => null, "tables" => "U", "views" => "V", "procedures" => "P", _ => "?" };
                if (type == "?") throw new SqlError(208, $"Invalid object name 'sys.{names[1]}'.");
                return type == null ? SysObjects : $"(SELECT * FROM {SysObjects} WHERE type = '{type}')";
            }
            if (names.Count >= 2 && (TableWords.Contains(prev?.S ?? "") || e.IsSchema(prefix, names[0])))
            {
                names[0] = names[0] + "." + names[1];
                names.RemoveAt(1);
            }
            table = names[0];
            return prefix + string.Join(".", names.Select(Quote));
        }
    }
}
