using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    // Settings, inbox, line-type picker, document editor, route and report screens, each run
    // through its own handlers (needs an X display). A failing inbox step shows a modal message
    // and would block; the route and report tests close theirs.
    [Collection("Form1.Database")]
    public class ScreenTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly DBClass db;

        public ScreenTests()
        {
            db = new DBClass(file);
            db.LoginEx(1, 2, 5, "USERPSWD");
            Form1.Database = db;
            Form1.globalVal = new Global();
            Form1.userInfo = new UserInfo();
            Form1.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            Form1.decimalsymbol = ".";
            Form1.WHOUSES = "1";
            Form1.BRANCHS = "0";
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(file);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        // The address is saved where the start reads it, and the screen shows it and the API mode
        // again when reopened; an address with a digit too many is no IP address.
        [Fact]
        public void SettingsAreSavedForTheStartAndShownAgain()
        {
            Assert.False(Form7.IsValidIp("1127.0.0.1"));
            using (new KeptRegistryValues(@"SOFTWARE\garnovex\sales\remoteip", @"Software\GARNOVEX\API", @"Software\GARNOVEX\ROOT"))
            {
                Form7 form = new Form7();
                form.Show();
                Get<TextBox>(form, "txtserverip").Text = " 127.0.0.1 ";
                Get<ComboBox>(form, "cmbapi").Text = "HTTP POST";
                Call(form, "btnsave_Click", form, EventArgs.Empty);
                Assert.Equal("127.0.0.1", PocketRegistry.CERegister.RegGetStringValue(PocketRegistry.RegRoot.CurrentUser, @"SOFTWARE\garnovex\sales", "remoteip"));
                Assert.Equal("127.0.0.1", Form1.RemoteServerIp);

                using (Form7 again = new Form7())
                {
                    again.Show();
                    Assert.Equal("127.0.0.1", Get<TextBox>(again, "txtserverip").Text);
                    Assert.Equal("HTTP POST", Get<ComboBox>(again, "cmbapi").Text);
                }
            }
        }

        // Only this device's messages are listed, newest first; opening one marks it read, and
        // delete removes it.
        [Fact]
        public void InboxListsMarksAndDeletes()
        {
            db.PutDataTable("INSERT INTO BT_PDA (ID) VALUES (7)");
            db.PutDataTable("INSERT INTO businput (nr, mobile, datasql, time, message, viewed) VALUES (1, 7, 20240506, 3600, 'first', 0)");
            db.PutDataTable("INSERT INTO businput (nr, mobile, datasql, time, message, viewed) VALUES (2, 7, 20240507, 45296, 'second', 1)");
            db.PutDataTable("INSERT INTO businput (nr, mobile, datasql, time, message, viewed) VALUES (3, 8, 20240507, 60, 'other device', 0)");
            using (FormMessage form = new FormMessage())
            {
                form.Show();
                DataGrid grid = Get<DataGrid>(form, "DataGrid_Messages");
                DataTable list = (DataTable)grid.DataSource;
                Assert.Equal(new object[] { 2, 20240507, "12:34:56", "second", "X" }, list.Rows[0].ItemArray);
                Assert.Equal(new object[] { 1, 20240506, "01:00:00", "first", "" }, list.Rows[1].ItemArray);
                Assert.Equal(2, list.Rows.Count);

                grid.CurrentCell = new DataGridCell(1, 0);
                Call(form, "DataGrid_MessagesClick", grid, EventArgs.Empty);
                Assert.Equal("first", Get<TextBox>(form, "TextBox_Message").Text);
                Assert.Equal(1, db.SQLSingleReturnInt("SELECT viewed FROM businput WHERE nr = 1"));

                Call(form, "Button_DeleteClick", form, EventArgs.Empty);
                Assert.Equal(0, db.SQLSingleReturnInt("SELECT COUNT(*) FROM businput WHERE nr = 1"));
                Assert.Equal("second", ((DataTable)grid.DataSource).Rows[0]["message"]);
                Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);
            }
        }

        // A route setting or route list that does not load (its SQL is hidden here) is reported
        // when the screen opens.
        [Fact]
        public void RouteScreenSaysWhenItsRoutesDoNotLoad()
        {
            using (FormRoute form = new FormRoute())
            {
                Assert.Equal(new[] { "MessageBoxForm" }, StartAndMenuTests.Dialogs(form.Show));
            }
        }

        // A statement whose query fails (its SQL is hidden here) says so and gives the cursor back.
        [Fact]
        public void ReportSaysWhenItsListingFails()
        {
            Form1.AppModule = 35;
            using (FormReport form = new FormReport())
            {
                form.Show();
                Assert.Equal(new[] { "MessageBoxForm" }, StartAndMenuTests.Dialogs(() => Call(form, "buttonList_Click", form, EventArgs.Empty)));
                Assert.Equal(Cursors.Default, Cursor.Current);
            }
        }

        // The search finds the line type's names by prefix; "^" clears the text and lists them all.
        [Fact]
        public void LineTypePickerSearchesAndShowsAll()
        {
            db.PutDataTable("CREATE TABLE [1_TURTIPLERI] (ID int, KODU nvarchar(25), ADI nvarchar(50), SATIRTIPI smallint)");
            db.PutDataTable("INSERT INTO [1_TURTIPLERI] VALUES (1, 'K1', 'Alfa', 4)");
            db.PutDataTable("INSERT INTO [1_TURTIPLERI] VALUES (2, 'K2', 'Beta', 4)");
            db.PutDataTable("INSERT INTO [1_TURTIPLERI] VALUES (3, 'K3', 'Alman', 5)");
            using (FormVar form = new FormVar(4))
            {
                form.Show();
                DataGrid grid = Get<DataGrid>(form, "dgGrid");
                Get<TextBox>(form, "txbvarara").Text = "Al";
                Call(form, "btnTemizle_Click", form, EventArgs.Empty);
                Assert.Equal("Alfa", ((DataTable)grid.DataSource).Rows[0]["ADI"]);
                Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);

                Call(form, "btnYenile_Click", form, EventArgs.Empty);
                Assert.Equal("", Get<TextBox>(form, "txbvarara").Text);
                Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);
                grid.CurrentCell = new DataGridCell(1, 0);
                Call(form, "btnOnay_Click", form, EventArgs.Empty);
                Assert.Equal(2, form.ReturnSelVarValue);
            }
        }

        // The order editor's (module 3) "Calcular", "L", bottom "C" and NCM's "C" run their own code:
        // the result, comment and NCM panels open; the result and comment panels close with their
        // buttons, and each "B" on Pedidos opens the lookup options panel.
        [Fact]
        public void DocumentEditorButtonsOpenTheirPanels()
        {
            Form1.AppModule = 3;
            using (Form11 editor = new Form11())
            {
                editor.Show();
                Get<Button>(editor, "CalculateButton").PerformClick();
                Get<Button>(editor, "GenerateButton").PerformClick();
                Assert.True(Get<Panel>(editor, "GridPanel").Visible);
                Get<Button>(editor, "CopyButton").PerformClick();
                Assert.False(Get<Panel>(editor, "GridPanel").Visible);
                Get<Button>(editor, "PrintReportButton").PerformClick();
                Assert.True(Get<Panel>(editor, "CommentPanel").Visible);
                Get<Button>(editor, "CommentButton").PerformClick();
                Assert.False(Get<Panel>(editor, "CommentPanel").Visible);
                Get<TabControl>(editor, "MainTabs").SelectedIndex = 1;
                Get<Button>(editor, "ScheduleButton").PerformClick();
                Assert.True(Get<Panel>(editor, "DetailPanel").Visible);
                Panel options = Get<Panel>(editor, "AttachmentPanel");
                foreach (string lookup in new[] { "ShipButton", "LogButton" })
                {
                    options.Visible = false;
                    Get<Button>(editor, lookup).PerformClick();
                    Assert.True(options.Visible);
                }
                editor.Close();
            }
        }

        // Offline, "Copiar" on a listed row only says so: nothing is copied and the list closes.
        [Fact]
        public void DocumentEditorCopiesNothingOffline()
        {
            Form1.AppModule = 3;
            using (Form11 editor = new Form11())
            {
                editor.Show();
                // A first attempt with nothing listed closes the list, as after any attempt.
                Get<Button>(editor, "GenerateButton").PerformClick();
                Get<Button>(editor, "CopyButton").PerformClick();
                Get<Button>(editor, "GenerateButton").PerformClick();
                DataTable listed = new DataTable();
                listed.Columns.Add("NR");
                listed.Rows.Add("1");
                Get<DataGrid>(editor, "ChangesGrid").DataSource = listed;
                Assert.Single(StartAndMenuTests.Dialogs(Get<Button>(editor, "CopyButton").PerformClick));
                Assert.Equal(0, Get<DataTable>(editor, "ItemsTable").Rows.Count);
                Assert.False(Get<Panel>(editor, "GridPanel").Visible);
                editor.Close();
            }
        }

        // A module with no default lookup mode (4) asks the server before a mode is picked, and
        // says that the lookup failed (no server here).
        [Fact]
        public void DocumentEditorLookupBeforeAModeIsPicked()
        {
            Form1.AppModule = 4;
            Form1.globalVal.OffOrOnline = true;
            using (Form11 editor = new Form11())
            {
                editor.Show();
                Get<TabControl>(editor, "MainTabs").SelectedIndex = 1;
                Get<Button>(editor, "ShipButton").PerformClick();
                editor.GetType().GetField("ItemId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, 5);
                Assert.Single(StartAndMenuTests.Dialogs(Get<Button>(editor, "ModeButton").PerformClick));
                editor.Close();
            }
        }

        // The quantity's key-up works out the unit amount, and an emptied amount counts as 0.
        [Fact]
        public void DocumentEditorUnitAmountTakesAnEmptyAmountAsZero()
        {
            Form1.AppModule = 3;
            using (Form11 editor = new Form11())
            {
                editor.Show();
                Get<TextBox>(editor, "LineAmountBox").Text = "100";
                Get<TextBox>(editor, "ExchangeQuantityBox").Text = "4";
                Call(editor, "OnExchangeQuantityKeyUp", editor, new KeyEventArgs(Keys.D4));
                Assert.Equal("25", Get<TextBox>(editor, "UnitAmountBox").Text);
                Get<TextBox>(editor, "LineAmountBox").Text = "";
                Call(editor, "OnExchangeQuantityKeyUp", editor, new KeyEventArgs(Keys.D4));
                Assert.Equal("0", Get<TextBox>(editor, "UnitAmountBox").Text);
                editor.Close();
            }
        }

        // A column resized in the document editor keeps its width for the same module and
        // document type the next time the editor opens.
        [Fact]
        public void DocumentEditorColumnWidthsAreSavedAndRestored()
        {
            Form1.AppModule = 3;
            Form1.Dociden = 8;
            Func<Form11> open = () =>
            {
                Form11 editor = new Form11();
                editor.Show();
                Get<TabControl>(editor, "MainTabs").SelectedIndex = 1;
                // The lines' columns are hidden: two stand for them.
                DataTable lines = Get<DataTable>(editor, "ItemsTable");
                lines.Columns.Add("CODE");
                lines.Columns.Add("NAME");
                lines.Rows.Add("K1", "Alfa");
                Call(editor, "RefreshItemGrid", 0);
                return editor;
            };
            int plain;
            using (Form11 editor = open())
            {
                DataGrid grid = Get<DataGrid>(editor, "DetailGrid");
                plain = grid.TableStyles[0].GridColumnStyles[0].Width;
                grid.TableStyles[0].GridColumnStyles[0].Width = 140;
                System.Drawing.Rectangle cell = grid.GetCellBounds(0, 0);
                Call(editor, "OnGridMouseClick", grid, new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 1, cell.Top - 4, 0));
                editor.Close();
            }
            Assert.Equal(1, db.SQLSingleReturnInt("SELECT COUNT(*) FROM CLMINFO WHERE GRDNME = 'DGPedido' AND FMODUL = 3 AND DOCIDEN = 8"));
            using (Form11 editor = open())
            {
                Assert.Equal(140, Get<DataGrid>(editor, "DetailGrid").TableStyles[0].GridColumnStyles[0].Width);
                editor.Close();
            }
            Form1.Dociden = 9;
            using (Form11 editor = open())
            {
                Assert.Equal(plain, Get<DataGrid>(editor, "DetailGrid").TableStyles[0].GridColumnStyles[0].Width);
                editor.Close();
            }
        }
    }
}
