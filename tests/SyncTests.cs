/*
 * Runs Server.exe under mono against a temporary SQLite database seeded with 2,500 STINVTOT rows,
 * and drives Form1's private SyncLoop and helpers against it to check downloading, uploading,
 * packing and remote queries. One fixture instance is shared by the class's tests, while each test
 * gets its own .sdf file installed as the static Form1.Database and a constructorless Form1 whose
 * private fields are set by reflection. Tests that start the loop poll the local database through
 * WaitFor until the expected state appears. Dispose clears syncLoopRunning and interrupts the
 * thread before the file is closed and deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    // The stand-in server (Server.exe, copied beside the tests) on a loopback address of its own,
    // with a 2,500-row table to deliver.
    public sealed class SyncServerFixture : IDisposable
    {
        public const string Host = "127.0.0.3";
        /// <summary>
        /// A fresh temporary directory holds server.db; the server gets it through --data, and it
        /// is deleted with its contents in Dispose.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Process server = new Process();

        public SyncServerFixture()
        {
            Directory.CreateDirectory(Dir);
            Query("CREATE TABLE STINVTOT (invenno smallint, itemref int, onhand float)");
            // The recursive CTE yields i from 1 to 2500, so each row is invenno 1, itemref i,
            // onhand i / 4.0; itemref 250 therefore has onhand 62.5.
            Query("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2500) INSERT INTO STINVTOT SELECT 1, i, i / 4.0 FROM n");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server.exe");
            // Paths are quoted so a temp directory with spaces stays one argument, and shell
            // execution is off because output redirection requires it.
            server.StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" --data \"" + Dir + "\" --host " + Host) { UseShellExecute = false, RedirectStandardOutput = true };
            ManualResetEventSlim ready = new ManualResetEventSlim();
            // e.Data is null once the output stream closes, so it is checked before StartsWith.
            server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening")) ready.Set(); };
            server.Start();
            server.BeginOutputReadLine();
            // Waits up to 30 seconds for the first line starting with "listening"; a timeout fails
            // the fixture and every test in the class.
            Assert.True(ready.Wait(30000), "the stand-in server did not start (ports 80 and 540 need root)");
        }

        public object Query(string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Dir, "server.db")))
            {
                conn.Open();
                // ExecuteScalar returns the first column of the first row, or null, so the same
                // method serves both DDL and reading an upload BODY.
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        public void Dispose()
        {
            server.Kill();
            // Waiting for exit before deleting the directory keeps the process from still holding
            // server.db.
            server.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    // Form1's SyncLoop, as OnFormLoad starts it, on a background thread against the stand-in
    // server; each test waits for the pass it needs.
    [Collection("Form1.Database")]
    public class SyncTests : IClassFixture<SyncServerFixture>, IDisposable
    {
        private readonly SyncServerFixture server;
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own database file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly DBClass db;
        /// <summary>
        /// GetUninitializedObject skips Form1's constructor, so no form is built and every field
        /// stays at its default until set here.
        /// </summary>
        private readonly Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        private readonly Thread loop;

        public SyncTests(SyncServerFixture server)
        {
            this.server = server;
            // The finalizer is suppressed because it would run on an object whose constructor
            // never ran.
            GC.SuppressFinalize(form);
            // Database, userInfo and globalVal are static, which is why the collection keeps these
            // tests from running in parallel with others that set them.
            Form1.Database = db = new DBClass(file);
            Form1.userInfo = new UserInfo { Code = "ali" };
            Form1.globalVal = new Global { serverIp = SyncServerFixture.Host };
            Form1.AppMac = "00:11:22:33:44:55";
            SetField("syncLoopRunning", true);
            SetField("downloadEnabled", true);
            // CreateDelegate throws unless the private SyncLoop takes no arguments and returns
            // void.
            ThreadStart run = (ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), form, typeof(Form1).GetMethod("SyncLoop", BindingFlags.Instance | BindingFlags.NonPublic));
            // The thread is only created here; tests that need the loop call Start. An Interrupt
            // while it sleeps or waits ends it through the swallowed ThreadInterruptedException.
            loop = new Thread(() => { try { run(); } catch (ThreadInterruptedException) { } }) { IsBackground = true };
        }

        public void Dispose()
        {
            SetField("syncLoopRunning", false);
            // Tests that never start the loop leave IsAlive false and skip the interrupt.
            if (loop.IsAlive)
            {
                loop.Interrupt();
                loop.Join(30000);
            }
            db.Close();
            File.Delete(file);
        }

        private void SetField(string name, bool value)
        {
            // A renamed field makes GetField return null and SetValue throw.
            typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }

        private static void WaitFor(Func<bool> done)
        {
            // Polls at most 600 times at 100 ms, about a minute; the final check after the loop
            // turns a timeout into a failed assertion.
            for (int i = 0; i < 600 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        // RDCNT 2500 goes in pages of 1000: every row once, the entry then marked done.
        [Fact]
        public void TableIsDownloadedInPages()
        {
            // A local row absent from the server: if it survived, COUNT(DISTINCT itemref) would be
            // 2501 instead of 2500.
            db.PutDataTable("INSERT INTO STINVTOT (invenno, itemref, onhand) VALUES (9, 9999, 1)");
            db.PutDataTable("INSERT INTO MIL_INFO (INIT_CODE, INIT_TYPE, INIT_DATE, RDCNT) VALUES ('STINVTOT', 'TABLE', '2024-01-01', 2500)");
            loop.Start();
            // Completion shows as INIT_TYPE turning to "MMMM".
            WaitFor(() => db.SQLSingleReturnStr("SELECT INIT_TYPE FROM MIL_INFO") == "MMMM");
            Assert.Equal(2500, db.SQLSingleReturnInt("SELECT COUNT(DISTINCT itemref) FROM STINVTOT"));
            Assert.Equal(2500, db.SQLSingleReturnInt("SELECT COUNT(*) FROM STINVTOT WHERE invenno = 1"));
            Assert.Equal(62.5, db.GetDataTable("SELECT onhand FROM STINVTOT WHERE itemref = 250").Rows[0][0]);
            Assert.True(Form1.globalVal.OffOrOnline);
        }

        // A queued work order is posted with its action lines and unqueued, and so are the record
        // queued after it, whose date is empty, and a work order of fiche type 25 with its
        // type-27 lines.
        [Fact]
        public void UploadQueueIsPostedAndCleared()
        {
            db.PutDataTable("INSERT INTO WORKORDER (REF, LOGICALREF, FICHETYPE) VALUES (7, 7, 1)");
            db.PutDataTable("INSERT INTO WORKORDER_ACTION (workorder_ref, OPERTYPE, FICHENO, CHECKUPREF, IOLINENO_) VALUES (7, 1, 'F7', 0, 3)");
            // CHECKDATE is left unset in the row, so the upload must carry it as JSON null.
            db.PutDataTable("ALTER TABLE WORKORDER_CHECKUPS ADD CHECKDATE datetime");
            db.PutDataTable("INSERT INTO WORKORDER_CHECKUPS (REF) VALUES (8)");
            db.PutDataTable("INSERT INTO WORKORDER (REF, LOGICALREF, FICHETYPE) VALUES (9, 9, 25)");
            db.PutDataTable("INSERT INTO WORKORDER_ACTION (workorder_ref, OPERTYPE, FICHENO, CHECKUPREF, IOLINENO_) VALUES (9, 27, 'F9', 0, 1)");
            // BUSINESS matches the REF of each queued row, SQLCE names its table, and SEQNO gives
            // their order.
            db.PutDataTable("INSERT INTO MIL_DATUP (BUSINESS, SUBPROC, SEQNO, TYPE, SQLCE) VALUES (7, 'MIL', 1, '0', 'WORKORDER')");
            db.PutDataTable("INSERT INTO MIL_DATUP (BUSINESS, SUBPROC, SEQNO, TYPE, SQLCE) VALUES (8, 'MIL', 2, '0', 'WORKORDER_CHECKUPS')");
            db.PutDataTable("INSERT INTO MIL_DATUP (BUSINESS, SUBPROC, SEQNO, TYPE, SQLCE) VALUES (9, 'MIL', 3, '0', 'WORKORDER')");
            loop.Start();
            WaitFor(() => db.SQLSingleReturnInt("SELECT COUNT(*) FROM MIL_DATUP") == 0);
            string body = (string)server.Query("SELECT BODY FROM SRV_UPLOADS WHERE TABLENAME = 'WORKORDER'");
            Assert.Contains("\"FICHETYPE\":1", body);
            // FICHENO1 is FICHENO with "*" appended: F7 becomes F7*.
            Assert.Contains("\"WORKORDER_ACTION\":[{\"workorder_ref\":7,\"OPERTYPE\":1,\"FICHENO\":\"F7\",\"CHECKUPREF\":0,\"IOLINENO_\":3,\"FICHENO1\":\"F7*\"}]", body);
            Assert.Contains("\"REF\":8,\"CHECKDATE\":null", (string)server.Query("SELECT BODY FROM SRV_UPLOADS WHERE TABLENAME = 'WORKORDER_CHECKUPS'"));
            Assert.Contains("\"OPERTYPE\":27", (string)server.Query("SELECT BODY FROM SRV_UPLOADS WHERE BODY LIKE '%\"FICHETYPE\":25%'"));
        }

        // A bank slip with no lines for its SIGN is still packed: its header, no lines.
        [Fact]
        public void BankSlipWithoutLinesIsPacked()
        {
            db.PutDataTable("CREATE TABLE BANKSLIP (ALREF int, CLIENTREF int)");
            db.PutDataTable("CREATE TABLE BNFLINES (BNFICHEREF int, SIGN smallint, CRREF int)");
            db.PutDataTable("INSERT INTO BANKSLIP (ALREF, CLIENTREF) VALUES (5, 0)");
            // Called directly without starting the loop; BNFLINES has no rows, so EXCHLINES comes
            // back as an empty list.
            Dictionary<string, object> pkt = form.ourTableForCode(5, "BANKSLIP");
            Assert.Equal(5, pkt["ALREF"]);
            Assert.Empty((List<Dictionary<string, object>>)pkt["EXCHLINES"]);
        }

        // A remote query reaches the server as written: LIKE '%12%' counts the item refs holding 12.
        [Fact]
        public void RemoteQueryIsSentAsWritten()
        {
            Dictionary<string, object> args = new Dictionary<string, object> { { "query", "SELECT COUNT(*) AS N FROM STINVTOT WHERE itemref LIKE '%12%'" } };
            // The private static method is invoked with the host, the command name and the
            // argument dictionary.
            JObject reply = (JObject)typeof(Form1).GetMethod("GarnovexRemoteDataWriteC", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { SyncServerFixture.Host, "GetDataByCommand", args });
            // Of itemrefs 1 to 2500, those containing "12" are 12, nineteen three-digit values
            // such as 112 and 120 to 129, and 134 four-digit values such as 1200 to 1299, giving
            // 154.
            Assert.Equal(154, (int)reply["Table"][0]["N"]);
        }

        // No server at the address: offline, and the loop goes on to the next pass, which finds
        // the server once the address is changed.
        [Fact]
        public void OfflineServerLeavesLoopRunning()
        {
            Form1.globalVal.serverIp = "127.0.0.4";
            // Starting online makes the switch to offline observable.
            Form1.globalVal.OffOrOnline = true;
            loop.Start();
            WaitFor(() => !Form1.globalVal.OffOrOnline);
            Form1.globalVal.serverIp = SyncServerFixture.Host;
            WaitFor(() => Form1.globalVal.OffOrOnline);
            // The loop is still alive after the failed pass.
            Assert.True(loop.IsAlive);
        }
    }
}
