/*
 * Drives the invoice print screen and the zone layout designer over a new database for each test,
 * then checks the bytes printed and the rows saved. Each test instance gets its own temporary
 * database file and port file. The constructor opens the database and puts it in Form1's static
 * field, so the screens read the rows each test inserts through Sql. Dispose closes the database
 * before deleting both files. Click presses a button while a timer closes every other open form,
 * so message boxes don't block, and returns their captions run together, which is empty when none
 * opened.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Garnovex.Mobile.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, which the shared static
    /// Form1.Database needs; the other test classes here join the same collection.
    /// </summary>
    [Collection("Form1.Database")]
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// A new name per test instance, since xUnit builds the class once per test; the printer
        /// row inserted by the print tests points its port here, so the print ends up in this file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly string port = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prn");
        private readonly DBClass db;

        public PrintingTests()
        {
            // Each test replaces the static database, so a screen built after this line reads this
            // test's file.
            db = new DBClass(file);
            Form1.Database = db;
            Form1.ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
        }

        public void Dispose()
        {
            // The database is closed before its file is deleted; File.Delete does not throw for a
            // missing file, so the designer tests, which print nothing, still clean up without
            // error.
            db.Close();
            File.Delete(file);
            File.Delete(port);
        }

        private void Sql(params string[] statements)
        {
            foreach (string statement in statements)
            {
                db.PutDataTable(statement);
            }
        }

        private static Control Find(Form form, string name)
        {
            // Searches nested controls too and takes the first match; a name that is not found
            // throws IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        // Closes the message boxes a click opens (their modal loop runs this timer) and gives their captions.
        private static string Click(Form form, string button)
        {
            var texts = new StringBuilder();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToArray copies the list first, because closing a form removes it from
                // Application.OpenForms while the list is being walked.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                {
                    texts.Append(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            ((Button)Find(form, button)).PerformClick();
            // The click has returned by now, so every box it opened has been closed; captions are
            // appended with no separator.
            timer.Dispose();
            return texts.ToString();
        }

        // As Form6's print button: a printer with a Turkish code page and an invoice layout are
        // defined, the invoice's module, document type and record are handed on, Form14 prints.
        [Fact]
        public void Form14PrintsTheInvoiceLayoutToThePort()
        {
            // The 40 and 8 of LABELSSET match the 40-column, 8-row page expected below; the first
            // insert points printer 1 at this test's port file.
            Sql("INSERT INTO LABELLER VALUES (1, 'TERMAL', '" + port + "', 1)",
                "INSERT INTO LABELSSET VALUES (4, 'SATIS FATURASI', 40, 8, 3, 8)",
                // Lines from row 4 (LINENR): name at column 1, group code at 20, net at 30.
                "INSERT INTO LABELSELEMENTS VALUES (1, 4, 1, 4, 1, 0, 0, 0, 'F', 1, '', 'NAME')",
                "INSERT INTO LABELSELEMENTS VALUES (2, 4, 1, 4, 20, 0, 0, 0, 'F', 1, '', 'GRPCODE')",
                "INSERT INTO LABELSELEMENTS VALUES (3, 4, 1, 4, 30, 0, 0, 1, 'F', 2, '', 'LINENET')",
                // Header at (row, column): customer, number, date, a caption; amount in words.
                "INSERT INTO LABELSELEMENTS VALUES (5, 4, 1, 4, 1, 1, 0, 0, 'F', 1, '', 'CLNAME')",
                "INSERT INTO LABELSELEMENTS VALUES (6, 4, 1, 4, 1, 31, 0, 0, 'F', 1, '', 'INVOICEFICHENO')",
                "INSERT INTO LABELSELEMENTS VALUES (7, 4, 1, 4, 2, 1, 0, 0, 'F', 4, '', 'INVOICEDATE_')",
                "INSERT INTO LABELSELEMENTS VALUES (8, 4, 1, 4, 3, 1, 0, 0, 'T', 1, '', 'ÜRÜN')",
                "INSERT INTO LABELSELEMENTS VALUES (9, 4, 5, 0, 7, 1, 0, 0, 'D', 1, '', 'PRINTTIME')",
                "INSERT INTO INVOICE VALUES (5, 1234.56, 1046.24, 0, 188.32, '2024-03-15 00:00:00', 'F000042', '', '', '', '', 7, 1)",
                "INSERT INTO INVOICE_EXTENSION VALUES (5, 'E1', 0, NULL)",
                "INSERT INTO CLCARD (LOGICALREF, CODE, DEFINITION_) VALUES (7, 'C7', 'ÇAĞRI GIDA')",
                "INSERT INTO ITEMS (LOGICALREF, CODE, NAME, MAINGROUP, SUBGROUP) VALUES (9, 'S1', 'ŞEKER 1KG', 2, 3)",
                // Group codes of other card types share the table.
                "INSERT INTO GRPCODE VALUES (3, 'MUHASEBE', 1, '')",
                "INSERT INTO GRPCODE VALUES (2, 'GIDA', 4, '')",
                "INSERT INTO INVOICE_TRANSACTIONS VALUES (5, 9, 0, 18, 1000, 0, 0, 0, 0, 1, 1)",
                "INSERT INTO INVOICE_TRANSACTIONS VALUES (5, 9, 0, 8.5, 60, 13.76, 0, 0, 0, 2, 2)");
            // Record 5 is the INVOICE row inserted above, and its extension and both lines carry
            // the same 5.
            Form1.FormModule = 3;
            Form1.FormDociden = 8;
            Form1.callref = 5;
            // The device's culture: amounts print as 1.000,00, and the 8,5 VAT rate still sums.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Form1.decimalsymbol = ",";
            try
            {
                using (var form = new Form14())
                {
                    form.Show();
                    // An empty result means the print opened no message box; the captions from the
                    // cancel click are not checked.
                    Assert.Equal("", Click(form, "okButton"));
                    Click(form, "CancelButton");
                }
            }
            finally
            {
                // Restored even when the form throws, so later tests of the collection do not run
                // under tr-TR.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // Code page 857: Ç 128, Ğ 166, Ü 154, Ş 158, İ 152, Ö 153; rows of 40, form feed last.
            string[] page = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(port)).Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Row 1 puts the customer at column 1 and the number at column 31, and row 3 holds the
            // caption. Rows 4 and 5 are the lines with group GIDA, not MUHASEBE. The second line's
            // 46,24 is 60 less 13.76, and the nets 1000 and 46.24 add up to the invoice's 1046.24.
            Assert.Equal(new[]
            {
                "\u0080A\u00A6RI GIDA                    F000042",
                "15.03.2024",
                "\u009AR\u009AN",
                "\u009EEKER 1KG          GIDA      1.000,00",
                "\u009EEKER 1KG          GIDA      46,24",
                "",
                "B\u0098N\u0098K\u0098Y\u009AZOTUZD\u0099RT TL ELL\u0098ALTI KURUS",
                "",
                "\f",
            }.Select(row => row == "\f" ? row : row.PadRight(40)), page);
            Assert.False(Form1.GonderCekBeklemeyeAl);
        }

        // A layout with a page subtotal and no carried total: the page breaks after each line and
        // the next line goes on the next page.
        [Fact]
        public void Form14PrintsOnAfterAPageBreak()
        {
            // Here the page is 20 columns by 6 rows; lines start at row 2, and the subtotal
            // element sits at row 5, column 1.
            Sql("INSERT INTO LABELLER VALUES (1, 'TERMAL', '" + port + "', 1)",
                "INSERT INTO LABELSSET VALUES (4, 'SATIS FATURASI', 20, 6, 3, 8)",
                "INSERT INTO LABELSELEMENTS VALUES (1, 4, 1, 2, 1, 0, 0, 0, 'F', 1, '', 'NAME')",
                "INSERT INTO LABELSELEMENTS VALUES (2, 4, 3, 3, 5, 1, 0, 0, 'F', 1, '', '')",
                "INSERT INTO INVOICE VALUES (5, 1070, 1070, 0, 0, '2024-03-15 00:00:00', 'F1', '', '', '', '', 7, 1)",
                "INSERT INTO INVOICE_EXTENSION VALUES (5, 'E1', 0, NULL)",
                "INSERT INTO CLCARD (LOGICALREF, CODE, DEFINITION_) VALUES (7, 'C7', 'GIDA')",
                "INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (9, 'S1', 'SEKER')",
                "INSERT INTO ITEMS (LOGICALREF, CODE, NAME) VALUES (10, 'S2', 'TUZ')",
                "INSERT INTO INVOICE_TRANSACTIONS VALUES (5, 9, 0, 18, 1000, 0, 0, 0, 0, 1, 1)",
                "INSERT INTO INVOICE_TRANSACTIONS VALUES (5, 10, 0, 18, 70, 0, 0, 0, 0, 2, 2)");
            Form1.FormModule = 3;
            Form1.FormDociden = 8;
            Form1.callref = 5;
            using (var form = new Form14())
            {
                form.Show();
                // The message boxes of the click are closed, but their captions are not checked
                // here.
                Click(form, "okButton"); // Yazdır
            }

            // Each page is six rows padded to 20, with CRLF after every row and a form feed with
            // none after it; the first page holds SEKER and its 1000 subtotal, and the second
            // holds TUZ with its fifth row blank.
            Func<string, string, string> page = (line, total) => string.Concat(new[] { "", line, "", "", total, "" }.Select(row => row.PadRight(20) + "\r\n")) + "\f";
            Assert.Equal(page("SEKER", "1000") + page("TUZ", ""), File.ReadAllText(port, Encoding.GetEncoding(28591)));
        }

        // Module 27: the group's name is typed and the grid's coordinates are edited and saved; a
        // zone of the same value in another group keeps its own.
        [Fact]
        public void FormDesignSavesTheGroupAndLeavesOtherGroupsZones()
        {
            // Both groups hold a zone Z1, with startx 1 in group 1 and 3 in group 2; the fifth
            // value of each zone row is startx.
            Sql("INSERT INTO zon_selectiongroup VALUES (1, '7', 'MERKEZ', 1, '01.01.2024', '08:00:00', '31.12.2024', 0, 2, 4)",
                "INSERT INTO zon_selectiongroup VALUES (2, '8', 'SAHIL', 2, '01.01.2024', '08:00:00', '31.12.2024', 0, 2, 4)",
                "INSERT INTO zon_selection VALUES (1, 'Z1', 'Logic', 'Alt', 1, 2, 30, '5', 'Kuzey', 'North', 1, 1)",
                "INSERT INTO zon_selection VALUES (2, 'Z1', 'Logic', 'Alt', 3, 3, 33, '3', 'Bati', 'West', 1, 1)");
            using (var form = new FormDesign())
            {
                form.Show();
                ((ComboBox)Find(form, "cbZoneSelect")).SelectedIndex = 0;
                ((DataTable)((DataGrid)Find(form, "dgZonTasnif")).DataSource).Rows[0]["startx"] = 7;
                // Selecting index 0 has loaded MERKEZ into this box; the caret goes to the end so
                // the typed keys append, giving MERKEZ Kuzey2.
                var name = (TextBox)Find(form, "tbZonName");
                name.SelectionStart = name.TextLength;
                foreach (char key in " Kuzey2")
                {
                    // A typed key as the text box gets it: WM_CHAR.
                    typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { Message.Create(name.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                }
                ((TabControl)Find(form, "tabControl1")).SelectedIndex = 1;
                Click(form, "tbLayoutSave");
            }
            // Group 1 has the new startx 7 and the typed name, while group 2's Z1 keeps startx 3
            // and SAHIL, so saving group 1 left the same zone in group 2 alone.
            Assert.Equal(new[] { "1;7;MERKEZ Kuzey2", "2;3;SAHIL" }, db.GetDataTable("SELECT zon_selection.LayoutGrupID, startx, layoutGrupName FROM zon_selection JOIN zon_selectiongroup ON zon_selectiongroup.LayoutGrupID = zon_selection.LayoutGrupID ORDER BY zon_selection.LayoutGrupID").Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray)).ToArray());
        }

        // Module 27: a zone layout saved to Layout\<group>.xml beside the program and loaded back
        // replaces what was changed since with the saved zones and group, positions included; a
        // file that does not fit changes nothing.
        [Fact]
        public void FormDesignExportThenRestoreGivesBackTheZones()
        {
            Sql("INSERT INTO zon_selectiongroup VALUES (1, '7', 'MERKEZ', 1, '01.01.2024', '08:00:00', '31.12.2024', 0, 2, 4)",
                "INSERT INTO zon_selection VALUES (1, 'Z1', 'Logic', 'Alt', 1, 2, 30, '5', 'Kuzey', 'North', 1, 1)",
                "INSERT INTO zon_selection VALUES (1, 'Z2', 'Logic', 'Alt', 1, 6, 30, '9', 'Güney', 'South', 1, 2)");
            // Joins each zone to its group and orders by zone, so the snapshot and the final read
            // line up row by row.
            string query = "SELECT layoutGrupNo, layoutGrupName, zone, type, startUnder, startx, starty, stopx, stopy, zon_name, zon_enName, zon_selection.colpos, zon_selection.rowpos, zon_selectiongroup.rowpos, zon_selectiongroup.colpos FROM zon_selection JOIN zon_selectiongroup ON zon_selectiongroup.LayoutGrupID = zon_selection.LayoutGrupID ORDER BY zone";
            var saved = db.GetDataTable(query).Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray)).ToArray();
            // The export writes under the program's folder; hadFolder lets cleanup remove that
            // folder only when it did not exist before the test.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout");
            bool hadFolder = Directory.Exists(folder);
            try
            {
                using (var form = new FormDesign())
                {
                    form.Show();
                    ((ComboBox)Find(form, "cbZoneSelect")).SelectedIndex = 0;
                    Assert.Equal("Information", Click(form, "btnSavetoFile"));
                    // Changes made after the export: Z1 moved, Z2 deleted and the group
                    // renumbered, all of which the restore must undo.
                    Sql("UPDATE zon_selection SET startx = 9 WHERE zone = 'Z1'", "DELETE FROM zon_selection WHERE zone = 'Z2'",
                        "UPDATE zon_selectiongroup SET layoutGrupNo = '8'");
                    Assert.Equal("Information", Click(form, "btnFind"));
                    // Overwrites the export, which is named after the group, with a layout holding
                    // only a zone Z9.
                    File.WriteAllText(Path.Combine(folder, "MERKEZ.xml"), "<ZoneLayout><Table1><zone>Z9</zone></Table1></ZoneLayout>");
                    // The restore reports an Error, and the compare below shows it left the rows
                    // as the first restore put them.
                    Assert.Equal("Error", Click(form, "btnFind"));
                }
                Assert.Equal(saved, db.GetDataTable(query).Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray)).ToArray());
            }
            finally
            {
                File.Delete(Path.Combine(folder, "MERKEZ.xml"));
                // Directory.Delete without recursion needs an empty folder, which holds once the
                // test's own file has been deleted.
                if (!hadFolder)
                    Directory.Delete(folder);
            }
        }
    }
}
