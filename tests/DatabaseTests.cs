using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    // Form1.Database is shared: the tests that set it run one at a time.
    [CollectionDefinition("Form1.Database")]
    public class DatabaseCollection
    {
    }

    [Collection("Form1.Database")]
    public class DatabaseTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly DBClass db;

        public DatabaseTests()
        {
            db = new DBClass(file);
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(file);
        }

        // A missing file is made from the schema; each declared type comes back as SQL CE gives it.
        [Fact]
        public void NewDatabaseHasTheSchemaAndTypedValues()
        {
            Assert.Equal(2, (int)db.GetDataTable("SELECT * FROM DBLICENSE_S").Rows[0]["VERSNO"]);
            db.PutDataTable("CREATE TABLE T (S smallint, I int, F float, R real, D datetime, N nvarchar(20), X ntext, B image, Y tinyint)");
            db.PutDataTable("INSERT INTO T VALUES (@s, @i, @f, @r, @d, @n, @x, @b, @y)", new[]
            {
                new SqlCeParameter("@s", 1), new SqlCeParameter("@i", 2), new SqlCeParameter("@f", 1.5), new SqlCeParameter("@r", 2.5f),
                new SqlCeParameter("@d", new DateTime(2024, 5, 6, 7, 8, 9)), new SqlCeParameter("@n", "ab"), new SqlCeParameter("@x", "long"),
                new SqlCeParameter("@b", new byte[] { 1, 2 }), new SqlCeParameter("@y", 7)
            });
            DataRow row = db.GetDataTable("SELECT *, 1 AS ISVALID, (SELECT COUNT(*) FROM T) AS CNT FROM T").Rows[0];
            Assert.Equal(new object[] { (short)1, 2, 1.5, 2.5f, new DateTime(2024, 5, 6, 7, 8, 9), "ab", "long", new byte[] { 1, 2 }, (byte)7, 1, 1 }, row.ItemArray);
            Assert.Equal(1, db.SQLSingleReturnInt("select count(*) from T"));
            Assert.Equal("", db.SQLSingleReturnStr("SELECT N FROM T WHERE I = 0"));
            Assert.True(db.isValidField("YBITAKIP_S", "BITREV"));
            Assert.False(db.isValidField("YBITAKIP_S", "NOPE"));
        }

        // As the sync stores a downloaded array: BulkInsertFromJSON through a TableDirect result set.
        [Fact]
        public void BulkInsertFromJsonAddsTypedRows()
        {
            Form1.Database = db;
            db.PutDataTable("CREATE TABLE J (NAME nvarchar(20), DAY datetime, PRICE float, PIC image, QTY smallint, REF int)");
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            GC.SuppressFinalize(form);
            Assert.True(form.BulkInsertFromJSON("J", JArray.Parse(
                "[{NAME:'x',DAY:'06.05.2024',PRICE:'3.14159',PIC:'AQI=',QTY:'5',REF:'42'},{NAME:'y',PRICE:'bad',QTY:'6',REF:'43'}]")));

            DataTable rows = db.GetDataTable("SELECT * FROM J ORDER BY REF");
            Assert.Equal(new object[] { "x", new DateTime(2024, 5, 6), 3.14, new byte[] { 1, 2 }, (short)5, 42 }, rows.Rows[0].ItemArray);
            Assert.Equal(0.0, rows.Rows[1]["PRICE"]);
            Assert.Equal(DBNull.Value, rows.Rows[1]["PIC"]);
        }

        // The T-SQL the program writes runs here.
        [Fact]
        public void TsqlFormsRun()
        {
            db.PutDataTable("INSERT INTO BT_PDA (ID) VALUES (3)");
            db.PutDataTable("INSERT INTO BT_PDA (ID) VALUES (9)");
            Assert.Equal((short)9, db.GetDataTable("SELECT TOP 1 ID FROM BT_PDA ORDER BY ID DESC").Rows[0][0]);
            Assert.Equal("9", db.Mobilenr);

            db.PutDataTable("INSERT INTO WORKORDER_ACTION (workorder_ref, OPERTYPE, FICHENO, CHECKUPREF) VALUES (1, 1, 'F1', 1)");
            Assert.Equal("F1*", db.GetDataTable("select *,FICHENO+'*' AS FICHENO from WORKORDER_ACTION WITH (NOLOCK) WHERE workorder_ref=1").Rows[0]["FICHENO1"]);
            Assert.Equal(1, db.GetDataTable("SELECT ISNULL(W.IOLINENO_, 1) FROM [WORKORDER_ACTION] W (NOLOCK) WHERE FICHENO IN (N'F1')").Rows[0][0]);

            db.PutDataTable("INSERT INTO zon_selectiongroup (LayoutGrupID, select_begindate, select_begintime, select_enddate, select_endTime, rowpos, colpos) VALUES (1, '01.02.2024', '08:30:00', '02.02.2024', 1700, 3, 4)");
            DataRow zone = db.GetDataTable("SELECT *, LEFT(CONVERT(VARCHAR, select_begindate, 104)+' '+ CONVERT(VARCHAR, select_begintime, 108) ,16) AS Bastarih,LEFT(CONVERT(VARCHAR, select_enddate, 104)+' '+ CONVERT(VARCHAR, select_endTime, 108) ,16) AS Bittarih, cast(Round(rowpos /1.0 /colpos * 100,0) as char) Yuzde from zon_selectiongroup WHERE  LayoutGrupID=1").Rows[0];
            Assert.Equal("01.02.2024 08:30", zone["Bastarih"]);
            Assert.Equal("02.02.2024 1700", zone["Bittarih"]);

            db.PutDataTable("INSERT INTO DAILYEXCHANGES (CRTYPE, EDATE, RATE) VALUES (1, '2024-05-06 00:00:00', 32.5)");
            Assert.Equal(32.5, db.GetDailyExchanges(1, new DateTime(2024, 5, 6, 15, 0, 0)));
            Assert.Null(db.GetDailyExchanges(1, new DateTime(2024, 5, 7)));

            db.PutDataTable("INSERT INTO MIL_DATUP (SEQNO, TYPE) VALUES (5, '0')");
            db.PutDataTable("DELETE MIL_DATUP WHERE SEQNO = 5");
            Assert.Empty(db.GetDataTable("SELECT * FROM MIL_DATUP").Rows);
        }

        // A single word is a named command: its stored statements run in order, an unknown one runs
        // nothing. The shipped FillClosedVisit (module 30) closes only open, unposted visits with details.
        [Fact]
        public void NamedCommandRunsItsStatements()
        {
            db.PutDataTable("INSERT INTO VISIT VALUES (1, 0, 'O'), (2, 0, 'O'), (3, 1, 'O')");
            db.PutDataTable("INSERT INTO VISIT_DET VALUES (1), (3)");
            db.PutDataTable("FillClosedVisit");
            Assert.Equal("C,O,O", string.Join(",", db.GetDataTable("SELECT status FROM VISIT ORDER BY VISIT_NO").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray()));
            db.PutDataTable("INSERT INTO STOREDSQL (NAME, SEQNO, SQLTEXT) VALUES ('TwoSteps', 2, 'UPDATE VISIT SET post_status = post_status * 10')");
            db.PutDataTable("INSERT INTO STOREDSQL (NAME, SEQNO, SQLTEXT) VALUES ('TwoSteps', 1, 'UPDATE VISIT SET post_status = 2')");
            db.PutDataTable("TwoSteps");
            db.PutDataTable("NoSuchCommand");
            Assert.Equal(20, db.SQLSingleReturnInt("SELECT MAX(post_status) FROM VISIT"));
            Assert.Throws<SqlCeException>(() => db.PutDataTable("UPDATE NOTABLE SET X = 1"));
        }

        [Fact]
        public void TextNumberTimeAndUnitRules()
        {
            Assert.Equal("007", db.strtamamla("7", '0', 'L', 3));
            Assert.Equal("2024    ", db.strtamamla("2024", ' ', 'R', 8));
            Assert.Equal("b", db.Parcala("a&b&c", '&', 1));
            Assert.Equal("", db.Parcala("a&b", '&', 2));
            Assert.Equal(12.35, db.RoundToNearest(12.345, 2));
            Assert.Equal(3.14159, db.RoundToNearest(3.141592, 5));
            Assert.Equal(9 * 3600 + 5 * 60 + 7, db.TimeCalc("09:05:07"));
            Assert.Equal(9 * 3600 + 5 * 60 + 7, db.TimeCalc("09--05--07"));
            Assert.Equal("09:05:07", db.TimeCalc(9 * 3600 + 5 * 60 + 7));
            Assert.Equal(6.0, db.Lg_Convfact(1, 6));
            Assert.Equal(1.5, db.Lg_Convfact(2, 3));
        }

        // Rights, messages and the firm come from the tables; nothing is answered without a row.
        [Fact]
        public void SignInRightsAndMessages()
        {
            db.PutDataTable("INSERT INTO USERRIGHTS (USERCODE, AUTHORITY, RIGHTLEVEL) VALUES ('ali', 4, 0)");
            db.PutDataTable("INSERT INTO MESSAGES (MSGNO, LANGID, MSGTEXT) VALUES (25, 'TR', 'Yetkiniz yok')");
            Assert.True(db.RIGHTS("ali", 4, 0));
            Assert.False(db.RIGHTS("ali", 4, 3));
            Assert.False(db.RIGHTS("veli", 4, 0));
            Assert.Equal("Yetkiniz yok", db.MessageShow(25, "TR"));
            Assert.Equal("", db.MessageShow(25, "1"));

            db.LoginEx(1, 2, 5, "USERPSWD");
            Assert.Equal("1", db.Firmnr);
            Assert.Equal("2", db.Firmdnmnr);
            Assert.Empty(db.GetDataTable("SELECT * FROM " + db.tableName("@businput", false) + " WHERE mobile=" + db.Firmnr).Rows);
        }

        [Fact]
        public void NewLogicalRefsFollowTheHighest()
        {
            Assert.Equal(1, db.newlogicalref("LABELLER"));
            db.PutDataTable("INSERT INTO LABELLER (LOGICALREF, LABELCODE) VALUES (7, 'A')");
            Assert.Equal(8, db.newlogicalref("LABELLER"));

            SqlCeConnection conn = new SqlCeConnection(db.ConnectionString);
            conn.Open();
            SqlCeTransaction tran = conn.BeginTransaction();
            Assert.Equal(8, db.smartInsert(conn, tran, new[] { "LABELCODE", "TURKISHFONT" }, new object[] { "B", 1 }, "LABELLER"));
            tran.Commit();
            conn.Close();
            Assert.Equal("B", db.SQLSingleReturnStr("SELECT LABELCODE FROM LABELLER WHERE LOGICALREF = 8"));
        }

        [Fact]
        public void DecryptReadsDesTextAndNeedsAKey()
        {
            byte[] key = Encoding.UTF8.GetBytes("k3y-T3st");
            byte[] iv = Encoding.UTF8.GetBytes("iv-T3st!");
            byte[] plain = Encoding.UTF8.GetBytes("00:11:22:33:44:55");
            string cipher;
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                cipher = Convert.ToBase64String(des.CreateEncryptor(key, iv).TransformFinalBlock(plain, 0, plain.Length));
            }
            Assert.Equal("00:11:22:33:44:55", db.Decrypt(cipher, "k3y-T3st", "iv-T3st!"));
            Assert.ThrowsAny<Exception>(() => db.Decrypt(cipher, null, null));
        }
    }
}
