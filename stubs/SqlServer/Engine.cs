// Stands in for SQL Server: runs the statements of one connection on that database's SQLite
// file, keeps the declared column types (__stub_types) and stored procedures (__stub_procs),
// and turns SQLite's values into the types the columns were declared with.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// Each Engine opens one SQLite file and runs T-SQL batches on it. A batch is split at GO and
    /// parsed into nodes. Plain statements are rewritten into SQLite's dialect, while IF, SET,
    /// RETURN, procedure definitions and calls are interpreted here, with variables held in a
    /// dictionary. Declared column types are recorded on CREATE and ALTER TABLE, and when results
    /// are read they decide the CLR type each value becomes; an expression column gets a type
    /// guessed from its values.
    /// </summary>
    enum Kind { Bit, Int, Float, Decimal, DateTime, Guid, Binary, Text }

    sealed class Column { public string Name; public Kind Kind; public int Size, Scale; }
    sealed class ResultSet { public List<Column> Cols = new List<Column>(); public List<object[]> Rows = new List<object[]>(); }
    /// <summary>What one statement gave: a result set, or the number of rows it touched (-1: none to tell).</summary>
    sealed class Outcome { public ResultSet Result; public long Count = -1; }
    sealed class ReturnSignal : Exception { public int Value; }

    sealed class Engine : IDisposable
    {
        readonly Server srv;
        public readonly string Db;
        readonly SqliteConnection con;
        readonly Rewriter rw;
        bool noCount;
        readonly HashSet<string> attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public Engine(Server server, string db, bool create)
        {
            srv = server; Db = db; rw = new Rewriter(this);
            con = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = srv.FileOf(db),
                Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite,
                Pooling = false,
                DefaultTimeout = 30,
            }.ToString());
            con.Open();
            Exec("CREATE TABLE IF NOT EXISTS __stub_types(tbl TEXT, col TEXT, type TEXT, PRIMARY KEY(tbl, col))");
            Exec("CREATE TABLE IF NOT EXISTS __stub_procs(name TEXT PRIMARY KEY, src TEXT)");
            // Only the Status property is answered, with ONLINE for any existing database; every
            // other property gives null, while SQL Server answers many more.
            con.CreateFunction("databasepropertyex", (string name, string prop) =>
                name != null && "status".Equals(prop, StringComparison.OrdinalIgnoreCase) && srv.Exists(name) ? "ONLINE" : null);
            // A value that is neither text nor binary counts as 8 bytes here, while SQL Server
            // gives the size of its type, such as 4 for int. Text always counts 2 bytes a
            // character, as nvarchar does, even where SQL Server would count varchar as 1 byte a
            // character.
            con.CreateFunction("datalength", (object v) => v switch
            {
                null or DBNull => (long?)null,
                byte[] b => b.Length,
                string s => s.Length * 2,
                _ => 8,
            });
            con.CreateFunction("stub_objname", (string s) => s == null ? null : ObjName(s));
            // newid() gives the GUID as text, so a result column made only of it is read back as
            // text, where SQL Server gives uniqueidentifier.
            con.CreateFunction("newid", () => Guid.NewGuid().ToString(), isDeterministic: false);
            con.CreateFunction("len", (string s) => s == null ? (long?)null : s.TrimEnd(' ').Length);
        }

        public void Dispose() => con.Dispose();

        public static string VarKey(string name) => name.TrimStart('@').ToLowerInvariant();

        /// <summary>An object's name without brackets, database and dbo: "[dbo].[X]" gives "x".</summary>
        public static string ObjName(string s)
        {
            var parts = Lexer.Lex(s).Where(x => x.Name).Select(x => x.S).ToList();
            if (parts.Count >= 2 && parts[parts.Count - 2].Equals("dbo", StringComparison.OrdinalIgnoreCase)) parts = parts.Skip(parts.Count - 1).ToList();
            else if (parts.Count > 2) parts = parts.Skip(parts.Count - 2).ToList();
            return string.Join(".", parts).ToLowerInvariant();
        }

        public List<string> Databases() => srv.Databases();
        public bool DatabaseExists(string db) => srv.Exists(db);

        public string Attach(string db)
        {
            if (attached.Add(db))
            {
                using var cmd = con.CreateCommand();
                cmd.CommandText = "ATTACH DATABASE @f AS " + Rewriter.Quote(db);
                cmd.Parameters.AddWithValue("@f", srv.FileOf(db));
                cmd.ExecuteNonQuery();
            }
            return db;
        }

        /// <summary>True when some table is named "schema.something" (schemas other than dbo are kept in the table name).</summary>
        public bool IsSchema(string prefix, string schema) =>
            Convert.ToInt64(Scalar($"SELECT count(*) FROM {prefix}sqlite_master WHERE lower(substr(name, 1, length(@s) + 1)) = lower(@s) || '.'",
                new Dictionary<string, object> { ["s"] = schema })) > 0;

        void Exec(string sql) { using var cmd = con.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

        object Scalar(string sql, Dictionary<string, object> vars)
        {
            using var cmd = Command(sql, vars);
            try { return cmd.ExecuteScalar(); }
            catch (SqliteException x) { throw Map(x); }
        }

        SqliteCommand Command(string sql, Dictionary<string, object> vars)
        {
            var cmd = con.CreateCommand();
            cmd.CommandText = sql;
            foreach (var v in vars) cmd.Parameters.AddWithValue("@" + v.Key, ToSqlite(v.Value));
            return cmd;
        }

        /// <summary>
        /// A decimal passes as a double, so digits beyond a double's 15 to 17 significant digits
        /// are lost, while SQL Server's decimal keeps up to 38 digits exactly.
        /// </summary>
        static object ToSqlite(object v) => v switch
        {
            null => DBNull.Value,
            bool b => b ? 1L : 0L,
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
            Guid g => g.ToString(),
            decimal m => (double)m,
            float f => (double)f,
            _ => v,
        };

        /// <summary>SQLite's errors told the way SQL Server tells them.</summary>
        static SqlError Map(SqliteException x)
        {
            string m = Regex.Match(x.Message, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline) is { Success: true } g ? g.Groups[1].Value : x.Message;
            Match k;
            if ((k = Regex.Match(m, @"^no such table: (?:main\.)?(.*)$")).Success) return new SqlError(208, $"Invalid object name '{k.Groups[1].Value}'.");
            if ((k = Regex.Match(m, @"^no such column: (.*)$")).Success) return new SqlError(207, $"Invalid column name '{k.Groups[1].Value}'.");
            if ((k = Regex.Match(m, @"^(?:table|view) (?:""?)(.*?)(?:""?) already exists$")).Success) return new SqlError(2714, $"There is already an object named '{k.Groups[1].Value}' in the database.");
            if ((k = Regex.Match(m, @"^NOT NULL constraint failed: (.*)\.(.*)$")).Success)
                return new SqlError(515, $"Cannot insert the value NULL into column '{k.Groups[2].Value}', table '{k.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
            if (m.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({m}).", 14);
            if ((k = Regex.Match(m, @"^Must add values for the following parameters: @?(\w+)")).Success) return new SqlError(137, $"Must declare the scalar variable \"@{k.Groups[1].Value}\".", 15);
            if ((k = Regex.Match(m, @"^no such function: (.*)$")).Success) return new SqlError(195, $"'{k.Groups[1].Value}' is not a recognized built-in function name.", 15);
            if ((k = Regex.Match(m, @"near ""(.*)"": syntax error")).Success) return new SqlError(102, $"Incorrect syntax near '{k.Groups[1].Value}'.", 15);
            // Other SQLite messages, such as a failed CHECK or foreign key, surface as 50000 with
            // SQLite's text, where SQL Server raises its own numbered error.
            return new SqlError(50000, m);
        }

        public void RunScript(string sql)
        {
            foreach (var batch in Lexer.SplitGo(sql)) RunBatch(batch, new Dictionary<string, object>(), new List<Outcome>());
        }

        public void RunBatch(string sql, Dictionary<string, object> vars, List<Outcome> outs)
        {
            foreach (var batch in Lexer.SplitGo(sql))
            {
                try { Run(new Parser(batch).Batch(), vars, outs); }
                catch (ReturnSignal) { }
            }
        }

        void Run(List<Node> nodes, Dictionary<string, object> vars, List<Outcome> outs)
        {
            foreach (var n in nodes)
            {
                switch (n)
                {
                    case Stmt s: Statement(s.T, vars, outs); break;
                    case Block b: Run(b.Body, vars, outs); break;
                    case IfNode f:
                        {
                            bool c = Convert.ToInt64(Scalar("SELECT CASE WHEN " + rw.Emit(f.Cond) + " THEN 1 ELSE 0 END", vars)) == 1;
                            var branch = c ? f.Then : f.Else;
                            if (branch != null) Run(new List<Node> { branch }, vars, outs);
                            break;
                        }
                    case NoCount nc: noCount = nc.On; break;
                    case SetVar v: vars[v.Name] = v.Expr == null ? null : Value(v.Expr, vars); break;
                    case Return r: throw new ReturnSignal { Value = r.Expr.Count == 0 ? 0 : Convert.ToInt32(Value(r.Expr, vars)) };
                    case ProcDef p:
                        {
                            string name = ObjName(p.Name);
                            bool exists = Scalar("SELECT count(*) FROM __stub_procs WHERE name = @n", new Dictionary<string, object> { ["n"] = name }) is long l && l > 0;
                            if (exists && !p.Alter) throw new SqlError(2714, $"There is already an object named '{p.Name}' in the database.");
                            Scalar("INSERT OR REPLACE INTO __stub_procs(name, src) VALUES(@n, @s)", new Dictionary<string, object> { ["n"] = name, ["s"] = p.Src });
                            break;
                        }
                    case DropProc d:
                        {
                            using var cmd = Command("DELETE FROM __stub_procs WHERE name = @n", new Dictionary<string, object> { ["n"] = ObjName(d.Name) });
                            if (cmd.ExecuteNonQuery() == 0 && !d.IfExists)
                                throw new SqlError(3701, $"Cannot drop the procedure '{d.Name}', because it does not exist or you do not have permission.", 11);
                            break;
                        }
                    case Call c:
                        {
                            var args = new List<KeyValuePair<string, object>>();
                            foreach (var a in c.Args)
                                args.Add(new KeyValuePair<string, object>(a.Key, a.Value.Count == 1 && a.Value[0].Is("DEFAULT") ? Default.Value : Value(a.Value, vars)));
                            CallProc(c.Name, args, outs);
                            break;
                        }
                }
            }
        }

        sealed class Default { public static readonly Default Value = new Default(); }

        object Value(List<Tok> expr, Dictionary<string, object> vars)
        {
            if (expr.Count == 1 && expr[0].K == T.Var && !expr[0].S.StartsWith("@@"))
            {
                if (!vars.TryGetValue(VarKey(expr[0].S), out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{expr[0].S}\".", 15);
                return v;
            }
            var r = Scalar("SELECT " + rw.Emit(expr), vars);
            return r is DBNull ? null : r;
        }

        /// <summary>Runs a stored procedure with its arguments (named "@x" or "x", or by position); gives its return status.</summary>
        public int CallProc(string name, List<KeyValuePair<string, object>> args, List<Outcome> outs)
        {
            var src = Scalar("SELECT src FROM __stub_procs WHERE name = @n", new Dictionary<string, object> { ["n"] = ObjName(name) }) as string;
            if (src == null) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            var def = (ProcDef)new Parser(src).Batch()[0];
            def.Name = def.Name.Split('.').Last();
            var vars = new Dictionary<string, object>();
            int pos = 0;
            foreach (var a in args)
            {
                ProcParam p = string.IsNullOrEmpty(a.Key) ? (pos < def.Params.Count ? def.Params[pos++] : null)
                    : def.Params.FirstOrDefault(x => x.Name == VarKey(a.Key));
                if (p == null)
                    throw string.IsNullOrEmpty(a.Key) ? new SqlError(8144, $"Procedure or function {def.Name} has too many arguments specified.")
                        : new SqlError(8145, $"{a.Key} is not a parameter for procedure {def.Name}.");
                if (a.Value != Default.Value) vars[p.Name] = Typed(a.Value, p.Type);
            }
            foreach (var p in def.Params.Where(x => !vars.ContainsKey(x.Name)))
            {
                if (p.Default == null) throw new SqlError(201, $"Procedure or function '{def.Name}' expects parameter '@{p.Name}', which was not supplied.");
                vars[p.Name] = Typed(Value(new List<Tok> { p.Default }, vars), p.Type);
            }
            bool saved = noCount;
            try { Run(def.Body, vars, outs); return 0; }
            catch (ReturnSignal r) { return r.Value; }
            finally { noCount = saved; }
        }

        /// <summary>
        /// Only text sent to a datetime, int or bit parameter is converted. Any other value keeps
        /// its own type and is not cut to the declared length or rounded to the declared scale,
        /// while SQL Server converts each argument to its parameter's type.
        /// </summary>
        static object Typed(object v, string type)
        {
            if (v is string s)
            {
                var k = KindOf(type);
                if (k.Kind == Kind.DateTime) return Rewriter.DateText(s) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                if (k.Kind == Kind.Int || k.Kind == Kind.Bit)
                    return long.TryParse(s.Trim(), out long l) ? l : throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type {type}.");
            }
            return v;
        }

        void Statement(List<Tok> t, Dictionary<string, object> vars, List<Outcome> outs)
        {
            if (t[0].Is("SELECT") && t.Count > 2 && t[1].K == T.Var && t[2].Op("=")) { SelectInto(t, vars); return; }
            string sql, table = null;
            List<KeyValuePair<string, string>> types = null;
            if (t[0].Is("CREATE") && t[1].Is("TABLE")) sql = CreateTable(t, out table, out types);
            else if (t[0].Is("ALTER") && t[1].Is("TABLE")) sql = AlterTable(t, out table, out types);
            else
            {
                sql = rw.Emit(Strip(t));
                if (t[0].Is("DROP") && t[1].Is("TABLE")) table = TableOf(t, 2);
            }
            using (var cmd = Command(sql, vars))
            {
                try
                {
                    using var r = cmd.ExecuteReader();
                    if (r.FieldCount > 0) outs.Add(new Outcome { Result = Read(r) });
                    else outs.Add(new Outcome { Count = !noCount && (t[0].Is("INSERT") || t[0].Is("UPDATE") || t[0].Is("DELETE")) ? r.RecordsAffected : -1 });
                }
                catch (SqliteException x) { throw Map(x); }
            }
            if (table == null) return;
            if (!t[0].Is("ALTER")) Scalar("DELETE FROM __stub_types WHERE tbl = @t", new Dictionary<string, object> { ["t"] = table.ToLowerInvariant() });
            foreach (var c in types ?? new List<KeyValuePair<string, string>>())
            {
                Scalar("INSERT OR REPLACE INTO __stub_types VALUES(@t, @c, @y)",
                    new Dictionary<string, object> { ["t"] = table.ToLowerInvariant(), ["c"] = c.Key.ToLowerInvariant(), ["y"] = c.Value });
                if (KindOf(c.Value).Kind != Kind.DateTime) continue;
                // a datetime column keeps one text form, as SQL Server keeps one value: '2026-12-05' is stored as '2026-12-05 00:00:00.000'
                string tq = Rewriter.Quote(table), cq = Rewriter.Quote(c.Key), norm = $"strftime('%Y-%m-%d %H:%M:%f', new.{cq})";
                foreach (var ev in new[] { "INSERT", $"UPDATE OF {cq}" })
                    Exec($"CREATE TRIGGER {Rewriter.Quote("__stub_" + table + "_" + c.Key + "_" + ev.Split(' ')[0])} AFTER {ev} ON {tq} " +
                         $"WHEN {norm} IS NOT NULL AND new.{cq} <> {norm} BEGIN UPDATE {tq} SET {cq} = {norm} WHERE rowid = new.rowid; END");
            }
        }

        /// <summary>SELECT @a = expr, @b = expr [FROM ...]: the variables take the last row's values (kept when there is none).</summary>
        void SelectInto(List<Tok> t, Dictionary<string, object> vars)
        {
            int from = 1, depth = 0;
            while (from < t.Count && !(depth == 0 && t[from].Is("FROM"))) { if (t[from].Op("(")) depth++; if (t[from].Op(")")) depth--; from++; }
            var names = new List<string>();
            var sql = new StringBuilder("SELECT ");
            foreach (var item in Items(t, 1, from))
            {
                if (item.Count < 3 || item[0].K != T.Var || !item[1].Op("=")) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
                names.Add(VarKey(item[0].S));
                sql.Append(names.Count > 1 ? ", " : "").Append(rw.Emit(item, 2, item.Count));
            }
            sql.Append(' ').Append(rw.Emit(t, from, t.Count));
            using var cmd = Command(sql.ToString(), vars);
            try
            {
                using var r = cmd.ExecuteReader();
                while (r.Read()) for (int i = 0; i < names.Count; i++) vars[names[i]] = r.IsDBNull(i) ? null : r.GetValue(i);
            }
            catch (SqliteException x) { throw Map(x); }
        }

        string TableOf(List<Tok> t, int at) { NameAt(t, at, out string table); return table; }

        /// <summary>The table named at t[at] (after CREATE/ALTER/DROP TABLE [IF EXISTS]).</summary>
        string NameAt(List<Tok> t, int at, out string table)
        {
            if (t[at].Is("IF")) at += 2;
            var parts = new List<string>();
            for (int j = at; j < t.Count && (t[j].Name || t[j].Op(".")); j++) if (t[j].Name) parts.Add(t[j].S); else if (t[j + 1].Op(".")) parts.Add("");
            return rw.Chain(parts, new Tok { K = T.Word, S = "TABLE" }, out table);
        }

        /// <summary>Drops SQL Server's storage clauses: WITH (...) options, ON [PRIMARY], TEXTIMAGE_ON [PRIMARY].</summary>
        static List<Tok> Strip(List<Tok> t)
        {
            var r = new List<Tok>();
            for (int j = 0; j < t.Count; j++)
            {
                if (t[j].Is("WITH") && j + 1 < t.Count && t[j + 1].Op("(") && j > 0 && t[j - 1].Op(")")) { j = Rewriter.Close(t, j + 1); continue; }
                if ((t[j].Is("ON") || t[j].Is("TEXTIMAGE_ON")) && j + 1 < t.Count && t[j + 1].Name && t[j + 1].S.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { j++; continue; }
                r.Add(t[j]);
            }
            return r;
        }

        /// <summary>CREATE TABLE: keeps each column's declared type, and turns IDENTITY into SQLite's autoincrement key.</summary>
        string CreateTable(List<Tok> t, out string table, out List<KeyValuePair<string, string>> types)
        {
            t = Strip(t);
            int open = 2;
            while (!t[open].Op("(")) open++;
            string name = NameAt(t, 2, out table);
            int close = Rewriter.Close(t, open);
            var items = Items(t, open + 1, close);
            types = new List<KeyValuePair<string, string>>();
            var cols = new List<string>();
            bool identity = items.Any(it => it.Any(x => x.Is("IDENTITY")));
            foreach (var it in items)
            {
                if (it[0].Is("CONSTRAINT") || it[0].Is("PRIMARY") || it[0].Is("UNIQUE") || it[0].Is("FOREIGN") || it[0].Is("CHECK") || it[0].Is("INDEX"))
                {
                    // When any column has IDENTITY, each table-level item mentioning PRIMARY is
                    // left out. A primary key declared that way on other columns is then not
                    // enforced, unlike in SQL Server.
                    if (!(identity && it.Any(x => x.Is("PRIMARY")))) cols.Add(rw.Emit(it));
                    continue;
                }
                string decl = Column(it, out List<Tok> rest);
                types.Add(new KeyValuePair<string, string>(it[0].S, decl));
                string sqliteType = Affinity(decl);
                int id = rest.FindIndex(x => x.Is("IDENTITY"));
                if (id >= 0)
                {
                    // The seed and step of IDENTITY(seed, step) are dropped, so numbering starts
                    // at 1 and grows by 1. An explicit value can be inserted without SET
                    // IDENTITY_INSERT, which SQL Server rejects.
                    rest.RemoveRange(id, id + 1 < rest.Count && rest[id + 1].Op("(") ? Rewriter.Close(rest, id + 1) - id + 1 : 1);
                    int pk = rest.FindIndex(x => x.Is("PRIMARY"));
                    if (pk >= 0) rest.RemoveRange(pk, 2);
                    sqliteType = "INTEGER PRIMARY KEY AUTOINCREMENT";
                }
                cols.Add(Rewriter.Quote(it[0].S) + " " + sqliteType + " " + rw.Emit(rest));
            }
            return $"CREATE TABLE {name} ({string.Join(", ", cols)})";
        }

        /// <summary>ALTER TABLE t ADD column type [...], ...: SQLite adds one column a statement.</summary>
        string AlterTable(List<Tok> t, out string table, out List<KeyValuePair<string, string>> types)
        {
            int add = t.FindIndex(x => x.Is("ADD"));
            if (add < 0 || t[add + 1].Is("CONSTRAINT") || t[add + 1].Is("PRIMARY") || t[add + 1].Is("FOREIGN"))
                throw new SqlError(50000, "Only ALTER TABLE ... ADD column is supported by this SQL Server stand-in.");
            string name = rw.Emit(t, 2, add);
            table = TableOf(t, 2);
            types = new List<KeyValuePair<string, string>>();
            var items = Items(Strip(t), add + 1, Strip(t).Count);
            if (items.Count != 1) throw new SqlError(50000, "ALTER TABLE ... ADD takes one column at a time in this SQL Server stand-in.");
            string decl = Column(items[0], out List<Tok> rest);
            types.Add(new KeyValuePair<string, string>(items[0][0].S, decl));
            return $"ALTER TABLE {name} ADD COLUMN {Rewriter.Quote(items[0][0].S)} {Affinity(decl)} {rw.Emit(rest)}";
        }

        static List<List<Tok>> Items(List<Tok> t, int from, int to)
        {
            var items = new List<List<Tok>>();
            int depth = 0, s = from;
            for (int j = from; j <= to; j++)
            {
                if (j == to || (depth == 0 && t[j].Op(","))) { if (j > s) items.Add(t.GetRange(s, j - s)); s = j + 1; continue; }
                if (t[j].Op("(")) depth++;
                if (t[j].Op(")")) depth--;
            }
            return items;
        }

        /// <summary>A column definition's declared type ("nvarchar(50)", "decimal(18,2)") and what follows it.</summary>
        static string Column(List<Tok> it, out List<Tok> rest)
        {
            int end = 2;
            if (it.Count > 2 && it[2].Op("(")) end = Rewriter.Close(it, 2) + 1;
            rest = it.Skip(end).ToList();
            return string.Concat(it.Skip(1).Take(end - 1).Select(x => x.S)).ToLowerInvariant();
        }

        /// <summary>
        /// Declared lengths do not reach SQLite, so a too-long value is stored whole where SQL
        /// Server fails with a truncation error. NOCASE folds only ASCII letters, so 'Ą' and 'ą'
        /// differ here, unlike under SQL Server's case-insensitive collations.
        /// </summary>
        static string Affinity(string decl) => KindOf(decl).Kind switch
        {
            Kind.Bit or Kind.Int => "INTEGER",
            Kind.Float or Kind.Decimal => "NUMERIC",
            Kind.Binary => "BLOB",
            _ => "TEXT COLLATE NOCASE",
        };

        /// <summary>How a declared SQL Server type is sent: bit as bit, int as int, money as decimal...</summary>
        public static Column KindOf(string decl)
        {
            decl = (decl ?? "").ToLowerInvariant();
            string b = decl.Split('(')[0].Trim();
            var m = Regex.Match(decl, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
            switch (b)
            {
                case "bit": return new Column { Kind = Kind.Bit };
                case "tinyint": return new Column { Kind = Kind.Int, Size = 1 };
                case "smallint": return new Column { Kind = Kind.Int, Size = 2 };
                case "int": case "integer": return new Column { Kind = Kind.Int, Size = 4 };
                case "bigint": return new Column { Kind = Kind.Int, Size = 8 };
                case "money": case "smallmoney": return new Column { Kind = Kind.Decimal, Scale = 4 };
                // Neither storage nor ToClr rounds to this scale, so 1.005 in a decimal(18,2)
                // column stays 1.005 here, while SQL Server stores 1.01.
                case "decimal": case "numeric": return new Column { Kind = Kind.Decimal, Scale = m.Success ? int.Parse(m.Groups[1].Value) : 0 };
                case "float": case "real": return new Column { Kind = Kind.Float };
                case "datetime": case "smalldatetime": case "date": case "datetime2": return new Column { Kind = Kind.DateTime };
                case "uniqueidentifier": return new Column { Kind = Kind.Guid };
                // timestamp and rowversion are plain binary columns that nothing fills, while SQL
                // Server sets them itself on each insert and update.
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return new Column { Kind = Kind.Binary };
                default: return new Column { Kind = Kind.Text };
            }
        }

        static readonly Regex Stamp = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

        ResultSet Read(SqliteDataReader r)
        {
            var rs = new ResultSet();
            DataTable schema = r.GetSchemaTable();
            for (int i = 0; i < r.FieldCount; i++)
            {
                DataRow s = schema.Rows[i];
                string decl = null, name = r.GetName(i);
                if (s["BaseTableName"] is string tbl && s["BaseColumnName"] is string col)
                {
                    string cat = s["BaseCatalogName"] as string ?? "main";
                    decl = Scalar($"SELECT type FROM {Rewriter.Quote(cat)}.__stub_types WHERE tbl = lower(@t) AND col = lower(@c)",
                        new Dictionary<string, object> { ["t"] = tbl, ["c"] = col }) as string;
                }
                else if (!Regex.IsMatch(name, @"^[\p{L}_@#][\w@#$]*$")) name = ""; // an expression without AS has no name
                var c = decl == null ? new Column() : KindOf(decl);
                c.Name = name;
                if (decl == null) c.Kind = (Kind)(-1);
                rs.Cols.Add(c);
            }
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                rs.Rows.Add(row);
            }
            foreach (var c in rs.Cols.Where(x => x.Kind == (Kind)(-1)))
            {
                // an expression: its type follows its values
                int i = rs.Cols.IndexOf(c);
                var vals = rs.Rows.Select(x => x[i]).Where(v => v != null).ToList();
                if (vals.Count > 0 && vals.All(v => v is string s && Stamp.IsMatch(s))) c.Kind = Kind.DateTime; // getdate() and the like
                else if (vals.Any(v => v is string)) c.Kind = Kind.Text;
                else if (vals.Any(v => v is byte[])) c.Kind = Kind.Binary;
                else if (vals.Any(v => v is double)) c.Kind = Kind.Float;
                else { c.Kind = Kind.Int; c.Size = vals.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? 4 : 8; }
            }
            for (int i = 0; i < rs.Cols.Count; i++)
                foreach (var row in rs.Rows) if (row[i] != null) row[i] = ToClr(row[i], rs.Cols[i]);
            return rs;
        }

        static object ToClr(object v, Column c)
        {
            var inv = CultureInfo.InvariantCulture;
            try
            {
                switch (c.Kind)
                {
                    case Kind.Bit: return v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : System.Convert.ToDouble(v, inv) != 0;
                    case Kind.Int: return System.Convert.ToInt64(v, inv);
                    case Kind.Float: return System.Convert.ToDouble(v, inv);
                    case Kind.Decimal: return v is double d ? (decimal)d : System.Convert.ToDecimal(v, inv);
                    case Kind.DateTime: return DateTime.Parse(System.Convert.ToString(v, inv), inv);
                    case Kind.Guid: return v is byte[] g ? new Guid(g) : Guid.Parse((string)v);
                    case Kind.Binary: return v as byte[] ?? Encoding.Unicode.GetBytes(System.Convert.ToString(v, inv));
                    default: return v is byte[] t ? Encoding.UTF8.GetString(t) : System.Convert.ToString(v, inv);
                }
            }
            catch (FormatException)
            {
                throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {c.Kind}.");
            }
        }
    }
}
