/*
 * Shows a date-range report in a grid in one of three layouts, chosen by Form1.AppModule: 34 gives
 * a fixed list of summary lines with amounts and a running balance, 35 a statement of entries with
 * a running balance, and 36 per-row in, out and net amounts with a totals row. FormReport_Load
 * gives the shared reportTable its columns once for the current module. buttonList_Click then
 * clears and refills its rows from Form1.Database queries built from the two date pickers and the
 * optional account text, and one of the three Apply…TableStyle methods binds it to the grid. The
 * rows added for a module must match the columns declared at load for that same module. Printing
 * hands reportTable to Form14 through static fields on Form1.
 */
namespace Garnovex.Mobile
{
	using System;

	/// <summary>
	/// A top-most dialog with no control box, so buttonClose is its way out; its controls are
	/// placed for a 240 by 294 client area.
	/// </summary>
	public class FormReport : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer component container; Dispose releases it only when it is non-null.
		/// </summary>
		private global::System.ComponentModel.IContainer components;
		
		private global::System.Windows.Forms.Label labelDates;
		
		private global::System.Windows.Forms.DateTimePicker dateTimePickerEnd;
		
		private global::System.Windows.Forms.DateTimePicker dateTimePickerStart;
		
		private global::System.Windows.Forms.Button buttonClose;
		
		/// <summary>
		/// Its DataSource is set to reportTable by the Apply…TableStyle methods after each listing,
		/// and buttonPrint_Click reads it back to decide whether there is anything to print.
		/// </summary>
		private global::System.Windows.Forms.DataGrid dataGridReport;
		
		private global::System.Windows.Forms.Button buttonList;
		
		/// <summary>
		/// Optional account filter used by the queries of modules 35 and 36; its text is spliced
		/// into the SQL with single quotes doubled, and an empty box adds no filter clause.
		/// </summary>
		private global::System.Windows.Forms.TextBox textBoxAccount;
		
		private global::System.Windows.Forms.Button buttonSelectAccount;
		
		private global::System.Windows.Forms.Button buttonPrint;

