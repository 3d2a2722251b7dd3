/*
 * Prints a document, a card or a table passed in Form1.tmpDataTable through a label layout. The
 * user picks a printer (a LABELLER row, which gives the port and TURKISHFONT) and a layout (a
 * LABELSSET row for the current module and document identifier, which gives the page size).
 * Form14_Load must run before printing, because it creates the engine, adds the sumSource columns
 * and creates the first page. okButton_Click chooses tables from Form1.FormModule and reads the
 * header and line rows. It passes them with the layout's LABELSELEMENTS to customColumnSetData for
 * fixed fields and to writeDataTable for one row per line, breaking pages and carrying totals;
 * writeVatSummary then prints the per-rate totals that aggregateSumTotalData gathered. Every write
 * goes through LayoutPrintEngine.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Objects;

namespace Garnovex.Mobile
{
	public class Form14 : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label3;
        private Label label2;
        private Label label5;
        private Label label4;
        /// <summary>
        /// Header table of the current module, set in okButton_Click and read again by the SALDO
        /// and CLIENTBALANCE queries in customColumnSetData to find the record's FIRMADNMNR.
        /// </summary>
        private string headerTable;
        /// <summary>
        /// Size of the selected layout from LABELSWIDTH and LABELSHEIGHT. It stays 0 when no layout
        /// loads. PageHeight also bounds the page-break filler rows, the module 81 break and the
        /// test page.
        /// </summary>
        private int PageWidth;
        private int PageHeight;
        /// <summary>
        /// True until the first printer binding succeeds. While true, LabelSelector changes do not
        /// call SetPort.
        /// </summary>
        private bool loadingPrinters;
        /// <summary>
        /// Prefix of the header aliases, such as INVOICE in INVOICEGROSSTOTAL. It is reset on each
        /// print and left empty by modules outside the switch.
        /// </summary>
        private string aliasPrefix;
        private bool loadingLayouts;
        /// <summary>
        /// One row per VAT rate with VAT, BASEAMNT and VATAMNT, filled by aggregateSumTotalData
        /// while lines are written and read by writeVatSummary.
        /// </summary>
        private DataTable sumSource;
        private LayoutPrintEngine myLabelPrinter;
        private StatusBar statusBar1;
        private Button Newpage;
        private Button CancelButton;
        private ComboBox open_Labels;
        private Button okButton;
        private ComboBox LabelSelector;
        private Button Preview;

        public Form14()
		{
			InitializeComponent();
			headerTable = string.Empty;
			loadingPrinters = true;
			loadingLayouts = true;
			aliasPrefix = string.Empty;
			// Only the empty table is made here. Its three columns are added in Form14_Load, which
			// therefore must run before any print.
			sumSource = new DataTable();
		}

        /// <summary>
        /// Labeller dosyasindaki ayarlari komple port atiyor
        /// </summary>
        private void SetPort(int p_fileid)
		{
            string query = "select PORTNAME, TURKISHFONT from LABELLER (NOLOCK) where LOGICALREF = " + p_fileid;
            // Rows[0] throws when no printer has this reference. Load catches that and shows
            // MSG_5, but the selection handler has no catch.
            DataRow dr = Form1.Database.GetDataTable(query).Rows[0];
            myLabelPrinter.Port = dr["PORTNAME"].ToString().Trim();
            myLabelPrinter.TurkishFont = (Int16)dr["TURKISHFONT"];
        }

        /// <summary>
        /// Setting DataSource raises SelectedIndexChanged while loadingPrinters and loadingLayouts
        /// are still true, so the handlers do nothing during binding. That is why SetPort is called
        /// explicitly once binding is done.
        /// </summary>
        private void Form14_Load(object sender, EventArgs e)
		{			
            // Set true while this form is open. CancelButton_Click sets it back to false.
            Form1.GonderCekBeklemeyeAl = true;
            myLabelPrinter = new LayoutPrintEngine();
			// Columns match the names writeVatSummary looks up through each sequence 6 element's
			// FIELDNAME.
			sumSource.Columns.Add("VAT", typeof(double));
            sumSource.Columns.Add("BASEAMNT", typeof(double));
            sumSource.Columns.Add("VATAMNT", typeof(double));
            try
            {
				string query = "select LOGICALREF, LABELCODE, PORTNAME, TURKISHFONT from LABELLER (NOLOCK) ";
                LabelSelector.DataSource = Form1.Database.GetDataTable(query);
				LabelSelector.DisplayMember = "LABELCODE";
                LabelSelector.ValueMember = "LOGICALREF";
				// After binding, SelectedValue is the first printer's LOGICALREF. With an empty
				// LABELLER table it is null, ToString throws, MSG_5 is shown and loadingPrinters
				// stays true, so no later choice sets a port.
				SetPort(Convert.ToInt32(LabelSelector.SelectedValue.ToString().Trim()));
				loadingPrinters = false;
            }
            catch (Exception ex)
			{
                MessageBox.Show(Language.Strings.MSG_5 + ex.Message);
            }
            try
			{
                // Only layouts of the current module and document identifier are offered, so the
                // layout ids later used in okButton_Click all belong to this kind of record.
                DataTable layouts = Form1.Database.GetDataTable("SELECT LOGICALREF, DOCUMENTNAME, LABELSWIDTH, LABELSHEIGHT FROM LABELSSET (NOLOCK) WHERE MODULENR = " + Form1.FormModule.ToString() + " AND DOCIDENTIFIER = " + Form1.FormDociden.ToString());
				open_Labels.DataSource = layouts;
				open_Labels.DisplayMember = "DOCUMENTNAME";
                open_Labels.ValueMember = "LOGICALREF";
                // The first row's size is used because binding selects that row. With no layouts
                // Rows[0] throws into the empty catch, both sizes stay 0 and loadingLayouts stays
                // true, so changing the layout never resizes the page.
                PageWidth = Convert.ToInt16(layouts.Rows[0]["LABELSWIDTH"].ToString().Trim());
                PageHeight = Convert.ToInt16(layouts.Rows[0]["LABELSHEIGHT"].ToString().Trim());
				loadingLayouts = false;
            }
            catch (Exception)
			{
			}
			// The page is created here and again on a layout change, in that layout's size.
			myLabelPrinter.CreatePage(PageWidth, PageHeight);
        }

        /// <summary>
        /// Reads all data for Form1.callref and writes it onto the engine's page, printing each
        /// full page and the last one. No step here has a catch of its own, so a failing record,
        /// header or layout query ends the click before anything is printed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;
            string headerQuery = string.Empty;
            string lineQuery = string.Empty;
            string docTable = string.Empty;
            string headerRefColumn = string.Empty;
            // Reset on each print so a module outside the switch below (for example 81) prints
            // with no alias prefix.
            this.aliasPrefix = string.Empty;
            DataRow headerRow = null;
            DataTable lineTable = null;
            DataRow dr = null;
            string recordQuery;
            // Chooses the header table from the module. Only the document modules (2, 3, 4, 11,
            // 12, 15) set docTable/headerRefColumn, which the line query needs.
            if (Form1.FormModule == 3 || Form1.FormModule == 2 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 18 || Form1.FormModule == 19 || Form1.FormModule == 20)
			{
				// Modules 2 to 4 share the INVOICE tables and 11 and 12 share STFICHE. Modules 18,
				// 19 and 20 are cards and set only the header table and prefix.
				switch (Form1.FormModule)
				{
					case 4:
					case 3:
					case 2:
                        headerTable = "INVOICE";
						docTable = "INVOICE";
						headerRefColumn = "INVOICE.LOGICALREF";
						aliasPrefix = "INVOICE";
						break;
					case 12:
					case 11:
                        headerTable = "STFICHE";
						docTable = "STFICHE";
						headerRefColumn = "STFICHE.LOGICALREF";
						aliasPrefix = "STFICHE";
						break;
					case 15:
                        headerTable = "ORFICHE";
						docTable = "ORFICHE";
						headerRefColumn = "ORFICHE.LOGICALREF";
						aliasPrefix = "ORFICHE";
						break;
					case 18:
                        headerTable = "CLCARD";
						aliasPrefix = "CLCARD";
						break;
					case 19:
                        headerTable = "ITEMS";
						aliasPrefix = "ITEMS";
						break;
					case 20:
                        headerTable = "EMPLOYEE";
						aliasPrefix = "EMPLOYEE";
						break;
				}
                // Confirms that the record exists in the module's table. With no match Rows[0]
                // throws and nothing is printed.
                recordQuery = "SELECT LOGICALREF FROM " + headerTable + " (NOLOCK) " +
                    " WHERE LOGICALREF = " + Form1.callref;
					
                DataRow recordRow = Form1.Database.GetDataTable(recordQuery).Rows[0];
                Form1.callref = (int)recordRow["LOGICALREF"];
                if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
				{
					string extensionColumn = string.Empty;
					string paymentColumns = string.Empty;
					// Order, stock and invoice headers each expose a different extension column.
					// extensionColumn is never empty for these six modules, so the comma after it in
					// the SELECT is always followed by a column.
					if (Form1.FormModule.Equals((byte)11) || Form1.FormModule.Equals((byte)12) || Form1.FormModule.Equals((byte)15))
					{
                        // For module 11 this gives STFICHE_EXTENSION.SHIPINFO AS STFICHESHIPINFO.
                        extensionColumn = headerTable + "_EXTENSION.SHIPINFO AS " + aliasPrefix + "SHIPINFO";
					}
					if (Form1.FormModule.Equals((byte)2) || Form1.FormModule.Equals((byte)3) || Form1.FormModule.Equals((byte)4))
					{
                        // For module 2 this gives INVOICE_EXTENSION.EDOCNO AS INVOICEEDOCNO.
                        extensionColumn = headerTable + "_EXTENSION.EDOCNO AS " + aliasPrefix + "EDOCNO";
					}
					// Only module 4 adds the payment columns, and paymentColumns carries its own
					// trailing comma so the CLCARD columns follow directly.
					if (Form1.FormModule.Equals((byte)4))
					{
                        paymentColumns = headerTable + "_EXTENSION.PAYMENTTYPE AS " + aliasPrefix + "PAYMENTTYPE, " +
                            headerTable + "_EXTENSION.PAYMENTDATE AS " + aliasPrefix + "PAYMENTDATE, ";
					}
					// Each header column is also given a prefixed alias: module 2 gets
					// INVOICE.GROSSTOTAL AS INVOICEGROSSTOTAL, which the PRINTTIME field reads.
					// All three header tables join their _EXTENSION table on INVOICEREF and the
					// customer card on CLIENTREF, which adds CLCODE and CLNAME.
					headerQuery = "SELECT *, " + headerTable + ".GROSSTOTAL AS " + aliasPrefix +
                        "GROSSTOTAL, " + headerTable + ".NETTOTAL AS " + aliasPrefix + "NETTOTAL, " + extensionColumn +
                        ", " + headerTable + ".TOTALDISCOUNTS AS " + aliasPrefix + "TOTALDISCOUNTS, " +
                        headerTable + ".TOTALVAT AS " + aliasPrefix + "TOTALVAT, " +
                        headerTable + ".DATE_ AS " + aliasPrefix + "DATE_, " +
                        headerTable + ".FICHENO AS " + aliasPrefix + "FICHENO, " +
                        headerTable + ".DOCODE AS " + aliasPrefix + "DOCODE, " +
                        headerTable + ".SPECODE AS " + aliasPrefix + "SPECODE, " +
                        headerTable + ".GENEXP1 AS " + aliasPrefix + "GENEXP1, " +
                        headerTable + ".GENEXP2 AS " + aliasPrefix + "GENEXP2, " + paymentColumns +
                        "CLCARD.CODE AS CLCODE, CLCARD.DEFINITION_ AS CLNAME FROM " + headerTable +
                        " (NOLOCK) INNER JOIN " + headerTable + "_EXTENSION (NOLOCK) ON " + headerTable +
                        "_EXTENSION.INVOICEREF = " + headerTable +
                        ".LOGICALREF INNER JOIN CLCARD (NOLOCK) ON CLCARD.LOGICALREF = CLIENTREF WHERE INVOICEREF = " + Form1.callref;
				}
				if (Form1.FormModule == 18)
				{
                    // A customer card, with its payment plan code, special code text, CLRNUMS
                    // account reference and firm name. Left joins let a card without these still
                    // return one row, with nulls.
                    headerQuery = "SELECT CLCARD.LOGICALREF, CLCARD.CODE, CLCARD.DEFINITION_, CLCARD.ADDR1, CLCARD.ADDR2, CLCARD.CITY, CLCARD.TOWN, CLCARD.TELCODES1, CLCARD.TELCODES2,CLCARD.FAXCODE1, CLCARD.INTERNETADDR, PAYPLANS.CODE AS PAYPLANCODE, SPECODES.DEFINITION_ AS SPECODEDEF, CLRNUMS.ACCOUNTREF, FIRM.NAME AS FIRMNAME FROM " + Form1.Database.tableName("CLCARD", true) +
                        " LEFT OUTER JOIN " + Form1.Database.tableName("PAYPLANS", true) +
                        " ON PAYPLANS.LOGICALREF = CLCARD.PAYMENTREF LEFT OUTER JOIN " + Form1.Database.tableName("SPECODES", true) +
                        " ON SPECODES.SPECODE = CLCARD.SPECODE LEFT OUTER JOIN " + Form1.Database.tableName("CLRNUMS", true) +
                        " ON CLRNUMS.CLCARDREF = CLCARD.LOGICALREF LEFT OUTER JOIN L_CAPIFIRM FIRM ON FIRM.NR = " + Form1.Database.Firmnr +
                        " WHERE CLCARD.LOGICALREF = " + Form1.callref;
				}
				if (Form1.FormModule == 19)
				{
                    // The barcode join can return several rows for one item. Only the first is
                    // used as the header row below.
                    headerQuery = "SELECT ITEMS.LOGICALREF, ITEMS.CODE, ITEMS.NAME, ITEMS.MAINUNIT, UNITSETF.CODE AS UNITSETCODE, ITMUNITA.BARCODE, FIRM.NAME AS FIRMNAME FROM " + Form1.Database.tableName("ITEMS", true) +
                        " LEFT OUTER JOIN " + Form1.Database.tableName("UNITSETF", true) +
                        " ON UNITSETF.LOGICALREF = ITEMS.UNITSETREF LEFT OUTER JOIN " + Form1.Database.tableName("UNITBARCODE", true) +
                        " ITMUNITA ON ITMUNITA.ITEMREF = ITEMS.LOGICALREF LEFT OUTER JOIN L_CAPIFIRM FIRM ON FIRM.NR = " + Form1.Database.Firmnr +
                        " WHERE ITEMS.LOGICALREF = " + Form1.callref;
				}
				if (Form1.FormModule == 20)
				{
                    headerQuery = "SELECT EMPLOYEE.CODE, EMPLOYEE.NAME, EMPLOYEE.SURNAME, DEPARTMENT.NAME AS DEPARTMENTNAME, FIRM.NAME AS FIRMNAME FROM " + Form1.Database.tableName("EMPLOYEE", true) +
                        " LEFT OUTER JOIN " + Form1.Database.tableName("DEPARTMENT", true) +
                        " ON DEPARTMENT.LOGICALREF = EMPLOYEE.DEPARTMENTREF LEFT OUTER JOIN L_CAPIFIRM FIRM ON FIRM.NR = " + Form1.Database.Firmnr +
                        " WHERE EMPLOYEE.LOGICALREF = " + Form1.callref;
				}
				if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 18 || Form1.FormModule == 19 || Form1.FormModule == 20)
				{
                    // Rows[0] throws when the header query returns nothing, before any line is
                    // read.
                    headerRow = Form1.Database.GetDataTable(headerQuery).Rows[0];
				}
				if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
				{
                    // Reads only lines with CANCELLED 0 and LINETYPE 0 or 1, and for module 4 only
                    // those with BILLED 0. LINENET is TOTAL minus DISTDISC, LINETOTAL is TOTAL and
                    // VATRATE is VAT; the totals loop and aggregateSumTotalData read these
                    // aliases. Module 15 orders by LINENO_, the others by RENDERNO.
                    lineQuery = "SELECT " + docTable +
                        "_TRANSACTIONS.*, ITEMS.CODE, ITEMS.NAME, UNITSETF.CODE AS UNITCODE, " + docTable +
                        "_TRANSACTIONS.VAT AS VATRATE, " + docTable +
                        "_TRANSACTIONS.TOTAL - " + docTable +
                        "_TRANSACTIONS.DISTDISC AS LINENET, " + docTable +
                        "_TRANSACTIONS.TOTAL AS LINETOTAL FROM " + docTable +
                        "_TRANSACTIONS (NOLOCK) LEFT OUTER JOIN ITEMS (NOLOCK) ON " + docTable +
                        "_TRANSACTIONS.STOCKREF = ITEMS.LOGICALREF LEFT OUTER JOIN UNITSETF (NOLOCK) ON " + docTable +
                        "_TRANSACTIONS.USREF = UNITSETF.LOGICALREF INNER JOIN " + docTable +
                        " (NOLOCK) ON " + docTable +
                        ".LOGICALREF = " + docTable +
                        "_TRANSACTIONS.INVOICEREF WHERE " + headerRefColumn +
                        " = " + Form1.callref +
                        " AND " + docTable +
                        "_TRANSACTIONS.CANCELLED = 0 AND " + docTable +
                        "_TRANSACTIONS.LINETYPE IN (0, 1)" +
                        (Form1.FormModule == 4 ? " AND " + docTable + "_TRANSACTIONS.BILLED = 0" : "") +
                        (Form1.FormModule == 15 ? " ORDER BY LINENO_" : " ORDER BY RENDERNO");
				}
				if (Form1.FormModule == 20)
				{
                    // Employee lines carry the employee and department columns through SELECT *,
                    // so line fields can name them too.
                    lineQuery = "SELECT * FROM " + Form1.Database.tableName("EMPLOYEELINES", true) +
                        " LEFT OUTER JOIN " + Form1.Database.tableName("EMPLOYEE", true) +
                        " ON EMPLOYEE.LOGICALREF = EMPLOYEEREF LEFT OUTER JOIN " + Form1.Database.tableName("DEPARTMENT", true) +
                        " ON DEPARTMENT.LOGICALREF = EMPLOYEE.DEPARTMENTREF WHERE EMPLOYEEREF = " + Form1.callref;
				}
				if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 20)
				{
					lineTable = Form1.Database.GetDataTable(lineQuery);
				}
			}
			// Module 81 lines come from Form1.tmpDataTable, not the database. CancelButton_Click
			// sets that table to null.
			if (Form1.FormModule == 81)
			{
				lineTable = Form1.tmpDataTable;
			}
            // Loads every element of the chosen layout. LINENR gives the row of a sequence,
            // DEVICEX and DEVICEY a position, and FIELDID, FIELDNAME and DATATYPE what is printed
            // there.
            DataTable labelElements = Form1.Database.GetDataTable("SELECT LABELSELEMENTS.LOGICALREF, LABELSELEMENTS.LABELSREF, SEQUENCE, LINENR, DEVICEX, DEVICEY, DEVICEFONTSIZE, FORBOLD, FIELDID, DATATYPE, LABELSELEMENTS.FORMATED, LABELSSET.MODULENR, LABELSSET.DOCIDENTIFIER, FIELDNAME FROM LABELSELEMENTS (NOLOCK) INNER JOIN LABELSSET (NOLOCK) ON LABELSELEMENTS.LABELSREF = LABELSSET.LOGICALREF WHERE LABELSELEMENTS.LABELSREF = " + open_Labels.SelectedValue);
            // Sequence roles follow from the code below: 1 holds the line columns and their start
            // row, 2 the carried total on a continued page, 3 the break row and its total, 4 the
            // running page gross total, and 6 the first row of the VAT summary.
            DataRow[] elementsOne = labelElements.Select("SEQUENCE = 1");
            short firstLine = 0;
			// A layout without that sequence leaves the row at 0. With thirdLine 0 the page-break
			// test never matches, because row starts at firstLine.
			try
			{
                firstLine = (Int16)elementsOne[0]["LINENR"];
			}
			catch (Exception)
			{
			}
            DataRow[] elementsTwo = labelElements.Select("SEQUENCE = 2");
			DataRow[] elementsThree = labelElements.Select("SEQUENCE = 3");
            short thirdLine = 0;
			try
			{
                thirdLine = (Int16)elementsThree[0]["LINENR"];
			}
			catch (Exception)
			{
			}
            DataRow[] elementsFour = labelElements.Select("SEQUENCE = 4");
            short fourthLine = 0;
			try
			{
                // A fourthLine of 0 turns off the running page gross total in the line loop.
                fourthLine = (Int16)elementsFour[0]["LINENR"];
			}
			catch (Exception)
			{
			}
            DataRow[] elementsLast = labelElements.Select("SEQUENCE = 6");
            short lastLine = 0;
			try
			{
                // The VAT summary starts at this row. Without a sequence 6, elementsLast is empty
                // and writeVatSummary writes nothing.
                lastLine = (Int16)elementsLast[0]["LINENR"];
			}
			catch (Exception)
			{
			}
			if (Form1.FormModule == 81)
			{
                // For module 81, fields naming FORMATOUTPUT are filled from the firm's L_CAPIDIV
                // row.
                dr = Form1.Database.GetDataTable("SELECT FORMATOUTPUT FROM L_CAPIDIV WHERE NR = " + Form1.Database.Firmnr).Rows[0];
                customColumnSetData(labelElements.Select("FIELDNAME <> ''"), dr);
				try
				{
                    // If the customer card cannot be read, dr keeps the L_CAPIDIV row and the next
                    // call writes from that row again.
                    dr = Form1.Database.GetDataTable("SELECT * FROM " + Form1.Database.tableName("CLCARD", false) + " WHERE LOGICALREF = " + Form1.callClcardRef).Rows[0];
				}
				catch (Exception)
				{
				}
                customColumnSetData(labelElements.Select("FIELDNAME <> ''"), dr);
			}
            // In module 81 headerRow is still null, so every field lookup here throws and that
            // field is skipped.
            customColumnSetData(labelElements.Select("FIELDNAME <> ''"), headerRow);
			// Removes the previous print's rates. The columns added in Load remain.
			sumSource.Clear();
            // row is the physical row of the next line. netTotal is the net total of the whole
            // document and is never reset. pageGrossTotal is the gross total of the current page
            // only.
            short row = firstLine;
            double netTotal = 0.0;
            double pageGrossTotal = 0.0;
            if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15 || Form1.FormModule == 20)
			{
				foreach (DataRow line in lineTable.Rows)
				{
					// Page break. The net total so far is written at the sequence 3 position and
					// the rows below the break are filled with the MSG_25 marker. The page is
					// printed, and after the user confirms, the header (sequence 1) is written
					// again with the carried total at the sequence 2 position, when the layout has
					// one. Lines then continue at firstLine. For example, with firstLine 5 and
					// thirdLine 15, rows 5 to 14 hold ten lines per page.
					if (row == thirdLine)
					{
						// The document total so far is written with plain ToString, unrounded and
						// without the N format the header fields use.
						myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(elementsThree[0]["LOGICALREF"].ToString()), Convert.ToInt16(elementsThree[0]["DEVICEX"].ToString()), Convert.ToInt16(elementsThree[0]["DEVICEY"].ToString()), 1, netTotal.ToString().Trim());
						for (int i = thirdLine + 1; i < PageHeight; i++)
						{
                            myLabelPrinter.WriteToLogicalPage(1, i, 55, 0, Language.Strings.MSG_25);
						}
                        myLabelPrinter.Print();
                        myLabelPrinter.NewPage();
                        MessageBox.Show(Language.Strings.MSG_26);
                        // Only sequence 1 elements are rewritten on the new page. Other header
                        // fields appear on the first page only.
                        customColumnSetData(labelElements.Select("SEQUENCE = 1"), headerRow);
                        if (elementsTwo.Length != 0)
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(elementsTwo[0]["LOGICALREF"].ToString()), Convert.ToInt16(elementsTwo[0]["DEVICEX"].ToString()), Convert.ToInt16(elementsTwo[0]["DEVICEY"].ToString()), 1, netTotal.ToString().Trim());
                        // netTotal is not reset, so the next page's sequence 3 total is the
                        // running total of the whole document.
                        row = firstLine;
                        pageGrossTotal = 0.0;
					}
					if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
					{
                        // Each document line is added to the VAT summary, written at the current
                        // row and added to the document net total through LINENET.
                        aggregateSumTotalData(line);
						writeDataTable(elementsOne, line, row);
						row++;
						netTotal += (double)line["LINENET"];
						if (fourthLine != 0)
						{
							// After each line the page gross total is written again at the
							// sequence 4 position. For example, lines with LINETOTAL 100 and 40 on
							// one page write 100 and then 140 there.
							pageGrossTotal += (double)line["LINETOTAL"];
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(elementsFour[0]["LOGICALREF"].ToString()), Convert.ToInt16(elementsFour[0]["DEVICEX"].ToString()), Convert.ToInt16(elementsFour[0]["DEVICEY"].ToString()), 1, pageGrossTotal.ToString().Trim());
						}
					}
					if (Form1.FormModule == 20)
					{
                        // Employee lines add to no total.
                        writeDataTable(elementsOne, line, row);
						row++;
					}
				}
				if (Form1.FormModule == 2 || Form1.FormModule == 3 || Form1.FormModule == 4 || Form1.FormModule == 11 || Form1.FormModule == 12 || Form1.FormModule == 15)
				{
                    // Runs once after all lines, so the summary is printed on the last page only.
                    writeVatSummary(elementsLast, lastLine);
				}
			}
			if (Form1.FormModule == 81)
			{
				foreach (DataRow line in lineTable.Rows)
				{
					// Module 81 breaks at the page height, has no totals and no header reprint,
					// and continues at row 2 rather than firstLine. With firstLine 3 and
					// PageHeight 20, the first page uses rows 3 to 19 and later pages rows 2 to
					// 19.
					if (row == PageHeight)
					{
                        myLabelPrinter.Print();
                        myLabelPrinter.NewPage();
                        MessageBox.Show(Language.Strings.MSG_26);
						row = 2;
					}
					writeDataTable(elementsOne, line, row);
					row++;
				}
			}
            // Prints the last or only page. For modules 18 and 19, which have no lines, this page
            // holds only the header fields.
            myLabelPrinter.Print();
            myLabelPrinter.NewPage();
            Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// Writes fixed-position elements from one row: DEVICEX goes in the engine's row argument
        /// and DEVICEY in its column argument. The first letter of FIELDID chooses the kind: F for
        /// a column of dr, T for static text and D for a value worked out here. Each element has
        /// its own try, so an error skips only that element. With a null dr, only T elements and
        /// the DATE and TIME fields still print.
        /// </summary>
        private void customColumnSetData(DataRow[] dataRows, DataRow dr)
		{
            DataColumn col = null;
            string value = "";
			foreach (DataRow item in dataRows)
			{
                byte bold = 0;
                if (item["FORBOLD"].ToString().Trim() == "1")
				{
					bold = 1;
				}
				try
				{
                    // An empty FIELDID makes the index throw, and the element is skipped.
                    if (item["FIELDID"].ToString()[0] == 'F')
					{
						col = new DataColumn(item["FIELDNAME"].ToString());
                        value = dr[col.ColumnName.Trim()].ToString().Trim();
                        // DATATYPE 4 parses the column text with Convert.ToDateTime and prints it
                        // as dd.MM.yyyy. An empty value throws here and the field is skipped.
                        if (item["DATATYPE"].ToString().Trim() == "4")
						{
                            DateTime date = Convert.ToDateTime(value);
                            value = date.ToString("dd.MM.yyyy");
						}
						// DATATYPE 2 rounds to two places and formats with N in the current
						// culture. An empty value, from a null column, skips rounding and prints
						// empty.
						if (item["DATATYPE"].ToString().Trim() == "2" && value.Length != 0)
						{
                            value = string.Format("{0:N}", Form1.Database.RoundToNearest(Convert.ToDouble(value), 2));
						}
						// DATATYPE 5 passes the whole-number value to TimeCalc.
						if (item["DATATYPE"].ToString().Trim() == "5")
						{
							value = Form1.Database.TimeCalc(Convert.ToInt32(value));
						}
                        myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, value);
					}
					if (item["FIELDID"].ToString()[0] == 'T')
					{
                        // For T elements, FIELDNAME holds the text to print.
                        value = item["FIELDNAME"].ToString().Trim();
                        myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, value);
					}
					if (item["FIELDID"].ToString()[0] == 'D')
					{
                        // PRINTTIME prints the amount in words of the header GROSSTOTAL alias.
                        // That alias exists only when aliasPrefix was set by a document module,
                        // otherwise the lookup throws and the field is skipped.
                        if (item["FIELDNAME"].ToString().Trim() == "PRINTTIME")
						{
							SayiOkuma sayiOkuma = new SayiOkuma();
                            string grossTotalColumn = aliasPrefix + "GROSSTOTAL";
                            string amountInWords = sayiOkuma.Yazileyaz(string.Format("{0:N}", dr[grossTotalColumn]), Form1.decimalsymbol, "TL", "KURUS");
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, amountInWords);
						}
						// DATE and TIME use the device clock at print time and need no data row.
						if (item["FIELDNAME"].ToString().Trim() == "DATE")
						{
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, DateTime.Now.ToString("dd.MM.yyyy"));
						}
						if (item["FIELDNAME"].ToString().Trim() == "TIME")
						{
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, DateTime.Now.ToString("HH:mm"));
						}
                        // SALDO prints only when Form1.OfforOnSum is set. The client comes from
                        // dr's CLIENTREF and the currency from the header record's FIRMADNMNR.
                        if (item["FIELDNAME"].ToString().Trim() == "SALDO" && Form1.OfforOnSum)
						{
							col = new DataColumn("CLIENTREF");
							value = dr[col.ColumnName.Trim()].ToString().Trim();
							try
							{
								short currency = (Int16)Form1.Database.GetDataTable(string.Format("SELECT FIRMADNMNR FROM " + headerTable + " (NOLOCK) WHERE LOGICALREF = {0}", Form1.callref)).Rows[0][0];
								DataRow clientRow = Form1.Database.GetDataTable("SELECT LOGICALREF,FIRMADNMNR FROM CLCARD (NOLOCK) WHERE LOGICALREF = " + value + "").Rows[0];
								// Sums the client's uncancelled CLFLINE amounts in that currency:
								// SIGN 0 into DBAL and SIGN 1 into CBAL.
								string balanceQuery = "SELECT SUM(CASE WHEN SIGN = 0 THEN AMOUNT ELSE 0 END) AS DBAL, SUM(CASE WHEN SIGN = 1 THEN AMOUNT ELSE 0 END) AS CBAL, 1 AS ISVALID FROM CLFLINE (NOLOCK) WHERE CLIENTREF = " + (int)clientRow["LOGICALREF"] + " AND TRCURR = " + currency + " AND CANCELLED = 0";
								clientRow = null;
								// With no matching lines both sums are NULL, the double casts
								// throw and nothing is written.
								DataRow balance = Form1.Database.GetDataTable(balanceQuery).Rows[0];
								string balanceText = string.Empty;
								// The larger side decides the text. With CBAL 500 and DBAL 200,
								// the 300 difference is formatted as currency and followed by " TL
								// - ALACAKLI". With equal sums an empty text is written.
								if ((double)balance["CBAL"] > (double)balance["DBAL"] && (int)balance["ISVALID"] == 1)
								{
									balanceText = string.Format("{0:C}", (double)balance["CBAL"] - (double)balance["DBAL"]) + " TL - ALACAKLI";
								}
								if ((double)balance["DBAL"] > (double)balance["CBAL"] && (int)balance["ISVALID"] == 1)
								{
									balanceText = string.Format("{0:C}", (double)balance["DBAL"] - (double)balance["CBAL"]) + " TL - BORCLU";
								}
                                myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, balanceText);
							}
							catch
							{
							}
						}
						// CLIENTBALANCE does not check OfforOnSum. It builds the same sums against
						// the LG_ tables named from Firmnr and Firmdnmnr and reads them only when
						// both Form1 checks pass.
						if (item["FIELDNAME"].ToString().Trim() == "CLIENTBALANCE")
						{
							col = new DataColumn("CLIENTREF");
							value = dr[col.ColumnName.Trim()].ToString().Trim();
                            // This currency lookup is outside the inner try, so a failure here is
                            // caught by the outer try and skips the element.
                            int currency = (Int16)Form1.Database.GetDataTable(string.Format("SELECT FIRMADNMNR FROM " + headerTable + " (NOLOCK) WHERE LOGICALREF = {0}", Form1.callref)).Rows[0][0];
                            string balanceQuery = "SELECT SUM(CASE WHEN SIGN = 0 THEN AMOUNT ELSE 0 END) AS DBAL, SUM(CASE WHEN SIGN = 1 THEN AMOUNT ELSE 0 END) AS CBAL FROM LG_" + Form1.Database.Firmnr + "_" + Form1.Database.Firmdnmnr + "_CLFLINE CLFLINE INNER JOIN LG_" + Form1.Database.Firmnr + "_CLCARD CLCARD ON CLCARD.LOGICALREF = CLFLINE.CLIENTREF WHERE CLFLINE.CANCELLED = 0 AND CLFLINE.CLIENTREF = " + value + " AND CLFLINE.TRCURR = " + currency + " GROUP BY CLFLINE.CLIENTREF";
							if (Form1.globalVal.OffOrOnline && Form1.RemoteRdaQueryCheck(balanceQuery, "TL"))
							{
								try
								{
									string balanceText = string.Empty;
                                    // The sums are read from a local table named TL, the same name
                                    // passed to RemoteRdaQueryCheck. GROUP BY gives no row when
                                    // the client has no lines, and Rows[0] then throws.
                                    DataRow balance = Form1.Database.GetDataTable("SELECT DBAL, CBAL FROM TL").Rows[0];
									if ((double)balance["CBAL"] > (double)balance["DBAL"])
									{
										balanceText = string.Format("{0:C}", (double)balance["CBAL"] - (double)balance["DBAL"]) + " TL - ALACAKLI";
									}
									if ((double)balance["DBAL"] > (double)balance["CBAL"])
									{
										balanceText = string.Format("{0:C}", (double)balance["DBAL"] - (double)balance["CBAL"]) + " TL - BORCLU";
									}
                                    myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, balanceText);
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
        }

        /// <summary>
        /// Writes one table line at the given row. For 'F' fields the row goes in the second
        /// argument and DEVICEX in the third, while 'T' fields keep their fixed DEVICEX/DEVICEY. A
        /// failing element is skipped without affecting the others.
        /// </summary>
        private void writeDataTable(DataRow[] dataRows, DataRow dr, short row)
		{
            DataColumn col = null;
            string value = "";
            foreach (DataRow item in dataRows)
			{
                byte bold = 0;
                if (item["FORBOLD"].ToString().Trim() == "1")
				{
					bold = 1;
				}
				try
				{
                    if (item["FIELDID"].ToString()[0] == 'F')
					{
                        // GRPCODE goes from the line's STOCKREF to the item's MAINGROUP and
                        // SUBGROUP.
                        if (item["FIELDNAME"].ToString().Trim() == "GRPCODE")
						{
                            col = new DataColumn("STOCKREF");
                            value = dr[col.ColumnName.Trim()].ToString().Trim();
                            string query = "SELECT MAINGROUP, SUBGROUP FROM ITEMS (NOLOCK) WHERE LOGICALREF = " + value;
							try
							{
                                DataRow lookupRow = Form1.Database.GetDataTable(query).Rows[0];
                                // CARDTYPE 4 with an empty SPECODE. The CODE of the first returned
                                // row is printed, and that row may match either the main group or
                                // the sub group.
                                query = "SELECT CODE FROM GRPCODE (NOLOCK) WHERE CARDTYPE = 4 AND SPECODE = '' AND (LOGICALREF = " + (int)lookupRow["MAINGROUP"] + " OR LOGICALREF = " + (int)lookupRow["SUBGROUP"] + ")";
                                lookupRow = Form1.Database.GetDataTable(query).Rows[0];
								myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), row, Convert.ToInt16(item["DEVICEX"].ToString()), bold, (string)lookupRow["CODE"]);
								// Both special cases end with continue, so the generic column
								// lookup below is never reached for them.
								continue;
							}
							catch (Exception)
							{
								continue;
							}
						}
                        // These five names print a BARCODE from the item query below, not a column
                        // of the line.
                        if (item["FIELDNAME"].ToString().Trim() == "BARKOD" || item["FIELDNAME"].ToString().Trim() == "STRBARKOD" || item["FIELDNAME"].ToString().Trim() == "URUNNOT" || item["FIELDNAME"].ToString().Trim() == "GRCODE1" || item["FIELDNAME"].ToString().Trim() == "GRCODE2")
						{
                            col = new DataColumn("STOCKREF");
                            value = dr[col.ColumnName.Trim()].ToString().Trim();
							string barcodeQuery = string.Empty;
							// For module 15 the rows are matched by ORIGCASEREF with LINKTYPE 5
							// instead of by the item's own reference.
							if (Form1.FormModule == 15)
							{
                                barcodeQuery = "SELECT [BARCODE], GRPCODE1, GRPCODE2, GRPCODE3, GRPCODE4, VATEXT, A1.ATTRNAME AS ATTRIBUTE, UUA.CODE + (CASE WHEN (CSATPRLTE.CODE IS NULL) THEN '' ELSE ('-' + CSATPRLTE.CODE) END) AS USRCODE FROM ITEMS (NOLOCK) LEFT OUTER JOIN UNITSETF UUA (NOLOCK) ON UUA.LOGICALREF = (ITEMS.USEF) LEFT OUTER JOIN CSATPRLTE (NOLOCK) ON CSATPRLTE.LOGICALREF = (UUA.DEPRSTORE) LEFT OUTER JOIN ATTRIBSVAL A1 (NOLOCK) ON ITEMS.ATTRIBUTEREF = A1.LOGICALREF AND ITEMS.ATTRIBUTETYPE = A1.ATTRIBTYP WHERE ORIGCASEREF = " + value + " AND LINKTYPE = 5";
							}
							else
							{
                                barcodeQuery = "SELECT [BARCODE], GRPCODE1, GRPCODE2, GRPCODE3, GRPCODE4, VATEXT, A1.ATTRNAME AS ATTRIBUTE, UUA.CODE + (CASE WHEN (CSATPRLTE.CODE IS NULL) THEN '' ELSE ('-' + CSATPRLTE.CODE) END) AS USRCODE FROM ITEMS (NOLOCK) LEFT OUTER JOIN UNITSETF UUA (NOLOCK) ON UUA.LOGICALREF = (ITEMS.USEF) LEFT OUTER JOIN CSATPRLTE (NOLOCK) ON CSATPRLTE.LOGICALREF = (UUA.DEPRSTORE) LEFT OUTER JOIN ATTRIBSVAL A1 (NOLOCK) ON ITEMS.ATTRIBUTEREF = A1.LOGICALREF AND ITEMS.ATTRIBUTETYPE = A1.ATTRIBTYP WHERE ITEMS.LOGICALREF = " + value + "";
							}
							try
							{
                                byte barcodeIndex = 0;
                                // The name picks a row of the result, not a column. GRCODE1 reads
                                // BARCODE from the fourth row, index 3.
                                switch(item["FIELDNAME"].ToString().Trim())
                                {
                                    case "BARKOD":
                                        barcodeIndex = 0;
                                        break;
                                    case "STRBARKOD":
                                        barcodeIndex = 1;
                                        break;
                                    case "URUNNOT":
                                        barcodeIndex = 2;
                                        break;
                                    case "GRCODE1":
                                        barcodeIndex = 3;
                                        break;
                                    case "GRCODE2":
                                        barcodeIndex = 4;
                                        break;
                                }
                                DataRowCollection barcodeRows = Form1.Database.GetDataTable(barcodeQuery).Rows;
                                // If the result has fewer rows than the index needs, this throws
                                // and the element is skipped.
                                value = barcodeRows[barcodeIndex]["BARCODE"].ToString();

                                myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), row, Convert.ToInt16(item["DEVICEX"].ToString()), bold, value.Trim());
								barcodeRows = null;
								continue;
							}
							catch (Exception)
							{
								continue;
							}
						}
                        // Any other F element is a column of the line row. Unlike header fields,
                        // DATATYPE 4 and 5 get no special handling here.
                        col = new DataColumn(item["FIELDNAME"].ToString().Trim());
                        value = dr[col.ColumnName.Trim()].ToString().Trim();
                        if (item["DATATYPE"].ToString().Trim() == "2" && value.Length != 0)
						{
                            value = string.Format("{0:N}", Form1.Database.RoundToNearest(Convert.ToDouble(value), 2));
						}
                        myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), row, Convert.ToInt16(item["DEVICEX"].ToString()), bold, value.Trim());
					}
					// T elements are written at their fixed position, so on every line they are
					// written again at the same place.
					if (item["FIELDID"].ToString()[0] == 'T')
					{
                        value = item["FIELDNAME"].ToString().Trim();
                        myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(item["LABELSREF"].ToString()), Convert.ToInt16(item["DEVICEX"].ToString()), Convert.ToInt16(item["DEVICEY"].ToString()), bold, value);
					}
				}
				catch (Exception)
				{
				}
			}
        }

        /// <summary>
        /// Writes the VAT summary, one sumSource row per printed row starting at firstRow. Each 'F'
        /// element names a sumSource column: VAT, BASEAMNT or VATAMNT.
        /// </summary>
        private void writeVatSummary(DataRow[] dataRows, short firstRow)
		{
            DataColumn col = null;
            string value = "";
            // For example, lines at VAT 8 and 18 fill rows lastLine and lastLine+1, in the order
            // the rates first appeared.
            short row = firstRow;
            foreach (DataRow item in sumSource.Rows)
			{
				foreach (DataRow dataRow in dataRows)
				{
                    byte bold = 0;
                    if (dataRow["FORBOLD"].ToString().Trim() == "1")
					{
						bold = 1;
					}
					try
					{
                        // Only F elements are printed here. T elements of sequence 6 are ignored.
                        if (dataRow["FIELDID"].ToString().Trim()[0] == 'F')
						{
							col = new DataColumn(dataRow["FIELDNAME"].ToString());
							value = item[col.ColumnName.Trim()].ToString().Trim();
							if (dataRow["DATATYPE"].ToString().Trim() == "2" && value.Length != 0)
							{
								// Unlike the other writers, the rounded amount is not given the N
								// format, so it has no thousands separators.
								value = $"{Form1.Database.RoundToNearest(Convert.ToDouble(value), 2)}";
							}
                            myLabelPrinter.WriteToLogicalPage(Convert.ToInt16(dataRow["LABELSREF"].ToString()), row, Convert.ToInt16(dataRow["DEVICEX"].ToString()), bold, value);
						}
					}
					catch (Exception)
					{
					}
				}
				row++;
			}
		}

        /// <summary>
        /// Adds one line to its VAT rate's row in sumSource, or starts a row for a new rate.
        /// </summary>
        private void aggregateSumTotalData(DataRow drLine)
		{
            bool rateFound = false;
            // The invariant culture keeps a decimal point in the filter, so a rate of 18.5 becomes
            // VAT = 18.5 and not 18,5 under a comma culture.
            var selectStr = "VAT = " + ((double)drLine["VATRATE"]).ToString(System.Globalization.CultureInfo.InvariantCulture);
            foreach (DataRow curRow in sumSource.Select(selectStr))
			{
				curRow["BASEAMNT"] = (double)curRow["BASEAMNT"] + (double)drLine["LINENET"];
				// VAT is recalculated from the whole base, not summed per line. At 18%, lines with
				// net 100 and 50 give a base of 100 and VAT of 18, then a base of 150 and VAT of
				// 27.
				curRow["VATAMNT"] = (double)curRow["BASEAMNT"] * ((double)drLine["VATRATE"] / 100.0);
                rateFound = true;
			}
			if (!rateFound)
			{
				var newDataRow = sumSource.NewRow();
				newDataRow["VAT"] = drLine["VATRATE"];
				newDataRow["BASEAMNT"] = drLine["LINENET"];
				newDataRow["VATAMNT"] = (double)drLine["LINENET"] * ((double)drLine["VATRATE"] / 100.0);

				sumSource.Rows.Add(newDataRow);
			}
        }

        private void Preview_Click(object sender, EventArgs e)
        {
            // Adds the current page to the preview and starts a new page before showing the
            // preview. The Preview button is created with Visible false.
            myLabelPrinter.AddToPreview();
            myLabelPrinter.NewPage();
            myLabelPrinter.Preview();
        }

        private void CancelButton_Click(object sender, EventArgs e)
		{
			// Drops the module 81 source table, clears the flag set in Load and releases the
			// engine before closing.
			Form1.tmpDataTable = null;
			Form1.GonderCekBeklemeyeAl = false;
			myLabelPrinter = null;
            Close();
        }

        private void Newpage_Click(object sender, EventArgs e)
        {
            // Starting at 10 puts a MSG_25 marker on row 1, and then on every tenth row after it.
            var rowsSinceMarker = (byte)10;
            // Writes each row's number at column 54. With PageHeight 25 the numbers run from 1 to
            // 25 and the markers fall on rows 1, 11 and 21. With a height of 0 the loop does not
            // run.
            for (byte i = 1; i != PageHeight + 1; i++)
			{
				if (rowsSinceMarker == 10)
				{
					rowsSinceMarker = 0;
                    myLabelPrinter.WriteToLogicalPage(1, i, 55, 0, Language.Strings.MSG_25);
				}
                myLabelPrinter.WriteToLogicalPage(1, i, 54, 0, i.ToString());
				rowsSinceMarker++;
			}
            myLabelPrinter.Print();
            myLabelPrinter.NewPage();
        }

        private void LabelSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored until the first binding in Load has succeeded. After that each choice reads
            // and sets the port again.
            if (!loadingPrinters)
			{
                SetPort(Convert.ToInt32(LabelSelector.SelectedValue.ToString().Trim()));
            }
        }

        /// <summary>
        /// The layout is looked up by its id, the combo's value, so another module's layout of the
        /// same name does not give its size.
        /// </summary>
        private void open_Labels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loadingLayouts)
			{
                // Rows[0] throws if the chosen layout no longer exists.
                DataRow dataRow = Form1.Database.GetDataTable("SELECT LABELSWIDTH, LABELSHEIGHT FROM LABELSSET (NOLOCK) WHERE LABELSSET.LOGICALREF = " + open_Labels.SelectedValue).Rows[0];
                PageWidth = Convert.ToInt16(dataRow["LABELSWIDTH"].ToString().Trim());
                PageHeight = Convert.ToInt16(dataRow["LABELSHEIGHT"].ToString().Trim());
                // The page is created again in the new size, so the next print uses this layout's
                // width and height.
                myLabelPrinter.CreatePage(PageWidth, PageHeight);
			}
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
                components.Dispose();
            }
			base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The form is TopMost with no control box, and CancelButton_Click
        /// is the handler in this file that closes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form14));
            this.okButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Preview = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.Newpage = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LabelSelector = new System.Windows.Forms.ComboBox();
            this.open_Labels = new System.Windows.Forms.ComboBox();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(173, 242);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(56, 24);
            this.okButton.TabIndex = 4;
            this.okButton.Text = Language.Strings.MSG_28;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(126, 130);
            // 
            // Preview
            // 
            this.Preview.Location = new System.Drawing.Point(165, 50);
            this.Preview.Name = "Preview";
            this.Preview.Size = new System.Drawing.Size(64, 24);
            this.Preview.TabIndex = 6;
            this.Preview.Text = Language.Strings.MSG_27;
            this.Preview.Visible = false;
            this.Preview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(5, 242);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(56, 24);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = Language.Strings.MSG_29;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // Newpage
            // 
            this.Newpage.Location = new System.Drawing.Point(199, 18);
            this.Newpage.Name = "Newpage";
            this.Newpage.Size = new System.Drawing.Size(30, 26);
            this.Newpage.TabIndex = 36;
            this.Newpage.Text = "P";
            this.Newpage.Click += new System.EventHandler(this.Newpage_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 20);
            this.label5.Text = Language.Strings.MSG_30;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(51, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 20);
            this.label4.Text = ":";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(51, 196);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 20);
            this.label3.Text = ":";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 20);
            this.label2.Text = Language.Strings.MSG_31;
            // 
            // LabelSelector
            // 
            this.LabelSelector.Location = new System.Drawing.Point(63, 166);
            this.LabelSelector.Name = "LabelSelector";
            this.LabelSelector.Size = new System.Drawing.Size(166, 22);
            this.LabelSelector.TabIndex = 43;
            this.LabelSelector.SelectedIndexChanged += new System.EventHandler(this.LabelSelector_SelectedIndexChanged);
            // 
            // open_Labels
            // 
            this.open_Labels.Location = new System.Drawing.Point(63, 194);
            this.open_Labels.Name = "open_Labels";
            this.open_Labels.Size = new System.Drawing.Size(166, 22);
            this.open_Labels.TabIndex = 17;
            this.open_Labels.SelectedIndexChanged += new System.EventHandler(this.open_Labels_SelectedIndexChanged);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 272);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(240, 22);
            // 
            // Form14
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.LabelSelector);
            this.Controls.Add(this.Newpage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.open_Labels);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Preview);
            this.Controls.Add(this.CancelButton);
            this.MinimizeBox = false;
            this.Name = "Form14";
            this.Text = Language.Strings.MSG_34;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form14_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The engine as this form calls it: (layout id, row, column, bold, text). The text goes in
        /// from the column, left-aligned and cut at the right edge of the page (so the column 54/55
        /// markers of the test page and page breaks fall off a narrower page); a text printer has
        /// no bold, and the layout id picks nothing more on a page that holds one layout.
        /// </summary>
        private class LayoutPrintEngine : CFPrinting.SmartDevicePrintEngine
        {
            public new void WriteToLogicalPage(int layoutRef, int row, int column, int bold, string text)
            {
                // The width argument runs from the column to the page edge. With a page width of
                // 40, text at column 10 gets a width of 31, and text at column 55 gets max(-14, 0)
                // = 0.
                base.WriteToLogicalPage(column, row, Math.Max(PageWidth - column + 1, 0), 0, text);
            }
        }
    }
}
