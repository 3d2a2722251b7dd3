using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    [Collection("Form1.Database")]
    public class ScreenTests2 : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly DBClass db;

        public ScreenTests2()
        {
            db = new DBClass(file);
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(file);
        }

        // Send data (module 30) runs the shipped FillClosedVisit: only open, unposted visits with detail lines close.
        [Fact]
        public void SendDataClosesOpenUnpostedVisitsWithDetails()
        {
            db.PutDataTable("INSERT INTO VISIT VALUES (1, 0, 'O'), (2, 0, 'O'), (3, 1, 'O')");
            db.PutDataTable("INSERT INTO VISIT_DET VALUES (1), (3)");
            db.PutDataTable("FillClosedVisit");
            Assert.Equal(new[] { "C", "O", "O" }, db.GetDataTable("SELECT status FROM VISIT ORDER BY VISIT_NO").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray());
        }
    }
}
