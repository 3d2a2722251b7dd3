/*
 * A modal lookup dialog that lists ID and ADI rows from the firm's _TURTIPLERI table for one row
 * type given to the constructor. The typed text is matched as a prefix against the name or code
 * picked in the combo box. The result table is then bound to the grid, and OK stores the current
 * row's ID in ReturnSelVarValue before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Garnovex.Mobile
{
    public class FormVar : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnTemizle;
        private System.Windows.Forms.Button btnYenile;
        private System.Windows.Forms.Button btnCik;
        private System.Windows.Forms.Button btnKlavye;
        private System.Windows.Forms.ComboBox cmbturtipi;
        private System.Windows.Forms.DataGrid dgGrid;
        private System.Windows.Forms.TextBox txbvarara;
        private System.Windows.Forms.Button btnOnay;
        private System.Data.DataTable dtGrid;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btnTemizle = new System.Windows.Forms.Button();
            this.btnYenile = new System.Windows.Forms.Button();
            this.btnCik = new System.Windows.Forms.Button();
            this.btnKlavye = new System.Windows.Forms.Button();
            this.cmbturtipi = new System.Windows.Forms.ComboBox();
            this.dgGrid = new System.Windows.Forms.DataGrid();
            this.txbvarara = new System.Windows.Forms.TextBox();
            this.btnOnay = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTemizle
            // 
            this.btnTemizle.Location = new System.Drawing.Point(177, 3);
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new System.Drawing.Size(27, 21);
            this.btnTemizle.TabIndex = 47;
            this.btnTemizle.Text = "X";
            this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
            // 
            // btnYenile
            // 
            this.btnYenile.Location = new System.Drawing.Point(6, 270);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(38, 20);
            this.btnYenile.TabIndex = 45;
            this.btnYenile.Text = "Yenile";
            this.btnYenile.Click += new System.EventHandler(this.btnKlavye_Click);
            // 
            // btnCik
            // 
            this.btnCik.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCik.Location = new System.Drawing.Point(169, 270);
            this.btnCik.Name = "btnCik";
            this.btnCik.Size = new System.Drawing.Size(66, 22);
            this.btnCik.TabIndex = 42;
            this.btnCik.Text = "İptal";
            this.btnCik.Click += new System.EventHandler(this.btnCik_Click);
            // 
            // btnKlavye
            // 
            this.btnKlavye.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKlavye.Location = new System.Drawing.Point(158, 3);
            this.btnKlavye.Name = "btnKlavye";
            this.btnKlavye.Size = new System.Drawing.Size(11, 21);
            this.btnKlavye.TabIndex = 46;
            this.btnKlavye.Text = "^";
            this.btnKlavye.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // cmbturtipi
            // 
            this.cmbturtipi.Items.Add("AD");
            this.cmbturtipi.Items.Add("KODU");
            this.cmbturtipi.Location = new System.Drawing.Point(6, 2);
            this.cmbturtipi.Name = "cmbturtipi";
            this.cmbturtipi.Size = new System.Drawing.Size(44, 22);
            this.cmbturtipi.TabIndex = 40;
            this.cmbturtipi.Tag = "";
            this.cmbturtipi.SelectedIndexChanged += new System.EventHandler(this.cmbturtipi_SelectedIndexChanged);
            // 
            // dgGrid
            // 
            this.dgGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgGrid.Location = new System.Drawing.Point(6, 27);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.Size = new System.Drawing.Size(229, 237);
            this.dgGrid.TabIndex = 44;
            this.dgGrid.DoubleClick += new System.EventHandler(this.dgGrid_DoubleClick);
            // 
            // txbvarara
            // 
            this.txbvarara.Location = new System.Drawing.Point(52, 3);
            this.txbvarara.Name = "txbvarara";
            this.txbvarara.Size = new System.Drawing.Size(100, 21);
            this.txbvarara.TabIndex = 41;
            // 
            // btnOnay
            // 
            this.btnOnay.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOnay.Location = new System.Drawing.Point(208, 3);
            this.btnOnay.Name = "btnOnay";
            this.btnOnay.Size = new System.Drawing.Size(27, 21);
            this.btnOnay.TabIndex = 43;
            this.btnOnay.Text = "OK";
            this.btnOnay.Click += new System.EventHandler(this.btnOnay_Click);
            // 
            // frmDeger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 294);
            this.ControlBox = false;
            this.Controls.Add(this.btnTemizle);
            this.Controls.Add(this.btnYenile);
            this.Controls.Add(this.btnCik);
            this.Controls.Add(this.btnKlavye);
            this.Controls.Add(this.cmbturtipi);
            this.Controls.Add(this.dgGrid);
            this.Controls.Add(this.txbvarara);
            this.Controls.Add(this.btnOnay);
            this.MinimizeBox = false;
            this.Name = "frmDeger";
            this.Text = "Tur ismi veya kodu";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDeger_Load);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// VarValue becomes the SATIRTIPI filter for every search; ReturnSelVarValue starts null,
        /// so a caller sees null unless a row was confirmed with OK.
        /// </summary>
        public FormVar(int VarValue)
        {
            InitializeComponent();
            dtGrid = new System.Data.DataTable("GridData");
            Value = VarValue;
            ReturnSelVarValue = null;
        }
        private int Value { get; set; }
        public int? ReturnSelVarValue { get; set; }
        /// <summary>
        /// The style's MappingName is set to dt's TableName so the grid applies these two columns
        /// to that table.
        /// </summary>
        private void SetGridStyle(System.Data.DataTable dt)
        {
            DataGridTableStyle tgRelated = new DataGridTableStyle();
            DataGridTextBoxColumn col = new DataGridTextBoxColumn();
            col = new DataGridTextBoxColumn();
            col.MappingName = "ID";
            col.HeaderText = "ID";
            col.Width = Form1._Width(this.Width, 50);
            tgRelated.GridColumnStyles.Add(col);

            col = new DataGridTextBoxColumn();
            col.MappingName = "ADI";
            col.HeaderText = "ADI";
            col.Width = Form1._Width(this.Width, 140);
            tgRelated.GridColumnStyles.Add(col);

            this.dgGrid.TableStyles.Clear();
            this.dgGrid.TableStyles.Add(tgRelated);

            tgRelated.MappingName = dt.TableName;
            this.dgGrid.DataSource = dt;
        }
        private void Search(string str)
        {
            Cursor.Current = Cursors.WaitCursor;
            string orderBy = string.Empty;
            // Index 0 ("AD", selected on load) filters on ADI and any other index on KODU; the
            // column is used in the LIKE test, not for sorting.
            if (cmbturtipi.SelectedIndex == 0)
            {
                orderBy = "ADI"; // Name
            }
            else
            {
                orderBy = "KODU"; // Code
            }
            // An empty search string matches every name or code, so "^" lists all rows of the type.
            // Doubling single quotes keeps the text inside the SQL literal, and the trailing %
            // turns it into a prefix match: "ab" becomes like 'ab%'.
            str = str.Replace("'", "''") + "%";
            dtGrid.Rows.Clear();
            SetGridStyle(Form1.Database.GetDataTable("Select ID, ADI from " + Form1.Database.Firmnr + "_TURTIPLERI Where SATIRTIPI = " +
                Value + " and (" + orderBy + " like '" + str + "')"));
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The X button searches with whatever is typed in the box.
        /// </summary>
        private void btnTemizle_Click(object sender, System.EventArgs e)
        {
            Search(txbvarara.Text);
        }

        private void btnOnay_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Before any search DataSource is null, so this throws into the catch below; an
                // empty table does nothing.
                if ((dgGrid.DataSource as DataTable).Rows.Count != 0)
                {
                    DataRow dr = (dgGrid.DataSource as DataTable).Rows[dgGrid.CurrentCell.RowNumber];
                    // The cast needs ID to hold a boxed int; any other type throws and shows the
                    // error message.
                    ReturnSelVarValue = (int)dr["ID"];
                    this.Close();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Hatalı Tur Tipi Seçimi");
            }
        }

        /// <summary>
        /// Wired to the "^" button: the box is cleared first so the search uses an empty string.
        /// </summary>
        private void btnYenile_Click(object sender, System.EventArgs e)
        {
            txbvarara.Text = "";
            Search(txbvarara.Text);
        }

        /// <summary>
        /// Wired to the Yenile button; each press flips Form1.ınputPanel1 on or off.
        /// </summary>
        private void btnKlavye_Click(object sender, System.EventArgs e)
        {
            Form1.ınputPanel1.Enabled = !Form1.ınputPanel1.Enabled;
        }

        private void btnCik_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmDeger_Load(object sender, System.EventArgs e)
        {
            cmbturtipi.SelectedIndex = 0;
        }

        private void cmbturtipi_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void dgGrid_DoubleClick(object sender, System.EventArgs e)
        {
        }
    }
}
