// Stands in for the back-end server the client syncs with (the maker's web service, which can't be
// had): answers SyncLoop, jsonPost, InstallDatabaseFile and RemoteRdaQueryCheck from its own data.
//
// Run:  mono Server.exe --data DIR [--host 127.0.0.1]   (loopback addresses only)
// Ports: 80 (the plain host: /Auth/Read|Write/BUSINESS, /Auth/Read|Write/GetDataByCommand)
//        540 (POST /POST, GET /ZtI85cMF/<file>)
// DIR/server.db  SQLite, created when missing:
//   <any table>    rows to deliver: ACTPROC=COMMIT&INIT_CODE=<table name> pages them in rowid order
//   SRV_MIL        pending settings/results for RECEIVE, one PROCESS entry a row (all columns but
//                  MACID); MACID empty = any machine; entries are removed once delivered
//   SRV_DELIVERED  rows delivered by COMMIT (MACID, INIT_CODE, RID), cleared by ACTPROC=DELETE
//   SRV_UPLOADS    records posted to :540/POST (NO = the number returned, BODY = the JSON)
// DIR/files/     database files served by GET :540/ZtI85cMF/<file>
// Values go out as the client reads them: dates "dd.MM.yyyy HH:mm:ss", reals as invariant text,
// blobs as Base64, text in a column whose name ends in ".Rows" as nested JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SyncServer
{
    internal static class Program
    {
        private const int PostPort = 540;
        private const string DateFormat = "dd.MM.yyyy HH:mm:ss";
        private static SqliteConnection db;
        private static string filesDir;

        private static int Main(string[] args)
        {
            string dataDir = null, host = "127.0.0.1";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    dataDir = args[i + 1];
                else if (args[i] == "--host")
                    host = args[i + 1];
            }
            IPAddress ip;
            if (dataDir == null || !IPAddress.TryParse(host, out ip) || !IPAddress.IsLoopback(ip))
            {
                Console.Error.WriteLine("usage: Server.exe --data DIR [--host LOOPBACK-ADDRESS]");
                return 1;
            }
            filesDir = Path.Combine(dataDir, "files");
            Directory.CreateDirectory(filesDir);
            db = new SqliteConnection("Data Source=" + Path.Combine(dataDir, "server.db"));
            db.Open();
            Exec("CREATE TABLE IF NOT EXISTS SRV_MIL (MACID TEXT, TYPE TEXT, INIT_WORKER_IDNO INTEGER, ALIAS TEXT, POSTCOL INTEGER, POSTROW INTEGER, "
                + "TABLE_TYPE TEXT, BARCODE_GUBUN TEXT, RESULT_GUBUN TEXT, TIDVALUE INTEGER)");
            Exec("CREATE TABLE IF NOT EXISTS SRV_DELIVERED (MACID TEXT, INIT_CODE TEXT, RID INTEGER, PRIMARY KEY (MACID, INIT_CODE, RID))");
            Exec("CREATE TABLE IF NOT EXISTS SRV_UPLOADS (NO INTEGER PRIMARY KEY AUTOINCREMENT, MACHINEID TEXT, TABLENAME TEXT, BODY TEXT, RECEIVED TEXT)");

            string h = ip.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + host + "]" : host;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + h + ":80/");
            listener.Prefixes.Add("http://" + h + ":" + PostPort + "/");
            listener.Start();
            Console.WriteLine("listening on " + h + ":80 and :" + PostPort + ", data " + Path.GetFullPath(dataDir));
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            JToken reply = null;
            string file = null;
            try
            {
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
                Dictionary<string, string> p = ParseQuery(q < 0 ? "" : raw.Substring(q + 1));
                bool postPort = ctx.Request.LocalEndPoint.Port == PostPort;
                Match auth = Regex.Match(path, "^/Auth/(Read|Write)/(\\w+)$", RegexOptions.IgnoreCase);
                lock (db)
                {
                    if (postPort && ctx.Request.HttpMethod == "POST" && path == "/POST")
                    {
                        using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                            reply = Upload(sr.ReadToEnd());
                    }
                    else if (postPort && ctx.Request.HttpMethod == "GET" && path.StartsWith("/ZtI85cMF/"))
                    {
                        string name = path.Substring("/ZtI85cMF/".Length);
                        file = Path.Combine(filesDir, name);
                        if (name.Length == 0 || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name.Contains("..") || !File.Exists(file))
                        {
                            file = null;
                            status = 404;
                            reply = Error("no file " + name);
                        }
                    }
                    else if (!postPort && auth.Success && auth.Groups[2].Value.Equals("BUSINESS", StringComparison.OrdinalIgnoreCase))
                        reply = Business(p, ref status);
                    else if (!postPort && auth.Success && auth.Groups[2].Value.Equals("GetDataByCommand", StringComparison.OrdinalIgnoreCase))
                        reply = Query(Get(p, "query"));
                    else
                    {
                        status = 404;
                        reply = Error("unknown request " + path);
                    }
                }
            }
            catch (Exception e)
            {
                status = e is SqliteException ? 400 : 500;
                reply = Error(e.Message);
                file = null;
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + ctx.Request.HttpMethod + " " + ctx.Request.Url.Port + " " + ctx.Request.RawUrl + " -> " + status);
            try
            {
                ctx.Response.StatusCode = status;
                if (file != null)
                {
                    ctx.Response.ContentType = "application/octet-stream";
                    using (FileStream fs = File.OpenRead(file))
                    {
                        ctx.Response.ContentLength64 = fs.Length;
                        fs.CopyTo(ctx.Response.OutputStream);
                    }
                }
                else
                {
                    byte[] body = new UTF8Encoding(false).GetBytes(reply.ToString(Formatting.None));
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("  reply failed: " + e.Message);
            }
        }

        // The client joins k=v with '&' and escapes each value (Uri.EscapeDataString); query= is
        // always sent last and takes the rest of the line.
        private static Dictionary<string, string> ParseQuery(string qs)
        {
            Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int at = qs.StartsWith("query=", StringComparison.OrdinalIgnoreCase) ? 0 : qs.IndexOf("&query=", StringComparison.OrdinalIgnoreCase);
            if (at >= 0)
            {
                p["query"] = Uri.UnescapeDataString(qs.Substring(qs.IndexOf('=', at) + 1));
                qs = qs.Substring(0, at);
            }
            foreach (string pair in qs.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    p[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return p;
        }

        private static JObject Business(Dictionary<string, string> p, ref int status)
        {
            string act = Get(p, "ACTPROC"), mac = Get(p, "MACID"), code = Get(p, "INIT_CODE");
            JObject reply = new JObject { ["DATE"] = DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture) };
            if (act == "RECEIVE")
            {
                List<long> ids = new List<long>();
                reply["PROCESS"] = Rows(Cmd("SELECT rowid AS SRV_ROWID, * FROM SRV_MIL WHERE IFNULL(MACID, '') IN ('', @mac) ORDER BY rowid", "@mac", mac), ids, null, "MACID");
                foreach (long id in ids)
                    Exec("DELETE FROM SRV_MIL WHERE rowid = @id", "@id", id);
            }
            else if (act != "COMMIT" && act != "DELETE")
            {
                status = 400;
                return Error("unknown ACTPROC " + act);
            }
            else if (Scalar("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @n", "@n", code) == 0)
            {
                status = 404;
                return Error("no table " + code);
            }
            else if (act == "COMMIT")
            {
                // ROWCNT "ROWCNT= a~b" asks for rows a to b, both included, counted from 1 in rowid
                // order (b below a: no rows); without it the whole table goes out.
                long from = 1, to = long.MaxValue;
                Match m = Regex.Match(Get(p, "ROWCNT"), "(\\d+)\\s*~\\s*(\\d+)");
                if (m.Success)
                {
                    from = Math.Max(1, long.Parse(m.Groups[1].Value));
                    to = long.Parse(m.Groups[2].Value);
                }
                string page = " FROM " + Quote(code) + " ORDER BY rowid LIMIT @n OFFSET @o";
                object[] args = { "@n", Math.Max(0, to - from + 1), "@o", from - 1, "@m", mac, "@c", code };
                reply["PROCESS"] = Rows(Cmd("SELECT *" + page, args), null, null, null);
                Exec("INSERT OR IGNORE INTO SRV_DELIVERED (MACID, INIT_CODE, RID) SELECT @m, @c, rowid" + page, args);
                reply["REC_COUNT"] = Scalar("SELECT count(*) FROM " + Quote(code));
            }
            else
            {
                Exec("DELETE FROM " + Quote(code) + " WHERE rowid IN (SELECT RID FROM SRV_DELIVERED WHERE MACID = @m AND INIT_CODE = @c)", "@m", mac, "@c", code);
                Exec("DELETE FROM SRV_DELIVERED WHERE MACID = @m AND INIT_CODE = @c", "@m", mac, "@c", code);
                reply["REC_COUNT"] = Scalar("SELECT count(*) FROM " + Quote(code));
            }
            return reply;
        }

        // jsonPost takes the last scalar token of the reply as the record's number.
        private static JObject Upload(string body)
        {
            JObject rec;
            try
            {
                rec = JObject.Parse(body);
            }
            catch (JsonException)
            {
                return new JObject { ["NO"] = 0 };
            }
            Exec("INSERT INTO SRV_UPLOADS (MACHINEID, TABLENAME, BODY, RECEIVED) VALUES (@m, @t, @b, @d)", "@m", (string)rec["MachineID"],
                "@t", (string)rec["TableName"], "@b", body, "@d", DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
            return new JObject { ["NO"] = Scalar("SELECT last_insert_rowid()") };
        }

        // GetDataByCommand: {Result: {column: "type NULL"}, Table: [{column: value}]}.
        private static JObject Query(string sql)
        {
            JObject types = new JObject();
            JArray rows = Rows(Cmd(sql), null, types, null);
            return new JObject { ["Result"] = types, ["Table"] = rows };
        }

        private static JArray Rows(SqliteCommand cmd, List<long> ids, JObject types, string skip)
        {
            JArray rows = new JArray();
            using (cmd)
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                bool any = false;
                while (r.Read())
                {
                    if (!any && types != null)
                        AddTypes(r, types, true);
                    any = true;
                    JObject row = new JObject();
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string name = r.GetName(i);
                        if (name == "SRV_ROWID")
                            ids.Add(r.GetInt64(i));
                        else if (name != skip)
                            row[name] = ToJson(name, Value(r, i));
                    }
                    rows.Add(row);
                }
                if (!any && types != null)
                    AddTypes(r, types, false);
            }
            return rows;
        }

        // Types as the client's table creator reads them ("int NULL", "nvarchar(50) NULL"): from the
        // declared type, else from the first row's value.
        private static void AddTypes(SqliteDataReader r, JObject types, bool hasRow)
        {
            for (int i = 0; i < r.FieldCount; i++)
            {
                string decl = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
                object v = hasRow ? Value(r, i) : null;
                string t = decl.Contains("INT") || v is long || v is int ? "int"
                    : decl.Contains("REAL") || decl.Contains("FLOA") || decl.Contains("DOUB") || decl.Contains("NUM") || decl.Contains("DEC") || v is double ? "float"
                    : decl.Contains("DATE") || decl.Contains("TIME") || v is DateTime ? "datetime"
                    : decl.Contains("BLOB") || decl.Contains("IMAGE") || v is byte[] ? "image"
                    : decl.Contains("CHAR(") ? decl.ToLowerInvariant() : "nvarchar(4000)";
                types[r.GetName(i)] = t + " NULL";
            }
        }

        private static object Value(SqliteDataReader r, int i)
        {
            if (r.IsDBNull(i))
                return null;
            try
            {
                return r.GetValue(i);
            }
            catch (FormatException)
            {
                return r.GetString(i);
            }
        }

        private static JToken ToJson(string name, object v)
        {
            if (v == null)
                return JValue.CreateNull();
            if (v is DateTime)
                return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is byte[])
                return Convert.ToBase64String((byte[])v);
            if (v is double || v is float || v is decimal)
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is bool)
                return (bool)v ? 1 : 0;
            if (v is string)
                return name.EndsWith(".Rows") ? JToken.Parse((string)v) : (JToken)(string)v;
            return v is IConvertible ? new JValue(Convert.ToInt64(v)) : new JValue(v.ToString());
        }

        private static SqliteCommand Cmd(string sql, params object[] nameValues)
        {
            SqliteCommand cmd = new SqliteCommand(sql, db);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }

        private static void Exec(string sql, params object[] nameValues)
        {
            using (SqliteCommand cmd = Cmd(sql, nameValues))
                cmd.ExecuteNonQuery();
        }

        private static long Scalar(string sql, params object[] nameValues)
        {
            using (SqliteCommand cmd = Cmd(sql, nameValues))
                return Convert.ToInt64(cmd.ExecuteScalar());
        }

        private static string Get(Dictionary<string, string> p, string key)
        {
            string v;
            return p.TryGetValue(key, out v) ? v.Trim() : "";
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static JObject Error(string message)
        {
            return new JObject { ["Error"] = message };
        }
    }
}
