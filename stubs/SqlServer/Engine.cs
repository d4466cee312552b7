// Stands in for SQL Server: runs the T-SQL the project sends, and its stored procedures, over one SQLite file.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStub
{
    /// <summary>A statement's rows.</summary>
    class ResultSet
    {
        public string[] Names;
        public string[] DeclaredTypes;
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>What a request gives back: result sets, rows affected, output values by parameter name.</summary>
    class Result
    {
        public List<ResultSet> Sets = new List<ResultSet>();
        public int Affected = -1;
        public Dictionary<string, object> Outputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>An error that goes back to the client as a SQL Server error.</summary>
    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>One session's connection to one database.</summary>
    class Engine : IDisposable
    {
        readonly SQLiteConnection _c;
        public bool InTransaction;

        public Engine(string file)
        {
            _c = new SQLiteConnection("Data Source=" + file + ";Pooling=False");
            _c.Open();
            Exec("PRAGMA busy_timeout=10000");
        }

        public void Dispose() { _c.Dispose(); }

        /// <summary>Makes name.db from seed/_pos.sql and seed/name.sql for every seed script whose database is missing.</summary>
        public static void CreateMissing(string seedDir, string dataDir)
        {
            string common = File.ReadAllText(Path.Combine(seedDir, "_pos.sql"));
            foreach (var script in Directory.GetFiles(seedDir, "*.sql").Where(f => !Path.GetFileName(f).StartsWith("_")))
            {
                string file = Path.Combine(dataDir, Path.GetFileNameWithoutExtension(script) + ".db");
                if (File.Exists(file)) continue;
                string tmp = file + ".tmp";
                File.Delete(tmp);
                using (var e = new Engine(tmp))
                    e.RunScript(common + "\nGO\n" + File.ReadAllText(script));
                File.Move(tmp, file);
                Console.WriteLine("Created database {0}", file);
            }
        }

        /// <summary>Runs a seed script: blocks between GO lines are SQLite statements or CREATE PROCEDURE name @a, @b OUTPUT AS body.</summary>
        void RunScript(string script)
        {
            foreach (var block in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                var m = Regex.Match(block, @"^(\s*--[^\n]*\n)*\s*CREATE\s+PROCEDURE\s+(\w+)(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (m.Success)
                    Query("INSERT INTO stub_procs(name,params,body) VALUES(@n,@p,@b)", new Dictionary<string, object>
                        { { "@n", m.Groups[2].Value }, { "@p", m.Groups[3].Value.Trim() }, { "@b", m.Groups[4].Value.Trim() } });
                else if (block.Trim().Length > 0)
                    Exec(block);
            }
        }

        public void Exec(string sql)
        {
            using (var cmd = new SQLiteCommand(sql, _c)) cmd.ExecuteNonQuery();
        }

        /// <summary>The T-SQL forms the project sends, in SQLite terms.</summary>
        static string Translate(string sql)
        {
            // Only these rewrites are made; any other T-SQL reaches SQLite as written and works or
            // fails as SQLite decides.
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "\"$1\"");
            sql = Regex.Replace(sql, @"\s+ON\s+""PRIMARY""", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\s+(NON)?CLUSTERED\b", "", RegexOptions.IgnoreCase);
            // T-SQL takes a table constraint without the comma before it; SQLite does not.
            return Regex.Replace(sql, @"(?<![,(]\s*)\s+(CONSTRAINT\s+\S+\s+(PRIMARY\s+KEY|UNIQUE)\s*\()", ", $1", RegexOptions.IgnoreCase);
        }

        static readonly Regex IfExists = new Regex(@"^\s*IF\s+(NOT\s+)?EXISTS\s*\((.*?)\)\s*BEGIN\b(.*)\bEND\s*;?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        static readonly Regex ExecProc = new Regex(@"^\s*EXEC(UTE)?\s+([\w.""]+)(.*?);?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>Runs a batch (or sp_executesql's statement) with its parameters.</summary>
        public Result Run(string sql, Dictionary<string, object> prms)
        {
            sql = Translate(sql);
            // Only an IF [NOT] EXISTS ... BEGIN ... END that makes up the whole batch, with no
            // ELSE, is recognised, whereas SQL Server takes IF anywhere in a batch.
            var m = IfExists.Match(sql);
            if (m.Success)
            {
                bool exists = Convert.ToInt64(Query("SELECT EXISTS(" + m.Groups[2].Value + ")", prms).Sets[0].Rows[0][0]) != 0;
                return exists != m.Groups[1].Success ? Run(m.Groups[3].Value, prms) : new Result();
            }
            m = ExecProc.Match(sql);
            if (m.Success)
            {
                var args = new List<KeyValuePair<string, object>>();
                foreach (var a in SplitArgs(m.Groups[3].Value))
                {
                    var am = Regex.Match(a, @"^(?:(@\w+)\s*=\s*)?(.*?)(\s+OUT(PUT)?)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    args.Add(new KeyValuePair<string, object>(am.Groups[1].Success ? am.Groups[1].Value : null, Literal(am.Groups[2].Value, prms)));
                }
                return Call(m.Groups[2].Value, args);
            }
            return Query(sql, prms);
        }

        static IEnumerable<string> SplitArgs(string s)
        {
            int start = 0; bool quoted = false;
            for (int i = 0; i <= s.Length; i++)
            {
                if (i < s.Length && s[i] == '\'') quoted = !quoted;
                if (i == s.Length || (s[i] == ',' && !quoted))
                {
                    string a = s.Substring(start, i - start).Trim();
                    if (a.Length > 0) yield return a;
                    start = i + 1;
                }
            }
        }

        static object Literal(string v, Dictionary<string, object> prms)
        {
            if (v.StartsWith("@")) return prms.TryGetValue(v, out var p) ? p : null;
            if (v.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return null;
            var s = Regex.Match(v, @"^N?'(.*)'$", RegexOptions.Singleline);
            if (s.Success) return s.Groups[1].Value.Replace("''", "'");
            if (long.TryParse(v, out long l)) return l;
            return double.Parse(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a seeded stored procedure; arguments are matched by name, else by position.</summary>
        public Result Call(string name, List<KeyValuePair<string, object>> args)
        {
            name = name.Replace("\"", "");
            name = name.Substring(name.LastIndexOf('.') + 1);
            var def = Query("SELECT params, body FROM stub_procs WHERE name=@n COLLATE NOCASE", new Dictionary<string, object> { { "@n", name } }).Sets[0].Rows;
            if (def.Count == 0)
                throw new SqlError(2812, string.Format("Could not find stored procedure '{0}'.", name));
            var decl = SplitArgs((string)def[0][0]).Select(d => d.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            var prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // Parameters the call leaves out stay NULL and declared defaults are never applied,
            // where SQL Server rejects a missing parameter that has no default.
            foreach (var d in decl) prms[d[0]] = null;
            for (int i = 0; i < args.Count; i++)
            {
                string n = args[i].Key ?? (i < decl.Count ? decl[i][0] : null);
                // An extra positional argument also gets error 8145, named by its position such as
                // @3, where SQL Server reports too many arguments.
                if (n == null || !prms.ContainsKey(n))
                    throw new SqlError(8145, string.Format("{0} is not a parameter for procedure {1}.", n ?? "@" + (i + 1), name));
                prms[n] = args[i].Value;
            }
            var result = Query((string)def[0][1], prms);
            // Unlike SQL Server, the body cannot set OUTPUT parameters; each output value is taken
            // from the column of that name in the first result set that has that column and at
            // least one row.
            var outputs = decl.Where(d => d.Length > 1 && d[1].StartsWith("OUT", StringComparison.OrdinalIgnoreCase)).Select(d => d[0].Substring(1)).ToList();
            foreach (var set in result.Sets.ToList())
            {
                for (int i = 0; i < set.Names.Length; i++)
                    if (outputs.Contains(set.Names[i], StringComparer.OrdinalIgnoreCase) && set.Rows.Count > 0 && !result.Outputs.ContainsKey("@" + set.Names[i]))
                        result.Outputs["@" + set.Names[i]] = set.Rows[0][i];
                // a result set made only of output columns gives the output values and is not sent
                if (set.Names.All(n => outputs.Contains(n, StringComparer.OrdinalIgnoreCase)))
                    result.Sets.Remove(set);
            }
            return result;
        }

        /// <summary>Runs SQLite statements; values come back typed by the column's declared type.</summary>
        public Result Query(string sql, Dictionary<string, object> prms)
        {
            var result = new Result();
            try
            {
                using (var cmd = new SQLiteCommand(sql, _c))
                {
                    foreach (var p in prms)
                        if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                            cmd.Parameters.AddWithValue(p.Key, ToSqlite(p.Value));
                    using (var r = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (r.FieldCount == 0) continue;
                            var set = new ResultSet { Names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray(), DeclaredTypes = Enumerable.Range(0, r.FieldCount).Select(r.GetDataTypeName).ToArray() };
                            while (r.Read())
                            {
                                var row = new object[r.FieldCount];
                                r.GetValues(row);
                                set.Rows.Add(row);
                            }
                            result.Sets.Add(set);
                        } while (r.NextResult());
                        result.Affected = r.RecordsAffected;
                    }
                }
            }
            catch (SQLiteException e)
            {
                var m = Regex.Match(e.Message, @"no such table: (\S+)");
                if (m.Success) throw new SqlError(208, string.Format("Invalid object name '{0}'.", m.Groups[1].Value));
                // Every other SQLite failure becomes number 50000 with SQLite's message, not the
                // number SQL Server would raise.
                throw new SqlError(50000, e.Message);
            }
            return result;
        }

        static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case DateTime d: return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                // A decimal is stored as a double, so it keeps only double precision, unlike SQL
                // Server's exact decimal.
                case decimal m: return (double)m;
                case bool b: return b ? 1L : 0L;
                case Guid g: return g.ToString();
                default: return v;
            }
        }
    }
}