		/// <summary>
		/// Key codes for PressKey, which casts each value to a byte before sending it.
		/// </summary>
		public enum VirtualKeyCodes : int
		{
			VK_KEYLOCK = 3874,
			VK_CAPITAL = 0x14
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the container only on an explicit Dispose (disposing true), then lets the
			// base Form release its own resources.
			if (disposing && this.components!= null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates and places every control and wires all event handlers. Layout is suspended while
		/// properties are set and resumed once at the end, so the form lays itself out only after
		/// all controls are added. Names and texts come from Strings.ResourceDecryptor by numeric
		/// key. The picker values set here are replaced with the current time in FormReport_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDates = new global::System.Windows.Forms.Label();
			this.dateTimePickerEnd = new global::System.Windows.Forms.DateTimePicker();
			this.dateTimePickerStart = new global::System.Windows.Forms.DateTimePicker();
			this.buttonClose = new global::System.Windows.Forms.Button();
			this.dataGridReport = new global::System.Windows.Forms.DataGrid();
			this.buttonList = new global::System.Windows.Forms.Button();
			this.textBoxAccount = new global::System.Windows.Forms.TextBox();
			this.buttonSelectAccount = new global::System.Windows.Forms.Button();
			this.buttonPrint = new global::System.Windows.Forms.Button();
			base.SuspendLayout();
			this.labelDates.Location = new global::System.Drawing.Point(1, 3);
			this.labelDates.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34366);
			this.labelDates.Size = new global::System.Drawing.Size(13, 20);
			this.labelDates.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34382);
			this.dateTimePickerEnd.CustomFormat = global::Strings.ResourceDecryptor.DecryptResourceString(34390);
			this.dateTimePickerEnd.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEnd.Location = new global::System.Drawing.Point(129, 3);
			this.dateTimePickerEnd.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34414);
			this.dateTimePickerEnd.ShowUpDown = true;
			this.dateTimePickerEnd.Size = new global::System.Drawing.Size(109, 22);
			this.dateTimePickerEnd.TabIndex = 31;
			this.dateTimePickerEnd.Value = new global::System.DateTime(2009, 3, 13, 23, 32, 0, 0);
			this.dateTimePickerStart.CustomFormat = global::Strings.ResourceDecryptor.DecryptResourceString(34448);
			this.dateTimePickerStart.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerStart.Location = new global::System.Drawing.Point(17, 3);
			this.dateTimePickerStart.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34472);
			this.dateTimePickerStart.ShowUpDown = true;
			this.dateTimePickerStart.Size = new global::System.Drawing.Size(110, 22);
			this.dateTimePickerStart.TabIndex = 30;
			this.dateTimePickerStart.Value = new global::System.DateTime(2009, 3, 13, 23, 32, 0, 0);
			this.buttonClose.Location = new global::System.Drawing.Point(186, 271);
			this.buttonClose.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34506);
			this.buttonClose.Size = new global::System.Drawing.Size(50, 20);
			this.buttonClose.TabIndex = 32;
			this.buttonClose.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34524);
			this.buttonClose.Click += new global::System.EventHandler(this.buttonClose_Click);
			this.dataGridReport.BackgroundColor = global::System.Drawing.Color.FromArgb(128, 128, 128);
			this.dataGridReport.Location = new global::System.Drawing.Point(3, 54);
			this.dataGridReport.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34538);
			this.dataGridReport.Size = new global::System.Drawing.Size(234, 211);
			this.dataGridReport.TabIndex = 33;
			this.buttonList.Location = new global::System.Drawing.Point(186, 28);
			this.buttonList.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34560);
			this.buttonList.Size = new global::System.Drawing.Size(50, 20);
			this.buttonList.TabIndex = 34;
			this.buttonList.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34578);
			this.buttonList.Click += new global::System.EventHandler(this.buttonList_Click);
			this.textBoxAccount.Location = new global::System.Drawing.Point(46, 27);
			this.textBoxAccount.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34592);
			this.textBoxAccount.Size = new global::System.Drawing.Size(134, 21);
			this.textBoxAccount.TabIndex = 37;
			this.buttonSelectAccount.Location = new global::System.Drawing.Point(3, 28);
			this.buttonSelectAccount.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34612);
			this.buttonSelectAccount.Size = new global::System.Drawing.Size(37, 20);
			this.buttonSelectAccount.TabIndex = 36;
			this.buttonSelectAccount.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34630);
			this.buttonSelectAccount.Click += new global::System.EventHandler(this.buttonSelectAccount_Click);
			this.buttonPrint.Location = new global::System.Drawing.Point(3, 271);
			this.buttonPrint.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34642);
			this.buttonPrint.Size = new global::System.Drawing.Size(50, 20);
			this.buttonPrint.TabIndex = 39;
			this.buttonPrint.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34660);
			this.buttonPrint.Click += new global::System.EventHandler(this.buttonPrint_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			base.AutoScroll = true;
			base.ClientSize = new global::System.Drawing.Size(240, 294);
			this.ControlBox = false;
			base.Controls.Add(this.buttonPrint);
			base.Controls.Add(this.textBoxAccount);
			base.Controls.Add(this.buttonSelectAccount);
			base.Controls.Add(this.buttonList);
			base.Controls.Add(this.dataGridReport);
			base.Controls.Add(this.buttonClose);
			base.Controls.Add(this.labelDates);
			base.Controls.Add(this.dateTimePickerEnd);
			base.Controls.Add(this.dateTimePickerStart);
			base.Name = global::Strings.ResourceDecryptor.DecryptResourceString(34676);
			this.Text = global::Strings.ResourceDecryptor.DecryptResourceString(34700);
			this.TopMost = true;
			base.Load += new global::System.EventHandler(this.FormReport_Load);
			base.Closed += new global::System.EventHandler(this.FormReport_Closed);
			base.ResumeLayout(false);
		}
		
		/// <summary>
		/// One-shot flag (0 or 1) so the summary grid style is added to dataGridReport.TableStyles
		/// only on the first listing; later listings just rebind the data source.
		/// </summary>
		private global::System.Byte summaryStyleAdded = 0;
		
		/// <summary>
		/// The one table behind every layout. FormReport_Load gives it its columns,
		/// buttonList_Click clears and refills its rows, and buttonPrint_Click hands this same
		/// instance to Form1.tmpDataTable. Its name is also the MappingName of each table style,
		/// which is how the grid links a style to this table.
		/// </summary>
		private global::System.Data.DataTable reportTable = new global::System.Data.DataTable(global::Strings.ResourceDecryptor.DecryptResourceString(34724));
		
		public FormReport()
		{
			this.InitializeComponent();
		}
		
		/// <summary>
		/// Module 34 style: four text columns whose widths come from Form1._Width, given the form's
		/// current width and a base of 80, 60, 60 or 70. It is built only on the first call. Any
		/// exception is swallowed, and if it happens before the binding line the grid is not
		/// rebound.
		/// </summary>
		private void ApplySummaryTableStyle()
		{
			try {
				if (this.summaryStyleAdded == 0) {
					this.summaryStyleAdded = 1;
					global::System.Windows.Forms.DataGridTableStyle tableStyle = new global::System.Windows.Forms.DataGridTableStyle();
					tableStyle.MappingName = this.reportTable.TableName;
					global::System.Windows.Forms.GridColumnStylesCollection columnStyles = tableStyle.GridColumnStyles;
					global::System.Windows.Forms.DataGridTextBoxColumn column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 80);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34740);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34754);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34768);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34780);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34792);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34808);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 70);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34824);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34840);
					columnStyles.Add(column);
					global::System.Windows.Forms.GridTableStylesCollection tableStyles = this.dataGridReport.TableStyles;
					tableStyles.Add(tableStyle);
				}
				// Rebinding happens on every call, so each listing refreshes the grid even when
				// the style already exists.
				this.dataGridReport.DataSource = this.reportTable;
			} catch (global::System.Exception) {
			}
		}

		/// <summary>
		/// One-shot flag for the statement style, used the same way as summaryStyleAdded.
		/// </summary>
		global::System.Byte statementStyleAdded = 0;
		
		/// <summary>
		/// Module 35 style: fixed pixel widths (60 for the first column, 110 for the other three)
		/// instead of Form1._Width, and a display Format on the first column style; otherwise it
		/// follows the same build-once-then-bind pattern.
		/// </summary>
		private void ApplyStatementTableStyle()
		{
			try {
				if (this.statementStyleAdded == 0) {
					this.statementStyleAdded = 1;
					global::System.Windows.Forms.DataGridTableStyle tableStyle = new global::System.Windows.Forms.DataGridTableStyle();
					tableStyle.MappingName = this.reportTable.TableName;
					global::System.Windows.Forms.GridColumnStylesCollection columnStyles = tableStyle.GridColumnStyles;
					global::System.Windows.Forms.DataGridTextBoxColumn column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = 60;
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34856);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34870);
					column.Format = global::Strings.ResourceDecryptor.DecryptResourceString(34884);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = 110;
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34908);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34926);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = 110;
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34938);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34952);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = 110;
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(34984);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(34998);
					columnStyles.Add(column);
					global::System.Windows.Forms.GridTableStylesCollection tableStyles = this.dataGridReport.TableStyles;
					tableStyles.Add(tableStyle);
				}
				this.dataGridReport.DataSource = this.reportTable;
			} catch (global::System.Exception) {
			}
		}

		/// <summary>
		/// One-shot flag for the module 36 totals style.
		/// </summary>
		private global::System.Byte totalsStyleAdded = 0;
		
		/// <summary>
		/// Module 36 style with eight columns: the second has a base width of 80 and all the others
		/// 60, each passed through Form1._Width with the form width.
		/// </summary>
		private void ApplyTotalsTableStyle()
		{
			try {
				if (this.totalsStyleAdded == 0) {
					this.totalsStyleAdded = 1;
					global::System.Windows.Forms.DataGridTableStyle tableStyle = new global::System.Windows.Forms.DataGridTableStyle();
					tableStyle.MappingName = this.reportTable.TableName;
					global::System.Windows.Forms.GridColumnStylesCollection columnStyles = tableStyle.GridColumnStyles;
					global::System.Windows.Forms.DataGridTextBoxColumn column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35012);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35028);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 80);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35056);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35070);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35110);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35126);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35156);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35174);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35202);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35218);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35240);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35256);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35284);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35302);
					columnStyles.Add(column);
					column = new global::System.Windows.Forms.DataGridTextBoxColumn();
					column.Width = global::Garnovex.Mobile.Form1._Width(this.Width, 60);
					column.MappingName = global::Strings.ResourceDecryptor.DecryptResourceString(35328);
					column.HeaderText = global::Strings.ResourceDecryptor.DecryptResourceString(35350);
					columnStyles.Add(column);
					global::System.Windows.Forms.GridTableStylesCollection tableStyles = this.dataGridReport.TableStyles;
					tableStyles.Add(tableStyle);
				}
				this.dataGridReport.DataSource = this.reportTable;
			} catch (global::System.Exception) {
			}
		}
		
		/// <summary>
		/// Sets both pickers to the current time, so the default range is today. It hides the
		/// module-specific controls and shows them only for their own module: print for 34, account
		/// selection for 35. It then adds six, five or eight columns for module 34, 35 or 36. Their
		/// order and types must match the object arrays and unboxing casts in buttonList_Click.
		/// Each DataType comes from Type.GetType on a type-name string; a failure stops adding that
		/// module's remaining columns, and the error is swallowed.
		/// </summary>
		private void FormReport_Load(object sender, global::System.EventArgs e)
		{
			this.dateTimePickerStart.Value = global::System.DateTime.Now;
			this.dateTimePickerEnd.Value = global::System.DateTime.Now;
			this.buttonPrint.Visible = false;
			this.buttonSelectAccount.Visible = false;
			this.textBoxAccount.Visible = false;
			if (global::Garnovex.Mobile.Form1.AppModule == 35) {
				this.buttonSelectAccount.Visible = true;
				this.textBoxAccount.Visible = true;
			}

			if (global::Garnovex.Mobile.Form1.AppModule == 34) {
				this.buttonPrint.Visible = true;
				try {
					global::System.Data.DataColumn column1 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35382));
					column1.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35396));
					this.reportTable.Columns.Add(column1);
					global::System.Data.DataColumn column2 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35426));
					column2.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35438));
					this.reportTable.Columns.Add(column2);
					global::System.Data.DataColumn column3 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35468));
					column3.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35484));
					this.reportTable.Columns.Add(column3);
					global::System.Data.DataColumn column4 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35514));
					column4.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35530));
					this.reportTable.Columns.Add(column4);
					global::System.Data.DataColumn column5 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35560));
					column5.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35578));
					this.reportTable.Columns.Add(column5);
					global::System.Data.DataColumn column6 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35606));
					column6.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35622));
					this.reportTable.Columns.Add(column6);
				} catch (global::System.Exception) {
				}
			}
			if (global::Garnovex.Mobile.Form1.AppModule == 35) {
				try {
					global::System.Data.DataColumn column1 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35648));
					column1.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35662));
					this.reportTable.Columns.Add(column1);
					global::System.Data.DataColumn column2 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35696));
					column2.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35714));
					this.reportTable.Columns.Add(column2);
					global::System.Data.DataColumn column3 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35744));
					column3.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35762));
					this.reportTable.Columns.Add(column3);
					global::System.Data.DataColumn column4 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35792));
					column4.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35806));
					this.reportTable.Columns.Add(column4);
					global::System.Data.DataColumn column5 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35836));
					column5.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35850));
					this.reportTable.Columns.Add(column5);
				} catch (global::System.Exception) {
				}
			}

			// Eight columns, matching the two strings and six doubles that each listed row
			// supplies, in the same order.
			if (global::Garnovex.Mobile.Form1.AppModule == 36) {
				try {
					global::System.Data.DataColumn column1 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35880));
					column1.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35896));
					this.reportTable.Columns.Add(column1);
					global::System.Data.DataColumn column2 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35926));
					column2.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35940));
					this.reportTable.Columns.Add(column2);
					global::System.Data.DataColumn column3 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(35970));
					column3.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(35986));
					this.reportTable.Columns.Add(column3);
					global::System.Data.DataColumn column4 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(36016));
					column4.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(36034));
					this.reportTable.Columns.Add(column4);
					global::System.Data.DataColumn column5 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(36064));
					column5.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(36080));
					this.reportTable.Columns.Add(column5);
					global::System.Data.DataColumn column6 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(36110));
					column6.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(36126));
					this.reportTable.Columns.Add(column6);
					global::System.Data.DataColumn column7 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(36156));
					column7.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(36174));
					this.reportTable.Columns.Add(column7);
					global::System.Data.DataColumn column8 = new global::System.Data.DataColumn(global::Strings.ResourceDecryptor.DecryptResourceString(36204));
					column8.DataType = global::System.Type.GetType(global::Strings.ResourceDecryptor.DecryptResourceString(36226));
					this.reportTable.Columns.Add(column8);
				} catch (global::System.Exception) {
				}
			}
		}
		
		/// <summary>
		/// The only close path, since ControlBox is false; closing raises Closed, which
		/// FormReport_Closed handles.
		/// </summary>
		private void buttonClose_Click(object sender, global::System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Sends a press and then a release through CoreDLL.keybd_event with the same scan code.
		/// Flag 1 is KEYEVENTF_EXTENDEDKEY, and 3 adds KEYEVENTF_KEYUP (2) to it.
		/// </summary>
		public void PressKey(FormReport.VirtualKeyCodes keyCode)
		{
			byte key = (byte)keyCode;
			global::Garnovex.Objects.CoreDLL.keybd_event(key, 69, 1, 0);
			global::Garnovex.Objects.CoreDLL.keybd_event(key, 69, 3, 0);
		}
		
		/// <summary>
		/// Clears the rows of reportTable and rebuilds them for Form1.AppModule from queries over
		/// the picker range, then applies the matching grid style. The column set from
		/// FormReport_Load is left in place.
		/// </summary>
		private void buttonList_Click(object sender, global::System.EventArgs e)
		{
			// A query or row that fails stops the listing with its error shown; the wait cursor is
			// reset at the end either way.
			global::System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.WaitCursor;
			try {
			this.reportTable.Rows.Clear();
			// Module 34 starts from sixteen fixed lines. Each array holds a label, two empty
			// amount cells, an empty balance cell, a line number and a flag. Flag 1 lines (1, 4,
			// 7, 10, 13, 15) get no source table and no balance; flag 0 lines are filled from the
			// database below. Line number 11 is not used.
			if (global::Garnovex.Mobile.Form1.AppModule == 34) {
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36256), "", "", "", 1, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36280), "", "", "", 2, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36308), "", "", "", 3, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36338), "", "", "", 4, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36370), "", "", "", 5, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36394), "", "", "", 6, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36418), "", "", "", 7, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36440), "", "", "", 8, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36470), "", "", "", 9, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36502), "", "", "", 10, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36530), "", "", "", 12, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36560), "", "", "", 13, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36586), "", "", "", 14, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36612), "", "", "", 15, 1});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36638), "", "", "", 16, 0});
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(36672), "", "", "", 17, 0});
				// Running values carried across the loop: the totals grow only from flag 0 lines
				// whose amount cells were filled, and balanceText keeps the last value for the
				// closing row.
				string balanceText = string.Empty;
				double debitTotal = 0;
				double creditTotal = 0;
				foreach (global::System.Data.DataRow row in this.reportTable.Rows) {
					// This unboxing cast only succeeds if the line-number column was declared as
					// Int16; the int literals in the arrays above are stored converted to that
					// type.
					short lineNo = (short)row[global::Strings.ResourceDecryptor.DecryptResourceString(36706)];
					string tableName = string.Empty;
					// Lines that share a source table come in pairs (2 and 3, 5 and 6, 8 and 9, 16
					// and 17), while 12 and 14 each have their own; every other line leaves
					// tableName empty.
					if (lineNo == 2 || lineNo == 3) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36724), false);
					}
					if (lineNo == 5 || lineNo == 6) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36742), false);
					}
					if (lineNo == 8 || lineNo == 9) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36760), false);
					}
					if (lineNo == 12) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36778), false);
					}
					if (lineNo == 14) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36796), false);
					}
					if (lineNo == 16 || lineNo == 17) {
						tableName = global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(36812), false);
					}
					string query = global::Strings.ResourceDecryptor.DecryptResourceString(36830);
					if (lineNo == 2) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(36848);
					}
					if (lineNo == 3) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(36948);
					}
					if (lineNo == 5 || lineNo == 8) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37048);
					}
					if (lineNo == 6 || lineNo == 9) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37318);
					}
					if (lineNo == 12) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37572);
					}
					if (lineNo == 14) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37610);
					}
					if (lineNo == 16) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37646);
					}
					if (lineNo == 17) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(37744);
					}
					query = string.Concat(new string[] {query, global::Strings.ResourceDecryptor.DecryptResourceString(37842), tableName, global::Strings.ResourceDecryptor.DecryptResourceString(37856), this.dateTimePickerStart.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(37962)), global::Strings.ResourceDecryptor.DecryptResourceString(37986), this.dateTimePickerEnd.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(38072)), global::Strings.ResourceDecryptor.DecryptResourceString(38096)});
					if (lineNo == 5 || lineNo == 6) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(38120);
					}
					if (lineNo == 12) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(38208);
					}
					if (lineNo == 14) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(38244);
					}
					if (lineNo == 16) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(38288);
					}
					if (lineNo == 17) {
						query += global::Strings.ResourceDecryptor.DecryptResourceString(38324);
					}
					try {
						// Only the first result row is read. An empty result throws at Rows[0],
						// and the handler below catches it, leaving the line's cells as they were.
						global::System.Data.DataRow resultRow = global::Garnovex.Mobile.Form1.Database.GetDataTable(query).Rows[0];
						double firstAmount = 0;
						double secondAmount = 0;
						global::System.Data.DataRow[] matchingRows = null;
						try {
							// A value that is not a boxed double, such as DBNull, makes this cast
							// throw, and that amount then counts as 0.
							firstAmount = (double)resultRow[global::Strings.ResourceDecryptor.DecryptResourceString(38360)];
						} catch (global::System.Exception) {
							firstAmount = 0;
						}
						try {
							secondAmount = (double)resultRow[global::Strings.ResourceDecryptor.DecryptResourceString(38372)];
						} catch (global::System.Exception) {
							secondAmount = 0;
						}
						matchingRows = this.reportTable.Select(global::Strings.ResourceDecryptor.DecryptResourceString(38384) + lineNo.ToString());
						if (firstAmount + secondAmount != 0) {
							switch (lineNo) {
								case 3:
								case 5:
								case 8:
								case 12:
								case 14:
								case 16:
									matchingRows[0][global::Strings.ResourceDecryptor.DecryptResourceString(38404)] = firstAmount + secondAmount;
									break;
							}
							switch (lineNo) {
								case 2:
								case 6:
								case 9:
								case 17:
									matchingRows[0][global::Strings.ResourceDecryptor.DecryptResourceString(38416)] = firstAmount + secondAmount;
									break;
							}
						}
					} catch (global::System.Exception) {
					}
					if ((byte)row[global::Strings.ResourceDecryptor.DecryptResourceString(38432)] != 1) {
						if ((string)row[global::Strings.ResourceDecryptor.DecryptResourceString(38448)] != "") {
							debitTotal += global::System.Convert.ToDouble((string)row[global::Strings.ResourceDecryptor.DecryptResourceString(38460)]);
						}
						if ((string)row[global::Strings.ResourceDecryptor.DecryptResourceString(38472)] != "") {
							creditTotal += global::System.Convert.ToDouble((string)row[global::Strings.ResourceDecryptor.DecryptResourceString(38488)]);
						}
						// Equal debit and credit take the first branch and show a zero balance.
						if (debitTotal >= creditTotal) {
							balanceText = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(38504), debitTotal - creditTotal) + global::Strings.ResourceDecryptor.DecryptResourceString(38518);
						}
						if (creditTotal > debitTotal) {
							balanceText = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(38528), creditTotal - debitTotal) + global::Strings.ResourceDecryptor.DecryptResourceString(38542);
						}
						row[global::Strings.ResourceDecryptor.DecryptResourceString(38552)] = balanceText;
					} else {
						row[global::Strings.ResourceDecryptor.DecryptResourceString(38568)] = "";
					}
				}
				this.reportTable.Rows.Add(new object[] {global::Strings.ResourceDecryptor.DecryptResourceString(38584), debitTotal, creditTotal, balanceText, 18, 1});
				this.ApplySummaryTableStyle();
			}
			// Module 35 lists one statement line per result row and adds a closing balance line.
			if (global::Garnovex.Mobile.Form1.AppModule == 35) {
				double debitSum = 0;
				double creditSum = 0;
				string runningBalance = string.Empty;
				// Both tables here come from Form1.Database.tableName with true as the second
				// argument, while the module 34 queries pass false.
				string query = global::Strings.ResourceDecryptor.DecryptResourceString(38612) + global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(38868), true) + global::Strings.ResourceDecryptor.DecryptResourceString(38886) + global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(38952), true) + global::Strings.ResourceDecryptor.DecryptResourceString(38968);
				if (this.textBoxAccount.TextLength != 0) {
					query = query + global::Strings.ResourceDecryptor.DecryptResourceString(39096) + this.textBoxAccount.Text.Replace("'", "''") + global::Strings.ResourceDecryptor.DecryptResourceString(39146);
				}
				query = query + global::Strings.ResourceDecryptor.DecryptResourceString(39164) + this.dateTimePickerStart.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(39244)) + global::Strings.ResourceDecryptor.DecryptResourceString(39268) + this.dateTimePickerEnd.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(39372)) + global::Strings.ResourceDecryptor.DecryptResourceString(39396);
				query += global::Strings.ResourceDecryptor.DecryptResourceString(39420);
				// A type value of 0 adds the row's amount to debitSum and a value of 1 adds it to
				// creditSum. In both cases amountText shows that amount with the matching suffix;
				// any other value leaves amountText empty and both sums unchanged.
				foreach (global::System.Data.DataRow row in global::Garnovex.Mobile.Form1.Database.GetDataTable(query).Rows) {
					string description = string.Empty;
					string amountText = string.Empty;
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39508)] == 0) {
						debitSum += (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(39520)];
						amountText = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(39536), (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(39550)]) + global::Strings.ResourceDecryptor.DecryptResourceString(39566);
					}
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39576)] == 1) {
						creditSum += (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(39588)];
						amountText = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(39604), (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(39618)]) + global::Strings.ResourceDecryptor.DecryptResourceString(39634);
					}
					// The running balance is recomputed after every row, so each statement line
					// shows the balance up to and including itself; equal sums show zero.
					if (debitSum >= creditSum) {
						runningBalance = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(39644), debitSum - creditSum) + global::Strings.ResourceDecryptor.DecryptResourceString(39658);
					}
					if (creditSum > debitSum) {
						runningBalance = string.Format(global::Strings.ResourceDecryptor.DecryptResourceString(39668), creditSum - debitSum) + global::Strings.ResourceDecryptor.DecryptResourceString(39682);
					}
					// The description comes from a category value (10, 5, 6, 7 or 4) and then a
					// subcode. An unlisted subcode gives an empty description, and an unlisted
					// category keeps its initial empty value.
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39692)] == 10) {
						switch ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39712)]) {
							case 1:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39728);
								break;
							case 2:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39760);
								break;
							default:
								description = "";
								break;
						}
					}
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39786)] == 5) {
						switch ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(39806)]) {
							case 1:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39822);
								break;
							case 2:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39854);
								break;
							case 3:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39880);
								break;
							case 4:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39908);
								break;
							case 5:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39940);
								break;
							case 14:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39966);
								break;
							case 70:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(39992);
								break;
							default:
								description = "";
								break;
						}
					}
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40028)] == 6) {
						switch ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40048)]) {
							case 61:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40064);
								break;
							case 62:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40086);
								break;
							case 63:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40112);
								break;
							case 64:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40162);
								break;
							case 65:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40216);
								break;
							case 66:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40270);
								break;
							case 67:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40328);
								break;
							case 68:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40384);
								break;
							default:
								description = "";
								break;
						}
					}
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40444)] == 7) {
						switch ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40464)]) {
							case 20:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40480);
								break;
							case 21:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40514);
								break;
							default:
								description = "";
								break;
						}
					}
					if ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40558)] == 4) {
						switch ((short)row[global::Strings.ResourceDecryptor.DecryptResourceString(40578)]) {
							case 31:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40594);
								break;
							case 34:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40632);
								break;
							case 36:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40680);
								break;
							case 32:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40726);
								break;
							case 33:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40780);
								break;
							case 37:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40828);
								break;
							case 38:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40880);
								break;
							case 39:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40926);
								break;
							case 44:
								description = global::Strings.ResourceDecryptor.DecryptResourceString(40976);
								break;
							default:
								description = "";
								break;
						}
					}
					// Five values in the order of the module 35 columns; the DateTime and string
					// unboxing casts need non-null values of exactly those types.
					this.reportTable.Rows.Add(new object[] {(global::System.DateTime)row[global::Strings.ResourceDecryptor.DecryptResourceString(41036)], (string)row[global::Strings.ResourceDecryptor.DecryptResourceString(41050)], description, (string)row[global::Strings.ResourceDecryptor.DecryptResourceString(41066)], amountText});
				}
				// Closing line dated at the end of the range, carrying the final running balance;
				// with no result rows, runningBalance is still the empty string.
				this.reportTable.Rows.Add(new object[] {this.dateTimePickerEnd.Value, "", "", global::Strings.ResourceDecryptor.DecryptResourceString(41092), runningBalance});
				this.ApplyStatementTableStyle();
			}
			// Module 36 lists six amounts per result row and adds a totals row.
			if (global::Garnovex.Mobile.Form1.AppModule == 36) {
				double totalFirstIn = 0;
				double totalFirstOut = 0;
				double totalFirstNet = 0;
				double totalSecondIn = 0;
				double totalSecondOut = 0;
				double totalSecondNet = 0;
				string query = global::Strings.ResourceDecryptor.DecryptResourceString(41108) + global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(41728), true) + global::Strings.ResourceDecryptor.DecryptResourceString(41744) + global::Garnovex.Mobile.Form1.Database.tableName(global::Strings.ResourceDecryptor.DecryptResourceString(41810), true) + global::Strings.ResourceDecryptor.DecryptResourceString(41824);
				// Same account filter as module 35, with single quotes doubled, added only when
				// the box has text.
				if (this.textBoxAccount.TextLength != 0) {
					query = query + global::Strings.ResourceDecryptor.DecryptResourceString(41950) + this.textBoxAccount.Text.Replace("'", "''") + global::Strings.ResourceDecryptor.DecryptResourceString(41986);
				}
				query += global::Strings.ResourceDecryptor.DecryptResourceString(42004);
				query = string.Concat(new string[] {query, global::Strings.ResourceDecryptor.DecryptResourceString(42176), this.dateTimePickerStart.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(42254)), global::Strings.ResourceDecryptor.DecryptResourceString(42278), this.dateTimePickerEnd.Value.ToString(global::Strings.ResourceDecryptor.DecryptResourceString(42380)), global::Strings.ResourceDecryptor.DecryptResourceString(42404)});
				query += global::Strings.ResourceDecryptor.DecryptResourceString(42428);
				// Each amount is read on its own, so one missing or non-double value becomes 0
				// without affecting the other three.
				foreach (global::System.Data.DataRow row in global::Garnovex.Mobile.Form1.Database.GetDataTable(query).Rows) {
					double firstIn = 0;
					double firstOut = 0;
					double secondIn = 0;
					double secondOut = 0;
					try {
						firstIn = (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(42494)];
					} catch (global::System.Exception) {
						firstIn = 0;
					}
					try {
						firstOut = (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(42510)];
					} catch (global::System.Exception) {
						firstOut = 0;
					}
					// Net is in minus out per pair: firstIn 100 and firstOut 30 give firstNet 70.
					// In, out and net totals are summed separately, so the net total equals in
					// minus out up to floating-point rounding.
					double firstNet = firstIn - firstOut;
					try {
						secondIn = (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(42528)];
					} catch (global::System.Exception) {
						secondIn = 0;
					}
					try {
						secondOut = (double)row[global::Strings.ResourceDecryptor.DecryptResourceString(42544)];
					} catch (global::System.Exception) {
						secondOut = 0;
					}
					double secondNet = secondIn - secondOut;
					totalFirstIn += firstIn;
					totalFirstOut += firstOut;
					totalFirstNet += firstNet;
					totalSecondIn += secondIn;
					totalSecondOut += secondOut;
					totalSecondNet += secondNet;
					// Eight values in the column order declared for module 36: two strings, then
					// in, out and net for each of the two pairs.
					this.reportTable.Rows.Add(new object[] {(string)row[global::Strings.ResourceDecryptor.DecryptResourceString(42562)], (string)row[global::Strings.ResourceDecryptor.DecryptResourceString(42574)], firstIn, firstOut, firstNet, secondIn, secondOut, secondNet});
				}
				// Totals row with an empty first cell and a label in the second, placed under the
				// same columns as the detail rows.
				this.reportTable.Rows.Add(new object[] {"", global::Strings.ResourceDecryptor.DecryptResourceString(42586), totalFirstIn, totalFirstOut, totalFirstNet, totalSecondIn, totalSecondOut, totalSecondNet});
				this.ApplyTotalsTableStyle();
			}
			} catch (global::System.Exception ex) {
				global::System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			global::System.Windows.Forms.Cursor.Current = global::System.Windows.Forms.Cursors.Default;
		}
		
		/// <summary>
		/// Opens Form5 modally, then takes the third entry of Form1.ReturnValue as the account
		/// text.
		/// </summary>
		private void buttonSelectAccount_Click(object sender, global::System.EventArgs e)
		{
			// Cleared first, so if Form1.ReturnValue yields no usable third entry the box stays
			// empty and the listing adds no account filter.
			this.textBoxAccount.Text = "";
			Form5 selectForm = new Form5();
			selectForm.ShowDialog();
			selectForm.Dispose();
			try {
				this.textBoxAccount.Text = global::Garnovex.Mobile.Form1.ReturnValue[2];
			} catch (global::System.Exception) {
			}
		}
		
		/// <summary>
		/// Disables the static Form1.ınputPanel1 when this form closes.
		/// </summary>
		private void FormReport_Closed(object sender, global::System.EventArgs e)
		{
			global::Garnovex.Mobile.Form1.ınputPanel1.Enabled = false;
		}
		
		/// <summary>
		/// Opens Form14 only when the grid is bound to a table that has rows.
		/// </summary>
		private void buttonPrint_Click(object sender, global::System.EventArgs e)
		{
			bool canPrint = false;
			try {
				// A null DataSource, as before any listing, makes this line throw; the exception
				// is caught and leaves canPrint false, so the click does nothing.
				if (((global::System.Data.DataTable)this.dataGridReport.DataSource).Rows.Count != 0) {
					// The same reportTable reference, not a copy, is stored along with FormDociden
					// 4 and FormModule 81, and all three are set before Form14 is created.
					global::Garnovex.Mobile.Form1.tmpDataTable = this.reportTable;
					global::Garnovex.Mobile.Form1.FormDociden = 4;
					global::Garnovex.Mobile.Form1.FormModule = 81;
					canPrint = true;
				}
			} catch (global::System.Exception) {
			}
			if (canPrint) {
				// Form14 is shown modally with no control box or maximize and minimize buttons,
				// and is disposed once it closes.
				Form14 printForm = new Form14();
				printForm.ControlBox = false;
				printForm.MaximizeBox = false;
				printForm.MinimizeBox = false;
				printForm.ShowDialog();
				printForm.Dispose();
			}
		}
	}
}
