/*
 * Lists documents for the current Form1.AppModule in a DataGrid, filtered by an optional code and
 * a date range, and from the selected row opens other forms to create, realise, delete, flag or
 * process a document. Form6_Load sets which buttons show for the module and fills the
 * document-type combo box from a database table. It then preselects a stored default type and
 * calls btn_msj_Click, which builds a module-specific query, applies a column style and rebinds
 * the grid; most actions call it again afterwards to refresh. The other forms get their inputs
 * through static fields on Form1 (AppModule, Dociden, callref, DocGuid, YeniVeyaEskiBelge,
 * FormModule, FormDociden) and through the static partner object, so those fields must be set
 * before each dialog is shown. Deletes for every module except 15 and 16 run inside an SqlCe
 * transaction that is rolled back on SqlCeException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime;
namespace Garnovex.Mobile
{
    /// <summary>
    /// Form6_Closed sets dGrid_Fatura to null, so no handler that reads the grid may run once the
    /// form has closed.
    /// </summary>
    public  class Form6 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds five values shared through the static partner field. btn_duzenle_Click resets it
        /// before showing Form11 and, after Form11 closes, reads Fat_PayentType and Fat_NetTotal to
        /// decide whether to open Form13 as a follow-up step.
        /// </summary>
        public class FaturaKapat
        {
            /// <summary>
            /// The backing fields start at zero, the same values Reset assigns, so a new instance
            /// and a reset one hold identical values.
            /// </summary>
            private byte Fat_PayentType_;
            private int Fat_Paytransref_;
            private int Fat_Invoicref_;
            private int Fat_Clientref_;
            private double Fat_NetTotal_;
            public FaturaKapat()
            {
            }
            /// <summary>
            /// btn_duzenle_Click treats a value of 1, together with a non-zero Fat_NetTotal, as the
            /// trigger for the extra Form13 dialog; any other value skips it.
            /// </summary>
            public byte Fat_PayentType
            {
                get { return Fat_PayentType_; }
                set { Fat_PayentType_ = value; }
            }
            public int Fat_Paytransref
            {
                get { return Fat_Paytransref_; }
                set { Fat_Paytransref_ = value; }
            }
            public int Fat_Invoicref
            {
                get { return Fat_Invoicref_; }
                set { Fat_Invoicref_ = value; }
            }
            public int Fat_Clientref
            {
                get { return Fat_Clientref_; }
                set { Fat_Clientref_ = value; }
            }
            /// <summary>
            /// Compared with != 0 as a double, so any non-zero amount, even a very small remainder
            /// such as 0.0000001, counts as non-zero when the payment type is 1.
            /// </summary>
            public double Fat_NetTotal
            {
                get { return Fat_NetTotal_; }
                set { Fat_NetTotal_ = value; }
            }
            /// <summary>
            /// Must run before Form11 is shown so that values left from an earlier document cannot
            /// trigger Form13. It assigns through the properties rather than the fields, with the
            /// same effect.
            /// </summary>
            public void Reset()
            {
                Fat_PayentType = 0;
                Fat_Paytransref = 0;
                Fat_Invoicref = 0;
                Fat_Clientref = 0;
                Fat_NetTotal = 0d;
            }

        }
        /// <summary>
        /// Static, so a single instance is shared by every Form6 and by any code that reads
        /// Form6.partner. Each Form6 constructor replaces it with a fresh instance, dropping
        /// whatever the previous one held.
        /// </summary>
        public static FaturaKapat partner;
        /// <summary>
        /// Row to reselect after btn_msj_Click rebinds the grid. The realise and print handlers
        /// store the current row. btn_duzenle_Click stores the row count, which points one past the
        /// old last row: with 5 rows it stores 5, the sixth row of a reloaded table that gained a
        /// document.
        /// </summary>
        private int rowSelectionIndex = 0;

        #region Control Definitions

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to a DataTable by btn_msj_Click. Every handler casts DataSource to DataTable, so
        /// they all depend on the grid having been filled first, which Form6_Load does with its
        /// final call.
        /// </summary>
        private System.Windows.Forms.DataGrid dGrid_Fatura;
        /// <summary>
        /// Optional code filter. When it has text, that text is spliced into the list query with
        /// single quotes doubled. btn_AraKod_Click fills it from Form1.ReturnValue[2].
        /// </summary>
        private System.Windows.Forms.TextBox tb_CariKodu;
        private System.Windows.Forms.Button btn_AraKod;
        /// <summary>
        /// Form6_Load fills it only with ComboboxItem entries. Their Value is the document id that
        /// btn_duzenle_Click copies into Form1.Dociden and that the default-type lookup compares
        /// against.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_belge_tipi;
        private System.Windows.Forms.Label fakKodu;
        /// <summary>
        /// Start of the date range in the list query; set to the current date and time on load.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtp_Fatura_Bastarih;
        private System.Windows.Forms.Button btn_msj;
        private System.Windows.Forms.Button btn_Sil;
        private System.Windows.Forms.Button btn_duzenle;
        /// <summary>
        /// End of the date range in the list query; set to the current date and time on load, like
        /// the start picker.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtp_Fatura_Bittarih;
        private System.Windows.Forms.Button btn_esc;
        private System.Windows.Forms.Label Label3;
        /// <summary>
        /// Its Click is wired to btn_OneriFatura_Click, which runs RealisationPrint with
        /// YeniVeyaEskiBelge set to 1, not to btnrealize_Click.
        /// </summary>
        private System.Windows.Forms.Button btnrealize;
        /// <summary>
        /// Its Click is wired to btn_Yenile_Click, which deletes the selected document after
        /// confirmation; Form6_Load always makes it visible.
        /// </summary>
        private System.Windows.Forms.Button btn_duzenle2;

        /// <summary>
        /// Its Click is wired to Toolbtn_benim_kartim_Click. It is visible only when
        /// Form1.BilgiGonderimSekli equals the value tested in Form6_Load.
        /// </summary>
        private System.Windows.Forms.Button btn_OneriFat;

        /// <summary>
        /// Its Click is wired to btnrealize_Click, which runs RealisationPrint with
        /// YeniVeyaEskiBelge set to 2.
        /// </summary>
        private System.Windows.Forms.Button btn_seriden;
        /// <summary>
        /// Form6_Load hides it, and nothing in this form shows it again.
        /// </summary>
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;

        #endregion
        public Form6()
        {
            InitializeComponent();
            // Replacing partner here means that opening a Form6 discards any FaturaKapat values
            // left behind by a previous instance.
            partner = new FaturaKapat();
        }
        /// <summary>
        /// Opens Form11 for the selected row once four gates pass: the grid has rows, the mode in
        /// Form1.YeniVeyaEskiBelge allows it, the user holds right 2, and in mode 1 the document
        /// header's fields allow it. Before Form11 opens, callref, Dociden and DocGuid are copied
        /// from the row into Form1's static fields so that they are set when it shows. Callers set
        /// the mode first and refresh the grid afterwards.
        /// </summary>
        private void RealisationPrint()
        {


            // An empty grid ends the method with no message at all.
            if (((DataTable)dGrid_Fatura.DataSource).Rows.Count != 0)
            {

                // Go stays false for any mode other than 1 or 2, and in mode 1 when
                // BilgiGonderimSekli differs from the stored value. Either case leads to message
                // 26 in the final else.
                bool Go = false;

                if (Form1.YeniVeyaEskiBelge == 1 && Form1.BilgiGonderimSekli == Strings.ResourceDecryptor.DecryptResourceString(49342))
                {
                    Go = true;
                }
                if (Form1.YeniVeyaEskiBelge == 2)
                {
                    Go = true;
                }
                if (Go)
                {
                    // Right 2 is checked for the current user code and Form1.AppAuthority. Without
                    // it, message 25 is shown and Form11 does not open.
                    if (Form1.Database.RIGHTS(Form1.userInfo.Code, Form1.AppAuthority, 2))
                    {
                        // Any exception in this block is caught and ignored, and Form11 then does
                        // not open. That covers a failed cast of a row value, an empty header
                        // lookup or an error thrown from Form11 itself.
                        try
                        {
                            // documentheaderTable stays empty for modules outside the three groups
                            // below. Those modules never reach Form11 because of the module check
                            // further down.
                            string documentheaderTable = string.Empty;
                            bool showRealization = false;
                            if (Form1.AppModule == 11 || Form1.AppModule == 12)
                            {
                                documentheaderTable = Strings.ResourceDecryptor.DecryptResourceString(49358);

                            }
                            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8)
                            {
                                documentheaderTable = Strings.ResourceDecryptor.DecryptResourceString(49376);

                            }
                            if (Form1.AppModule == 15 || Form1.AppModule == 16)
                            {
                                documentheaderTable = Strings.ResourceDecryptor.DecryptResourceString(49394);

                            }
                            // The current cell's row number is used directly as the index into the
                            // bound DataTable's Rows.
                            DataRowCollection drCollection = ((DataTable)dGrid_Fatura.DataSource).Rows;
                            DataRow dr = default(DataRow);
                            Form editor;
                            DataGridCell cell = dGrid_Fatura.CurrentCell;
                            dr = drCollection[cell.RowNumber];


                            // The casts assume an int, a short and a string column. A value of any
                            // other stored type throws, and the catch below swallows it.
                            Form1.callref = (int)dr[Strings.ResourceDecryptor.DecryptResourceString(49412)];

                            // (byte)(short) first unboxes the stored short and then narrows it;
                            // unboxing straight to byte would throw InvalidCastException.
                            Form1.Dociden = (byte)(short)dr[Strings.ResourceDecryptor.DecryptResourceString(49436)];
                            Form1.DocGuid = (string)dr[Strings.ResourceDecryptor.DecryptResourceString(49452)];
                            DataRow DrDoc = default(DataRow);

                            // Fetches the document header by callref from the table chosen above.
                            // Rows[0] assumes the lookup returns a row; an empty result throws and
                            // the dialog is skipped.
                            DrDoc = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(49464) + documentheaderTable + Strings.ResourceDecryptor.DecryptResourceString(49588) + Form1.callref + Strings.ResourceDecryptor.DecryptResourceString(49634)).Rows[0];
                            if (Form1.YeniVeyaEskiBelge == 1)
                            {
                                // In mode 1, a first field equal to 3 or a second field equal to 0
                                // blocks the dialog with an information message. Any other pair of
                                // values allows it.
                                if ((int)DrDoc[Strings.ResourceDecryptor.DecryptResourceString(49640)] == 3 || (int)DrDoc[Strings.ResourceDecryptor.DecryptResourceString(49656)] == 0)
                                {
                                    MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(49672), Strings.ResourceDecryptor.DecryptResourceString(49768), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    showRealization = true;
                                }
                            }
                            // Mode 2 skips the header check entirely, so it opens Form11 whatever
                            // the header holds.
                            if (Form1.YeniVeyaEskiBelge == 2)
                            {
                                showRealization = true;
                            }
                            // This is the same module set that chose documentheaderTable, so
                            // Form11 opens only for modules that had a header table set.
                            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8 || Form1.AppModule == 11 || Form1.AppModule == 12 || Form1.AppModule == 15 || Form1.AppModule == 16)
                            {

                                if (showRealization)
                                {
                                    editor = new Form11();
                                    editor.ControlBox = false;
                                    editor.MaximizeBox = false;
                                    editor.MinimizeBox = false;
                                    // ShowDialog blocks until Form11 closes. Dispose then frees
                                    // it, because a form shown with ShowDialog is not disposed
                                    // when it closes.
                                    editor.ShowDialog();
                                    editor.Dispose();

                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        // Message 25, in Form1.Language_id, is the same refusal text that
                        // btn_duzenle_Click and btn_Yenile_Click show when a right is missing.
                        MessageBox.Show(Form1.Database.MessageShow(Convert.ToByte(25), Form1.Language_id), Strings.ResourceDecryptor.DecryptResourceString(49784), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else
                {
                    // Message 26 is shown when the mode and BilgiGonderimSekli combination does
                    // not allow realisation.
                    MessageBox.Show(Form1.Database.MessageShow(Convert.ToByte(26), Form1.Language_id), Strings.ResourceDecryptor.DecryptResourceString(49800), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }

        }
        /// <summary>
        /// Clears the code box, shows Form5 modally and then copies Form1.ReturnValue[2] into the
        /// box. If reading that element throws, the exception is swallowed and the box stays empty
        /// rather than keeping its previous text.
        /// </summary>
        private void btn_AraKod_Click(object sender, System.EventArgs e)
        {
            tb_CariKodu.Text = "";
            Form5 dlg = new Form5();
            dlg.ShowDialog();
            dlg.Dispose();

            try
            {
                tb_CariKodu.Text = Form1.ReturnValue[2];

            }
            catch (Exception)
            {

            }


        }


        /// <summary>
        /// Only closes the form; Form6_Closed then runs its clean-up.
        /// </summary>
        private void btn_esc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Rebuilds the grid. It picks one query template by Form1.AppModule, narrows it by module,
        /// optional code and the two dates, runs it, and replaces the table style. It then rebinds
        /// the grid and reselects rowSelectionIndex. Every other action calls it to refresh. For a
        /// module in none of the branches, baseq stays empty and GetDataTable is handed an empty
        /// query.
        /// </summary>
        private void btn_msj_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            // Each module block below assigns baseq rather than appending to it. The module sets
            // do not overlap, so at most one block runs.
            string baseq = "";
            if (Form1.AppModule == 11 || Form1.AppModule == 12)
            {
                // Modules 11 and 12 share a template that joins two tables named through
                // Form1.Database.tableName. Each of the two modules then appends its own filter.
                baseq = Strings.ResourceDecryptor.DecryptResourceString(49816) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(50770), true) + Strings.ResourceDecryptor.DecryptResourceString(50788) +
                    Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(50854), true) + Strings.ResourceDecryptor.DecryptResourceString(50870);
                if (Form1.AppModule == 11)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(50986);
                }
                if (Form1.AppModule == 12)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(51062);
                }
                // A code filter is added only when the box holds text, so an empty box lists every
                // code in the date range.
                if (tb_CariKodu.TextLength != 0)
                {
                    // Doubling single quotes keeps a quote inside the code from ending the SQL
                    // string literal. For example O'NEIL is spliced in as O''NEIL.
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(51146) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(51196);
                }

                // The start picker's value comes first and the end picker's second. Each is turned
                // into text with its own resource format string before being placed in the query.
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(51214) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(51294)) +
                    Strings.ResourceDecryptor.DecryptResourceString(51318) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(51422)) + Strings.ResourceDecryptor.DecryptResourceString(51446);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(51470);


            }

            // Modules 2, 3, 4, 6, 7 and 8 share one template, and each adds its own filter. Module
            // 4 also gets different grid columns below.
            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8)
            {

                baseq = Strings.ResourceDecryptor.DecryptResourceString(51552) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(53092), true)
                    + Strings.ResourceDecryptor.DecryptResourceString(53110) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(53176), true) + Strings.ResourceDecryptor.DecryptResourceString(53192);
                if (Form1.AppModule == 2)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53308);
                }
                if (Form1.AppModule == 3)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53390);
                }
                if (Form1.AppModule == 4)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53474);
                }
                if (Form1.AppModule == 6)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53566);
                }
                if (Form1.AppModule == 7)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53640);
                }
                if (Form1.AppModule == 8)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53714);
                }
                if (tb_CariKodu.TextLength != 0)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53788) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(53838);
                }

                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(53856) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(53966)) +
                    Strings.ResourceDecryptor.DecryptResourceString(53990) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(54094)) + Strings.ResourceDecryptor.DecryptResourceString(54118);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(54142);

            }
            // Modules 15 and 16 share a template, each with its own filter, and follow the same
            // code and date steps as the groups above.
            if (Form1.AppModule == 15 || Form1.AppModule == 16)
            {

                baseq = Strings.ResourceDecryptor.DecryptResourceString(54224) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(54738), true) + Strings.ResourceDecryptor.DecryptResourceString(54756) +
                    Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(54822), true) + Strings.ResourceDecryptor.DecryptResourceString(54838);
                if (Form1.AppModule == 15)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(54954);
                }
                if (Form1.AppModule == 16)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(55020);
                }
                if (tb_CariKodu.TextLength != 0)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(55086) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(55136);
                }

                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(55154) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(55234)) +
                    Strings.ResourceDecryptor.DecryptResourceString(55258) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(55362)) + Strings.ResourceDecryptor.DecryptResourceString(55386);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(55410);
            }
            // Module 18 joins three named tables where the other groups join two. Like modules 19
            // and 20, it has no per-module filter step.
            if (Form1.AppModule == 18)
            {

                baseq = Strings.ResourceDecryptor.DecryptResourceString(55492) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(56180), true) + Strings.ResourceDecryptor.DecryptResourceString(56198) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(56264), true) +
                    Strings.ResourceDecryptor.DecryptResourceString(56282) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(56430), true) + Strings.ResourceDecryptor.DecryptResourceString(56446);
                if (tb_CariKodu.TextLength != 0)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(56638) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(56688);
                }

                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(56706) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(56786)) +
                    Strings.ResourceDecryptor.DecryptResourceString(56810) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(56914)) + Strings.ResourceDecryptor.DecryptResourceString(56938);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(56962);
            }
            // Module 19 uses a template over two named tables, with the same optional code filter
            // and date range as the other modules.
            if (Form1.AppModule == 19)
            {
                baseq = Strings.ResourceDecryptor.DecryptResourceString(57012) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(57670), true) + Strings.ResourceDecryptor.DecryptResourceString(57688) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(57754), true) +
                    Strings.ResourceDecryptor.DecryptResourceString(57770);
                if (tb_CariKodu.TextLength != 0)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(57956) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(58006);
                }

                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(58024) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(58104)) +
                    Strings.ResourceDecryptor.DecryptResourceString(58128) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(58232)) + Strings.ResourceDecryptor.DecryptResourceString(58256);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(58280);

            }
            // Module 20 uses its own two-table template, then the same code and date steps.
            if (Form1.AppModule == 20)
            {
                baseq = Strings.ResourceDecryptor.DecryptResourceString(58362) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(58844), true) + Strings.ResourceDecryptor.DecryptResourceString(58860) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(58926), true) +
                    Strings.ResourceDecryptor.DecryptResourceString(58942);

                if (tb_CariKodu.TextLength != 0)
                {
                    baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(59122) + tb_CariKodu.Text.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(59172);
                }

                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(59190) + dtp_Fatura_Bastarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(59268)) +
                    Strings.ResourceDecryptor.DecryptResourceString(59292) + dtp_Fatura_Bittarih.Value.ToString(Strings.ResourceDecryptor.DecryptResourceString(59394)) + Strings.ResourceDecryptor.DecryptResourceString(59418);
                baseq = baseq + Strings.ResourceDecryptor.DecryptResourceString(59442);

            }
            DataTable tempmvar = default(DataTable);

            tempmvar = new DataTable();
            // Runs the assembled query. The result's TableName becomes the style's MappingName
            // below, which is how the DataGrid links the style to this table.
            tempmvar = Form1.Database.GetDataTable(baseq);

            // A new style is built on every refresh, and TableStyles is cleared before it is
            // added, so the grid always holds exactly one style.
            DataGridTableStyle tablestyle = new DataGridTableStyle();
            tablestyle.MappingName = tempmvar.TableName;


            GridColumnStylesCollection cols = tablestyle.GridColumnStyles;
            DataGridTextBoxColumn cstyle = null;

            // The column widths add up to 415 pixels, or 525 for module 4, which is wider than the
            // 234-pixel grid.
            cstyle = new DataGridTextBoxColumn();
            cstyle.Width = 60;
            cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59506);
            cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59520);
            // Only this first column gets a Format string; the other columns show their values as
            // they are.
            cstyle.Format = Strings.ResourceDecryptor.DecryptResourceString(59534);
            cols.Add(cstyle);

            cstyle = new DataGridTextBoxColumn();
            cstyle.Width = 50;
            cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59558);
            cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59574);
            cols.Add(cstyle);

            cstyle = new DataGridTextBoxColumn();
            cstyle.Width = 85;
            cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59596);
            cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59614);
            cols.Add(cstyle);

            // Module 4 shows two 110-pixel columns in place of the single fourth column that every
            // other module uses.
            if (Form1.AppModule != 4)
            {

                cstyle = new DataGridTextBoxColumn();
                cstyle.Width = 110;
                cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59626);
                cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59652);
                cols.Add(cstyle);

            }
            else
            {

                cstyle = new DataGridTextBoxColumn();
                cstyle.Width = 110;
                cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59684);
                cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59710);
                cols.Add(cstyle);


                cstyle = new DataGridTextBoxColumn();
                cstyle.Width = 110;
                cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59738);
                cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59760);
                cols.Add(cstyle);
            }

            cstyle = new DataGridTextBoxColumn();
            cstyle.Width = 110;
            cstyle.MappingName = Strings.ResourceDecryptor.DecryptResourceString(59788);
            cstyle.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(59808);
            cols.Add(cstyle);

            // The style is swapped before DataSource is set, so the new table is drawn with the
            // new columns as soon as it is bound.
            GridTableStylesCollection tablestyles = dGrid_Fatura.TableStyles;
            tablestyles.Clear();
            tablestyles.Add(tablestyle);
            dGrid_Fatura.DataSource = tempmvar;

            // Any exception while reselecting is ignored, for example when rowSelectionIndex
            // points past the last row of the reloaded table.
            try
            {
                dGrid_Fatura.Select(rowSelectionIndex);
                dGrid_Fatura.CurrentRowIndex = rowSelectionIndex;
            }
            catch
            {
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets button visibility and the enabled state of the code search by module. It fills the
        /// document-type list from a query on the user's language column, preselects a stored
        /// default type, and finally loads the grid. The combo box must be filled before the grid
        /// load and before any create action, because btn_duzenle_Click reads its selected item.
        /// </summary>
        private void Form6_Load(object sender, System.EventArgs e)
        {
            Panel1.Visible = false;
            // Equals is called on BilgiGonderimSekli itself, so that field must not be null when
            // the form loads.
            if (Form1.BilgiGonderimSekli.Equals(Strings.ResourceDecryptor.DecryptResourceString(59822)))
            {
                btn_OneriFat.Visible = true;
            }
            else
            {
                btn_OneriFat.Visible = false;
            }
            // The delete button btn_duzenle2 is always visible. The two realise buttons start
            // hidden and are shown only for the ten modules listed below.
            btn_duzenle2.Visible = true;
            btnrealize.Visible = false;
            btn_seriden.Visible = false;
            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8 ||
                Form1.AppModule == 11 || Form1.AppModule == 12 || Form1.AppModule == 15 || Form1.AppModule == 16)
            {
                btnrealize.Visible = true;
                btn_seriden.Visible = true;
            }

            btn_Sil.Visible = false;
            // The list of modules that show this button is the same as the list
            // btn_Sil_Click checks. Keep the two in step.
            if (Form1.AppModule == 3 || Form1.AppModule == 2 || Form1.AppModule == 4 || Form1.AppModule == 12 || Form1.AppModule == 11 || Form1.AppModule == 15
                || Form1.AppModule == 18 || Form1.AppModule == 19 || Form1.AppModule == 20)
            {
                btn_Sil.Visible = true;
            }

            // Both ends of the range start at the current date and time.
            dtp_Fatura_Bastarih.Value = DateTime.Now;
            dtp_Fatura_Bittarih.Value = DateTime.Now;
            // Clearing removes the designer's string items, so every remaining item is a
            // ComboboxItem, which the default lookup and btn_duzenle_Click both cast to.
            cb_belge_tipi.Items.Clear();


            // Each row of the document-type table is tested against the current module. Its type
            // number, converted through a string to a byte, decides which ComboboxItem to add and
            // with what Value. The label joins a prefix with the row's trimmed text from the
            // Form1.LangFieldname column.
            foreach (DataRow dr in Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(59838) + Form1.LangFieldname + Strings.ResourceDecryptor.DecryptResourceString(59880)).Rows)
            {

                
                    if (Form1.AppModule == 2)
                    {
                        // Convert.ToByte throws for text that is not a number from 0 to 255. The
                        // loop has no try, so such a row aborts the rest of Form6_Load.
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60006)]).ToString()))
                        {
                            // Module 2 maps type 0 to document 1, type 1 to 6 and type 21 to 26.
                            // Rows of any other type add nothing.
                            case 0:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60032) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 1
                                });

                                break;
                            case 1:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60046) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 6
                                });

                                break;
                            case 21:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60060) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 26
                                });

                                break;
                        }

                    }
                    // Module 3 maps type 23 to document 2, type 3 to 3, type 22 to 7 and type 2 to
                    // 8.
                    if (Form1.AppModule == 3)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60074)]).ToString()))
                        {
                            case 23:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60100) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 2
                                });

                                break;
                            case 3:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60114) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 3
                                });

                                break;
                            case 22:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60128) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 7
                                });

                                break;
                            case 2:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60142) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 8
                                });

                                break;
                        }

                    }
                    // Module 4 maps type 26 to document 12 and type 8 to 25.
                    if (Form1.AppModule == 4)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60156)]).ToString()))
                        {
                            case 26:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60182) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 12
                                });

                                break;
                            case 8:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60196) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 25
                                });

                                break;
                        }

                    }
                    // Module 6 adds only type 11, as document 61; modules 7 and 8 below likewise
                    // add one item each.
                    if (Form1.AppModule == 6)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60210)]).ToString()))
                        {
                            case 11:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60236) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 61
                                });

                                break;
                        }
                    }
                    // Module 7 maps type 12 to document 62.
                    if (Form1.AppModule == 7)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60250)]).ToString()))
                        {
                            case 12:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60276) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 62
                                });

                                break;
                        }
                    }
                    // Module 8 maps type 13 to document 64.
                    if (Form1.AppModule == 8)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60290)]).ToString()))
                        {
                            case 13:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60316) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 64
                                });

                                break;
                        }
                    }
                    // Module 11 maps type 4 to document 1 and type 5 to 6, the same ids that
                    // module 2 uses for its first two types.
                    if (Form1.AppModule == 11)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60330)]).ToString()))
                        {
                            case 4:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60356) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 1
                                });

                                break;
                            case 5:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60370) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 6
                                });

                                break;
                        }
                    }
                    // Module 12 maps type 25 to document 2, type 7 to 3, type 24 to 7 and type 6
                    // to 8, the same ids that module 3 produces.
                    if (Form1.AppModule == 12)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60384)]).ToString()))
                        {
                            case 25:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60410) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 2
                                });

                                break;
                            case 7:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60424) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 3
                                });

                                break;
                            case 24:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60438) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 7
                                });

                                break;
                            case 6:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60452) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 8
                                });

                                break;
                        }

                    }
                    // Module 15 maps type 14 to document 1.
                    if (Form1.AppModule == 15)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60466)]).ToString()))
                        {
                            case 14:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60492) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 1
                                });

                                break;
                        }

                    }
                    // Module 16 maps type 15 to document 2.
                    if (Form1.AppModule == 16)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60506)]).ToString()))
                        {
                            case 15:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60532) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 2
                                });

                                break;
                        }

                    }
                    // Module 18 maps type 16 to document 11 and type 17 to 12. Document 11 is also
                    // the id that btn_duzenle_Click forces for its follow-up Form13 call.
                    if (Form1.AppModule == 18)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60546)]).ToString()))
                        {
                            case 16:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60572) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 11
                                });

                                break;
                            case 17:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60586) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 12
                                });

                                break;
                        }

                    }
                    // Module 19 maps type 18 to document 70.
                    if (Form1.AppModule == 19)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60600)]).ToString()))
                        {
                            case 18:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60626) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 70
                                });

                                break;
                        }

                    }
                    // Module 20 maps type 19 to document 1 and type 20 to 2.
                    if (Form1.AppModule == 20)
                    {
                        switch (Convert.ToByte((dr[Strings.ResourceDecryptor.DecryptResourceString(60640)]).ToString()))
                        {
                            case 19:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60666) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 1
                                });

                                break;
                            case 20:
                                cb_belge_tipi.Items.Add(new ComboboxItem
                                {
                                    Text = Strings.ResourceDecryptor.DecryptResourceString(60680) + dr[Form1.LangFieldname].ToString().Trim(),
                                    Value = 2
                                });
                                break;
                        }
                }
            }

            // Module 4 disables the code search and its box, so its list query runs without a code
            // filter unless the box already holds text.
            if (Form1.AppModule == 4)
            {
                btn_AraKod.Enabled = false;
                tb_CariKodu.Enabled = false;
            }

            // Modules 6, 7 and 8 disable the code search in the same way.
            if (Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8)
            {

                btn_AraKod.Enabled = false;
                tb_CariKodu.Enabled = false;

            }

            //varsayılan belge seçili hale getirildi
            cb_belge_tipi.SelectedIndex = 0;
            // Reads the module's stored default document id and selects the matching item. The
            // short cast assumes that column type; an empty result or a failed cast is swallowed
            // and the first item stays selected. If no type row matched the module, the list is
            // empty and the SelectedIndex = 0 line just above throws before this point.
            try
            {
                short vardef = (short)Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(60694) + Form1.AppModule).Rows[0][0];

                // Compares each item's Value with vardef. For example a stored 6 selects the item
                // whose Value is 6. With no match, the first item stays selected.
                foreach (ComboboxItem kod in cb_belge_tipi.Items)
                {
                    if (kod.Value == vardef)
                    {
                        cb_belge_tipi.SelectedItem = kod;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The grid is filled last, once the filters and the combo box are ready; btn_msj_Click
            // does not use the arguments passed on to it.
            btn_msj_Click(sender, e);
        }

        /// <summary>
        /// Creates a new document of the type selected in the combo box. After right 1 is
        /// confirmed, it sets YeniVeyaEskiBelge to 0 and Dociden to the item's Value, makes sure an
        /// exchange-info row exists for this module and document, then opens Form11 or Form13 by
        /// module. Finally it reloads the grid with the selection moved to the old row count.
        /// </summary>
        private void btn_duzenle_Click(object sender, System.EventArgs e)
        {
            if (Form1.Database.RIGHTS(Form1.userInfo.Code, Form1.AppAuthority, 1))
            {
                Form1.YeniVeyaEskiBelge = 0;

                // The cast assumes an item is selected; with none selected, reading Value throws.
                // Values set in this form go up to 70, which is within byte range.
                Form1.Dociden = Convert.ToByte(((ComboboxItem)cb_belge_tipi.SelectedItem).Value);
                byte previousModule;
                byte previousDocument = 0;
                // A result of 0 from this lookup, keyed on the document and the module, leads to
                // an insert for the same module and document pair just below.
                int DocExchInfodata = Form1.Database.SQLSingleReturnInt(Strings.ResourceDecryptor.DecryptResourceString(60828) + Form1.Dociden + Strings.ResourceDecryptor.DecryptResourceString(60902) + Form1.AppModule);


                if (DocExchInfodata == 0)
                {
                    Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(60938) + Form1.AppModule + Strings.ResourceDecryptor.DecryptResourceString(61044) + Form1.Dociden + Strings.ResourceDecryptor.DecryptResourceString(61052));
                }

                if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8 ||
                    Form1.AppModule == 11 || Form1.AppModule == 12 || Form1.AppModule == 15 || Form1.AppModule == 16)
                {
                    // partner is reset first, so a payment type or total left from an earlier
                    // document cannot trigger the Form13 step below.
                    partner.Reset();
                    Form editor = new Form11();
                    editor.ControlBox = false;
                    editor.MaximizeBox = false;
                    editor.MinimizeBox = false;
                    editor.ShowDialog();
                    editor.Dispose();


                    // For example, payment type 1 with a net total of 250.0 opens Form13, while
                    // type 1 with 0, or type 2 with any total, does not.
                    if (partner.Fat_PayentType == 1 && partner.Fat_NetTotal != 0)
                    {
                        // Module and document are set to 18 and 11 only for this Form13 dialog and
                        // restored straight after it. Restoring before the next check matters:
                        // with AppModule still 18, the branch below would open Form13 a second
                        // time.
                        previousModule = Form1.AppModule;
                        previousDocument = Form1.Dociden;
                        Form1.AppModule = 18;
                        Form1.Dociden = 11;
                        Form form13 = new Form13();
                        form13.ControlBox = false;
                        form13.MaximizeBox = false;
                        form13.MinimizeBox = false;
                        form13.ShowDialog();
                        form13.Dispose();
                        Form1.AppModule = previousModule;
                        Form1.Dociden = previousDocument;
                    }
                }
                // Modules 18, 19 and 20 go straight to Form13, without Form11 and without touching
                // partner.
                if (Form1.AppModule == 18 || Form1.AppModule == 19 || Form1.AppModule == 20)
                {
                    Form form13 = new Form13();

                    form13.ControlBox = false;
                    form13.MaximizeBox = false;
                    form13.MinimizeBox = false;
                    form13.ShowDialog();
                    form13.Dispose();
                }

                // The row count is taken before the refresh. With 5 rows it stores index 5, which
                // is the new sixth row if a document was added; otherwise the reselection fails
                // quietly.
                rowSelectionIndex = ((DataTable)dGrid_Fatura.DataSource).Rows.Count;
                btn_msj_Click(sender, e);
            }
            else
            {
                // Missing right 1 shows message 25 and leaves the grid as it is.
                MessageBox.Show(Form1.Database.MessageShow(Convert.ToByte(25), Form1.Language_id), Strings.ResourceDecryptor.DecryptResourceString(61058), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Deletes the selected document. It first requires that the grid has rows, that
        /// BilgiGonderimSekli matches a stored value and that the user holds right 3, then asks for
        /// confirmation. The row's reference is read once, the branch for the current module runs
        /// its deletes and account updates, and the grid is then reloaded.
        /// </summary>
        private void btn_Yenile_Click(object sender, System.EventArgs e)
        {
            if (((DataTable)dGrid_Fatura.DataSource).Rows.Count != 0)
            {


                if (Form1.BilgiGonderimSekli == Strings.ResourceDecryptor.DecryptResourceString(61074))
                {

                    if (Form1.Database.RIGHTS(Form1.userInfo.Code, Form1.AppAuthority, 3))
                    {
                        // Button2 as the default makes Cancel the preselected choice; any answer
                        // other than OK leaves everything unchanged.
                        DialogResult dialogResult = MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(61090),
                            Strings.ResourceDecryptor.DecryptResourceString(61146), MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            DataRow dr = default(DataRow);


                            // The wait cursor is set only once the delete has been confirmed, and
                            // it is reset after the refresh at the end of this block.
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            DataRowCollection drCollection = ((DataTable)dGrid_Fatura.DataSource).Rows;

                            DataGridCell cell = dGrid_Fatura.CurrentCell;
                            dr = drCollection[cell.RowNumber];
                            // refid is the selected row's reference, used as the key in every
                            // delete and lookup below.
                            int refid = (int)dr[Strings.ResourceDecryptor.DecryptResourceString(61162)];

                            // For modules 11 and 12, trCode is fixed at 4. LogoINTRef and branch
                            // are looked up before the transaction starts, so they are not covered
                            // by the rollback below.
                            if (Form1.AppModule == 11 || Form1.AppModule == 12)
                            {
                                byte trCode;
                                int LogoINTRef;
                                short branch;
                                trCode = 4;

                                LogoINTRef = Form1.Database.SQLSingleReturnInt(Strings.ResourceDecryptor.DecryptResourceString(61186) + refid);

                                // string.Format places refid in the stored query's {0} slot.
                                // Rows[0][0] assumes the query returns a row whose first column is
                                // a short.
                                branch = (short)Form1.Database.GetDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(61314), refid)).Rows[0][0];

                                // A dedicated connection and transaction make the account update,
                                // the Delete_SlTrans call and the seven commands below commit or
                                // roll back together.
                                SqlCeConnection conn = new SqlCeConnection(Form1.Database.ConnectionString);
                                conn.Open();
                                SqlCeTransaction tr = conn.BeginTransaction();

                                try
                                {
                                    short calcSign;
                                    // calcSign is read through Form1.Database rather than through
                                    // conn and tr, using trCode and refid, and is then passed to
                                    // Update_ClTrans.
                                    calcSign = (short)Form1.Database.SQLSingleReturnInt(Strings.ResourceDecryptor.DecryptResourceString(61412) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(61450), false)
                                        + Strings.ResourceDecryptor.DecryptResourceString(61468) + trCode + Strings.ResourceDecryptor.DecryptResourceString(61534) + refid + Strings.ResourceDecryptor.DecryptResourceString(61574));
                                    // Update_ClTrans receives the row's account reference and
                                    // amount, the sign read above, 0 and the branch, and runs on
                                    // the same connection and transaction.
                                    Form1.Update_ClTrans((int)dr[Strings.ResourceDecryptor.DecryptResourceString(61580)], calcSign, 0, (double)dr[Strings.ResourceDecryptor.DecryptResourceString(61602)], branch, conn, tr);

                                    string ACILIS_TRANSFER_condition = Strings.ResourceDecryptor.DecryptResourceString(61622) + refid + Strings.ResourceDecryptor.DecryptResourceString(61650) + LogoINTRef + Strings.ResourceDecryptor.DecryptResourceString(61688);

                                    // This group passes 99 and 99 as the two codes, while the
                                    // group for modules 2 to 10 passes the looked-up trCode and
                                    // 99.
                                    Form1.Delete_SlTrans(ACILIS_TRANSFER_condition, 99, 99, conn, tr);

                                    // One command object is reused by replacing CommandText for
                                    // each statement, and it stays bound to conn and tr
                                    // throughout.
                                    SqlCeCommand cmd = new SqlCeCommand(Strings.ResourceDecryptor.DecryptResourceString(61694) + refid, conn, tr);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(61772) + refid;
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(61840) + refid;
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(61906) + LogoINTRef;
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(61972) + trCode + Strings.ResourceDecryptor.DecryptResourceString(62038) + refid + Strings.ResourceDecryptor.DecryptResourceString(62078);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(62084) + trCode + Strings.ResourceDecryptor.DecryptResourceString(62152) + refid + Strings.ResourceDecryptor.DecryptResourceString(62188);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(62194)  + refid  + Strings.ResourceDecryptor.DecryptResourceString(62330);
                                    cmd.ExecuteNonQuery();
                                    // Commit is reached only when every statement above has
                                    // succeeded.
                                    tr.Commit();

                                }
                                catch (SqlCeException ex)
                                {
                                    // Only SqlCeException is caught here. Any other exception type
                                    // skips the rollback and the message and leaves the handler,
                                    // though the finally still closes the connection.
                                    tr.Rollback();
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    // Closing in finally runs on every path, including after a
                                    // rollback.
                                    conn.Close();
                                }

                            }
                            // This branch covers modules 2, 3, 4, 8, 9 and 10. Modules 6 and 7 are
                            // not in any delete branch, so for them this button deletes nothing.
                            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 8 || Form1.AppModule == 9 || Form1.AppModule == 10)
                            {

                                SqlCeConnection conn = new SqlCeConnection(Form1.Database.ConnectionString);
                                conn.Open();
                                SqlCeTransaction tr = conn.BeginTransaction();

                                try
                                {
                                    byte trCode;
                                    // Here trCode is read from the database for refid instead of
                                    // being fixed, and is cast to byte.
                                    trCode = (byte)Form1.Database.SQLSingleReturnInt(Strings.ResourceDecryptor.DecryptResourceString(62336) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(62378), false)
                                        + Strings.ResourceDecryptor.DecryptResourceString(62396) + refid);

                                    string ACILIS_TRANSFER_condition = Strings.ResourceDecryptor.DecryptResourceString(62464) + refid + Strings.ResourceDecryptor.DecryptResourceString(62492);

                                    // The looked-up trCode and 99 are passed as the two codes, on
                                    // the same connection and transaction.
                                    Form1.Delete_SlTrans(ACILIS_TRANSFER_condition, trCode, 99, conn, tr);

                                    SqlCeCommand cmd = new SqlCeCommand(Strings.ResourceDecryptor.DecryptResourceString(62498) + refid, conn, tr);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(62566) + refid + Strings.ResourceDecryptor.DecryptResourceString(62634);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(62640) + refid + Strings.ResourceDecryptor.DecryptResourceString(62776);
                                    cmd.ExecuteNonQuery();

                                    // With no account update in this branch, the transaction
                                    // covers the Delete_SlTrans call and three commands.
                                    tr.Commit();
                                }
                                catch (SqlCeException ex)
                                {
                                    tr.Rollback();
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    conn.Close();
                                }


                            }
                            if (Form1.AppModule == 15 || Form1.AppModule == 16)
                            {
                                // Modules 15 and 16 run three separate PutDataTable calls with no
                                // shared transaction, so each delete stands on its own if a later
                                // one fails.
                                Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(62782) + refid);
                                Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(62850) + refid);
                                Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(62920) + refid + Strings.ResourceDecryptor.DecryptResourceString(63056));

                            }

                            // For module 18, trCode is fixed at 10 and the branch is read before
                            // the transaction starts.
                            if (Form1.AppModule == 18)
                            {
                                short branch;
                                branch = (short)Form1.Database.GetDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(63062), refid)).Rows[0][0];
                                byte trCode = 10;

                                SqlCeConnection conn = new SqlCeConnection(Form1.Database.ConnectionString);
                                conn.Open();
                                SqlCeTransaction tr = conn.BeginTransaction();

                                try
                                {
                                    DataRow accountRow = default(DataRow);

                                    // Unlike modules 11 and 12, the account reference, sign and
                                    // amount all come from one row fetched by trCode and refid.
                                    // Rows[0] assumes that row exists.
                                    accountRow = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(63160) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(63232), false) + Strings.ResourceDecryptor.DecryptResourceString(63250)
                                        + trCode + Strings.ResourceDecryptor.DecryptResourceString(63316) + refid + Strings.ResourceDecryptor.DecryptResourceString(63356)).Rows[0];
                                    // The third argument to Update_ClTrans is 0 in every call in
                                    // this form.
                                    Form1.Update_ClTrans((int)accountRow[Strings.ResourceDecryptor.DecryptResourceString(63362)], (short)accountRow[Strings.ResourceDecryptor.DecryptResourceString(63384)],
                                        0, (double)accountRow[Strings.ResourceDecryptor.DecryptResourceString(63396)],
                                        branch, conn, tr);
                                    SqlCeCommand cmd = new SqlCeCommand(Strings.ResourceDecryptor.DecryptResourceString(63412) + refid, conn, tr);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(63480) + trCode + Strings.ResourceDecryptor.DecryptResourceString(63546) + refid + Strings.ResourceDecryptor.DecryptResourceString(63586);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(63592) + trCode + Strings.ResourceDecryptor.DecryptResourceString(63660) + refid + Strings.ResourceDecryptor.DecryptResourceString(63696);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(63702) + refid + Strings.ResourceDecryptor.DecryptResourceString(63838);
                                    cmd.ExecuteNonQuery();

                                    tr.Commit();

                                }
                                catch (SqlCeException ex)
                                {
                                    tr.Rollback();
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    conn.Close();
                                }
                            }
                            // For module 19, trCode is fixed at 5. LogoINTRef is looked up by
                            // trCode and refid and is used as the key of the third statement
                            // instead of refid.
                            if (Form1.AppModule == 19)
                            {
                                byte trCode = 5;
                                int LogoINTRef = Form1.Database.SQLSingleReturnInt(Strings.ResourceDecryptor.DecryptResourceString(63844) + trCode + Strings.ResourceDecryptor.DecryptResourceString(63970) + refid + Strings.ResourceDecryptor.DecryptResourceString(64010));
                                short branch = (short)Form1.Database.GetDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(64016), refid)).Rows[0][0];

                                SqlCeConnection conn = new SqlCeConnection(Form1.Database.ConnectionString);
                                conn.Open();
                                SqlCeTransaction tr = conn.BeginTransaction();
                                try
                                {
                                    DataRow accountRow = default(DataRow);

                                    accountRow = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(64114) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(64186), false) + Strings.ResourceDecryptor.DecryptResourceString(64204)
                                        + trCode + Strings.ResourceDecryptor.DecryptResourceString(64270) + refid + Strings.ResourceDecryptor.DecryptResourceString(64310)).Rows[0];
                                    Form1.Update_ClTrans((int)accountRow[Strings.ResourceDecryptor.DecryptResourceString(64316)], (short)accountRow[Strings.ResourceDecryptor.DecryptResourceString(64338)], 0,
                                        (double)accountRow[Strings.ResourceDecryptor.DecryptResourceString(64350)],
                                        branch, conn, tr);
                                    SqlCeCommand cmd = new SqlCeCommand(Strings.ResourceDecryptor.DecryptResourceString(64366) + refid, conn, tr);

                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(64434) + trCode + Strings.ResourceDecryptor.DecryptResourceString(64500) + refid + Strings.ResourceDecryptor.DecryptResourceString(64540);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(64546) + trCode + Strings.ResourceDecryptor.DecryptResourceString(64614) + LogoINTRef + Strings.ResourceDecryptor.DecryptResourceString(64650);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(64656) + refid + Strings.ResourceDecryptor.DecryptResourceString(64792);
                                    cmd.ExecuteNonQuery();

                                    tr.Commit();

                                }
                                catch (SqlCeException ex)
                                {
                                    tr.Rollback();
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    conn.Close();
                                }

                            }
                            // For module 20, trCode is fixed at 6, and the transaction covers the
                            // account update plus six statements.
                            if (Form1.AppModule == 20)
                            {
                                byte trCode = 6;
                                short branch = (short)Form1.Database.GetDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(64798), refid)).Rows[0][0];


                                SqlCeConnection conn = new SqlCeConnection(Form1.Database.ConnectionString);
                                conn.Open();
                                SqlCeTransaction tr = conn.BeginTransaction();
                                try
                                {
                                    DataRow accountRow = default(DataRow);

                                    accountRow = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(64894) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(64966), false) + Strings.ResourceDecryptor.DecryptResourceString(64984)
                                        + trCode + Strings.ResourceDecryptor.DecryptResourceString(65050) + refid + Strings.ResourceDecryptor.DecryptResourceString(65090)).Rows[0];
                                    Form1.Update_ClTrans((int)accountRow[Strings.ResourceDecryptor.DecryptResourceString(65096)], (short)accountRow[Strings.ResourceDecryptor.DecryptResourceString(65118)], 0,
                                        (double)accountRow[Strings.ResourceDecryptor.DecryptResourceString(65130)],
                                        branch, conn, tr);
                                    SqlCeCommand cmd = new SqlCeCommand(Strings.ResourceDecryptor.DecryptResourceString(65146) + refid, conn, tr);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(65212) + refid + Strings.ResourceDecryptor.DecryptResourceString(65426);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(65432) + refid;

                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(65494) + trCode + Strings.ResourceDecryptor.DecryptResourceString(65560) + refid + Strings.ResourceDecryptor.DecryptResourceString(65600);
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(65606) + trCode + Strings.ResourceDecryptor.DecryptResourceString(65674) + refid + Strings.ResourceDecryptor.DecryptResourceString(65710);
                                    cmd.ExecuteNonQuery();
                                    cmd.CommandText = Strings.ResourceDecryptor.DecryptResourceString(65716) + refid + Strings.ResourceDecryptor.DecryptResourceString(65850);
                                    cmd.ExecuteNonQuery();

                                    tr.Commit();

                                }
                                catch (SqlCeException ex)
                                {
                                    tr.Rollback();
                                    MessageBox.Show(ex.Message);
                                }
                                finally
                                {
                                    conn.Close();
                                }
                            }

                            //REFRESH THE DATAGRID
                            btn_msj_Click(sender, e);
                            // Reached only on the confirmed path; the other paths never set the
                            // wait cursor.
                            Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }

                    }
                    else
                    {
                        // Missing right 3 shows message 25 and deletes nothing.
                        MessageBox.Show(Form1.Database.MessageShow(Convert.ToByte(25), Form1.Language_id), Strings.ResourceDecryptor.DecryptResourceString(65856), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else
                {
                    // When BilgiGonderimSekli does not match, message 26 is shown and nothing is
                    // deleted.
                    MessageBox.Show(Form1.Database.MessageShow(Convert.ToByte(26), Form1.Language_id), Strings.ResourceDecryptor.DecryptResourceString(65872), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            else
            {
                // An empty grid gets a fixed information message here, whereas RealisationPrint
                // returns silently in that case.
                MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(65888),
                    Strings.ResourceDecryptor.DecryptResourceString(65930), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            }
        }

        private void Form6_Activated(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Wired to btn_OneriFat. It adds the selected row's key to a table chosen by module group
        /// if the key is not already there. It picks a table fragment by module, looks the key up,
        /// inserts only when there is no match, and reports either outcome. For modules outside the
        /// three groups, baseq stays empty.
        /// </summary>
        private void Toolbtn_benim_kartim_Click(object sender, System.EventArgs e)
        {
            string baseq = string.Empty;
            if (Form1.AppModule == 11 || Form1.AppModule == 12)
            {
                baseq = Strings.ResourceDecryptor.DecryptResourceString(65946);
            }
            if (Form1.AppModule == 2 || Form1.AppModule == 3 || Form1.AppModule == 4 || Form1.AppModule == 6 || Form1.AppModule == 7 || Form1.AppModule == 8)
            {
                baseq = Strings.ResourceDecryptor.DecryptResourceString(65964);

            }
            if (Form1.AppModule == 15 || Form1.AppModule == 16)
            {
                baseq = Strings.ResourceDecryptor.DecryptResourceString(65982);
            }
            // On an empty grid the handler does nothing.
            if (((DataTable)dGrid_Fatura.DataSource).Rows.Count != 0)
            {
                DataRowCollection drCollection = ((DataTable)dGrid_Fatura.DataSource).Rows;
                DataRow dr = default(DataRow);
                DataGridCell cell = dGrid_Fatura.CurrentCell;
                dr = drCollection[cell.RowNumber];
                // Checking before inserting means a second click on the same row shows the second
                // message instead of adding a duplicate.
                if (Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(66000) + baseq + Strings.ResourceDecryptor.DecryptResourceString(66158) + dr[Strings.ResourceDecryptor.DecryptResourceString(66202)] + Strings.ResourceDecryptor.DecryptResourceString(66226)).Rows.Count == 0)
                {
                    Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(66232) + baseq + Strings.ResourceDecryptor.DecryptResourceString(66344) + dr[Strings.ResourceDecryptor.DecryptResourceString(66388)] + Strings.ResourceDecryptor.DecryptResourceString(66412));
                    MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(66418), Strings.ResourceDecryptor.DecryptResourceString(66486), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                }
                else
                {
                    MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(66502), Strings.ResourceDecryptor.DecryptResourceString(66576), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }

        }
        /// <summary>
        /// Disables Form1's shared input panel and drops the grid reference; any code reading
        /// dGrid_Fatura after this point would throw NullReferenceException.
        /// </summary>
        private void Form6_Closed(object sender, System.EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
            this.dGrid_Fatura = null;
        }
        private void tb_CariKodu_GotFocus(object sender, System.EventArgs e)
        {
            // The panel is enabled whenever the code box gets focus, and in this form it is only
            // disabled again when the form closes.
            Form1.ınputPanel1.Enabled = true;
        }

        private void cb_belge_tipi_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Opens Form14 for the selected row when the module and document id form an allowed pair.
        /// Before that check it copies the module, callref and document id into Form1.FormModule,
        /// callref and FormDociden. Tetiklenme is toggled rather than set, but for any module at
        /// most one check can match, so it only ever goes from false to true.
        /// </summary>
        private void btn_Sil_Click(object sender, System.EventArgs e)
        {
            if (Form1.AppModule == 3 || Form1.AppModule == 2 || Form1.AppModule == 4 || Form1.AppModule == 11 || Form1.AppModule == 12 || Form1.AppModule == 15
                || Form1.AppModule == 18 || Form1.AppModule == 19 || Form1.AppModule == 20)
            {
                Form1.FormModule = Form1.AppModule;

                if (((DataTable)dGrid_Fatura.DataSource).Rows.Count != 0)
                {
                    // As in RealisationPrint, the current cell's row number indexes the bound
                    // table's rows directly.
                    DataRow dr = ((DataTable)dGrid_Fatura.DataSource).Rows[dGrid_Fatura.CurrentCell.RowNumber];
                    Form1.callref = (int)dr[Strings.ResourceDecryptor.DecryptResourceString(66592)];
                    // FormDociden is written instead of Dociden, so the document id used by the
                    // create and realise paths is left untouched.
                    Form1.FormDociden = (byte)(short)dr[Strings.ResourceDecryptor.DecryptResourceString(66616)];
                    Boolean Tetiklenme = false;
                    if (Form1.AppModule == 3 || Form1.AppModule == 2 || Form1.AppModule == 4 || Form1.AppModule == 12 || Form1.AppModule == 11)
                    {

                        // For example, module 2 with document 6 opens Form14, while module 2 with
                        // document 26 does not.
                        if (Form1.FormDociden == 7 || Form1.FormDociden == 8 || Form1.FormDociden == 3 || Form1.FormDociden == 25 || Form1.FormDociden == 6 || Form1.FormDociden == 1)
                        {
                            Tetiklenme = !Tetiklenme;
                        }
                    }

                    // Module 16 passes the outer check in the visibility list of Form6_Load but
                    // not the one here, and only module 15 with document 1 matches in this group.
                    if (Form1.AppModule == 15 && Form1.FormDociden == 1)
                    {
                        Tetiklenme = !Tetiklenme;
                    }
                    if (Form1.AppModule == 18 && Form1.FormDociden == 11)
                    {
                        Tetiklenme = !Tetiklenme;
                    }
                    if (Form1.AppModule == 19 && Form1.FormDociden == 70)
                    {
                        Tetiklenme = !Tetiklenme;
                    }
                    if (Form1.AppModule == 20)
                    {
                        if (Form1.FormDociden == 1 || Form1.FormDociden == 2)
                        {
                            Tetiklenme = !Tetiklenme;
                        }
                    }
                    if (Tetiklenme)
                    {
                        Form form14 = new Form14();
                        form14.ControlBox = false;
                        form14.MaximizeBox = false;
                        form14.MinimizeBox = false;
                        form14.ShowDialog();
                        form14.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Wired to btnrealize. It remembers the current row, runs RealisationPrint in mode 1, then
        /// refreshes, and the refresh reselects the remembered row.
        /// </summary>
        private void btn_OneriFatura_Click(System.Object sender, System.EventArgs e)
        {
            rowSelectionIndex = dGrid_Fatura.CurrentRowIndex;
            Form1.YeniVeyaEskiBelge = 1;
            RealisationPrint();
            btn_msj_Click(sender, e);
        }

        /// <summary>
        /// Wired to the grid's double-click; it does the same as btn_OneriFatura_Click, in mode 1.
        /// </summary>
        private void btn_PrintExsisting_Invoicve_Click(System.Object sender, System.EventArgs e)
        {
            rowSelectionIndex = dGrid_Fatura.CurrentRowIndex;
            Form1.YeniVeyaEskiBelge = 1;
            RealisationPrint();
            btn_msj_Click(sender, e);
        }
        /// <summary>
        /// Wired to btn_seriden. Mode 2 skips both the BilgiGonderimSekli test and the header check
        /// in RealisationPrint.
        /// </summary>
        private void btnrealize_Click(Object sender, System.EventArgs e)
        {
            rowSelectionIndex = dGrid_Fatura.CurrentRowIndex;
            Form1.YeniVeyaEskiBelge = 2;
            RealisationPrint();
            btn_msj_Click(sender, e);
        }

        /// <summary>
        /// components is disposed only when disposing is true and the field is not null;
        /// base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls for a 240 by 294 client area and wires their events.
        /// The grid's double-click and btnrealize run mode 1, btn_seriden runs mode 2, btn_duzenle2
        /// deletes and btn_OneriFat adds the row's key to a table. The designer's fixed dates and
        /// its four combo entries are replaced in Form6_Load. TopMost keeps the form above other
        /// windows.
        /// </summary>
        private void InitializeComponent()
        {
            this.dGrid_Fatura = new System.Windows.Forms.DataGrid();
            this.btn_msj = new System.Windows.Forms.Button();
            this.tb_CariKodu = new System.Windows.Forms.TextBox();
            this.btn_AraKod = new System.Windows.Forms.Button();
            this.cb_belge_tipi = new System.Windows.Forms.ComboBox();
            this.fakKodu = new System.Windows.Forms.Label();
            this.dtp_Fatura_Bastarih = new System.Windows.Forms.DateTimePicker();
            this.dtp_Fatura_Bittarih = new System.Windows.Forms.DateTimePicker();
            this.btn_esc = new System.Windows.Forms.Button();
            this.btn_duzenle = new System.Windows.Forms.Button();
            this.btnrealize = new System.Windows.Forms.Button();
            this.btn_duzenle2 = new System.Windows.Forms.Button();
            this.btn_OneriFat = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.btn_Sil = new System.Windows.Forms.Button();
            this.btn_seriden = new System.Windows.Forms.Button();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGrid_Fatura
            // 
            this.dGrid_Fatura.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dGrid_Fatura.Location = new System.Drawing.Point(2, 54);
            this.dGrid_Fatura.Name = Strings.ResourceDecryptor.DecryptResourceString(66632);
            this.dGrid_Fatura.Size = new System.Drawing.Size(234, 183);
            this.dGrid_Fatura.TabIndex = 17;
            this.dGrid_Fatura.DoubleClick += new System.EventHandler(this.btn_PrintExsisting_Invoicve_Click);
            // 
            // btn_msj
            // 
            this.btn_msj.Location = new System.Drawing.Point(201, 31);
            this.btn_msj.Name = Strings.ResourceDecryptor.DecryptResourceString(66654);
            this.btn_msj.Size = new System.Drawing.Size(37, 20);
            this.btn_msj.TabIndex = 16;
            this.btn_msj.Text = Strings.ResourceDecryptor.DecryptResourceString(66672);
            this.btn_msj.Click += new System.EventHandler(this.btn_msj_Click);
            // 
            // tb_CariKodu
            // 
            this.tb_CariKodu.Location = new System.Drawing.Point(43, 31);
            this.tb_CariKodu.Name = Strings.ResourceDecryptor.DecryptResourceString(66682);
            this.tb_CariKodu.Size = new System.Drawing.Size(154, 21);
            this.tb_CariKodu.TabIndex = 15;
            this.tb_CariKodu.GotFocus += new System.EventHandler(this.tb_CariKodu_GotFocus);
            // 
            // btn_AraKod
            // 
            this.btn_AraKod.Location = new System.Drawing.Point(3, 31);
            this.btn_AraKod.Name = Strings.ResourceDecryptor.DecryptResourceString(66702);
            this.btn_AraKod.Size = new System.Drawing.Size(37, 20);
            this.btn_AraKod.TabIndex = 14;
            this.btn_AraKod.Text = Strings.ResourceDecryptor.DecryptResourceString(66720);
            this.btn_AraKod.Click += new System.EventHandler(this.btn_AraKod_Click);
            // 
            // cb_belge_tipi
            // 
            this.cb_belge_tipi.Items.Add(Strings.ResourceDecryptor.DecryptResourceString(66732));
            this.cb_belge_tipi.Items.Add(Strings.ResourceDecryptor.DecryptResourceString(66784));
            this.cb_belge_tipi.Items.Add("");
            this.cb_belge_tipi.Items.Add("");
            this.cb_belge_tipi.Location = new System.Drawing.Point(64, 243);
            this.cb_belge_tipi.Name = Strings.ResourceDecryptor.DecryptResourceString(66844);
            this.cb_belge_tipi.Size = new System.Drawing.Size(172, 22);
            this.cb_belge_tipi.TabIndex = 23;
            this.cb_belge_tipi.SelectedIndexChanged += new System.EventHandler(this.cb_belge_tipi_SelectedIndexChanged);
            // 
            // fakKodu
            // 
            this.fakKodu.Location = new System.Drawing.Point(3, 245);
            this.fakKodu.Name = Strings.ResourceDecryptor.DecryptResourceString(66866);
            this.fakKodu.Size = new System.Drawing.Size(55, 20);
            this.fakKodu.Text = Strings.ResourceDecryptor.DecryptResourceString(66882);
            // 
            // dtp_Fatura_Bastarih
            // 
            this.dtp_Fatura_Bastarih.CustomFormat = Strings.ResourceDecryptor.DecryptResourceString(66902);
            this.dtp_Fatura_Bastarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Fatura_Bastarih.Location = new System.Drawing.Point(17, 6);
            this.dtp_Fatura_Bastarih.Name = Strings.ResourceDecryptor.DecryptResourceString(66926);
            this.dtp_Fatura_Bastarih.ShowUpDown = true;
            this.dtp_Fatura_Bastarih.Size = new System.Drawing.Size(110, 22);
            this.dtp_Fatura_Bastarih.TabIndex = 25;
            this.dtp_Fatura_Bastarih.Value = new System.DateTime(2009, 3, 13, 23, 32, 0, 0);
            // 
            // dtp_Fatura_Bittarih
            // 
            this.dtp_Fatura_Bittarih.CustomFormat = Strings.ResourceDecryptor.DecryptResourceString(66960);
            this.dtp_Fatura_Bittarih.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_Fatura_Bittarih.Location = new System.Drawing.Point(129, 6);
            this.dtp_Fatura_Bittarih.Name = Strings.ResourceDecryptor.DecryptResourceString(66984);
            this.dtp_Fatura_Bittarih.ShowUpDown = true;
            this.dtp_Fatura_Bittarih.Size = new System.Drawing.Size(109, 22);
            this.dtp_Fatura_Bittarih.TabIndex = 28;
            this.dtp_Fatura_Bittarih.Value = new System.DateTime(2009, 3, 13, 23, 32, 0, 0);
            // 
            // btn_esc
            // 
            this.btn_esc.Location = new System.Drawing.Point(183, 271);
            this.btn_esc.Name = Strings.ResourceDecryptor.DecryptResourceString(67018);
            this.btn_esc.Size = new System.Drawing.Size(53, 20);
            this.btn_esc.TabIndex = 31;
            this.btn_esc.Text = Strings.ResourceDecryptor.DecryptResourceString(67036);
            this.btn_esc.Click += new System.EventHandler(this.btn_esc_Click);
            // 
            // btn_duzenle
            // 
            this.btn_duzenle.Location = new System.Drawing.Point(3, 271);
            this.btn_duzenle.Name = Strings.ResourceDecryptor.DecryptResourceString(67050);
            this.btn_duzenle.Size = new System.Drawing.Size(34, 20);
            this.btn_duzenle.TabIndex = 32;
            this.btn_duzenle.Text = Strings.ResourceDecryptor.DecryptResourceString(67068);
            this.btn_duzenle.Click += new System.EventHandler(this.btn_duzenle_Click);
            // 
            // btnrealize
            // 
            this.btnrealize.Location = new System.Drawing.Point(75, 271);
            this.btnrealize.Name = Strings.ResourceDecryptor.DecryptResourceString(67080);
            this.btnrealize.Size = new System.Drawing.Size(34, 20);
            this.btnrealize.TabIndex = 33;
            this.btnrealize.Text = Strings.ResourceDecryptor.DecryptResourceString(67098);
            this.btnrealize.Click += new System.EventHandler(this.btn_OneriFatura_Click);
            // 
            // btn_duzenle2
            // 
            this.btn_duzenle2.Location = new System.Drawing.Point(39, 271);
            this.btn_duzenle2.Name = Strings.ResourceDecryptor.DecryptResourceString(67110);
            this.btn_duzenle2.Size = new System.Drawing.Size(34, 20);
            this.btn_duzenle2.TabIndex = 34;
            this.btn_duzenle2.Text = Strings.ResourceDecryptor.DecryptResourceString(67128);
            this.btn_duzenle2.Click += new System.EventHandler(this.btn_Yenile_Click);
            // 
            // btn_OneriFat
            // 
            this.btn_OneriFat.Location = new System.Drawing.Point(3, 243);
            this.btn_OneriFat.Name = Strings.ResourceDecryptor.DecryptResourceString(67138);
            this.btn_OneriFat.Size = new System.Drawing.Size(53, 20);
            this.btn_OneriFat.TabIndex = 40;
            this.btn_OneriFat.Text = Strings.ResourceDecryptor.DecryptResourceString(67156);
            this.btn_OneriFat.Click += new System.EventHandler(this.Toolbtn_benim_kartim_Click);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(1, 6);
            this.Label3.Name = Strings.ResourceDecryptor.DecryptResourceString(67168);
            this.Label3.Size = new System.Drawing.Size(13, 20);
            this.Label3.Text = Strings.ResourceDecryptor.DecryptResourceString(67184);
            // 
            // btn_Sil
            // 
            this.btn_Sil.Location = new System.Drawing.Point(147, 271);
            this.btn_Sil.Name = Strings.ResourceDecryptor.DecryptResourceString(67192);
            this.btn_Sil.Size = new System.Drawing.Size(34, 20);
            this.btn_Sil.TabIndex = 46;
            this.btn_Sil.Text = Strings.ResourceDecryptor.DecryptResourceString(67212);
            this.btn_Sil.Click += new System.EventHandler(this.btn_Sil_Click);
            // 
            // btn_seriden
            // 
            this.btn_seriden.Location = new System.Drawing.Point(111, 271);
            this.btn_seriden.Name = Strings.ResourceDecryptor.DecryptResourceString(67224);
            this.btn_seriden.Size = new System.Drawing.Size(34, 20);
            this.btn_seriden.TabIndex = 50;
            this.btn_seriden.Text = Strings.ResourceDecryptor.DecryptResourceString(67244);
            this.btn_seriden.Click += new System.EventHandler(this.btnrealize_Click);
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Info;
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Controls.Add(this.Label2);
            this.Panel1.Location = new System.Drawing.Point(17, 101);
            this.Panel1.Name = Strings.ResourceDecryptor.DecryptResourceString(67256);
            this.Panel1.Size = new System.Drawing.Size(204, 72);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(6, 3);
            this.Label1.Name = Strings.ResourceDecryptor.DecryptResourceString(67272);
            this.Label1.Size = new System.Drawing.Size(190, 20);
            this.Label1.Text = Strings.ResourceDecryptor.DecryptResourceString(67288);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(3, 40);
            this.Label2.Name = Strings.ResourceDecryptor.DecryptResourceString(67334);
            this.Label2.Size = new System.Drawing.Size(190, 20);
            this.Label2.Text = Strings.ResourceDecryptor.DecryptResourceString(67350);
            this.Label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Form6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.btn_seriden);
            this.Controls.Add(this.btn_Sil);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.btn_OneriFat);
            this.Controls.Add(this.btn_duzenle2);
            this.Controls.Add(this.btnrealize);
            this.Controls.Add(this.btn_duzenle);
            this.Controls.Add(this.btn_esc);
            this.Controls.Add(this.dtp_Fatura_Bittarih);
            this.Controls.Add(this.dtp_Fatura_Bastarih);
            this.Controls.Add(this.fakKodu);
            this.Controls.Add(this.cb_belge_tipi);
            this.Controls.Add(this.dGrid_Fatura);
            this.Controls.Add(this.btn_msj);
            this.Controls.Add(this.tb_CariKodu);
            this.Controls.Add(this.btn_AraKod);
            this.MinimizeBox = false;
            this.Name = Strings.ResourceDecryptor.DecryptResourceString(67360);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form6_Load);
            this.Closed += new System.EventHandler(this.Form6_Closed);
            this.Activated += new System.EventHandler(this.Form6_Activated);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
