/*
 * Lists customer accounts in a grid, lets the user pick one, and shows balances, transactions,
 * monthly totals, a payment plan, a further per-account list and a photo for the selected account
 * on the other tabs. Form5_Load gives the in-memory tables their columns and runs the first
 * filtered search through Form1.Database.clcardfind. The query buttons go through CrctGdLdeKsSrm,
 * which pulls a remote result into a local table with Form1.RemoteRdaQueryCheck, reads it back,
 * fills one table and calls that grid's styling method. Almost all shared state lives in static
 * members of Form1: the chosen account is passed back through Form1.ReturnValue and
 * Form1.CariLocate, and the due-date check through Form1.vadekontrol. The Closed handler nulls the
 * tables and grids, so no handler may run after the form closes.
 */
using Garnovex.Assembly;
using Garnovex.Objects;
using Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Cari Secim / Detay / Firma Bakiyesi Sayfasi 
    /// </summary>
    public class Form5 : Form
    {
        #region "Degiskenler"
        /// <summary>
        /// Read by Form5_Load and RtrnaLstCr, so the caller must set it before the form is shown.
        /// When true, the filter box, the two helper buttons next to it and btnStgCrdLstgCancel are
        /// disabled. The first search then also uses the whole of Form1.CariLocate as its filter,
        /// not just its first three characters.
        /// </summary>
        public bool satisRotasindan = false;
        /// <summary>
        /// DataGridTableStyle Tipini 1 Kez Uretmek Icin//
        /// </summary>
        byte btblStlExstCrdFntDtlsList = 0;
        /// <summary>
        /// Flips to 1 on the first run of GetCrDtlLst, so grdStgCrdPyment gets exactly one table
        /// style however often its query is repeated.
        /// </summary>
        byte btblStlExstCrdPyadrs = 0;
        /// <summary>
        /// Flips to 1 on the first run of GetCrOdmTrh, so grdStgCrdPymntPln gets exactly one table
        /// style.
        /// </summary>
        byte btblStlExstCrdOvrlList = 0;
        /// <summary>
        /// Flips to 1 on the first run of GetCrPyntPln, so grdStgCrdVstRteLst gets exactly one
        /// table style.
        /// </summary>
        byte btblStlExstCrdVisitRteList = 0;
        /// <summary>
        /// Satirin Onceden Bulunan Satir Numarasi//
        /// </summary>
        private int iPreRowIndex = 0;
        /// <summary>
        /// Set in Form5_Load when a settings row matches two fixed values, and never cleared
        /// afterwards. When true, the search button is disabled and CrdCllTxt re-runs the search on
        /// every key release. When false, the button stays enabled and typing alone does not
        /// search.
        /// </summary>
        private bool bInitialized = false;
        /// <summary>
        /// Gets seven columns in Form5_Load and is emptied at the start of each search in
        /// RtrnaLstCr. The list grid itself is bound to the table that clcardfind returns, not to
        /// this one.
        /// </summary>
        private DataTable CrdTbl;
        /// <summary>
        /// Gets five columns in Form5_Load. The monthly block of CrctGdLdeKsSrm fills it with
        /// fourteen rows: row index equals the month value from the query, and row 13 holds the
        /// totals. GetCrDtlLst shows it in grdStgCrdPyment.
        /// </summary>
        private DataTable CrdDtlsTbl;
        /// <summary>
        /// Gets eight columns in Form5_Load and holds transaction rows with a running balance text,
        /// built by the first fill block of CrctGdLdeKsSrm. It is shown in grdStgCrdDtl by
        /// GetCrDtlGrdLst and passed to Form14 from tab index 2.
        /// </summary>
        private DataTable CrdPaymTbl;
        /// <summary>
        /// Gets three columns in Form5_Load and is filled by the last block of CrctGdLdeKsSrm. It
        /// is shown in grdStgCrdVstRteLst and passed to Form14 from tab index 5.
        /// </summary>
        private DataTable CrdVisitRteTbl;
        /// <summary>
        /// Cari Odeme Plani//
        /// </summary>
        private DataTable CrdPymntPln;
        /// <summary>
        /// The account list on tab 0. Its DataSource is whatever table clcardfind returned. Every
        /// handler that reads it casts DataSource to DataTable and indexes Rows with
        /// CurrentCell.RowNumber, so an unbound or empty grid makes those handlers throw into their
        /// catch blocks. Its trimmed Name is the key under which column widths are saved and
        /// loaded.
        /// </summary>
        private System.Windows.Forms.DataGrid LnStgCrndFlngLst;
        private TabPage tabStgCrdLstgPg;
        private ComboBox cmbCrdLstgCriteria;
        private TextBox txtCrdLstgCriteria;
        private Button btnStgCrdLstgCancel;
        /// <summary>
        /// Page order set in InitializeComponent: 0 list, 1 detail text boxes, 2 transaction grid,
        /// 3 monthly grid, 4 payment plan, 5 third list, 6 photo. BtCrdLt and
        /// tbCntrlSttngsCirdLstng_SelectedIndexChanged test these indices directly, so reordering
        /// the pages changes which table they act on.
        /// </summary>
        private TabControl tbCntrlSttngsCirdLstng;
        private Button btnStgCrdLstgDgr;
        private TabPage tabStgCrdDtlLst;
        private DataGrid grdStgCrdDtl;
        /// <summary>
        /// End of the transaction date range. Form5_Load sets it to the current time, and the
        /// transaction query and one of the query builders format it into their text.
        /// </summary>
        private DateTimePicker dtTmPckrCrdDtl;
        /// <summary>
        /// Start of the transaction range. Form5_Load sets it to
        /// Form1.globalVal.financialperiodBegDate. It bounds the opening balance query and the
        /// transaction query, and it dates the opening balance row.
        /// </summary>
        private DateTimePicker dtTmPckrCrdDtlStrt;
        private Button btnStgCrdDtlSrch;
        private Button btnStgCrdDtlGet;
        private TabPage tabStgCrdPymntLstgPg;
        private RadioButton rdOvrl;
        private RadioButton rdStgRporistP;
        private Button btnStgCrdPyanrLstgSrch;
        private DataGrid grdStgCrdPyment;
        private TabPage tabStgCrdPymntPlnPg;
        private RadioButton rdPlnDtl;
        private RadioButton rdPlnOvrl;
        private Button btnStgCrdPymntPlnSrch;
        private DataGrid grdStgCrdPymntPln;
        private Button btnSrc;
        /// <summary>
        /// Receives the weighted summary text computed in the payment plan block. BrnAccntInfoLst
        /// clears it before each run, so an empty plan leaves it blank.
        /// </summary>
        private Label lblTsngZrY;
        private TabPage tabStgCrdVstRtLst;
        private Button btnStgCrdVstRteLstSrch;
        private DataGrid grdStgCrdVstRteLst;
        /// <summary>
        /// Two items set in InitializeComponent. Index 0 selects the first of the two value kinds
        /// put into the last query of CrctGdLdeKsSrm.
        /// </summary>
        private ComboBox comTsngYyr;
        private Label lblTsngYyrLbl;
        /// <summary>
        /// Two items set in InitializeComponent. Index 0 appends one extra clause to the last query
        /// of CrctGdLdeKsSrm.
        /// </summary>
        private ComboBox comTsngMnth;
        private Label lblTsngMnthLbl;
        /// <summary>
        /// Filled in Form5_Load with the strings "0" to "570", and item 10 is selected.
        /// CrctGdLdeKsSrm parses its text into the count used by the last query.
        /// </summary>
        private ComboBox comTsngTyp;
        private Label lbltsngTypLbl;
        private Button btnCllEksTrsctnLst;
        private Button btnTsngcncvzftr;
        private Button btnTsngNxt;
        private Button btnTsngPrvs;
        private Button btnEfftvTsng;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose goes
        /// straight to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabPage tabPgStgCr;
        private Panel pnlCrCntr;
        private Label lbl3;
        private TextBox txtCsBlnc2;
        private Label lbl7;
        private TextBox txtCsBlnc4;
        private Label lblAk;
        private TextBox txtCsBlnc;
        private TextBox txtCi;
        private Label lblSr;
        private TextBox txtDb;
        private TextBox txtAk;
        private Label lbl1;
        private Label lblBrm;
        private Button btnAm;
        private TabPage tabPgStgCrImg;
        private Panel pnlCrFrame;
        private Button btnStgCrImg;
        private Panel pnlImg;
        /// <summary>
        /// Shows the account photo loaded by CrdPckPlr, which disposes the previous image when it
        /// swaps in a new one. The control itself is disposed in DisposeCrd.
        /// </summary>
        private PictureBox pctrStgCr;
        #endregion

        #region "Constructor"
        /// <summary>
        /// The five tables get their names before InitializeComponent runs. Every table style built
        /// later sets MappingName from TableName, and a DataGrid applies a style only when that
        /// name matches the bound table. So the names must stay fixed after construction.
        /// </summary>
        public Form5()
        {
            CrdTbl = new DataTable(ResourceDecryptor.DecryptResourceString(71562));
            CrdDtlsTbl = new DataTable(ResourceDecryptor.DecryptResourceString(71590));
            CrdPymntPln = new DataTable(ResourceDecryptor.DecryptResourceString(71616));
            CrdVisitRteTbl = new DataTable(ResourceDecryptor.DecryptResourceString(71656));
            CrdPaymTbl = new DataTable(ResourceDecryptor.DecryptResourceString(71684));
            InitializeComponent();
        }
        #endregion
        #region "Programa Yardimci Fonksiyonlar"
        /// <summary>
        /// Selects the grid row whose inText column equals inReturnText. It makes that column the
        /// primary key for an exact-match test, then finds the row's position in the sorted default
        /// view, which is the order the grid shows. Any failure, such as duplicate or null key
        /// values, ends in the empty catch with no row selected.
        /// </summary>
        private void GetCrGridRowData(string inText, string inReturnText)
        {
            try
            {
                // Clears the current highlight first, so if the value is not found no row stays
                // selected.
                LnStgCrndFlngLst.UnSelect(LnStgCrndFlngLst.CurrentRowIndex);
                DataTable dataTableToSearch = (DataTable)LnStgCrndFlngLst.DataSource;
                DataRow dataRow = null;
                // Rows.Contains and Rows.Find need a primary key. Setting one on a column that
                // holds duplicate or null values throws, which goes to the catch.
                dataTableToSearch.PrimaryKey = new DataColumn[]
                    {
                        dataTableToSearch.Columns[inText]
                    };
                // A DataGrid bound to a DataTable shows the table's DefaultView. Sorting the view
                // therefore reorders the grid, and the index from DefaultView.Find is the grid row
                // to select.
                dataTableToSearch.DefaultView.Sort = inText;
                // Both lookups trim the search text, so surrounding spaces in inReturnText do not
                // stop a match. The key values themselves are compared as stored.
                if (dataTableToSearch.Rows.Contains(inReturnText.Trim()))
                {
                    dataRow = dataTableToSearch.Rows.Find(inReturnText.Trim());
                    iPreRowIndex = dataTableToSearch.DefaultView.Find(inReturnText.Trim());
                    // Both results must be valid before moving the cursor. DefaultView.Find
                    // returns -1 when the sorted view has no row with that key.
                    if (!(dataRow == null | iPreRowIndex == -1))
                    {
                        // Setting CurrentRowIndex moves the focus cell, and Select highlights the
                        // row. Both use the view index found above.
                        LnStgCrndFlngLst.CurrentRowIndex = iPreRowIndex;
                        LnStgCrndFlngLst.Select(iPreRowIndex);
                    }
                }
                dataTableToSearch = null;
                dataRow = null;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Builds the six-column style for CrdPaymTbl on the first call only, then binds the table
        /// to grdStgCrdDtl on every call. The widths add up to 60+60+75+65+65+110 = 435 pixels
        /// against a 229-pixel grid, so the grid scrolls sideways. Errors go to the empty catch and
        /// leave the grid unbound.
        /// </summary>
        private void GetCrDtlGrdLst()
        {
            try
            {
                if (btblStlExstCrdFntDtlsList == 0)
                {
                    btblStlExstCrdFntDtlsList = 1;
                    DataGridTableStyle CreateTableStyle = new DataGridTableStyle();
                    // The style's MappingName must equal the bound table's name, or the grid falls
                    // back to showing all columns unstyled.
                    CreateTableStyle.MappingName = CrdPaymTbl.TableName;
                    GridColumnStylesCollection myGridColumns = CreateTableStyle.GridColumnStyles;
                    DataGridTextBoxColumn textCol = new DataGridTextBoxColumn();
                    // Each column object is configured and added, and then the same variable name
                    // is reused for the next new column. Only properties set before Add belong to
                    // a given column.
                    DataGridTextBoxColumn txtLstSndQtyCol = textCol;
                    txtLstSndQtyCol.Width = 60;
                    txtLstSndQtyCol.MappingName = ResourceDecryptor.DecryptResourceString(71718);
                    txtLstSndQtyCol.HeaderText = ResourceDecryptor.DecryptResourceString(71730);
                    // Only this first column gets a display Format; the other five show their
                    // values with default formatting.
                    txtLstSndQtyCol.Format = ResourceDecryptor.DecryptResourceString(71744);
                    myGridColumns.Add(txtLstSndQtyCol);
                    txtLstSndQtyCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtChckDtCol = txtLstSndQtyCol;
                    txtChckDtCol.Width = 60;
                    txtChckDtCol.MappingName = ResourceDecryptor.DecryptResourceString(71768);
                    txtChckDtCol.HeaderText = ResourceDecryptor.DecryptResourceString(71780);
                    myGridColumns.Add(txtChckDtCol);
                    txtChckDtCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtInvNubrCol = txtChckDtCol;
                    txtInvNubrCol.Width = 75;
                    txtInvNubrCol.MappingName = ResourceDecryptor.DecryptResourceString(71800);
                    txtInvNubrCol.HeaderText = ResourceDecryptor.DecryptResourceString(71812);
                    myGridColumns.Add(txtInvNubrCol);
                    txtInvNubrCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtOffrStckQty2Col = txtInvNubrCol;
                    txtOffrStckQty2Col.Width = 65;
                    txtOffrStckQty2Col.MappingName = ResourceDecryptor.DecryptResourceString(71824);
                    txtOffrStckQty2Col.HeaderText = ResourceDecryptor.DecryptResourceString(71836);
                    myGridColumns.Add(txtOffrStckQty2Col);
                    txtOffrStckQty2Col = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtOffrStckQty1Col = txtOffrStckQty2Col;
                    txtOffrStckQty1Col.Width = 65;
                    txtOffrStckQty1Col.MappingName = ResourceDecryptor.DecryptResourceString(71850);
                    txtOffrStckQty1Col.HeaderText = ResourceDecryptor.DecryptResourceString(71862);
                    myGridColumns.Add(txtOffrStckQty1Col);
                    txtOffrStckQty1Col = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtCrdnumbrCol = txtOffrStckQty1Col;
                    txtCrdnumbrCol.Width = 110;
                    txtCrdnumbrCol.MappingName = ResourceDecryptor.DecryptResourceString(71878);
                    txtCrdnumbrCol.HeaderText = ResourceDecryptor.DecryptResourceString(71890);
                    myGridColumns.Add(txtCrdnumbrCol);
                    // Add table style to GridTableStylesCollection//
                    GridTableStylesCollection tblStlColl = grdStgCrdDtl.TableStyles;
                    // The flag was set before the style was built, so a failure part way through
                    // is not retried on later calls.
                    tblStlColl.Add(CreateTableStyle);
                }
                // Assign content to Grid//
                grdStgCrdDtl.DataSource = CrdPaymTbl;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Builds the five-column style for CrdDtlsTbl on the first call and binds the table to
        /// grdStgCrdPyment each time. Widths 75+75+75+85+85 = 395 pixels. The five mapped columns
        /// must match the five columns added to CrdDtlsTbl in Form5_Load.
        /// </summary>
        private void GetCrDtlLst()
        {
            try
            {
                if (btblStlExstCrdPyadrs == 0)
                {
                    btblStlExstCrdPyadrs = 1;
                    DataGridTableStyle CreateTableStyle = new DataGridTableStyle();
                    CreateTableStyle.MappingName = CrdDtlsTbl.TableName;
                    GridColumnStylesCollection myGridColumns = CreateTableStyle.GridColumnStyles;
                    DataGridTextBoxColumn textCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn Total = textCol;
                    Total.Width = 75;
                    Total.MappingName = ResourceDecryptor.DecryptResourceString(71910);
                    Total.HeaderText = ResourceDecryptor.DecryptResourceString(71922);
                    myGridColumns.Add(Total);
                    Total = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn PaymentCol = Total;
                    PaymentCol.Width = 75;
                    PaymentCol.MappingName = ResourceDecryptor.DecryptResourceString(71936);
                    PaymentCol.HeaderText = ResourceDecryptor.DecryptResourceString(71948);
                    myGridColumns.Add(PaymentCol);
                    PaymentCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn NoPayCol = PaymentCol;
                    NoPayCol.Width = 75;
                    NoPayCol.MappingName = ResourceDecryptor.DecryptResourceString(71960);
                    NoPayCol.HeaderText = ResourceDecryptor.DecryptResourceString(71972);
                    myGridColumns.Add(NoPayCol);
                    NoPayCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn CheckinCol = NoPayCol;
                    CheckinCol.Width = 85;
                    CheckinCol.MappingName = ResourceDecryptor.DecryptResourceString(71988);
                    CheckinCol.HeaderText = ResourceDecryptor.DecryptResourceString(72000);
                    myGridColumns.Add(CheckinCol);
                    CheckinCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn CreditCol = CheckinCol;
                    CreditCol.Width = 85;
                    CreditCol.MappingName = ResourceDecryptor.DecryptResourceString(72026);
                    CreditCol.HeaderText = ResourceDecryptor.DecryptResourceString(72038);
                    myGridColumns.Add(CreditCol);
                    // Add table style to GridTableStylesCollection//
                    GridTableStylesCollection tblStlColl = grdStgCrdPyment.TableStyles;
                    tblStlColl.Add(CreateTableStyle);
                }
                // Assign content to Grid//
                grdStgCrdPyment.DataSource = CrdDtlsTbl;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Builds the seven-column style for CrdPymntPln once and binds it to grdStgCrdPymntPln.
        /// The first two columns get display formats. Widths 75+75+35+110+75+75+120 = 565 pixels,
        /// so this grid scrolls sideways as well.
        /// </summary>
        private void GetCrOdmTrh()
        {
            try
            {
                if (btblStlExstCrdOvrlList == 0)
                {
                    btblStlExstCrdOvrlList = 1;
                    DataGridTableStyle CreateTableStyle = new DataGridTableStyle();
                    CreateTableStyle.MappingName = CrdPymntPln.TableName;
                    GridColumnStylesCollection myGridColumns = CreateTableStyle.GridColumnStyles;
                    DataGridTextBoxColumn textCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtDateCol = textCol;
                    txtDateCol.Width = 75;
                    txtDateCol.MappingName = ResourceDecryptor.DecryptResourceString(72068);
                    txtDateCol.HeaderText = ResourceDecryptor.DecryptResourceString(72080);
                    txtDateCol.Format = ResourceDecryptor.DecryptResourceString(72106);
                    myGridColumns.Add(txtDateCol);
                    txtDateCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtDueCol = txtDateCol;
                    txtDueCol.Width = 75;
                    txtDueCol.MappingName = ResourceDecryptor.DecryptResourceString(72130);
                    txtDueCol.HeaderText = ResourceDecryptor.DecryptResourceString(72142);
                    txtDueCol.Format = ResourceDecryptor.DecryptResourceString(72170);
                    myGridColumns.Add(txtDueCol);
                    txtDueCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtDaysCol = txtDueCol;
                    txtDaysCol.Width = 35;
                    txtDaysCol.MappingName = ResourceDecryptor.DecryptResourceString(72194);
                    txtDaysCol.HeaderText = ResourceDecryptor.DecryptResourceString(72206);
                    myGridColumns.Add(txtDaysCol);
                    txtDaysCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtDfCol = txtDaysCol;
                    txtDfCol.Width = 110;
                    txtDfCol.MappingName = ResourceDecryptor.DecryptResourceString(72216);
                    txtDfCol.HeaderText = ResourceDecryptor.DecryptResourceString(72228);
                    myGridColumns.Add(txtDfCol);
                    txtDfCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtBlnceCol = txtDfCol;
                    txtBlnceCol.Width = 75;
                    txtBlnceCol.MappingName = ResourceDecryptor.DecryptResourceString(72252);
                    txtBlnceCol.HeaderText = ResourceDecryptor.DecryptResourceString(72264);
                    myGridColumns.Add(txtBlnceCol);
                    txtBlnceCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtTotalCol = txtBlnceCol;
                    txtTotalCol.Width = 75;
                    txtTotalCol.MappingName = ResourceDecryptor.DecryptResourceString(72278);
                    txtTotalCol.HeaderText = ResourceDecryptor.DecryptResourceString(72290);
                    myGridColumns.Add(txtTotalCol);
                    txtTotalCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtPaymCol = txtTotalCol;
                    txtPaymCol.Width = 120;
                    txtPaymCol.MappingName = ResourceDecryptor.DecryptResourceString(72306);
                    txtPaymCol.HeaderText = ResourceDecryptor.DecryptResourceString(72318);
                    myGridColumns.Add(txtPaymCol);
                    // Add table style to GridTableStylesCollection//
                    GridTableStylesCollection tblStlColl = grdStgCrdPymntPln.TableStyles;
                    tblStlColl.Add(CreateTableStyle);
                }
                // Assign content to Grid//
                grdStgCrdPymntPln.DataSource = CrdPymntPln;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Builds the three-column style for CrdVisitRteTbl once and binds it to
        /// grdStgCrdVstRteLst. Widths are 65+120+75 = 260 pixels.
        /// </summary>
        private void GetCrPyntPln()
        {
            try
            {
                if (btblStlExstCrdVisitRteList == 0)
                {
                    btblStlExstCrdVisitRteList = 1;
                    DataGridTableStyle CreateTableStyle = new DataGridTableStyle();
                    CreateTableStyle.MappingName = CrdVisitRteTbl.TableName;
                    GridColumnStylesCollection myGridColumns = CreateTableStyle.GridColumnStyles;
                    DataGridTextBoxColumn textCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtSalesDirectorCdCol = textCol;
                    txtSalesDirectorCdCol.Width = 65;
                    txtSalesDirectorCdCol.MappingName = ResourceDecryptor.DecryptResourceString(72338);
                    txtSalesDirectorCdCol.HeaderText = ResourceDecryptor.DecryptResourceString(72350);
                    myGridColumns.Add(txtSalesDirectorCdCol);
                    txtSalesDirectorCdCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtSellerCdCol = txtSalesDirectorCdCol;
                    txtSellerCdCol.Width = 120;
                    txtSellerCdCol.MappingName = ResourceDecryptor.DecryptResourceString(72362);
                    txtSellerCdCol.HeaderText = ResourceDecryptor.DecryptResourceString(72374);
                    myGridColumns.Add(txtSellerCdCol);
                    txtSellerCdCol = new DataGridTextBoxColumn();
                    DataGridTextBoxColumn txtDescCol = txtSellerCdCol;
                    txtDescCol.Width = 75;
                    txtDescCol.MappingName = ResourceDecryptor.DecryptResourceString(72394);
                    txtDescCol.HeaderText = ResourceDecryptor.DecryptResourceString(72406);
                    myGridColumns.Add(txtDescCol);
                    // Add table style to GridTableStylesCollection//
                    GridTableStylesCollection tblStlColl = grdStgCrdVstRteLst.TableStyles;
                    tblStlColl.Add(CreateTableStyle);
                }
                grdStgCrdVstRteLst.DataSource = CrdVisitRteTbl;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Rebuilds the list grid's style on every search, unlike the other grids, so saved widths
        /// take effect each time. It reads the stored width XML for this grid, gives columns 0 to 4
        /// their mapping, header and width, and binds mydataTable.
        /// </summary>
        private void GetCrCrdLstTblGdSed(DataTable mydataTable)
        {
            string returnValue = string.Empty;
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // Create textbox style for the time unit column//
            DataGridTextBoxColumn txtCol = new DataGridTextBoxColumn();
            try
            {
                // Loads the saved column layout row for this grid's name and turns its byte field
                // into a string. If no row exists, Rows[0] throws, the catch leaves returnValue
                // empty, and every column gets its default width.
                DataRow clcardlstRow = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(72420) + LnStgCrndFlngLst.Name.Trim() + ResourceDecryptor.DecryptResourceString(72552)).Rows[0];
                returnValue = Objects.Converting.ByteArrayToStr((byte[])clcardlstRow[ResourceDecryptor.DecryptResourceString(72626)]);
                clcardlstRow = null;
            }
            catch (Exception)
            { }
            // Only columns 0 to 4 have a case below. Once a table style has column styles, the
            // grid shows only those, so any further result columns stay hidden.
            for (int columnIndex = 0; columnIndex < mydataTable.Columns.Count; columnIndex++)
            {
                int width = 0;
                if (returnValue.Length != 0)
                {
                    try
                    {
                        // The XML is deserialized again for each column. If several entries share
                        // this column index, the last one wins. A parse failure leaves width at 0,
                        // which picks the default.
                        List<ColumnInfo> list = XmlHelpers.DeserializeObject<ColumnInfo>(returnValue);
                        foreach (var item in list.Where(cust => cust.Columnr == columnIndex))
                        {
                            width = item.Width;
                        }
                    }
                    catch (Exception)
                    { }
                }
                // A saved width is used as stored. Without one, the default comes from
                // Form1._Width given the form's Width and a base value. For example, column 1 with
                // nothing saved uses the base 140, and column 0 uses 50.
                switch (columnIndex)
                {
                    case 0:
                        txtCol = new DataGridTextBoxColumn();
                        txtCol.MappingName = ResourceDecryptor.DecryptResourceString(72646);
                        txtCol.HeaderText = ResourceDecryptor.DecryptResourceString(72658);
                        if (width != 0)
                        {
                            txtCol.Width = width;
                        }
                        else
                        {
                            txtCol.Width = Form1._Width(Width, 50);
                        }
                        tableStyle.GridColumnStyles.Add(txtCol);
                        break;
                    case 1:
                        txtCol = new DataGridTextBoxColumn();
                        txtCol.MappingName = ResourceDecryptor.DecryptResourceString(72670);
                        txtCol.HeaderText = ResourceDecryptor.DecryptResourceString(72696);
                        if (width != 0)
                        {
                            txtCol.Width = width;
                        }
                        else
                        {
                            txtCol.Width = Form1._Width(Width, 140);
                        }
                        tableStyle.GridColumnStyles.Add(txtCol);
                        break;
                    case 2:
                        txtCol = new DataGridTextBoxColumn();
                        txtCol.MappingName = ResourceDecryptor.DecryptResourceString(72720);
                        txtCol.HeaderText = ResourceDecryptor.DecryptResourceString(72738);
                        if (width != 0)
                        {
                            txtCol.Width = width;
                        }
                        else
                        {
                            txtCol.Width = Form1._Width(Width, 50);
                        }
                        tableStyle.GridColumnStyles.Add(txtCol);
                        break;
                    case 3:
                        txtCol = new DataGridTextBoxColumn();
                        txtCol.MappingName = ResourceDecryptor.DecryptResourceString(72760);
                        txtCol.HeaderText = ResourceDecryptor.DecryptResourceString(72784);
                        // Columns 3 and 4 also get a display Format; columns 0 to 2 show values
                        // unformatted.
                        txtCol.Format = ResourceDecryptor.DecryptResourceString(72800);
                        if (width != 0)
                        {
                            txtCol.Width = width;
                        }
                        else
                        {
                            txtCol.Width = Form1._Width(Width, 75);
                        }
                        tableStyle.GridColumnStyles.Add(txtCol);
                        break;
                    case 4:
                        txtCol = new DataGridTextBoxColumn();
                        txtCol.MappingName = ResourceDecryptor.DecryptResourceString(72812);
                        txtCol.HeaderText = ResourceDecryptor.DecryptResourceString(72840);
                        txtCol.Format = ResourceDecryptor.DecryptResourceString(72866);
                        if (width != 0)
                        {
                            txtCol.Width = width;
                        }
                        else
                        {
                            txtCol.Width = Form1._Width(Width, 75);
                        }
                        tableStyle.GridColumnStyles.Add(txtCol);
                        break;
                }
            }
            // These two columns of the query result are made writable so code can assign to their
            // cells later.
            mydataTable.Columns[ResourceDecryptor.DecryptResourceString(72878)].ReadOnly = false;
            mydataTable.Columns[ResourceDecryptor.DecryptResourceString(72902)].ReadOnly = false;
            // Add table style to GridTableStylesCollection//
            LnStgCrndFlngLst.TableStyles.Clear();
            LnStgCrndFlngLst.TableStyles.Add(tableStyle);
            // The mapping name comes from the table being bound, so the style matches whatever
            // name clcardfind gave its table.
            tableStyle.MappingName = mydataTable.TableName;
            LnStgCrndFlngLst.DataSource = mydataTable;
        }

        /// <summary>
        /// Wired to btnStgCrdLstgCancel and, through BtnCrdLstClkttn, to a double click on the
        /// list. It puts four fields of the current row into Form1.ReturnValue, in a fixed order
        /// the caller reads by position, records the locate text and closes. On an exception it
        /// shows a message and the form stays open.
        /// </summary>
        private void PassCrFrmCrdDtlLst(object sender, EventArgs e)
        {
            try
            {
                Form1.ReturnValue.Clear();
                // CurrentCell.RowNumber is used directly as an index into the table's Rows
                // collection.
                DataRow dataRow = ((DataTable)LnStgCrndFlngLst.DataSource).Rows[LnStgCrndFlngLst.CurrentCell.RowNumber];
                Form1.ReturnValue.Add(dataRow[ResourceDecryptor.DecryptResourceString(72930)].ToString());
                Form1.ReturnValue.Add(dataRow[ResourceDecryptor.DecryptResourceString(72954)].ToString());
                Form1.ReturnValue.Add(dataRow[ResourceDecryptor.DecryptResourceString(72966)].ToString());
                Form1.ReturnValue.Add(dataRow[ResourceDecryptor.DecryptResourceString(72992)].ToString());
                // CariSort, which holds the criteria combo's text, decides which column becomes
                // Form1.CariLocate. Form5_Load and RtrnaLstCr use that value to seed the next
                // search.
                if (Form1.CariSort == ResourceDecryptor.DecryptResourceString(73010))
                {
                    Form1.CariLocate = dataRow[ResourceDecryptor.DecryptResourceString(73018)].ToString();
                }
                else
                {
                    Form1.CariLocate = dataRow[ResourceDecryptor.DecryptResourceString(73044)].ToString();
                }
                // Picking a different account from the one in vadekontrol.client clears kaydet. If
                // the cast to int fails, the catch shows the message with ReturnValue already
                // filled and the form still open.
                if (Form1.vadekontrol.client != (int)dataRow[ResourceDecryptor.DecryptResourceString(73056)])
                {
                    Form1.vadekontrol.kaydet = false;
                }
                Close();
            }
            catch (Exception)
            {
                MessageBox.Show(ResourceDecryptor.DecryptResourceString(73080));
            }
        }

        private void Form5_Load(object sender, EventArgs e)
        {
            // Load runs in a set order: read stored criteria, decide bInitialized, add columns to
            // CrdTbl, run the first search, set date and radio defaults, adjust pages for the
            // package flag, add columns to the remaining tables, fill the combos, and apply the
            // satisRotasindan lock last.
            btnSrc.Visible = true;
            btnCllEksTrsctnLst.Visible = false;
            // Cleared up front so that closing through btnTsngNxt, which does not fill it, hands
            // the caller an empty list.
            Form1.ReturnValue.Clear();
            // Set before the first search, because RtrnaLstCr picks its grouping from the combo's
            // SelectedIndex.
            cmbCrdLstgCriteria.Text = Form1.CariSort;
            // Scans every settings row. Any single row with both fields matching sets
            // bInitialized, and nothing here resets it.
            foreach (DataRow tblRow in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(73124)).Rows)
            {
                if (tblRow[ResourceDecryptor.DecryptResourceString(73282)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(73308) && tblRow[ResourceDecryptor.DecryptResourceString(73316)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(73338))
                {
                    bInitialized = true;
                }
            }
            // The search button is enabled only when typing does not search by itself.
            if (!bInitialized)
            {
                btnStgCrdLstgDgr.Enabled = true;
            }
            else
            {
                btnStgCrdLstgDgr.Enabled = false;
            }

            #region
            try
            {
                // Seven typed columns for CrdTbl. The types come from Type.GetType on resource
                // strings; a null type or a duplicate name throws, and the catch then skips the
                // remaining columns of this block.
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73350))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73374))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73402))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73414))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73444))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73470))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73500))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73520))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73548))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73566))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73596))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73620))
                });
                CrdTbl.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(73650))
                {
                    DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73678))
                });
            }
            catch (Exception)
            { }
            #endregion
            // Seeds the filter box with the last picked account's locate text, or leaves it empty.
            if (Form1.CariLocate.Length != 0)
            {
                txtCrdLstgCriteria.Text = Form1.CariLocate;
            }
            else
            {
                txtCrdLstgCriteria.Text = "";
            }
            // bFlag true lets RtrnaLstCr shorten the seeded text to its first three characters
            // before querying. With an empty seed, no query runs.
            RtrnaLstCr(txtCrdLstgCriteria.Text, true);
            ///////Detay Secenek Liste Secimleri Initial Values/////
            #region
            dtTmPckrCrdDtlStrt.Value = Form1.globalVal.financialperiodBegDate;
            // The range defaults to the period start through now; the start value is set on the
            // line above.
            dtTmPckrCrdDtl.Value = DateTime.Now;
            #endregion
            ////Grid Dalindaki Bilanco Icin Radio Buttonlara Atama////
            #region
            rdStgRporistP.Checked = true;
            // rdStgRporistP checked means the balance query uses search type 1, and rdPlnDtl
            // checked picks the detail conditions in the payment plan. Each pair's handlers then
            // keep one side checked.
            rdOvrl.Checked = false;
            rdPlnDtl.Checked = true;
            rdPlnOvrl.Checked = false;
            #endregion
            #region
            // With a document open, the button that opens the selected transaction is disabled.
            // Otherwise the send hold is set, and DisposeCrd releases it under the same condition.
            if (Form1.belgeacik == true)
                btnStgCrdDtlSrch.Enabled = false;
            else
                Form1.GonderCekBeklemeyeAl = true;
            #endregion

            /////// Paket 1 Isletme ile Kullanilmiyorsa Gereksiz TabControl Pagelaeri Gosterme/////
            #region
            if (!Form1.Paket1Aktif)
            {
                // Without the package flag, the four report pages lose their captions and are
                // hidden. Tab indices 2 to 5 still refer to these pages.
                tabStgCrdDtlLst.Text = "";
                tabStgCrdDtlLst.Hide();
                tabStgCrdPymntLstgPg.Text = "";
                tabStgCrdPymntLstgPg.Hide();
                tabStgCrdPymntPlnPg.Text = "";
                tabStgCrdPymntPlnPg.Hide();
                tabStgCrdVstRtLst.Text = "";
                tabStgCrdVstRtLst.Hide();
            }
            #endregion

            #region
            // The button is hidden here as well as in InitializeComponent.
            btnTsngPrvs.Visible = false;
            #endregion
            #region
            {
                // Five columns, matching the five values each month row gets in
                // CrdDtlsTbl.Rows.Add. A count mismatch makes Rows.Add throw.
                DataColumn DtblClmn, DtblClmn2, DtblClmn3, DtblClmn4, DtblClmn5;
                try
                {
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(73708));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73720));
                    CrdDtlsTbl.Columns.Add(DtblClmn);
                    DtblClmn2 = new DataColumn(ResourceDecryptor.DecryptResourceString(73750));
                    DtblClmn2.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73762));
                    CrdDtlsTbl.Columns.Add(DtblClmn2);
                    DtblClmn3 = new DataColumn(ResourceDecryptor.DecryptResourceString(73792));
                    DtblClmn3.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73804));
                    CrdDtlsTbl.Columns.Add(DtblClmn3);
                    DtblClmn4 = new DataColumn(ResourceDecryptor.DecryptResourceString(73834));
                    DtblClmn4.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73846));
                    CrdDtlsTbl.Columns.Add(DtblClmn4);
                    DtblClmn5 = new DataColumn(ResourceDecryptor.DecryptResourceString(73876));
                    DtblClmn5.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73888));
                    CrdDtlsTbl.Columns.Add(DtblClmn5);
                }
                catch (Exception)
                { }

            }
            #endregion
            #region
            {
                // Seven columns, matching the seven values each payment plan row adds.
                DataColumn DtblClmn;
                try
                {
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(73918));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73930));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(73964));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(73976));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74010));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74022));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74050));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74062));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74092));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74104));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74134));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74146));
                    CrdPymntPln.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74176));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74188));
                    CrdPymntPln.Columns.Add(DtblClmn);
                }
                catch (Exception)
                { }
            }
            #endregion
            #region
            // 571 entries, "0" to "570". Index 10 selects "10", which the last query of
            // CrctGdLdeKsSrm parses as its count.
            for (int typIndex = 0; typIndex < 571; typIndex++)
            {
                comTsngTyp.Items.Add(typIndex.ToString());
            }
            comTsngTyp.SelectedIndex = 10;
            // Both combos got two items in InitializeComponent, so index 0 is valid here.
            comTsngMnth.SelectedIndex = 0;
            comTsngYyr.SelectedIndex = 0;
            #endregion
            #region
            {
                DataColumn DtblClmn;
                try
                {
                    // Three columns, matching the three values each row of the third list
                    // supplies.
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74218));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74230));
                    CrdVisitRteTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74260));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74272));
                    CrdVisitRteTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74302));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74314));
                    CrdVisitRteTbl.Columns.Add(DtblClmn);
                }
                catch (Exception)
                { }
            }
            #endregion
            #region
            {
                DataColumn DtblClmn;
                try
                {
                    // Eight columns. Transaction rows supply all eight values; the opening balance
                    // row supplies six, and its last two columns get their defaults.
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74344));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74356));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74390));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74402));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74432));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74444));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74474));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74486));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74516));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74528));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74558));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74570));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74600));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74616));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                    DtblClmn = new DataColumn(ResourceDecryptor.DecryptResourceString(74644));
                    DtblClmn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(74668));
                    CrdPaymTbl.Columns.Add(DtblClmn);
                }
                catch (Exception)
                { }
            }
            #endregion
            #region
            // Runs last so it overrides the enabling of btnStgCrdLstgDgr earlier in Load.
            if (satisRotasindan)
            {
                txtCrdLstgCriteria.Enabled = false;
                btnTsngcncvzftr.Enabled = false;
                btnStgCrdLstgDgr.Enabled = false;
                btnStgCrdLstgCancel.Enabled = false;
            }
            #endregion
        }
        /// <summary>
        /// Runs a filtered account search and rebinds the list grid with the result. An empty
        /// fltrTxt does nothing, and the grid keeps its previous rows. bFlag is true only for the
        /// first search from Form5_Load, where the stored locate text may be shortened.
        /// </summary>
        private void RtrnaLstCr(string fltrTxt, bool bFlag)
        {
            Cursor.Current = Cursors.WaitCursor;
            string strGrp = string.Empty;
            // Combo index 0 selects one grouping value and any other index the second. The value
            // is both concatenated into the command text and passed to clcardfind.
            if (cmbCrdLstgCriteria.SelectedIndex == 0)
            {
                strGrp = ResourceDecryptor.DecryptResourceString(74696);
            }
            else
            {
                strGrp = ResourceDecryptor.DecryptResourceString(74708);
            }
            if (fltrTxt.Length != 0)
            {
                if (bFlag)
                {
                    // Only seeds longer than three characters are changed. For example, a stored
                    // "ABC123" becomes "ABC" for a normal open, stays "ABC123" when
                    // satisRotasindan is set, and a stored "AB" is used as is.
                    if (Form1.CariLocate.Length > 3)
                    {
                        if (satisRotasindan)
                        {
                            fltrTxt = Form1.CariLocate;
                        }
                        else
                        {
                            fltrTxt = Form1.CariLocate.Substring(0, 3);
                        }
                        txtCrdLstgCriteria.Text = fltrTxt;
                    }
                }
                // One fixed text stands for no filter and is replaced by an empty string. The
                // parameter then holds only the suffix added below.
                if (fltrTxt == ResourceDecryptor.DecryptResourceString(74734))
                {
                    fltrTxt = "";
                }
                CrdTbl.Rows.Clear();
                // The filter text is sent as a SqlCeParameter value with a suffix appended, not
                // pasted into the command text. The returned table goes straight to
                // GetCrCrdLstTblGdSed for styling and binding.
                GetCrCrdLstTblGdSed(Form1.Database.clcardfind(Form1.satCarBaglanti, Form1.userInfo.Id, Form1.CyphCodeSelect(26), "", strGrp, ResourceDecryptor.DecryptResourceString(74740) + strGrp + ResourceDecryptor.DecryptResourceString(74760), new SqlCeParameter[]
                {
                    new SqlCeParameter(ResourceDecryptor.DecryptResourceString(74784), fltrTxt + ResourceDecryptor.DecryptResourceString(74794))
                }));
            }
            // This cursor reset is reached only if the search returns normally.
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region "Dissipose"
        /// <summary>
        /// Runs on Closed. Releases the send hold only when no document is open, mirroring the
        /// condition under which Form5_Load set it.
        /// </summary>
        private void DisposeCrd(object sender, EventArgs e)
        {
            // Nulling the tables and grids drops this form's references, so any handler that runs
            // after Closed would throw on them. The input panel is switched off so it does not
            // stay open over the next screen.
            pctrStgCr.Dispose();
            Form1.ınputPanel1.Enabled = false;
            CrdTbl = null;
            CrdDtlsTbl = null;
            CrdPymntPln = null;
            CrdVisitRteTbl = null;
            CrdPaymTbl = null;
            LnStgCrndFlngLst = null;
            grdStgCrdDtl = null;
            grdStgCrdPyment = null;
            grdStgCrdPymntPln = null;
            grdStgCrdVstRteLst = null;
            if (Form1.belgeacik == false)
            {
                Form1.GonderCekBeklemeyeAl = false;
            }
        }

        /// <summary>
        /// Wired to the list's single Click. Each click puts one column of the current row into the
        /// form caption and stores another in Form1.callClcardRef. An empty or unbound list throws
        /// into the empty catch.
        /// </summary>
        private void CrdDblClk(object sender, EventArgs e)
        {
            try
            {
                DataRow dataRow = ((DataTable)LnStgCrndFlngLst.DataSource).Rows[LnStgCrndFlngLst.CurrentCell.RowNumber];
                Text = dataRow[ResourceDecryptor.DecryptResourceString(74800)].ToString();
                Form1.callClcardRef = (int)dataRow[ResourceDecryptor.DecryptResourceString(74826)];
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Wired to btnTsngNxt. It closes without touching Form1.ReturnValue, which Form5_Load
        /// cleared, so the caller sees no selection.
        /// </summary>
        private void CrdClk(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the input panel when the filter box gets focus. CrdDwn toggles it, and DisposeCrd
        /// turns it off.
        /// </summary>
        private void CrdSpaceUp(object sender, EventArgs e)
        {
            if (!Form1.ınputPanel1.Enabled)
                Form1.ınputPanel1.Enabled = true;
        }
        #endregion
        #region "Radio Buton Gonderici Statu"
        /// <summary>
        /// Each of the four handlers unchecks its partner when its own button becomes checked,
        /// keeping one of each pair checked once Form5_Load has set them.
        /// </summary>
        private void CrRdRp(object sender, EventArgs e)
        {
            if (rdStgRporistP.Checked)
            {
                rdOvrl.Checked = false;
            }
        }

        private void CrRdrdOvrl(object sender, EventArgs e)
        {
            if (rdOvrl.Checked)
            {
                rdStgRporistP.Checked = false;
            }
        }

        private void CrRdPlnDtl(object sender, EventArgs e)
        {
            if (rdPlnDtl.Checked)
            {
                rdPlnOvrl.Checked = false;
            }
        }

        private void CrRdPlnOvrl(object sender, EventArgs e)
        {
            if (rdPlnOvrl.Checked)
            {
                rdPlnDtl.Checked = false;
            }
        }
        #endregion
        #region "Buttonlar Click"
        /// <summary>
        /// Tum Firma Bakiyelerini Toplu Halde Getiren Liste
        /// </summary>
        private void BtnCrFrmBlncTrnsctnLstClk(object sender, EventArgs e)
        {
            // Fills balance cells for every listed account in one pass. It joins one key column of
            // all rows into a query. Online it pulls the result into a local table and reads it
            // back; offline it runs the query locally. Each result row's difference is then
            // written into the matching list row.
            Cursor.Current = Cursors.WaitCursor;
            bool CheckOffLine = false;
            string sPureData = string.Empty;
            string RemoteRDAQuery = string.Empty;
            // Needs a current row. With none, CheckOffLine stays false and nothing runs.
            if (LnStgCrndFlngLst.CurrentRowIndex != -1)
            {
                CheckOffLine = true;
                int rowCnt = ((DataTable)LnStgCrndFlngLst.DataSource).Rows.Count;
                string joinedField = string.Empty;
                int ii;
                DataTable dttbTotal = (DataTable)LnStgCrndFlngLst.DataSource;
                if (rowCnt != 0)
                {
                    // Joins the key values with a separator between them. For rows A, B and C the
                    // text is A, separator, B, separator, C; a single row gives just A.
                    for (ii = 0; ii < rowCnt; ii++)
                    {
                        if (ii == 0)
                        {
                            joinedField += dttbTotal.Rows[ii][ResourceDecryptor.DecryptResourceString(74850)].ToString();
                        }
                        else
                        {
                            joinedField += ResourceDecryptor.DecryptResourceString(74874) + dttbTotal.Rows[ii][ResourceDecryptor.DecryptResourceString(74880)].ToString();
                        }
                    }
                    // A WareBranch of -1 adds one fixed fragment. Any other value adds a fragment
                    // with the branch number inside it.
                    RemoteRDAQuery = ResourceDecryptor.DecryptResourceString(74904) + joinedField + ResourceDecryptor.DecryptResourceString(75220) + (Form1.WareBranch == -1 ? ResourceDecryptor.DecryptResourceString(75276) : string.Concat(ResourceDecryptor.DecryptResourceString(75228), Form1.WareBranch, ResourceDecryptor.DecryptResourceString(75270))) + ResourceDecryptor.DecryptResourceString(75282);
                }
            }
            if (CheckOffLine)
            {
                if (Form1.globalVal.OffOrOnline)
                {
                    // The query's {0} placeholder is filled with the firm database name and the
                    // firm and period numbers before it is sent.
                    RemoteRDAQuery = string.Format(RemoteRDAQuery, Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(75366) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(75386) + Form1.Database.Firmdnmnr + ResourceDecryptor.DecryptResourceString(75392));
                    // False from the remote pull skips the fill loop below. Either way, sPureData
                    // becomes the local query that reads the pulled rows.
                    CheckOffLine = Form1.RemoteRdaQueryCheck(RemoteRDAQuery, ResourceDecryptor.DecryptResourceString(75412));
                    sPureData = ResourceDecryptor.DecryptResourceString(75440);
                }
                else
                {
                    // Offline, the pass runs only when Form1.OfforOnSum is set. The placeholder is
                    // filled with a local value and the same text is queried directly.
                    CheckOffLine = Form1.OfforOnSum;
                    RemoteRDAQuery = string.Format(RemoteRDAQuery, ResourceDecryptor.DecryptResourceString(75524));
                    sPureData = RemoteRDAQuery;
                    // OffOrOnline is already false in this branch, so the message appears exactly
                    // when OfforOnSum is false.
                    if (!Form1.globalVal.OffOrOnline && !Form1.OfforOnSum)
                    {
                        MessageBox.Show(Form1.Database.MessageShow(22, Form1.Language_id), ResourceDecryptor.DecryptResourceString(75542), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            if (CheckOffLine)
            {
                try
                {
                    foreach (DataRow dttbRow in Form1.Database.GetDataTable(sPureData).Rows)
                    {
                        double whouseRepDebit, whouseRepCrdit;
                        short crdDbtTyp;
                        DataRow[] findRow;
                        // Both sums are cast straight to double, so the result columns must be of
                        // type double or the cast throws into the catch.
                        whouseRepDebit = (double)dttbRow[ResourceDecryptor.DecryptResourceString(75558)];
                        whouseRepCrdit = (double)dttbRow[ResourceDecryptor.DecryptResourceString(75572)];
                        crdDbtTyp = Convert.ToInt16(dttbRow[ResourceDecryptor.DecryptResourceString(75588)].ToString());
                        // Finds the list row for this result by a filter on the result's key. If
                        // nothing matches, findRow[0] throws and the catch ends the loop, leaving
                        // the remaining accounts unchanged.
                        findRow = ((DataTable)LnStgCrndFlngLst.DataSource).Select(ResourceDecryptor.DecryptResourceString(75604) + dttbRow[ResourceDecryptor.DecryptResourceString(75630)].ToString());
                        // Equal sums clear the cell chosen by the type code, 1 or 2. Otherwise the
                        // positive difference is formatted with its own suffix. For example, debit
                        // 1200 and credit 800 with type 1 writes 400 plus the debit-side suffix
                        // into the first type's cell. Other type codes write nothing.
                        if (whouseRepDebit == whouseRepCrdit)
                        {
                            if (crdDbtTyp == 1)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75648)] = "";
                            }
                            if (crdDbtTyp == 2)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75672)] = "";
                            }
                        }
                        if (whouseRepDebit > whouseRepCrdit)
                        {
                            if (crdDbtTyp == 1)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75700)] = string.Format(ResourceDecryptor.DecryptResourceString(75724), (whouseRepDebit - whouseRepCrdit)) + ResourceDecryptor.DecryptResourceString(75738);
                            }
                            if (crdDbtTyp == 2)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75750)] = string.Format(ResourceDecryptor.DecryptResourceString(75778), (whouseRepDebit - whouseRepCrdit)) + ResourceDecryptor.DecryptResourceString(75792);
                            }
                        }
                        if (whouseRepCrdit > whouseRepDebit)
                        {
                            if (crdDbtTyp == 1)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75804)] = string.Format(ResourceDecryptor.DecryptResourceString(75828), (whouseRepCrdit - whouseRepDebit)) + ResourceDecryptor.DecryptResourceString(75842);
                            }
                            if (crdDbtTyp == 2)
                            {
                                findRow[0][ResourceDecryptor.DecryptResourceString(75854)] = string.Format(ResourceDecryptor.DecryptResourceString(75882), (whouseRepCrdit - whouseRepDebit)) + ResourceDecryptor.DecryptResourceString(75896);
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }
            // Restores the cursor on every path, since the fill loop's exceptions are caught
            // above.
            Cursor.Current = Cursors.Default;
        }

        private void BtnStgRdDtl(object sender, EventArgs e)
        {
            // Each of these four button handlers passes CrctGdLdeKsSrm a fixed title that picks
            // which query is built and which fill block runs.
            CrctGdLdeKsSrm(ResourceDecryptor.DecryptResourceString(75908));
        }

        private void BtnStgRdPymnt(object sender, EventArgs e)
        {
            CrctGdLdeKsSrm(ResourceDecryptor.DecryptResourceString(75932));
        }

        private void BrnAccntInfoLst(object sender, EventArgs e)
        {
            // Cleared first so a plan with no rows does not keep the previous summary.
            lblTsngZrY.Text = string.Empty;
            CrctGdLdeKsSrm(ResourceDecryptor.DecryptResourceString(75956));
        }

        private void BtnCrdLstTrsctvw(object sender, EventArgs e)
        {
            CrctGdLdeKsSrm(ResourceDecryptor.DecryptResourceString(75994));
        }

        /// <summary>
        /// Builds one remote query from a fixed title, the firm settings and the selected account,
        /// and pulls it into localTable with Form1.RemoteRdaQueryCheck. It then fills the matching
        /// in-memory table and calls that grid's styling method. It works only online and with a
        /// current list row; otherwise it shows message 22 or 21. A failed pull sets
        /// thereisNoInternet, and none of the fill blocks run.
        /// </summary>
        private void CrctGdLdeKsSrm(string CrdLgTtle)
        {
            // Check Online Status//
            if (Form1.globalVal.OffOrOnline)
            {
                if (LnStgCrndFlngLst.CurrentRowIndex != -1)
                {
                    // Current Row Info//
                    DataRowCollection dataRowColl = ((DataTable)LnStgCrndFlngLst.DataSource).Rows;
                    DataRow currentRow;
                    string sqlQuery;
                    bool thereisNoInternet;
                    string localTable;
                    // The current row's key column goes into every query, so the result always
                    // belongs to the selected account.
                    currentRow = dataRowColl[LnStgCrndFlngLst.CurrentCell.RowNumber];
                    Cursor.Current = Cursors.WaitCursor;
                    sqlQuery = string.Empty;
                    thereisNoInternet = false;
                    localTable = string.Empty;
                    string[] tmap;
                    // This title builds a query with the firm and period numbers but sets no
                    // localTable, so its pull is checked against an empty table name.
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(76020))
                    {
                        tmap = new string[6];
                        tmap[0] = ResourceDecryptor.DecryptResourceString(76032);
                        tmap[1] = Form1.Database.Firmnr;
                        tmap[2] = ResourceDecryptor.DecryptResourceString(76108);
                        tmap[3] = Form1.Database.Firmdnmnr;
                        tmap[4] = ResourceDecryptor.DecryptResourceString(76114);
                        tmap[5] = currentRow[ResourceDecryptor.DecryptResourceString(76196)].ToString();
                        sqlQuery = string.Concat(tmap);
                    }
                    // The end date picker's value is formatted into this query, limiting its rows
                    // to that date.
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(76220))
                    {
                        tmap = new string[11];
                        tmap[0] = ResourceDecryptor.DecryptResourceString(76244);
                        tmap[1] = Form1.Database.getFirmDb();
                        tmap[2] = ResourceDecryptor.DecryptResourceString(76822);
                        tmap[3] = Form1.Database.Firmnr;
                        tmap[4] = ResourceDecryptor.DecryptResourceString(76842);
                        tmap[5] = Form1.Database.Firmdnmnr;
                        tmap[6] = ResourceDecryptor.DecryptResourceString(76848);
                        tmap[7] = currentRow[ResourceDecryptor.DecryptResourceString(77088)].ToString();
                        tmap[8] = ResourceDecryptor.DecryptResourceString(77112);
                        tmap[9] = dtTmPckrCrdDtl.Value.ToString(ResourceDecryptor.DecryptResourceString(77202));
                        tmap[10] = ResourceDecryptor.DecryptResourceString(77226);
                        sqlQuery = string.Concat(tmap);
                        localTable = ResourceDecryptor.DecryptResourceString(77306);
                    }
                    // Get Report Data
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(77334))
                    {
                        // The search type is 1 by default and 2 when rdOvrl is checked, and it is
                        // sent with the current year.
                        byte typeOfSrch = 1;
                        if (rdOvrl.Checked)
                        {
                            typeOfSrch = 2;
                        }
                        tmap = new string[13];
                        tmap[0] = ResourceDecryptor.DecryptResourceString(77358);
                        tmap[1] = Form1.Database.getFirmDb();
                        tmap[2] = ResourceDecryptor.DecryptResourceString(77430);
                        tmap[3] = Form1.Database.Firmnr;
                        tmap[4] = ResourceDecryptor.DecryptResourceString(77450);
                        tmap[5] = Form1.Database.Firmdnmnr;
                        tmap[6] = ResourceDecryptor.DecryptResourceString(77456);
                        tmap[7] = currentRow[ResourceDecryptor.DecryptResourceString(77572)].ToString();
                        tmap[8] = ResourceDecryptor.DecryptResourceString(77596);
                        tmap[9] = typeOfSrch.ToString();
                        tmap[10] = ResourceDecryptor.DecryptResourceString(77628);
                        tmap[11] = DateTime.Now.Year.ToString();
                        tmap[12] = ResourceDecryptor.DecryptResourceString(77658);
                        sqlQuery = string.Concat(tmap);
                        localTable = ResourceDecryptor.DecryptResourceString(77696);
                    }
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(77726))
                    {
                        sqlQuery = ResourceDecryptor.DecryptResourceString(77764) + Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(78008) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(78028) + Form1.Database.Firmdnmnr + ResourceDecryptor.DecryptResourceString(78034) + currentRow[ResourceDecryptor.DecryptResourceString(78088)].ToString() + ResourceDecryptor.DecryptResourceString(78112);
                        localTable = ResourceDecryptor.DecryptResourceString(78234);
                    }
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(78264))
                    {
                        // The value kind depends on the year combo, with index 0 picking the
                        // second value.
                        string valueKind = ResourceDecryptor.DecryptResourceString(78290);
                        if (comTsngYyr.SelectedIndex == 0)
                        {
                            valueKind = ResourceDecryptor.DecryptResourceString(78306);
                        }
                        int typeCount;
                        // An unparsable combo text leaves typeCount at 0, which still goes into
                        // the query.
                        int.TryParse(comTsngTyp.Text, out typeCount);
                        sqlQuery = ResourceDecryptor.DecryptResourceString(78328) + typeCount.ToString() + ResourceDecryptor.DecryptResourceString(78354) + valueKind + ResourceDecryptor.DecryptResourceString(78430) + Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(78472) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(78492) + Form1.Database.Firmdnmnr + ResourceDecryptor.DecryptResourceString(78498) + Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(78564) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(78584) + currentRow[ResourceDecryptor.DecryptResourceString(78888)].ToString() + ResourceDecryptor.DecryptResourceString(78912);
                        // Month combo index 0 appends one more clause to the query.
                        if (comTsngMnth.SelectedIndex == 0)
                        {
                            sqlQuery += ResourceDecryptor.DecryptResourceString(79020);
                        }
                        localTable = ResourceDecryptor.DecryptResourceString(79032);
                    }
                    if (!Form1.RemoteRdaQueryCheck(sqlQuery, localTable))
                    {
                        thereisNoInternet = true;
                    }
                    #region GFBL
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(79070) && !thereisNoInternet)
                    {
                        // Transaction fill: it computes the opening balance up to the start date
                        // and adds it as a first row when non-zero. It then adds each ranged
                        // transaction with its own amount and a running balance text, and binds
                        // the table through GetCrDtlGrdLst.
                        CrdPaymTbl.Rows.Clear();
                        double whouseDebitCrnt = 0;
                        double whouseCreditCrnt = 0;
                        string wareHouseDifferenceCrnt = string.Empty;
                        // Starts true and is cleared when the opening sums are equal or the
                        // opening query fails, so no opening row is added in those cases.
                        bool hasDiffDbtWhouseCrnt = true;
                        string debtQueryCrnt = ResourceDecryptor.DecryptResourceString(79094);
                        debtQueryCrnt += ResourceDecryptor.DecryptResourceString(79206);
                        try
                        {
                            // Rows[0] throws when the opening query returns nothing, and the catch
                            // below drops the opening row.
                            DataRow firstDebtRowCrnt = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(79320) + debtQueryCrnt + ResourceDecryptor.DecryptResourceString(79338) + dtTmPckrCrdDtlStrt.Value.ToString(ResourceDecryptor.DecryptResourceString(79476)) + ResourceDecryptor.DecryptResourceString(79500)).Rows[0];
                            try
                            {
                                // A null or non-double sum fails the cast and counts as 0. Both
                                // sides are read separately for that reason.
                                whouseDebitCrnt = (double)firstDebtRowCrnt[ResourceDecryptor.DecryptResourceString(79520)];
                            }
                            catch (Exception)
                            {
                                whouseDebitCrnt = 0;
                            }
                            try
                            {
                                whouseCreditCrnt = (double)firstDebtRowCrnt[ResourceDecryptor.DecryptResourceString(79538)];
                            }
                            catch (Exception)
                            {
                                whouseCreditCrnt = 0;
                            }
                            // Get Difference at the Start Dates..//
                            if (whouseDebitCrnt > whouseCreditCrnt)
                            {
                                wareHouseDifferenceCrnt = string.Format(ResourceDecryptor.DecryptResourceString(79560), (whouseDebitCrnt - whouseCreditCrnt)) + ResourceDecryptor.DecryptResourceString(79574);
                            }
                            if (whouseCreditCrnt > whouseDebitCrnt)
                            {
                                wareHouseDifferenceCrnt = string.Format(ResourceDecryptor.DecryptResourceString(79584), (whouseCreditCrnt - whouseDebitCrnt)) + ResourceDecryptor.DecryptResourceString(79598);
                            }
                            // Equal opening sums mean there is no opening row. The running sums
                            // still start from these values.
                            if (whouseCreditCrnt == whouseDebitCrnt)
                            {
                                hasDiffDbtWhouseCrnt = false;
                            }
                        }
                        catch (Exception)
                        {
                            hasDiffDbtWhouseCrnt = false;
                        }
                        // Add Difference data....
                        if (hasDiffDbtWhouseCrnt)
                        {
                            // The opening row carries the start date, a fixed label and the
                            // difference text in the fifth column.
                            CrdPaymTbl.Rows.Add(new object[]
                                {
                                    dtTmPckrCrdDtlStrt.Value.Date, "", ResourceDecryptor.DecryptResourceString(79608),
                                    "", wareHouseDifferenceCrnt, ""
                                });
                        }
                        // Reads the pulled rows between the two picker dates in the order the
                        // query returns them. The running balance depends on that order.
                        DataTable debtKrd = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(79640) + localTable + ResourceDecryptor.DecryptResourceString(79672) + dtTmPckrCrdDtlStrt.Value.ToString(ResourceDecryptor.DecryptResourceString(79778)) + ResourceDecryptor.DecryptResourceString(79802) + dtTmPckrCrdDtl.Value.ToString(ResourceDecryptor.DecryptResourceString(79888)) + ResourceDecryptor.DecryptResourceString(79912));
                        foreach (DataRow remoteDataRow in debtKrd.Rows)
                        {
                            string wareHouseDifference = string.Empty;
                            // Reset for each row, so a row after which debit equals credit shows
                            // an empty running cell.
                            wareHouseDifferenceCrnt = string.Empty;
                            // Type 0 with a non-zero amount is debit and type 1 is credit. Rows of
                            // either type with a zero amount, and rows of other types, leave the
                            // sums and the amount cell unchanged. For example, opening debit 500
                            // and credit 200, then a type 1 row of 300, makes both 500 and empties
                            // the running cell.
                            if ((short)remoteDataRow[ResourceDecryptor.DecryptResourceString(79964)] == 0 && (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(79976)] != 0)
                            {
                                wareHouseDifference = string.Format(ResourceDecryptor.DecryptResourceString(79992), (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(80006)]) + ResourceDecryptor.DecryptResourceString(80022);
                                // Get Sum of Debit - Credit..//
                                whouseDebitCrnt += (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(80032)];
                            }
                            if ((short)remoteDataRow[ResourceDecryptor.DecryptResourceString(80048)] == 1 && (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(80060)] != 0)
                            {
                                wareHouseDifference = string.Format(ResourceDecryptor.DecryptResourceString(80076), (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(80090)]) + ResourceDecryptor.DecryptResourceString(80106);
                                // Get Sum of Debit - Credit//
                                whouseCreditCrnt += (double)remoteDataRow[ResourceDecryptor.DecryptResourceString(80116)];
                            }
                            // The running text shows whichever side is larger, with that side's
                            // suffix.
                            if (whouseDebitCrnt > whouseCreditCrnt)
                            {
                                wareHouseDifferenceCrnt = string.Format(ResourceDecryptor.DecryptResourceString(80132), (whouseDebitCrnt - whouseCreditCrnt)) + ResourceDecryptor.DecryptResourceString(80146);
                            }
                            if (whouseCreditCrnt > whouseDebitCrnt)
                            {
                                wareHouseDifferenceCrnt = string.Format(ResourceDecryptor.DecryptResourceString(80156), (whouseCreditCrnt - whouseDebitCrnt)) + ResourceDecryptor.DecryptResourceString(80170);
                            }
                            // The eight values must follow CrdPaymTbl's column order, with the
                            // amount text fourth and the running balance fifth. Each cast throws
                            // if a pulled column has another type, and that exception is not
                            // caught inside this method.
                            CrdPaymTbl.Rows.Add(new object[]
                            {
                                    (DateTime)remoteDataRow[ResourceDecryptor.DecryptResourceString(80180)],
                                    (string)remoteDataRow[ResourceDecryptor.DecryptResourceString(80194)],
                                    (string)remoteDataRow[ResourceDecryptor.DecryptResourceString(80210)],
                                    wareHouseDifference,
                                    wareHouseDifferenceCrnt,
                                    (string)remoteDataRow[ResourceDecryptor.DecryptResourceString(80228)],
                                    (short)remoteDataRow[ResourceDecryptor.DecryptResourceString(80246)],
                                    (int)remoteDataRow[ResourceDecryptor.DecryptResourceString(80262)]
                            });
                        }
                        debtKrd = null;
                        // Binding happens after all rows are added, so the grid is styled once and
                        // shows the complete list.
                        GetCrDtlGrdLst();
                    }
                    #endregion
                    #region GCFBL
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(80286) && !thereisNoInternet)
                    {
                        try
                        {
                            // Monthly fill: fourteen rows start at zero, pulled month values
                            // overwrite the two amount cells, a pass over rows 0 to 12 writes the
                            // running difference, and row 13 gets the totals.
                            CrdDtlsTbl.Rows.Clear();
                            string[] monthNames = new string[]
                            {
                                ResourceDecryptor.DecryptResourceString(80310), ResourceDecryptor.DecryptResourceString(80326),
                                ResourceDecryptor.DecryptResourceString(80338), ResourceDecryptor.DecryptResourceString(80352),
                                ResourceDecryptor.DecryptResourceString(80364), ResourceDecryptor.DecryptResourceString(80378),
                                ResourceDecryptor.DecryptResourceString(80392), ResourceDecryptor.DecryptResourceString(80410),
                                ResourceDecryptor.DecryptResourceString(80426), ResourceDecryptor.DecryptResourceString(80444),
                                ResourceDecryptor.DecryptResourceString(80458), ResourceDecryptor.DecryptResourceString(80470),
                                ResourceDecryptor.DecryptResourceString(80484), ResourceDecryptor.DecryptResourceString(80500)
                            };
                            // Fourteen rows, one per name. Rows 0 to 12 take month values and row
                            // 13 takes the totals.
                            for (int monthIndex = 0; monthIndex < 14; monthIndex++)
                            {
                                CrdDtlsTbl.Rows.Add(new object[] { monthNames[monthIndex].ToString(), 0, 0, 0, 0 });
                            }
                            foreach (DataRow monthRow in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(80516) + localTable + ResourceDecryptor.DecryptResourceString(80548)).Rows)
                            {
                                // The month number is used directly as a row index, so pulled
                                // values must lie between 0 and 13. A larger value throws into the
                                // catch and shows its message.
                                byte month = (byte)(short)monthRow[ResourceDecryptor.DecryptResourceString(80580)];
                                CrdDtlsTbl.Rows[month][1] = string.Format(ResourceDecryptor.DecryptResourceString(80596), (double)monthRow[ResourceDecryptor.DecryptResourceString(80610)]);
                                CrdDtlsTbl.Rows[month][2] = string.Format(ResourceDecryptor.DecryptResourceString(80624), (double)monthRow[ResourceDecryptor.DecryptResourceString(80638)]);
                            }
                            double operTotal = 0;
                            double paymntTotal = 0;
                            // Running totals cover rows 0 to 12. For example, amounts 100 and 40
                            // in row 0 give a difference of 60 in column 3. Adding 80 to the
                            // second amount in row 1 makes the totals 100 and 120, which puts 20
                            // in column 4.
                            for (int monthIndex = 0; monthIndex < 13; monthIndex++)
                            {
                                if (Convert.ToDouble(CrdDtlsTbl.Rows[monthIndex][1]) != 0)
                                {
                                    operTotal += Convert.ToDouble(CrdDtlsTbl.Rows[monthIndex][1]);
                                }
                                if (Convert.ToDouble(CrdDtlsTbl.Rows[monthIndex][2]) != 0)
                                {
                                    paymntTotal += Convert.ToDouble(CrdDtlsTbl.Rows[monthIndex][2]);
                                }
                                // Equal totals write nothing, so both difference cells of that row
                                // keep their initial 0.
                                if (operTotal > paymntTotal)
                                {
                                    CrdDtlsTbl.Rows[monthIndex][3] = operTotal - paymntTotal;
                                }
                                if (paymntTotal > operTotal)
                                {
                                    CrdDtlsTbl.Rows[monthIndex][4] = paymntTotal - operTotal;
                                }
                            }
                            // The totals row repeats row 12's differences, which are the running
                            // balance after the last month.
                            CrdDtlsTbl.Rows[13][1] = operTotal;
                            CrdDtlsTbl.Rows[13][2] = paymntTotal;
                            CrdDtlsTbl.Rows[13][3] = CrdDtlsTbl.Rows[12][3];
                            CrdDtlsTbl.Rows[13][4] = CrdDtlsTbl.Rows[12][4];
                            GetCrDtlLst();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(ResourceDecryptor.DecryptResourceString(80654));
                        }
                    }
                    #endregion
                    #region GPP
                    // Payment plan fill: it reads the balance to be spent, walks the installments,
                    // hides those the balance covers, adds the rest with days to due and a running
                    // total, sets the weighted summary label and binds through GetCrOdmTrh.
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(80666) && !thereisNoInternet)
                    {
                        // With a non-zero day limit, this account is recorded as the one the
                        // due-date check applies to, and the check is marked as having its data.
                        if (Form1.vadekontrol.gun != 0)
                        {
                            Form1.vadekontrol.client = (int)currentRow[ResourceDecryptor.DecryptResourceString(80704)];
                            Form1.vadekontrol.araporalindi = true;
                        }
                        double balanceLeft = 0;
                        try
                        {
                            CrdPymntPln.Rows.Clear();
                            string finish = string.Empty;
                            string paym = string.Empty;
                            double strntTotlIndx = 0;
                            double balTotlIndx = 0;
                            bool hasDiffDbtWhouse = false;
                            try
                            {
                                string sumCondtn = string.Empty;
                                // The radio pair picks the condition for both the balance sum and
                                // the installment list. If neither is checked, the condition is
                                // empty.
                                if (rdPlnDtl.Checked)
                                {
                                    sumCondtn = ResourceDecryptor.DecryptResourceString(80728);
                                }
                                if (rdPlnOvrl.Checked)
                                {
                                    sumCondtn = ResourceDecryptor.DecryptResourceString(80900);
                                }
                                DataRow balanceSum = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(81120) + sumCondtn + ResourceDecryptor.DecryptResourceString(81138) + localTable + ResourceDecryptor.DecryptResourceString(81154)).Rows[0];
                                // Rows[0] or a failed parse lands in the catch, which treats the
                                // balance as 0, so every installment is shown in full.
                                balanceLeft = Convert.ToDouble(balanceSum[ResourceDecryptor.DecryptResourceString(81216)].ToString());
                            }
                            catch (Exception)
                            {
                                balanceLeft = 0;
                            }
                            string detailCondtn = string.Empty;
                            if (rdPlnDtl.Checked)
                            {
                                detailCondtn = ResourceDecryptor.DecryptResourceString(81230);
                            }
                            if (rdPlnOvrl.Checked)
                            {
                                detailCondtn = ResourceDecryptor.DecryptResourceString(81392);
                            }
                            // Installments are processed in the query's order, which decides which
                            // of them the balance covers first.
                            foreach (DataRow payplnRow in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(81602) + detailCondtn + ResourceDecryptor.DecryptResourceString(81798) + localTable + ResourceDecryptor.DecryptResourceString(81814)).Rows)
                            {
                                bool paymntChck = false;
                                paym = "";
                                balTotlIndx = Convert.ToDouble(payplnRow[ResourceDecryptor.DecryptResourceString(81878)].ToString());
                                // In the overall mode, one zero value in this column sets the flag
                                // for good. Neither that row nor any later row is added, and a
                                // message is shown after the loop.
                                if (rdPlnOvrl.Checked && Convert.ToDouble(payplnRow[ResourceDecryptor.DecryptResourceString(81892)].ToString()) == 0)
                                {
                                    hasDiffDbtWhouse = true;
                                }
                                // balanceLeft is spent against the installments in the order the
                                // query returns them. An installment it fully covers is marked
                                // paid and left out of the grid. A partially covered one is shown
                                // reduced by the remainder. For example, a balance of 150 against
                                // installments of 100 and 100 hides the first and shows the second
                                // as 50.
                                if (balanceLeft >= balTotlIndx)
                                {
                                    balanceLeft -= balTotlIndx;
                                    paymntChck = true;
                                }
                                else if (balanceLeft > 0 && balanceLeft < balTotlIndx)
                                {
                                    balTotlIndx -= balanceLeft;
                                    balanceLeft = 0;
                                }
                                // Only rows not covered by the balance, and only while the flag is
                                // clear, are added.
                                if (!paymntChck && !hasDiffDbtWhouse)
                                {
                                    // The status text and the second text come from the two type
                                    // codes. Code pairs other than those listed here leave them
                                    // unchanged.
                                    if (Convert.ToByte(payplnRow[ResourceDecryptor.DecryptResourceString(81916)].ToString()) == 5)
                                    {
                                        switch (Convert.ToByte(payplnRow[ResourceDecryptor.DecryptResourceString(81936)].ToString()))
                                        {
                                            case 3:
                                                finish = ResourceDecryptor.DecryptResourceString(81952);
                                                break;
                                            case 14:
                                                finish = ResourceDecryptor.DecryptResourceString(81980);
                                                paym = ResourceDecryptor.DecryptResourceString(82010);
                                                break;
                                        }
                                    }
                                    if (Convert.ToByte(payplnRow[ResourceDecryptor.DecryptResourceString(82056)].ToString()) == 4)
                                    {
                                        switch (Convert.ToByte(payplnRow[ResourceDecryptor.DecryptResourceString(82076)].ToString()))
                                        {
                                            case 7:
                                                finish = ResourceDecryptor.DecryptResourceString(82092);
                                                break;
                                            case 8:
                                                finish = ResourceDecryptor.DecryptResourceString(82144);
                                                break;
                                            case 9:
                                                finish = ResourceDecryptor.DecryptResourceString(82190);
                                                break;
                                        }
                                    }

                                    // Days to due is the due date minus now, so an overdue
                                    // installment gives a negative ts.Days.
                                    DateTime dattme = Convert.ToDateTime(payplnRow[ResourceDecryptor.DecryptResourceString(82240)].ToString());
                                    TimeSpan ts = dattme - DateTime.Now;
                                    // Running total of the amounts actually shown, after any part
                                    // paid from the balance. It also divides the weighted sum
                                    // below.
                                    strntTotlIndx += balTotlIndx;

                                    CrdPymntPln.Rows.Add(new object[]
                                        {
                                                Convert.ToDateTime(payplnRow[ResourceDecryptor.DecryptResourceString(82254)].ToString()),
                                                payplnRow[ResourceDecryptor.DecryptResourceString(82268)].ToString(),
                                                ts.Days,
                                                finish,
                                                balTotlIndx,
                                                strntTotlIndx.ToString() + ResourceDecryptor.DecryptResourceString(82288),
                                                paym
                                        });
                                    // Marks the save check as failed when an installment is
                                    // overdue by at least vadekontrol.gun days. For example, with
                                    // gun 30, a row 45 days late gives -45, and 45 >= 30 clears
                                    // kaydet.
                                    if (Form1.vadekontrol.gun != 0 && ts.Days < 0 && (ts.Days * -1) >= Form1.vadekontrol.gun)
                                    {
                                        Form1.vadekontrol.kaydet = false;
                                    }
                                }
                            }
                            // Skipped when no installment is shown, which also avoids dividing by
                            // zero.
                            if (strntTotlIndx != 0)
                            {
                                double sumDtes = 0;
                                foreach (DataRow dr in CrdPymntPln.Rows)
                                {
                                    // Each row adds the product of two of its columns divided by
                                    // the running total. For example, products 1000 and 9000 with
                                    // a total of 400 give 25.
                                    sumDtes += Convert.ToDouble(dr[ResourceDecryptor.DecryptResourceString(82300)].ToString()) * Convert.ToDouble(dr[ResourceDecryptor.DecryptResourceString(82312)].ToString()) / strntTotlIndx;
                                }
                                DateTime dt = DateTime.Now;
                                // The label shows at most the first four characters of the value
                                // and the date that many days from now. For 25 days, that is today
                                // plus 25.
                                lblTsngZrY.Text = ResourceDecryptor.DecryptResourceString(82324) + Form1.ExtSubstring.SafeSubstring(sumDtes.ToString().Trim(), 0, 4) + ResourceDecryptor.DecryptResourceString(82346) + string.Format(ResourceDecryptor.DecryptResourceString(82368), dt.AddDays(sumDtes));
                            }
                            if (hasDiffDbtWhouse == true)
                            {
                                MessageBox.Show(ResourceDecryptor.DecryptResourceString(82382));
                            }
                            // Reached only if nothing above threw. On an error the catch skips
                            // binding, and the grid keeps whatever it was bound to before.
                            GetCrOdmTrh();
                        }
                        catch (Exception)
                        { }
                    }
                    #endregion
                    #region GRCSL
                    if (CrdLgTtle == ResourceDecryptor.DecryptResourceString(82474) && !thereisNoInternet)
                    {
                        try
                        {
                            CrdVisitRteTbl.Rows.Clear();
                            foreach (DataRow PsrolltblClcard in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(82500) + localTable + ResourceDecryptor.DecryptResourceString(82532)).Rows)
                            {
                                // Every pulled row is added with two text values and one number. A
                                // non-numeric third value throws into the catch and shows its
                                // message.
                                CrdVisitRteTbl.Rows.Add(new object[]
                                    {
                                            PsrolltblClcard[ResourceDecryptor.DecryptResourceString(82564)].ToString(),
                                            PsrolltblClcard[ResourceDecryptor.DecryptResourceString(82576)].ToString(),
                                            Convert.ToDouble(PsrolltblClcard[ResourceDecryptor.DecryptResourceString(82588)].ToString())
                                    });
                            }
                            GetCrPyntPln();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(ResourceDecryptor.DecryptResourceString(82608));
                        }
                    }
                    #endregion
                    // Reached on every path through the selected-row branch. The fill blocks catch
                    // their own errors, except the transaction row casts.
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // Message 21 is shown when no account row is selected. Message 22 in the
                    // branch below is shown when offline.
                    MessageBox.Show(Form1.Database.MessageShow(21, Form1.Language_id), ResourceDecryptor.DecryptResourceString(82620), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(Form1.Database.MessageShow(22, Form1.Language_id), ResourceDecryptor.DecryptResourceString(82636), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Wired to btnStgCrdDtlSrch on the transaction tab. It reads the current transaction row,
        /// sets the new-or-old document mode to 3 and the reference, and opens a modal editor
        /// chosen by the row's type code: 31, 33, 36 or 38 opens Form11, and 61 or 62 opens Form13
        /// with callModul 20. Other codes open nothing.
        /// </summary>
        private void BtnTsngNxtClk(object sender, EventArgs e)
        {
            try
            {
                // An empty transaction table does nothing. An unbound grid throws into the empty
                // catch.
                if (((DataTable)grdStgCrdDtl.DataSource).Rows.Count != 0)
                {
                    Form1.YeniVeyaEskiBelge = 3;
                    DataRow dataRow = ((DataTable)grdStgCrdDtl.DataSource).Rows[grdStgCrdDtl.CurrentCell.RowNumber];
                    // The reference must parse as an int, or the catch ends the method before any
                    // editor opens.
                    Form1.callref = Convert.ToInt32(dataRow[ResourceDecryptor.DecryptResourceString(82652)].ToString());
                    if (Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82676)].ToString()) == 31 || Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82692)].ToString()) == 36 || Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82708)].ToString()) == 38 || Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82724)].ToString()) == 33)
                    {
                        // The editor is modal and disposed by the using block when it closes. Its
                        // control box and size buttons are turned off.
                        using (Form11 ndrsaktarmnb = new Form11())
                        {
                            ndrsaktarmnb.ControlBox = false;
                            ndrsaktarmnb.MaximizeBox = false;
                            ndrsaktarmnb.MinimizeBox = false;
                            ndrsaktarmnb.ShowDialog();
                        }
                    }
                    if (Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82740)].ToString()) == 61 || Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82756)].ToString()) == 62)
                    {
                        // This condition is the same as the outer one, so callModul is always 20
                        // before Form13 opens.
                        if (Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82772)].ToString()) == 61 || Convert.ToByte(dataRow[ResourceDecryptor.DecryptResourceString(82788)].ToString()) == 62)
                        {
                            Form1.callModul = 20;
                        }
                        using (Form13 ndrhvlsftrcnh = new Form13())
                        {
                            ndrhvlsftrcnh.ControlBox = false;
                            ndrhvlsftrcnh.MaximizeBox = false;
                            ndrhvlsftrcnh.MinimizeBox = false;
                            ndrhvlsftrcnh.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void BtnCrdLstClkttn(object sender, EventArgs e)
        {
            // Double click on the list runs the same code as the pass button.
            PassCrFrmCrdDtlLst(sender, e);
        }

        /// <summary>
        /// Wired to btnCllEksTrsctnLst. It hands the table behind the current tab to Form14 through
        /// Form1.tmpDataTable, with FormDociden 1, 2 or 3 for tabs 2, 4 and 5, and opens Form14
        /// only when that table has rows.
        /// </summary>
        private void BtCrdLt(object sender, EventArgs e)
        {
            bool chktrnsct = false;
            // FormModule is set to 81 even when Form14 does not open.
            Form1.FormModule = 81;
            if (tbCntrlSttngsCirdLstng.SelectedIndex == 2)
            {
                try
                {
                    // The row count comes from the grid's DataSource, but CrdPaymTbl is what gets
                    // handed over. GetCrDtlGrdLst binds exactly that table to this grid.
                    if (((DataTable)grdStgCrdDtl.DataSource).Rows.Count != 0)
                    {
                        Form1.tmpDataTable = CrdPaymTbl;
                        Form1.FormDociden = 1;
                        chktrnsct = true;
                    }
                }
                catch (Exception)
                { }
            }
            if (tbCntrlSttngsCirdLstng.SelectedIndex == 4)
            {
                try
                {
                    if (((DataTable)grdStgCrdPymntPln.DataSource).Rows.Count != 0)
                    {
                        Form1.tmpDataTable = CrdPymntPln;
                        Form1.FormDociden = 2;
                        chktrnsct = true;
                    }
                }
                catch (Exception)
                { }
            }
            if (tbCntrlSttngsCirdLstng.SelectedIndex == 5)
            {
                try
                {
                    if (((DataTable)grdStgCrdVstRteLst.DataSource).Rows.Count != 0)
                    {
                        Form1.tmpDataTable = CrdVisitRteTbl;
                        Form1.FormDociden = 3;
                        chktrnsct = true;
                    }
                }
                catch (Exception)
                { }
            }
            // Form14 runs modally and is disposed after it closes. Any other tab, or an empty
            // table, opens nothing.
            if (chktrnsct)
            {
                Form14 cdccst = new Form14();
                cdccst.ControlBox = false;
                cdccst.MaximizeBox = false;
                cdccst.MinimizeBox = false;
                cdccst.ShowDialog();
                cdccst.Dispose();
            }
        }

        #endregion

        #region "TextBox Events"
        private void tbCntrlSttngsCirdLstng_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the package flag set, the button that opens Form14 shows only on tabs 2, 4 and
            // 5, the ones BtCrdLt handles.
            if (Form1.Paket1Aktif)
            {
                if (tbCntrlSttngsCirdLstng.SelectedIndex == 2 || tbCntrlSttngsCirdLstng.SelectedIndex == 4 || tbCntrlSttngsCirdLstng.SelectedIndex == 5)
                {
                    btnCllEksTrsctnLst.Visible = true;
                }
                else
                {
                    btnCllEksTrsctnLst.Visible = false;
                }
            }
            // Opening tab 1 loads the selected account's detail fields from a table resolved by
            // Form1.Database.tableName, keyed by the row's int column.
            if (tbCntrlSttngsCirdLstng.SelectedIndex == 1)
            {
                try
                {
                    DataRowCollection rowCllctn = ((DataTable)LnStgCrndFlngLst.DataSource).Rows;
                    DataRow currRowSlctn;
                    DataGridCell dtGrdCellSlctn = LnStgCrndFlngLst.CurrentCell;
                    currRowSlctn = rowCllctn[dtGrdCellSlctn.RowNumber];
                    // Rows[0] throws when no detail row exists, and the empty catch leaves the
                    // text boxes with their previous values.
                    DataRow crdCdRqrdRw = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(82804) + Form1.Database.tableName(ResourceDecryptor.DecryptResourceString(82836), false) + ResourceDecryptor.DecryptResourceString(82852) + (int)currRowSlctn[ResourceDecryptor.DecryptResourceString(82892)]).Rows[0];
                    txtCsBlnc2.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(82916)];
                    // One box joins two fields with a fixed separator. The string casts throw on
                    // DBNull, which also lands in the catch.
                    txtCsBlnc.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(82942)] + ResourceDecryptor.DecryptResourceString(82956) + (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(82964)];
                    txtCsBlnc4.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(82978)];
                    txtCi.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(82990)];
                    txtDb.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(83012)];
                    txtAk.Text = (string)crdCdRqrdRw[ResourceDecryptor.DecryptResourceString(83026)];
                    currRowSlctn = null;
                    crdCdRqrdRw = null;
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Wired to the list's KeyDown. When the current row is the first or the last, it searches
        /// again using that row's value as the filter, in the column matching the criteria combo.
        /// For example, in a 20-row list, keys pressed on row 0 or row 19 reload it.
        /// </summary>
        private void CrSpcUp(object sender, KeyEventArgs e)
        {
            try
            {
                DataRow dataRow;
                DataGridCell myCell = LnStgCrndFlngLst.CurrentCell;
                if (myCell.RowNumber == ((DataTable)LnStgCrndFlngLst.DataSource).Rows.Count - 1 || myCell.RowNumber == 0)
                {
                    dataRow = ((DataTable)LnStgCrndFlngLst.DataSource).Rows[LnStgCrndFlngLst.CurrentCell.RowNumber];
                    if (cmbCrdLstgCriteria.SelectedIndex == 0)
                    {
                        RtrnaLstCr((string)dataRow[ResourceDecryptor.DecryptResourceString(83044)], false);
                    }
                    else
                    {
                        RtrnaLstCr((string)dataRow[ResourceDecryptor.DecryptResourceString(83056)], false);
                    }

                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Wired to btnSrc. It switches the input panel on or off.
        /// </summary>
        private void CrdDwn(object sender, EventArgs e)
        {
            if (Form1.ınputPanel1.Enabled == false)
            {
                Form1.ınputPanel1.Enabled = true;
            }
            else
            {
                Form1.ınputPanel1.Enabled = false;
            }
        }

        private void CrdCllTxt(object sender, KeyEventArgs e)
        {
            // Searches as the user types only when bInitialized is set. Otherwise the search
            // button must be used.
            if (bInitialized == true)
            {
                RtrnaLstCr(txtCrdLstgCriteria.Text, false);
            }
        }

        private void cmbCrdLstgCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the criterion for PassCrFrmCrdDtlLst and the next open. The filter box is
            // emptied but no search is run.
            Form1.CariSort = cmbCrdLstgCriteria.Text.Trim();
            txtCrdLstgCriteria.Text = string.Empty;
        }

        private void btnTsngcncvzftr_Click(object sender, EventArgs e)
        {
            // Puts one fixed text into the filter box and searches with it. RtrnaLstCr turns its
            // own fixed text into an empty filter.
            txtCrdLstgCriteria.Text = ResourceDecryptor.DecryptResourceString(83082);
            RtrnaLstCr(txtCrdLstgCriteria.Text, false);
        }

        private void btnStgCrdLstgDgr_Click(object sender, EventArgs e)
        {
            // Searches with the box's text. An empty box does nothing, as in RtrnaLstCr.
            RtrnaLstCr(txtCrdLstgCriteria.Text, false);
        }

        /// <summary>
        /// After the user resizes a list column, it stores every column's width as XML under this
        /// grid's name. It inserts a row the first time and updates the row after that;
        /// GetCrCrdLstTblGdSed reads the row back on the next search.
        /// </summary>
        private void LnStgCrndFlngLst_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGrid.HitTestInfo hitT = LnStgCrndFlngLst.HitTest(e.X, e.Y);
                // Only a ColumnResize hit saves anything. Other mouse releases do nothing.
                if (hitT.Type == DataGrid.HitTestType.ColumnResize)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    List<ColumnInfo> lst = new List<ColumnInfo>();
                    for (int i = 0; i < ((DataTable)LnStgCrndFlngLst.DataSource).Columns.Count; i++)
                    {
                        try
                        {
                            // Widths are measured from row 0's cells, so an empty list throws for
                            // each column and an empty list of widths is saved.
                            Rectangle cellRect = LnStgCrndFlngLst.GetCellBounds(0, i);
                            lst.Add(new ColumnInfo() { Columnr = i, Width = cellRect.Width });
                        }
                        catch (Exception)
                        { }
                    }
                    try
                    {
                        string xmlString = XmlHelpers.SerializeObject<ColumnInfo>(lst);
                        // An empty result means no layout row exists yet for this grid name, so
                        // the insert branch runs. Otherwise the existing row's XML is replaced.
                        string locDataReturn = Form1.Database.SQLSingleReturnStr(ResourceDecryptor.DecryptResourceString(83088) + LnStgCrndFlngLst.Name.Trim() + ResourceDecryptor.DecryptResourceString(83220));
                        if (locDataReturn.Length == 0)
                        {
                            SqlCeParameter[] Sql_Param =
                            {
                                new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83294), SqlDbType.NVarChar)
                                {
                                    Value = ResourceDecryptor.DecryptResourceString(83304)
                                },
                                new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83310), SqlDbType.NVarChar)
                                {
                                    Value = LnStgCrndFlngLst.Name.Trim()
                                },
                                new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83320), SqlDbType.SmallInt)
                                {
                                    Value = 9
                                },
                                new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83330), SqlDbType.SmallInt)
                                {
                                    Value = 0
                                },
                                new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83340), SqlDbType.Image)
                                {
                                    Value = Objects.Converting.StrToByteArray(xmlString)
                                }
                            };
                            SqlCeParameter[] param = Sql_Param;
                            // The insert stores fixed values, the grid name, the constants 9 and
                            // 0, and the XML as image bytes, all as typed parameters.
                            Form1.Database.PutDataTable(ResourceDecryptor.DecryptResourceString(83350), param);
                        }
                        else
                        {
                            // The update writes only the XML bytes; the grid name is part of the
                            // command text.
                            Form1.Database.PutDataTable(ResourceDecryptor.DecryptResourceString(83568) + LnStgCrndFlngLst.Name.Trim() + ResourceDecryptor.DecryptResourceString(83682),
                                new SqlCeParameter[] { new SqlCeParameter(ResourceDecryptor.DecryptResourceString(83756), Objects.Converting.StrToByteArray(xmlString)) });
                        }
                    }
                    catch (Exception)
                    { }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception)
            { }
        }

        private void LnStgCrndFlngLst_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void LnStgCrndFlngLst_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void btnTsngPrvs_Click(object sender, EventArgs e)
        {

        }

        private void CrdPckPlr(object sender, EventArgs e)
        {
            // Runs only online with a selected account. It pulls the account's photo through
            // RemoteRdaQueryCheck into a local table and reads its first row.
            if (Form1.globalVal.OffOrOnline && LnStgCrndFlngLst.CurrentRowIndex != -1)
            {
                Cursor.Current = Cursors.WaitCursor;
                DataRowCollection rowCllctn = ((DataTable)LnStgCrndFlngLst.DataSource).Rows;
                DataRow currRowSlctn;
                string sqlQry;
                DataGridCell dtGrdCellSlctn = LnStgCrndFlngLst.CurrentCell;
                currRowSlctn = rowCllctn[dtGrdCellSlctn.RowNumber];
                // The account's int key and the firm database and number are concatenated into the
                // remote query.
                sqlQry = ResourceDecryptor.DecryptResourceString(83766) + Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(83806) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(83826) + (int)currRowSlctn[ResourceDecryptor.DecryptResourceString(83998)];
                // If the pull fails, nothing changes and the previous photo stays shown.
                if (Form1.RemoteRdaQueryCheck(sqlQry, ResourceDecryptor.DecryptResourceString(84022)))
                {
                    DataRow crdPhtoRqrd;
                    try
                    {
                        // Rows[0] throws when the pulled table is empty, and the general catch
                        // leaves the current image in place.
                        crdPhtoRqrd = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(84050)).Rows[0];
                        if (crdPhtoRqrd != null)
                        {
                            // The image is decoded from the stored bytes. An image too large for
                            // device memory raises OutOfMemoryException, which is reported
                            // separately. The bitmap keeps the stream for its lifetime; the
                            // previous photo is released once the new one is shown.
                            MemoryStream ms = new MemoryStream((byte[])crdPhtoRqrd[ResourceDecryptor.DecryptResourceString(84134)]);
                            System.Drawing.Image previousImage = pctrStgCr.Image;
                            pctrStgCr.Image = new System.Drawing.Bitmap(ms);
                            pctrStgCr.SizeMode = PictureBoxSizeMode.StretchImage;
                            if (previousImage != null)
                            {
                                previousImage.Dispose();
                            }
                        }
                        crdPhtoRqrd = null;
                    }
                    catch (OutOfMemoryException)
                    {
                        MessageBox.Show(ResourceDecryptor.DecryptResourceString(84148));
                    }
                    catch (Exception)
                    { }
                    finally
                    {
                        // Refreshes the box whether loading succeeded or failed.
                        pctrStgCr.Refresh();
                    }
                }
                currRowSlctn = null;
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #region "Windows Form Codes"
        /// <summary>
        /// Disposes the designer container if present, then lets the base Form release its
        /// controls.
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
        /// Designer layout and event wiring. The list's Click goes to CrdDblClk, its DoubleClick
        /// and btnStgCrdLstgCancel go to the pass handler, and its KeyDown goes to CrSpcUp.
        /// btnTsngNxt closes without a selection, btnStgCrdDtlSrch opens the transaction editor,
        /// and btnStgCrImg loads the photo. Load and Closed are wired to Form5_Load and DisposeCrd.
        /// Tab pages are added in the index order the handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.LnStgCrndFlngLst = new System.Windows.Forms.DataGrid();
            this.tabStgCrdLstgPg = new System.Windows.Forms.TabPage();
            this.btnStgCrdLstgDgr = new System.Windows.Forms.Button();
            this.btnTsngcncvzftr = new System.Windows.Forms.Button();
            this.btnEfftvTsng = new System.Windows.Forms.Button();
            this.cmbCrdLstgCriteria = new System.Windows.Forms.ComboBox();
            this.txtCrdLstgCriteria = new System.Windows.Forms.TextBox();
            this.btnStgCrdLstgCancel = new System.Windows.Forms.Button();
            this.tbCntrlSttngsCirdLstng = new System.Windows.Forms.TabControl();
            this.tabPgStgCr = new System.Windows.Forms.TabPage();
            this.btnTsngPrvs = new System.Windows.Forms.Button();
            this.pnlCrCntr = new System.Windows.Forms.Panel();
            this.lbl1 = new System.Windows.Forms.Label();
            this.txtCsBlnc2 = new System.Windows.Forms.TextBox();
            this.lblBrm = new System.Windows.Forms.Label();
            this.txtCsBlnc4 = new System.Windows.Forms.TextBox();
            this.txtAk = new System.Windows.Forms.TextBox();
            this.lblAk = new System.Windows.Forms.Label();
            this.txtCi = new System.Windows.Forms.TextBox();
            this.txtDb = new System.Windows.Forms.TextBox();
            this.lblSr = new System.Windows.Forms.Label();
            this.txtCsBlnc = new System.Windows.Forms.TextBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.tabStgCrdDtlLst = new System.Windows.Forms.TabPage();
            this.btnStgCrdDtlSrch = new System.Windows.Forms.Button();
            this.btnStgCrdDtlGet = new System.Windows.Forms.Button();
            this.grdStgCrdDtl = new System.Windows.Forms.DataGrid();
            this.dtTmPckrCrdDtl = new System.Windows.Forms.DateTimePicker();
            this.dtTmPckrCrdDtlStrt = new System.Windows.Forms.DateTimePicker();
            this.tabStgCrdPymntLstgPg = new System.Windows.Forms.TabPage();
            this.rdOvrl = new System.Windows.Forms.RadioButton();
            this.rdStgRporistP = new System.Windows.Forms.RadioButton();
            this.btnStgCrdPyanrLstgSrch = new System.Windows.Forms.Button();
            this.grdStgCrdPyment = new System.Windows.Forms.DataGrid();
            this.tabStgCrdPymntPlnPg = new System.Windows.Forms.TabPage();
            this.lblTsngZrY = new System.Windows.Forms.Label();
            this.rdPlnDtl = new System.Windows.Forms.RadioButton();
            this.rdPlnOvrl = new System.Windows.Forms.RadioButton();
            this.btnStgCrdPymntPlnSrch = new System.Windows.Forms.Button();
            this.grdStgCrdPymntPln = new System.Windows.Forms.DataGrid();
            this.tabStgCrdVstRtLst = new System.Windows.Forms.TabPage();
            this.lblTsngYyrLbl = new System.Windows.Forms.Label();
            this.comTsngYyr = new System.Windows.Forms.ComboBox();
            this.lblTsngMnthLbl = new System.Windows.Forms.Label();
            this.comTsngMnth = new System.Windows.Forms.ComboBox();
            this.comTsngTyp = new System.Windows.Forms.ComboBox();
            this.lbltsngTypLbl = new System.Windows.Forms.Label();
            this.btnStgCrdVstRteLstSrch = new System.Windows.Forms.Button();
            this.grdStgCrdVstRteLst = new System.Windows.Forms.DataGrid();
            this.btnTsngNxt = new System.Windows.Forms.Button();
            this.btnCllEksTrsctnLst = new System.Windows.Forms.Button();
            this.btnSrc = new System.Windows.Forms.Button();
            this.tabPgStgCrImg = new System.Windows.Forms.TabPage();
            this.pnlCrFrame = new System.Windows.Forms.Panel();
            this.btnAm = new System.Windows.Forms.Button();
            this.pnlImg = new System.Windows.Forms.Panel();
            this.pctrStgCr = new System.Windows.Forms.PictureBox();
            this.btnStgCrImg = new System.Windows.Forms.Button();
            this.tabStgCrdLstgPg.SuspendLayout();
            this.tbCntrlSttngsCirdLstng.SuspendLayout();
            this.tabPgStgCr.SuspendLayout();
            this.pnlCrCntr.SuspendLayout();
            this.tabStgCrdDtlLst.SuspendLayout();
            this.tabStgCrdPymntLstgPg.SuspendLayout();
            this.tabStgCrdPymntPlnPg.SuspendLayout();
            this.tabStgCrdVstRtLst.SuspendLayout();
            this.tabPgStgCrImg.SuspendLayout();
            this.pnlImg.SuspendLayout();
            this.SuspendLayout();
            // 
            // LnStgCrndFlngLst
            // 
            this.LnStgCrndFlngLst.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.LnStgCrndFlngLst.Location = new System.Drawing.Point(2, 26);
            this.LnStgCrndFlngLst.Name = ResourceDecryptor.DecryptResourceString(84256);
            this.LnStgCrndFlngLst.Size = new System.Drawing.Size(229, 211);
            this.LnStgCrndFlngLst.TabIndex = 11;
            this.LnStgCrndFlngLst.DoubleClick += new System.EventHandler(this.BtnCrdLstClkttn);
            this.LnStgCrndFlngLst.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LnStgCrndFlngLst_MouseUp);
            this.LnStgCrndFlngLst.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LnStgCrndFlngLst_MouseMove);
            this.LnStgCrndFlngLst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LnStgCrndFlngLst_MouseDown);
            this.LnStgCrndFlngLst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CrSpcUp);
            this.LnStgCrndFlngLst.Click += new System.EventHandler(this.CrdDblClk);
            // 
            // tabStgCrdLstgPg
            // 
            this.tabStgCrdLstgPg.Controls.Add(this.btnStgCrdLstgDgr);
            this.tabStgCrdLstgPg.Controls.Add(this.btnTsngcncvzftr);
            this.tabStgCrdLstgPg.Controls.Add(this.btnEfftvTsng);
            this.tabStgCrdLstgPg.Controls.Add(this.cmbCrdLstgCriteria);
            this.tabStgCrdLstgPg.Controls.Add(this.LnStgCrndFlngLst);
            this.tabStgCrdLstgPg.Controls.Add(this.txtCrdLstgCriteria);
            this.tabStgCrdLstgPg.Controls.Add(this.btnStgCrdLstgCancel);
            this.tabStgCrdLstgPg.Location = new System.Drawing.Point(0, 0);
            this.tabStgCrdLstgPg.Name = ResourceDecryptor.DecryptResourceString(84278);
            this.tabStgCrdLstgPg.Size = new System.Drawing.Size(238, 242);
            this.tabStgCrdLstgPg.Text = ResourceDecryptor.DecryptResourceString(84298);
            // 
            // btnStgCrdLstgDgr
            // 
            this.btnStgCrdLstgDgr.Location = new System.Drawing.Point(174, 2);
            this.btnStgCrdLstgDgr.Name = ResourceDecryptor.DecryptResourceString(84312);
            this.btnStgCrdLstgDgr.Size = new System.Drawing.Size(27, 21);
            this.btnStgCrdLstgDgr.TabIndex = 38;
            this.btnStgCrdLstgDgr.Text = ResourceDecryptor.DecryptResourceString(84332);
            this.btnStgCrdLstgDgr.Click += new System.EventHandler(this.btnStgCrdLstgDgr_Click);
            // 
            // btnTsngcncvzftr
            // 
            this.btnTsngcncvzftr.Location = new System.Drawing.Point(140, 2);
            this.btnTsngcncvzftr.Name = ResourceDecryptor.DecryptResourceString(84342);
            this.btnTsngcncvzftr.Size = new System.Drawing.Size(13, 21);
            this.btnTsngcncvzftr.TabIndex = 37;
            this.btnTsngcncvzftr.Text = ResourceDecryptor.DecryptResourceString(84360);
            this.btnTsngcncvzftr.Click += new System.EventHandler(this.btnTsngcncvzftr_Click);
            // 
            // btnEfftvTsng
            // 
            this.btnEfftvTsng.Location = new System.Drawing.Point(157, 2);
            this.btnEfftvTsng.Name = ResourceDecryptor.DecryptResourceString(84366);
            this.btnEfftvTsng.Size = new System.Drawing.Size(13, 21);
            this.btnEfftvTsng.TabIndex = 36;
            this.btnEfftvTsng.Text = ResourceDecryptor.DecryptResourceString(84384);
            this.btnEfftvTsng.Click += new System.EventHandler(this.BtnCrFrmBlncTrnsctnLstClk);
            // 
            // cmbCrdLstgCriteria
            // 
            this.cmbCrdLstgCriteria.Items.Add(ResourceDecryptor.DecryptResourceString(84390));
            this.cmbCrdLstgCriteria.Items.Add(ResourceDecryptor.DecryptResourceString(84400));
            this.cmbCrdLstgCriteria.Location = new System.Drawing.Point(2, 1);
            this.cmbCrdLstgCriteria.Name = ResourceDecryptor.DecryptResourceString(84408);
            this.cmbCrdLstgCriteria.Size = new System.Drawing.Size(44, 22);
            this.cmbCrdLstgCriteria.TabIndex = 0;
            this.cmbCrdLstgCriteria.Tag = "";
            this.cmbCrdLstgCriteria.SelectedIndexChanged += new System.EventHandler(this.cmbCrdLstgCriteria_SelectedIndexChanged);
            // 
            // txtCrdLstgCriteria
            // 
            this.txtCrdLstgCriteria.Location = new System.Drawing.Point(48, 2);
            this.txtCrdLstgCriteria.Name = ResourceDecryptor.DecryptResourceString(84430);
            this.txtCrdLstgCriteria.Size = new System.Drawing.Size(88, 21);
            this.txtCrdLstgCriteria.TabIndex = 1;
            this.txtCrdLstgCriteria.GotFocus += new System.EventHandler(this.CrdSpaceUp);
            this.txtCrdLstgCriteria.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CrdCllTxt);
            // 
            // btnStgCrdLstgCancel
            // 
            this.btnStgCrdLstgCancel.Location = new System.Drawing.Point(204, 2);
            this.btnStgCrdLstgCancel.Name = ResourceDecryptor.DecryptResourceString(84450);
            this.btnStgCrdLstgCancel.Size = new System.Drawing.Size(27, 21);
            this.btnStgCrdLstgCancel.TabIndex = 8;
            this.btnStgCrdLstgCancel.Text = ResourceDecryptor.DecryptResourceString(84468);
            this.btnStgCrdLstgCancel.Click += new System.EventHandler(this.PassCrFrmCrdDtlLst);
            // 
            // tbCntrlSttngsCirdLstng
            // 
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabStgCrdLstgPg);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabPgStgCr);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabStgCrdDtlLst);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabStgCrdPymntLstgPg);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabStgCrdPymntPlnPg);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabStgCrdVstRtLst);
            this.tbCntrlSttngsCirdLstng.Controls.Add(this.tabPgStgCrImg);
            this.tbCntrlSttngsCirdLstng.Location = new System.Drawing.Point(0, 0);
            this.tbCntrlSttngsCirdLstng.Name = ResourceDecryptor.DecryptResourceString(84478);
            this.tbCntrlSttngsCirdLstng.SelectedIndex = 0;
            this.tbCntrlSttngsCirdLstng.Size = new System.Drawing.Size(238, 265);
            this.tbCntrlSttngsCirdLstng.TabIndex = 0;
            this.tbCntrlSttngsCirdLstng.SelectedIndexChanged += new System.EventHandler(this.tbCntrlSttngsCirdLstng_SelectedIndexChanged);
            // 
            // tabPgStgCr
            // 
            this.tabPgStgCr.Controls.Add(this.btnTsngPrvs);
            this.tabPgStgCr.Controls.Add(this.pnlCrCntr);
            this.tabPgStgCr.Location = new System.Drawing.Point(0, 0);
            this.tabPgStgCr.Name = ResourceDecryptor.DecryptResourceString(84504);
            this.tabPgStgCr.Size = new System.Drawing.Size(230, 239);
            this.tabPgStgCr.Text = ResourceDecryptor.DecryptResourceString(84524);
            // 
            // btnTsngPrvs
            // 
            this.btnTsngPrvs.Location = new System.Drawing.Point(174, 212);
            this.btnTsngPrvs.Name = ResourceDecryptor.DecryptResourceString(84544);
            this.btnTsngPrvs.Size = new System.Drawing.Size(51, 20);
            this.btnTsngPrvs.TabIndex = 0;
            this.btnTsngPrvs.Text = ResourceDecryptor.DecryptResourceString(84564);
            this.btnTsngPrvs.Visible = false;
            this.btnTsngPrvs.Click += new System.EventHandler(this.btnTsngPrvs_Click);
            // 
            // pnlCrCntr
            // 
            this.pnlCrCntr.Controls.Add(this.lbl1);
            this.pnlCrCntr.Controls.Add(this.txtCsBlnc2);
            this.pnlCrCntr.Controls.Add(this.lblBrm);
            this.pnlCrCntr.Controls.Add(this.txtCsBlnc4);
            this.pnlCrCntr.Controls.Add(this.txtAk);
            this.pnlCrCntr.Controls.Add(this.lblAk);
            this.pnlCrCntr.Controls.Add(this.txtCi);
            this.pnlCrCntr.Controls.Add(this.txtDb);
            this.pnlCrCntr.Controls.Add(this.lblSr);
            this.pnlCrCntr.Controls.Add(this.txtCsBlnc);
            this.pnlCrCntr.Controls.Add(this.lbl3);
            this.pnlCrCntr.Controls.Add(this.lbl7);
            this.pnlCrCntr.Location = new System.Drawing.Point(7, 3);
            this.pnlCrCntr.Name = ResourceDecryptor.DecryptResourceString(84580);
            this.pnlCrCntr.Size = new System.Drawing.Size(224, 203);
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(7, 153);
            this.lbl1.Name = ResourceDecryptor.DecryptResourceString(84596);
            this.lbl1.Size = new System.Drawing.Size(47, 20);
            this.lbl1.Text = ResourceDecryptor.DecryptResourceString(84612);
            // 
            // txtCsBlnc2
            // 
            this.txtCsBlnc2.Location = new System.Drawing.Point(56, 4);
            this.txtCsBlnc2.MaxLength = 201;
            this.txtCsBlnc2.Multiline = true;
            this.txtCsBlnc2.Name = ResourceDecryptor.DecryptResourceString(84630);
            this.txtCsBlnc2.Size = new System.Drawing.Size(162, 47);
            this.txtCsBlnc2.TabIndex = 21;
            // 
            // lblBrm
            // 
            this.lblBrm.Location = new System.Drawing.Point(3, 4);
            this.lblBrm.Name = ResourceDecryptor.DecryptResourceString(84650);
            this.lblBrm.Size = new System.Drawing.Size(56, 20);
            this.lblBrm.Text = ResourceDecryptor.DecryptResourceString(84666);
            // 
            // txtCsBlnc4
            // 
            this.txtCsBlnc4.Location = new System.Drawing.Point(56, 106);
            this.txtCsBlnc4.Name = ResourceDecryptor.DecryptResourceString(84686);
            this.txtCsBlnc4.Size = new System.Drawing.Size(162, 21);
            this.txtCsBlnc4.TabIndex = 19;
            // 
            // txtAk
            // 
            this.txtAk.Location = new System.Drawing.Point(56, 179);
            this.txtAk.Name = ResourceDecryptor.DecryptResourceString(84706);
            this.txtAk.Size = new System.Drawing.Size(162, 21);
            this.txtAk.TabIndex = 16;
            // 
            // lblAk
            // 
            this.lblAk.Location = new System.Drawing.Point(7, 179);
            this.lblAk.Name = ResourceDecryptor.DecryptResourceString(84726);
            this.lblAk.Size = new System.Drawing.Size(43, 20);
            this.lblAk.Text = ResourceDecryptor.DecryptResourceString(84742);
            // 
            // txtCi
            // 
            this.txtCi.Location = new System.Drawing.Point(56, 130);
            this.txtCi.Name = ResourceDecryptor.DecryptResourceString(84754);
            this.txtCi.Size = new System.Drawing.Size(162, 21);
            this.txtCi.TabIndex = 14;
            // 
            // txtDb
            // 
            this.txtDb.Location = new System.Drawing.Point(56, 153);
            this.txtDb.Name = ResourceDecryptor.DecryptResourceString(84774);
            this.txtDb.Size = new System.Drawing.Size(162, 21);
            this.txtDb.TabIndex = 13;
            // 
            // lblSr
            // 
            this.lblSr.Location = new System.Drawing.Point(7, 130);
            this.lblSr.Name = ResourceDecryptor.DecryptResourceString(84794);
            this.lblSr.Size = new System.Drawing.Size(47, 20);
            this.lblSr.Text = ResourceDecryptor.DecryptResourceString(84810);
            // 
            // txtCsBlnc
            // 
            this.txtCsBlnc.Location = new System.Drawing.Point(56, 53);
            this.txtCsBlnc.MaxLength = 201;
            this.txtCsBlnc.Multiline = true;
            this.txtCsBlnc.Name = ResourceDecryptor.DecryptResourceString(84822);
            this.txtCsBlnc.Size = new System.Drawing.Size(162, 47);
            this.txtCsBlnc.TabIndex = 7;
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(7, 106);
            this.lbl3.Name = ResourceDecryptor.DecryptResourceString(84842);
            this.lbl3.Size = new System.Drawing.Size(43, 20);
            this.lbl3.Text = ResourceDecryptor.DecryptResourceString(84858);
            // 
            // lbl7
            // 
            this.lbl7.Location = new System.Drawing.Point(7, 53);
            this.lbl7.Name = ResourceDecryptor.DecryptResourceString(84866);
            this.lbl7.Size = new System.Drawing.Size(43, 20);
            this.lbl7.Text = ResourceDecryptor.DecryptResourceString(84882);
            // 
            // tabStgCrdDtlLst
            // 
            this.tabStgCrdDtlLst.Controls.Add(this.btnStgCrdDtlSrch);
            this.tabStgCrdDtlLst.Controls.Add(this.btnStgCrdDtlGet);
            this.tabStgCrdDtlLst.Controls.Add(this.grdStgCrdDtl);
            this.tabStgCrdDtlLst.Controls.Add(this.dtTmPckrCrdDtl);
            this.tabStgCrdDtlLst.Controls.Add(this.dtTmPckrCrdDtlStrt);
            this.tabStgCrdDtlLst.Location = new System.Drawing.Point(0, 0);
            this.tabStgCrdDtlLst.Name = ResourceDecryptor.DecryptResourceString(84896);
            this.tabStgCrdDtlLst.Size = new System.Drawing.Size(230, 239);
            this.tabStgCrdDtlLst.Text = ResourceDecryptor.DecryptResourceString(84916);
            // 
            // btnStgCrdDtlSrch
            // 
            this.btnStgCrdDtlSrch.Location = new System.Drawing.Point(159, 212);
            this.btnStgCrdDtlSrch.Name = ResourceDecryptor.DecryptResourceString(84940);
            this.btnStgCrdDtlSrch.Size = new System.Drawing.Size(72, 22);
            this.btnStgCrdDtlSrch.TabIndex = 39;
            this.btnStgCrdDtlSrch.Text = ResourceDecryptor.DecryptResourceString(84958);
            this.btnStgCrdDtlSrch.Click += new System.EventHandler(this.BtnTsngNxtClk);
            // 
            // btnStgCrdDtlGet
            // 
            this.btnStgCrdDtlGet.Location = new System.Drawing.Point(165, 3);
            this.btnStgCrdDtlGet.Name = ResourceDecryptor.DecryptResourceString(84974);
            this.btnStgCrdDtlGet.Size = new System.Drawing.Size(66, 22);
            this.btnStgCrdDtlGet.TabIndex = 38;
            this.btnStgCrdDtlGet.Text = ResourceDecryptor.DecryptResourceString(84992);
            this.btnStgCrdDtlGet.Click += new System.EventHandler(this.BtnStgRdDtl);
            // 
            // grdStgCrdDtl
            // 
            this.grdStgCrdDtl.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.grdStgCrdDtl.Location = new System.Drawing.Point(2, 52);
            this.grdStgCrdDtl.Name = ResourceDecryptor.DecryptResourceString(85010);
            this.grdStgCrdDtl.Size = new System.Drawing.Size(229, 154);
            this.grdStgCrdDtl.TabIndex = 36;
            // 
            // dtTmPckrCrdDtl
            // 
            this.dtTmPckrCrdDtl.CustomFormat = ResourceDecryptor.DecryptResourceString(85032);
            this.dtTmPckrCrdDtl.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTmPckrCrdDtl.Location = new System.Drawing.Point(122, 28);
            this.dtTmPckrCrdDtl.Name = ResourceDecryptor.DecryptResourceString(85056);
            this.dtTmPckrCrdDtl.ShowUpDown = true;
            this.dtTmPckrCrdDtl.Size = new System.Drawing.Size(109, 22);
            this.dtTmPckrCrdDtl.TabIndex = 35;
            this.dtTmPckrCrdDtl.Value = new System.DateTime(2009, 3, 13, 23, 32, 0, 0);
            // 
            // dtTmPckrCrdDtlStrt
            // 
            this.dtTmPckrCrdDtlStrt.CustomFormat = ResourceDecryptor.DecryptResourceString(85090);
            this.dtTmPckrCrdDtlStrt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTmPckrCrdDtlStrt.Location = new System.Drawing.Point(3, 28);
            this.dtTmPckrCrdDtlStrt.Name = ResourceDecryptor.DecryptResourceString(85114);
            this.dtTmPckrCrdDtlStrt.ShowUpDown = true;
            this.dtTmPckrCrdDtlStrt.Size = new System.Drawing.Size(110, 22);
            this.dtTmPckrCrdDtlStrt.TabIndex = 34;
            this.dtTmPckrCrdDtlStrt.Value = new System.DateTime(2009, 3, 13, 23, 32, 0, 0);
            // 
            // tabStgCrdPymntLstgPg
            // 
            this.tabStgCrdPymntLstgPg.Controls.Add(this.rdOvrl);
            this.tabStgCrdPymntLstgPg.Controls.Add(this.rdStgRporistP);
            this.tabStgCrdPymntLstgPg.Controls.Add(this.btnStgCrdPyanrLstgSrch);
            this.tabStgCrdPymntLstgPg.Controls.Add(this.grdStgCrdPyment);
            this.tabStgCrdPymntLstgPg.Location = new System.Drawing.Point(0, 0);
            this.tabStgCrdPymntLstgPg.Name = ResourceDecryptor.DecryptResourceString(85148);
            this.tabStgCrdPymntLstgPg.Size = new System.Drawing.Size(238, 242);
            this.tabStgCrdPymntLstgPg.Text = ResourceDecryptor.DecryptResourceString(85168);
            // 
            // rdOvrl
            // 
            this.rdOvrl.Location = new System.Drawing.Point(2, 26);
            this.rdOvrl.Name = ResourceDecryptor.DecryptResourceString(85194);
            this.rdOvrl.Size = new System.Drawing.Size(132, 20);
            this.rdOvrl.TabIndex = 42;
            this.rdOvrl.Text = ResourceDecryptor.DecryptResourceString(85222);
            this.rdOvrl.CheckedChanged += new System.EventHandler(this.CrRdrdOvrl);
            // 
            // rdStgRporistP
            // 
            this.rdStgRporistP.Location = new System.Drawing.Point(2, 4);
            this.rdStgRporistP.Name = ResourceDecryptor.DecryptResourceString(85240);
            this.rdStgRporistP.Size = new System.Drawing.Size(132, 20);
            this.rdStgRporistP.TabIndex = 41;
            this.rdStgRporistP.Text = ResourceDecryptor.DecryptResourceString(85268);
            this.rdStgRporistP.CheckedChanged += new System.EventHandler(this.CrRdRp);
            // 
            // btnStgCrdPyanrLstgSrch
            // 
            this.btnStgCrdPyanrLstgSrch.Location = new System.Drawing.Point(165, 4);
            this.btnStgCrdPyanrLstgSrch.Name = ResourceDecryptor.DecryptResourceString(85306);
            this.btnStgCrdPyanrLstgSrch.Size = new System.Drawing.Size(66, 22);
            this.btnStgCrdPyanrLstgSrch.TabIndex = 40;
            this.btnStgCrdPyanrLstgSrch.Text = ResourceDecryptor.DecryptResourceString(85324);
            this.btnStgCrdPyanrLstgSrch.Click += new System.EventHandler(this.BtnStgRdPymnt);
            // 
            // grdStgCrdPyment
            // 
            this.grdStgCrdPyment.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.grdStgCrdPyment.Location = new System.Drawing.Point(2, 52);
            this.grdStgCrdPyment.Name = ResourceDecryptor.DecryptResourceString(85342);
            this.grdStgCrdPyment.Size = new System.Drawing.Size(229, 185);
            this.grdStgCrdPyment.TabIndex = 39;
            // 
            // tabStgCrdPymntPlnPg
            // 
            this.tabStgCrdPymntPlnPg.Controls.Add(this.lblTsngZrY);
            this.tabStgCrdPymntPlnPg.Controls.Add(this.rdPlnDtl);
            this.tabStgCrdPymntPlnPg.Controls.Add(this.rdPlnOvrl);
            this.tabStgCrdPymntPlnPg.Controls.Add(this.btnStgCrdPymntPlnSrch);
            this.tabStgCrdPymntPlnPg.Controls.Add(this.grdStgCrdPymntPln);
            this.tabStgCrdPymntPlnPg.Location = new System.Drawing.Point(0, 0);
            this.tabStgCrdPymntPlnPg.Name = ResourceDecryptor.DecryptResourceString(85364);
            this.tabStgCrdPymntPlnPg.Size = new System.Drawing.Size(238, 242);
            this.tabStgCrdPymntPlnPg.Text = ResourceDecryptor.DecryptResourceString(85384);
            // 
            // lblTsngZrY
            // 
            this.lblTsngZrY.Font = new System.Drawing.Font(ResourceDecryptor.DecryptResourceString(85424), 9F, System.Drawing.FontStyle.Bold);
            this.lblTsngZrY.Location = new System.Drawing.Point(3, 219);
            this.lblTsngZrY.Name = ResourceDecryptor.DecryptResourceString(85440);
            this.lblTsngZrY.Size = new System.Drawing.Size(228, 20);
            this.lblTsngZrY.Text = ResourceDecryptor.DecryptResourceString(85456);
            // 
            // rdPlnDtl
            // 
            this.rdPlnDtl.Location = new System.Drawing.Point(2, 4);
            this.rdPlnDtl.Name = ResourceDecryptor.DecryptResourceString(85462);
            this.rdPlnDtl.Size = new System.Drawing.Size(131, 20);
            this.rdPlnDtl.TabIndex = 46;
            this.rdPlnDtl.Text = ResourceDecryptor.DecryptResourceString(85490);
            this.rdPlnDtl.CheckedChanged += new System.EventHandler(this.CrRdPlnDtl);
            // 
            // rdPlnOvrl
            // 
            this.rdPlnOvrl.Location = new System.Drawing.Point(2, 26);
            this.rdPlnOvrl.Name = ResourceDecryptor.DecryptResourceString(85528);
            this.rdPlnOvrl.Size = new System.Drawing.Size(131, 20);
            this.rdPlnOvrl.TabIndex = 45;
            this.rdPlnOvrl.Text = ResourceDecryptor.DecryptResourceString(85556);
            this.rdPlnOvrl.CheckedChanged += new System.EventHandler(this.CrRdPlnOvrl);
            // 
            // btnStgCrdPymntPlnSrch
            // 
            this.btnStgCrdPymntPlnSrch.Location = new System.Drawing.Point(165, 4);
            this.btnStgCrdPymntPlnSrch.Name = ResourceDecryptor.DecryptResourceString(85594);
            this.btnStgCrdPymntPlnSrch.Size = new System.Drawing.Size(66, 22);
            this.btnStgCrdPymntPlnSrch.TabIndex = 44;
            this.btnStgCrdPymntPlnSrch.Text = ResourceDecryptor.DecryptResourceString(85612);
            this.btnStgCrdPymntPlnSrch.Click += new System.EventHandler(this.BrnAccntInfoLst);
            // 
            // grdStgCrdPymntPln
            // 
            this.grdStgCrdPymntPln.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.grdStgCrdPymntPln.Location = new System.Drawing.Point(2, 52);
            this.grdStgCrdPymntPln.Name = ResourceDecryptor.DecryptResourceString(85630);
            this.grdStgCrdPymntPln.Size = new System.Drawing.Size(229, 164);
            this.grdStgCrdPymntPln.TabIndex = 43;
            // 
            // tabStgCrdVstRtLst
            // 
            this.tabStgCrdVstRtLst.Controls.Add(this.lblTsngYyrLbl);
            this.tabStgCrdVstRtLst.Controls.Add(this.comTsngYyr);
            this.tabStgCrdVstRtLst.Controls.Add(this.lblTsngMnthLbl);
            this.tabStgCrdVstRtLst.Controls.Add(this.comTsngMnth);
            this.tabStgCrdVstRtLst.Controls.Add(this.comTsngTyp);
            this.tabStgCrdVstRtLst.Controls.Add(this.lbltsngTypLbl);
            this.tabStgCrdVstRtLst.Controls.Add(this.btnStgCrdVstRteLstSrch);
            this.tabStgCrdVstRtLst.Controls.Add(this.grdStgCrdVstRteLst);
            this.tabStgCrdVstRtLst.Location = new System.Drawing.Point(0, 0);
            this.tabStgCrdVstRtLst.Name = ResourceDecryptor.DecryptResourceString(85652);
            this.tabStgCrdVstRtLst.Size = new System.Drawing.Size(238, 242);
            this.tabStgCrdVstRtLst.Text = ResourceDecryptor.DecryptResourceString(85672);
            // 
            // lblTsngYyrLbl
            // 
            this.lblTsngYyrLbl.Location = new System.Drawing.Point(150, 30);
            this.lblTsngYyrLbl.Name = ResourceDecryptor.DecryptResourceString(85710);
            this.lblTsngYyrLbl.Size = new System.Drawing.Size(31, 20);
            this.lblTsngYyrLbl.Text = ResourceDecryptor.DecryptResourceString(85728);
            // 
            // comTsngYyr
            // 
            this.comTsngYyr.Items.Add(ResourceDecryptor.DecryptResourceString(85744));
            this.comTsngYyr.Items.Add(ResourceDecryptor.DecryptResourceString(85758));
            this.comTsngYyr.Location = new System.Drawing.Point(182, 28);
            this.comTsngYyr.Name = ResourceDecryptor.DecryptResourceString(85774);
            this.comTsngYyr.Size = new System.Drawing.Size(49, 22);
            this.comTsngYyr.TabIndex = 55;
            // 
            // lblTsngMnthLbl
            // 
            this.lblTsngMnthLbl.Location = new System.Drawing.Point(74, 30);
            this.lblTsngMnthLbl.Name = ResourceDecryptor.DecryptResourceString(85796);
            this.lblTsngMnthLbl.Size = new System.Drawing.Size(31, 20);
            this.lblTsngMnthLbl.Text = ResourceDecryptor.DecryptResourceString(85814);
            // 
            // comTsngMnth
            // 
            this.comTsngMnth.Items.Add(ResourceDecryptor.DecryptResourceString(85826));
            this.comTsngMnth.Items.Add(ResourceDecryptor.DecryptResourceString(85836));
            this.comTsngMnth.Location = new System.Drawing.Point(106, 28);
            this.comTsngMnth.Name = ResourceDecryptor.DecryptResourceString(85846);
            this.comTsngMnth.Size = new System.Drawing.Size(41, 22);
            this.comTsngMnth.TabIndex = 51;
            // 
            // comTsngTyp
            // 
            this.comTsngTyp.Location = new System.Drawing.Point(33, 28);
            this.comTsngTyp.Name = ResourceDecryptor.DecryptResourceString(85868);
            this.comTsngTyp.Size = new System.Drawing.Size(38, 22);
            this.comTsngTyp.TabIndex = 48;
            // 
            // lbltsngTypLbl
            // 
            this.lbltsngTypLbl.Location = new System.Drawing.Point(3, 30);
            this.lbltsngTypLbl.Name = ResourceDecryptor.DecryptResourceString(85890);
            this.lbltsngTypLbl.Size = new System.Drawing.Size(31, 20);
            this.lbltsngTypLbl.Text = ResourceDecryptor.DecryptResourceString(85908);
            // 
            // btnStgCrdVstRteLstSrch
            // 
            this.btnStgCrdVstRteLstSrch.Location = new System.Drawing.Point(165, 4);
            this.btnStgCrdVstRteLstSrch.Name = ResourceDecryptor.DecryptResourceString(85920);
            this.btnStgCrdVstRteLstSrch.Size = new System.Drawing.Size(66, 22);
            this.btnStgCrdVstRteLstSrch.TabIndex = 46;
            this.btnStgCrdVstRteLstSrch.Text = ResourceDecryptor.DecryptResourceString(85938);
            this.btnStgCrdVstRteLstSrch.Click += new System.EventHandler(this.BtnCrdLstTrsctvw);
            // 
            // grdStgCrdVstRteLst
            // 
            this.grdStgCrdVstRteLst.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.grdStgCrdVstRteLst.Location = new System.Drawing.Point(2, 52);
            this.grdStgCrdVstRteLst.Name = ResourceDecryptor.DecryptResourceString(85956);
            this.grdStgCrdVstRteLst.Size = new System.Drawing.Size(229, 185);
            this.grdStgCrdVstRteLst.TabIndex = 45;
            // 
            // btnTsngNxt
            // 
            this.btnTsngNxt.Location = new System.Drawing.Point(174, 269);
            this.btnTsngNxt.Name = ResourceDecryptor.DecryptResourceString(85978);
            this.btnTsngNxt.Size = new System.Drawing.Size(60, 22);
            this.btnTsngNxt.TabIndex = 9;
            this.btnTsngNxt.Text = ResourceDecryptor.DecryptResourceString(85996);
            this.btnTsngNxt.Click += new System.EventHandler(this.CrdClk);
            // 
            // btnCllEksTrsctnLst
            // 
            this.btnCllEksTrsctnLst.Location = new System.Drawing.Point(110, 269);
            this.btnCllEksTrsctnLst.Name = ResourceDecryptor.DecryptResourceString(86010);
            this.btnCllEksTrsctnLst.Size = new System.Drawing.Size(60, 22);
            this.btnCllEksTrsctnLst.TabIndex = 10;
            this.btnCllEksTrsctnLst.Text = ResourceDecryptor.DecryptResourceString(86030);
            this.btnCllEksTrsctnLst.Click += new System.EventHandler(this.BtCrdLt);
            // 
            // btnSrc
            // 
            this.btnSrc.Location = new System.Drawing.Point(2, 269);
            this.btnSrc.Name = ResourceDecryptor.DecryptResourceString(86040);
            this.btnSrc.Size = new System.Drawing.Size(38, 22);
            this.btnSrc.TabIndex = 11;
            this.btnSrc.Text = ResourceDecryptor.DecryptResourceString(86060);
            this.btnSrc.Click += new System.EventHandler(this.CrdDwn);
            // 
            // tabPgStgCrImg
            // 
            this.tabPgStgCrImg.Controls.Add(this.btnStgCrImg);
            this.tabPgStgCrImg.Controls.Add(this.pnlImg);
            this.tabPgStgCrImg.Location = new System.Drawing.Point(0, 0);
            this.tabPgStgCrImg.Name = ResourceDecryptor.DecryptResourceString(86070);
            this.tabPgStgCrImg.Size = new System.Drawing.Size(238, 242);
            this.tabPgStgCrImg.Text = ResourceDecryptor.DecryptResourceString(86090);
            // 
            // pnlCrFrame
            // 
            this.pnlCrFrame.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlCrFrame.Location = new System.Drawing.Point(7, 37);
            this.pnlCrFrame.Name = ResourceDecryptor.DecryptResourceString(86104);
            this.pnlCrFrame.Size = new System.Drawing.Size(224, 176);
            // 
            // btnAm
            // 
            this.btnAm.Location = new System.Drawing.Point(165, 3);
            this.btnAm.Name = ResourceDecryptor.DecryptResourceString(86120);
            this.btnAm.Size = new System.Drawing.Size(66, 22);
            this.btnAm.TabIndex = 43;
            this.btnAm.Text = ResourceDecryptor.DecryptResourceString(86142);
            // 
            // pnlImg
            // 
            this.pnlImg.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.pnlImg.Controls.Add(this.pctrStgCr);
            this.pnlImg.Location = new System.Drawing.Point(16, 42);
            this.pnlImg.Name = ResourceDecryptor.DecryptResourceString(86160);
            this.pnlImg.Size = new System.Drawing.Size(207, 158);
            // 
            // pctrStgCr
            // 
            this.pctrStgCr.Location = new System.Drawing.Point(3, 3);
            this.pctrStgCr.Name = ResourceDecryptor.DecryptResourceString(86176);
            this.pctrStgCr.Size = new System.Drawing.Size(200, 152);
            this.pctrStgCr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnStgCrImg
            // 
            this.btnStgCrImg.Location = new System.Drawing.Point(165, 4);
            this.btnStgCrImg.Name = ResourceDecryptor.DecryptResourceString(86202);
            this.btnStgCrImg.Size = new System.Drawing.Size(66, 22);
            this.btnStgCrImg.TabIndex = 47;
            this.btnStgCrImg.Text = ResourceDecryptor.DecryptResourceString(86222);
            this.btnStgCrImg.Click += new System.EventHandler(this.CrdPckPlr);
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(238, 294);
            this.ControlBox = false;
            this.Controls.Add(this.btnSrc);
            this.Controls.Add(this.btnCllEksTrsctnLst);
            this.Controls.Add(this.btnTsngNxt);
            this.Controls.Add(this.tbCntrlSttngsCirdLstng);
            this.MinimizeBox = false;
            this.Name = ResourceDecryptor.DecryptResourceString(86240);
            this.Text = ResourceDecryptor.DecryptResourceString(86254);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form5_Load);
            this.Closed += new System.EventHandler(this.DisposeCrd);
            this.tabStgCrdLstgPg.ResumeLayout(false);
            this.tbCntrlSttngsCirdLstng.ResumeLayout(false);
            this.tabPgStgCr.ResumeLayout(false);
            this.pnlCrCntr.ResumeLayout(false);
            this.tabStgCrdDtlLst.ResumeLayout(false);
            this.tabStgCrdPymntLstgPg.ResumeLayout(false);
            this.tabStgCrdPymntPlnPg.ResumeLayout(false);
            this.tabStgCrdVstRtLst.ResumeLayout(false);
            this.tabPgStgCrImg.ResumeLayout(false);
            this.pnlImg.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
