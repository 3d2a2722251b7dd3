/*
 * Runs Form1's sync storage methods against a database file of their own, which Form1.Database
 * points to during the test. Each test creates its tables with PutDataTable, calls the method on a
 * Form1 built without its constructor, and reads the rows back to check the stored types and
 * values.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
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
        /// <summary>
        /// The random name keeps each test's database apart from the others.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly DBClass db;

        public DatabaseTests()
        {
            db = new DBClass(file);
        }

        public void Dispose()
        {
            db.Close();
            // The file is removed only after Close, so the database no longer holds it.
            File.Delete(file);
        }

        // As the sync stores a downloaded array: BulkInsertFromJSON through a TableDirect result set.
        [Fact]
        public void BulkInsertFromJsonAddsTypedRows()
        {
            Form1.Database = db;
            db.PutDataTable("CREATE TABLE J (NAME nvarchar(20), DAY datetime, PRICE float, PIC image, QTY smallint, REF int)");
            // GetUninitializedObject skips Form1's constructor, so no window is built.
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            // This keeps the finalizer from running on fields that no constructor ever set.
            GC.SuppressFinalize(form);
            Assert.True(form.BulkInsertFromJSON("J", JArray.Parse(
                "[{NAME:'x',DAY:'06.05.2024',PRICE:'3.14159',PIC:'AQI=',QTY:'5',REF:'42'},{NAME:'y',PRICE:'bad',QTY:'6',REF:'43'}]")));

            DataTable rows = db.GetDataTable("SELECT * FROM J ORDER BY REF");
            // These checks expect a price of 3.14 from '3.14159', the date read day first, and the
            // image decoded from base64.
            Assert.Equal(new object[] { "x", new DateTime(2024, 5, 6), 3.14, new byte[] { 1, 2 }, (short)5, 42 }, rows.Rows[0].ItemArray);
            // A price that cannot be read is expected to be stored as 0, and a field missing from
            // the JSON is expected to be stored as DBNull.
            Assert.Equal(0.0, rows.Rows[1]["PRICE"]);
            Assert.Equal(DBNull.Value, rows.Rows[1]["PIC"]);
        }

        // As the sync stores version rows (tableInsertForChange): the header goes into VersionJSON
        // and the child rows replace the table's; when the header cannot be stored the old rows stay.
        [Fact]
        public void VersionRowsReplaceTheTableOrLeaveIt()
        {
            Form1.Database = db;
            db.PutDataTable("CREATE TABLE DEEEmployment (NAME nvarchar(20))");
            db.PutDataTable("INSERT INTO DEEEmployment (NAME) VALUES ('old')");
            db.PutDataTable("CREATE TABLE HotelVersionStock (ITEMREF int, QTY smallint, PRICE float)");
            db.PutDataTable("INSERT INTO HotelVersionStock (ITEMREF) VALUES (1)");
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            GC.SuppressFinalize(form);
            // VersionJSON does not exist yet, so the call is expected to fail and leave the old
            // row in place.
            Assert.False(form.tableInsertForChange("DEEEmployment.Rows", "", JArray.Parse("[{PV_ID:'3','DEEEmployment.Rows':[{NAME:'new'}]}]")));
            Assert.Equal("old", db.SQLSingleReturnStr("SELECT NAME FROM DEEEmployment"));

            db.PutDataTable("CREATE TABLE VersionJSON (PV_ID int)");
            Assert.True(form.tableInsertForChange("HotelVersionStock.Rows", "", JArray.Parse("[{PV_ID:'3','HotelVersionStock.Rows':[{ITEMREF:'7',QTY:'5',PRICE:'2.5'}]}]")));
            // Single checks that the old row (ITEMREF 1) was replaced rather than kept next to the
            // new one.
            Assert.Equal(new object[] { 7, (short)5, 2.5 }, db.GetDataTable("SELECT * FROM HotelVersionStock").Rows.Cast<DataRow>().Single().ItemArray);
            Assert.Equal(3, db.SQLSingleReturnInt("SELECT PV_ID FROM VersionJSON"));
        }
    }
}
