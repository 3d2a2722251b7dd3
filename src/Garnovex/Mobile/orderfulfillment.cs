/*
 * Shows an order DataTable supplied by the caller in a grid, with OK and Cancel buttons, as a
 * dialog. The caller must set tmpOrd before the form loads. OnLoad builds five column styles,
 * matches them to the table's first five columns by position, and binds the grid. Each button
 * closes the form with its DialogResult, and closing clears tmpOrd.
 */
namespace Garnovex.Mobile
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	public class orderfulfillment : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && null != components )
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.Order_dgrd = new System.Windows.Forms.DataGrid();
            this.DataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.SuspendLayout();

            this.Order_dgrd.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.Order_dgrd.Location = new System.Drawing.Point(5, 3);
            this.Order_dgrd.Name = "Order_dgrd";
            this.Order_dgrd.Size = new System.Drawing.Size(230, 261);
            this.Order_dgrd.TabIndex = 28;
            this.Order_dgrd.TableStyles.Add(this.DataGridTableStyle1);

			this.btnCancel.Location = new System.Drawing.Point(178, 270);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 21);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Click += new System.EventHandler(this.OnClickCancel);

			this.btnOk.Location = new System.Drawing.Point(119, 270);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(56, 21);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Click += new System.EventHandler(this.OnClickOk);

			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
            this.Controls.Add(this.Order_dgrd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.MinimizeBox = false;
			this.Name = "Add";
			this.Text = "Sales Order";
            this.TopMost = true;
			this.Load += new System.EventHandler(this.OnLoad);
			this.Closed += new System.EventHandler(this.OnClosed);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGrid Order_dgrd;

		private System.Windows.Forms.DataGridTableStyle DataGridTableStyle1;

        private void InitDataGrid()
        {
            // at run title for each column
            System.Windows.Forms.DataGridTableStyle TableStyle = new System.Windows.Forms.DataGridTableStyle();
            System.Windows.Forms.DataGridTextBoxColumn TextCol = new System.Windows.Forms.DataGridTextBoxColumn();

            TextCol = new System.Windows.Forms.DataGridTextBoxColumn();
            // Columns are matched by position, so tmpOrd must be non-null and have at least five
            // columns. Otherwise this indexing throws before the grid is bound.
            TextCol.MappingName = this.tmpOrd.Columns[0].ColumnName;
            TextCol.HeaderText = "ID";
            // Each width comes from Form1._Width, given the current form width and a base value:
            // 85 here, then 140, 45, 45 and 165.
            TextCol.Width = Form1._Width(this.Width, 85);
            TableStyle.GridColumnStyles.Add(TextCol);

            TextCol = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol.MappingName = this.tmpOrd.Columns[1].ColumnName;
            TextCol.HeaderText = "Status";
            TextCol.Width = Form1._Width(this.Width, 140);
            TableStyle.GridColumnStyles.Add(TextCol);

            TextCol = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol.MappingName = this.tmpOrd.Columns[2].ColumnName;
            TextCol.HeaderText = "Qty";
            TextCol.Width = Form1._Width(this.Width, 45);
            TableStyle.GridColumnStyles.Add(TextCol);

            TextCol = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol.MappingName = this.tmpOrd.Columns[3].ColumnName;
            TextCol.HeaderText = "Qty Out";
            TextCol.Width = Form1._Width(this.Width, 45);
            TableStyle.GridColumnStyles.Add(TextCol);

            TextCol = new System.Windows.Forms.DataGridTextBoxColumn();
            TextCol.MappingName = this.tmpOrd.Columns[4].ColumnName;
            TextCol.HeaderText = "Description";
            TextCol.Width = Form1._Width(this.Width, 165);
            TableStyle.GridColumnStyles.Add(TextCol);

            // Clearing removes the designer-added DataGridTableStyle1, so only the style built
            // here can match the table.
            this.Order_dgrd.TableStyles.Clear();
            this.Order_dgrd.TableStyles.Add(TableStyle);

            // The grid applies a table style only when its MappingName equals the bound table's
            // TableName. That is why it is set before DataSource is assigned.
            TableStyle.MappingName = this.tmpOrd.TableName;
            this.Order_dgrd.DataSource = tmpOrd;
        }

        private System.Data.DataTable _tmpOrd;
        public System.Data.DataTable tmpOrd
        {
            get { return _tmpOrd; }
            set { _tmpOrd = value; }
        }

        public orderfulfillment()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// User OK -- close the form!
		/// </summary>
		private void OnClickOk(object sender, System.EventArgs e)
		{
            // btnOk carries DialogResult.OK, so closing here ends a ShowDialog call with OK.
            this.Close();
		}

		/// <summary>
		/// User cancel -- close the form!
		/// </summary>
		private void OnClickCancel(object sender, System.EventArgs e)
		{
			base.Close();
		}

        private void OnLoad(object sender, System.EventArgs e)
        {
            InitDataGrid();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            // This releases only the form's reference, not the table itself. If the same form
            // instance is shown again, tmpOrd must be set again first.
            tmpOrd = null;
        }
	}
}
