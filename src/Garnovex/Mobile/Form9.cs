/*
 * Shows settings rows from a database query in a grid and lets the user edit one value per row,
 * then writes every row back. Form9_Load queries through Form1.Database, using Form1.Language_id
 * in the query text, and binds the result via BindGrid. A double-click opens the edit panel with
 * either a text box or a combo box, chosen from the row's data. OK copies the edited value into
 * the in-memory row, and Save sends one statement per row through Form1.Database.PutDataTable. The
 * grid's DataSource must already be a DataTable, set by Form9_Load, before the double-click, OK or
 * Save handlers run, because each casts it.
 */
using Garnovex.Mobile;
using Strings;
using System;
using System.Data;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
    public class Form9 : Form
    {
        /// <summary>
        /// Stays 0 until BindGrid first registers the table style and is 1 afterwards, so later
        /// calls only rebind DataSource and never add a second style with the same mapping name.
        /// </summary>
        private byte gridStyled;

        private System.ComponentModel.IContainer components;

        private Button closeButton;

        private Button keyboardButton;

        private DataGrid settingsGrid;

        private Panel editPanel;

        private ComboBox valueComboBox;

        private TextBox valueTextBox;

        private Label valueLabel;

        private Button okButton;

        private TextBox nameTextBox;

        private Button cancelButton;

        private Button saveButton;

        private Panel editBorderPanel;

        public Form9()
        {
            Bootstrap.Startup.Initialize();
            this.InitializeComponent();
        }

        /// <summary>
        /// Any exception is swallowed, so a failure leaves the grid unbound or partly styled with
        /// no message. The flag is set before the style is built, so a failure inside that block is
        /// not retried on a later call.
        /// </summary>
        private void BindGrid(DataTable table)
        {
            try
            {
                if (this.gridStyled == 0)
                {
                    this.gridStyled = 1;
                    DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
                    // DataGrid applies a table style only when its MappingName equals the bound
                    // table's TableName; otherwise the grid shows default columns.
                    dataGridTableStyle.MappingName = table.TableName;
                    GridColumnStylesCollection gridColumnStyles = dataGridTableStyle.GridColumnStyles;
                    // Column widths come from Form1._Width, given the form's current width and 150
                    // for the first column or 65 for the second.
                    var dataGridColumnStyle = new DataGridTextBoxColumn
                    {
                        Width = Form1._Width(this.Width, 150),
                        MappingName = ResourceDecryptor.DecryptResourceString(0),
                        HeaderText = ResourceDecryptor.DecryptResourceString(6)
                    };
                    gridColumnStyles.Add(dataGridColumnStyle);

                    dataGridColumnStyle = new DataGridTextBoxColumn
                    {
                        Width = Form1._Width(this.Width, 65),
                        MappingName = ResourceDecryptor.DecryptResourceString(26),
                        HeaderText = ResourceDecryptor.DecryptResourceString(32)
                    };
                    gridColumnStyles.Add(dataGridColumnStyle);

                    GridTableStylesCollection tableStyles = this.settingsGrid.TableStyles;
                    tableStyles.Add(dataGridTableStyle);
                }

                // The style is added to TableStyles before DataSource is assigned, so the first
                // bind already uses it.
                this.settingsGrid.DataSource = table;
            }
            catch (Exception)
            {
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Form9_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The edit panel and its border start hidden and only appear on a grid double-click.
        /// </summary>
        private void Form9_Load(object sender, EventArgs e)
        {
            this.editPanel.Visible = false;
            editBorderPanel.Visible = false;
            string sql = string.Empty;
            sql = ResourceDecryptor.DecryptResourceString(46) + Form1.Language_id;
            DataTable dataTable = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(68) + sql + ResourceDecryptor.DecryptResourceString(120));
            // okButton_Click assigns to dataRow[1]. A read-only DataColumn would make that
            // assignment throw ReadOnlyException.
            dataTable.Columns[1].ReadOnly = false;
            this.BindGrid(dataTable);
        }

        private void keyboardButton_Click(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        /// <summary>
        /// The grid's current row number is used directly as the index into the bound table's Rows.
        /// </summary>
        private void settingsGrid_DoubleClick(object sender, EventArgs e)
        {
            editPanel.Visible = true;
            editBorderPanel.Visible = true;
            // Both editors are hidden and the combo list cleared first, so items from a previously
            // opened row do not remain. If the type character is neither 'T' nor 'C', the panel
            // opens with no editor shown.
            valueTextBox.Visible = false;
            valueComboBox.Visible = false;
            valueComboBox.Items.Clear();
            DataRow dataRow = ((DataTable)settingsGrid.DataSource).Rows[settingsGrid.CurrentCell.RowNumber];
            nameTextBox.Text = dataRow[ResourceDecryptor.DecryptResourceString(786)].ToString().Trim();

            // Only the first character of the column's text is tested, so that value must not be
            // empty or indexing [0] throws.
            if (dataRow[ResourceDecryptor.DecryptResourceString(792)].ToString()[0] == 'T')
            {
                valueTextBox.Visible = true;
                this.valueTextBox.Text = dataRow[ResourceDecryptor.DecryptResourceString(818)].ToString().Trim();
            }

            // A numeric code from the row picks the combo items. 40 gives three items; 21, 22, 23,
            // 25, 32 to 35, 41, 42, 43, 45, 46, 48, 50 and 51 each give two. For example, code 40
            // adds three items and then selects the one matching the row's trimmed value.
            if (dataRow[ResourceDecryptor.DecryptResourceString(824)].ToString()[0] == 'C')
            {
                if (Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(850)].ToString()) == 21 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(876)].ToString()) == 22)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(902));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(922));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(938)].ToString().Trim();
                }

                if (Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(944)].ToString()) == 23 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(970)].ToString()) == 25 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(996)].ToString()) == 32 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1022)].ToString()) == 33 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1048)].ToString()) == 34 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1074)].ToString()) == 35 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1100)].ToString()) == 42 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1126)].ToString()) == 45 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1152)].ToString()) == 46 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1178)].ToString()) == 48 || Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1204)].ToString()) == 51)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1230));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1242));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(1256)].ToString().Trim();
                }

                if (Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1262)].ToString()) == 40)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1288));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1302));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1330));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(1362)].ToString().Trim();
                }

                if (Convert.ToInt16(dataRow[ResourceDecryptor.DecryptResourceString(1368)].ToString()) == 41)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1394));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1418));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(1434)].ToString().Trim();
                }

                // Unlike the checks above, this one and the check for 50 unbox with (int) instead
                // of parsing text. They run for every 'C' row, so that column must hold a boxed
                // Int32, or InvalidCastException is thrown.
                if ((int)dataRow[ResourceDecryptor.DecryptResourceString(1440)] == 43)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1466));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1492));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(1520)].ToString().Trim();
                }

                if ((int)dataRow[ResourceDecryptor.DecryptResourceString(1526)] == 50)
                {
                    valueComboBox.Visible = true;
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1552));
                    valueComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(1572));
                    valueComboBox.SelectedItem = dataRow[ResourceDecryptor.DecryptResourceString(1602)].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Uses the same first-character test as the double-click handler to choose the editor to
        /// read. If the character is neither 'C' nor 'T', column 1 is set to an empty string. Only
        /// the in-memory row changes; nothing reaches the database until Save.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            string newValue = "";
            DataRow dataRow = ((DataTable)settingsGrid.DataSource).Rows[settingsGrid.CurrentCell.RowNumber];
            if (dataRow[ResourceDecryptor.DecryptResourceString(1608)].ToString()[0] == 'C')
            {
                newValue = valueComboBox.Text.Trim();
            }

            if (dataRow[ResourceDecryptor.DecryptResourceString(1634)].ToString()[0] == 'T')
            {
                newValue = valueTextBox.Text.Trim();
            }

            dataRow[1] = newValue;
            editPanel.Visible = false;
            editBorderPanel.Visible = false;
        }

        /// <summary>
        /// Closes the panel without touching the row, so any typed value is discarded.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            editPanel.Visible = false;
            editBorderPanel.Visible = false;
        }

        /// <summary>
        /// Each value is read through the grid cell at (b, 1), the grid's second column, not from
        /// the DataRow. There is no try block, so an exception from PutDataTable leaves the wait
        /// cursor showing and the form open.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            for (int b = 0; b <= ((DataTable)settingsGrid.DataSource).Rows.Count - 1; b++)
            {
                // Each row is written back by its position, the loop index, not by any key taken
                // from the row, so the statement depends on row order in the table matching the
                // order the database uses. Single quotes are doubled so a value containing an
                // apostrophe still forms a valid string literal.
                Form1.Database.PutDataTable(ResourceDecryptor.DecryptResourceString(1660) + settingsGrid[(int)b, 1].ToString().Trim().Replace("'", "''") + ResourceDecryptor.DecryptResourceString(1752) + b + ResourceDecryptor.DecryptResourceString(1800));
            }

            Cursor.Current = Cursors.Default;
            // Closing raises Form9_Closed, which disables the input panel again.
            base.Close();
        }

        /// <summary>
        /// Mirrors keyboardButton_Click: the input panel is enabled from that button and switched
        /// off whenever this form closes, by any path.
        /// </summary>
        private void Form9_Closed(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// editPanel sits at (3,4) inside the larger editBorderPanel (230x114 against 224x103), so
        /// the outer panel's MenuText color shows as a frame around it. The text box and combo box
        /// overlap at nearly the same spot, which is why the double-click handler shows only one of
        /// them. editBorderPanel is added to the form first, putting it in front of the grid when
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.keyboardButton = new System.Windows.Forms.Button();
            this.settingsGrid = new System.Windows.Forms.DataGrid();
            this.editPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.valueComboBox = new System.Windows.Forms.ComboBox();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.valueLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.editBorderPanel = new System.Windows.Forms.Panel();
            this.editPanel.SuspendLayout();
            this.editBorderPanel.SuspendLayout();
            this.SuspendLayout();

            this.closeButton.Location = new System.Drawing.Point(165, 268);
            this.closeButton.Name = ResourceDecryptor.DecryptResourceString(1808);
            this.closeButton.Size = new System.Drawing.Size(72, 23);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = ResourceDecryptor.DecryptResourceString(1826);
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);

            this.keyboardButton.Location = new System.Drawing.Point(3, 268);
            this.keyboardButton.Name = ResourceDecryptor.DecryptResourceString(1840);
            this.keyboardButton.Size = new System.Drawing.Size(34, 23);
            this.keyboardButton.TabIndex = 17;
            this.keyboardButton.Text = ResourceDecryptor.DecryptResourceString(1858);
            this.keyboardButton.Click += new System.EventHandler(this.keyboardButton_Click);

            this.settingsGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.settingsGrid.Location = new System.Drawing.Point(3, 3);
            this.settingsGrid.Name = ResourceDecryptor.DecryptResourceString(1868);
            this.settingsGrid.Size = new System.Drawing.Size(234, 259);
            this.settingsGrid.TabIndex = 18;
            this.settingsGrid.DoubleClick += new System.EventHandler(this.settingsGrid_DoubleClick);

            this.editPanel.BackColor = System.Drawing.SystemColors.Info;
            this.editPanel.Controls.Add(this.cancelButton);
            this.editPanel.Controls.Add(this.valueComboBox);
            this.editPanel.Controls.Add(this.valueTextBox);
            this.editPanel.Controls.Add(this.valueLabel);
            this.editPanel.Controls.Add(this.okButton);
            this.editPanel.Controls.Add(this.nameTextBox);
            this.editPanel.Location = new System.Drawing.Point(3, 4);
            this.editPanel.Name = ResourceDecryptor.DecryptResourceString(1890);
            this.editPanel.Size = new System.Drawing.Size(224, 103);

            this.cancelButton.Location = new System.Drawing.Point(11, 72);
            this.cancelButton.Name = ResourceDecryptor.DecryptResourceString(1906);
            this.cancelButton.Size = new System.Drawing.Size(72, 20);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = ResourceDecryptor.DecryptResourceString(1924);
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);

            this.valueComboBox.Location = new System.Drawing.Point(67, 37);
            this.valueComboBox.Name = ResourceDecryptor.DecryptResourceString(1940);
            this.valueComboBox.Size = new System.Drawing.Size(100, 22);
            this.valueComboBox.TabIndex = 6;

            this.valueTextBox.Location = new System.Drawing.Point(67, 38);
            this.valueTextBox.Name = ResourceDecryptor.DecryptResourceString(1962);
            this.valueTextBox.Size = new System.Drawing.Size(100, 21);
            this.valueTextBox.TabIndex = 5;

            this.valueLabel.Font = new System.Drawing.Font(ResourceDecryptor.DecryptResourceString(1982), 9f, System.Drawing.FontStyle.Bold);
            this.valueLabel.Location = new System.Drawing.Point(11, 39);
            this.valueLabel.Name = ResourceDecryptor.DecryptResourceString(1998);
            this.valueLabel.Size = new System.Drawing.Size(50, 20);
            this.valueLabel.Text = ResourceDecryptor.DecryptResourceString(2014);

            this.okButton.Location = new System.Drawing.Point(144, 72);
            this.okButton.Name = ResourceDecryptor.DecryptResourceString(2028);
            this.okButton.Size = new System.Drawing.Size(72, 20);
            this.okButton.TabIndex = 1;
            this.okButton.Text = ResourceDecryptor.DecryptResourceString(2046);
            this.okButton.Click += new System.EventHandler(this.okButton_Click);

            this.nameTextBox.Location = new System.Drawing.Point(11, 12);
            this.nameTextBox.Name = ResourceDecryptor.DecryptResourceString(2062);
            this.nameTextBox.ReadOnly = true;
            this.nameTextBox.Size = new System.Drawing.Size(205, 21);
            this.nameTextBox.TabIndex = 0;

            this.saveButton.Location = new System.Drawing.Point(87, 268);
            this.saveButton.Name = ResourceDecryptor.DecryptResourceString(2082);
            this.saveButton.Size = new System.Drawing.Size(72, 23);
            this.saveButton.TabIndex = 19;
            this.saveButton.Text = ResourceDecryptor.DecryptResourceString(2100);
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);

            this.editBorderPanel.BackColor = System.Drawing.SystemColors.MenuText;
            this.editBorderPanel.Controls.Add(this.editPanel);
            this.editBorderPanel.Location = new System.Drawing.Point(5, 27);
            this.editBorderPanel.Name = ResourceDecryptor.DecryptResourceString(2116);
            this.editBorderPanel.Size = new System.Drawing.Size(230, 114);

            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(240, 294);
            base.ControlBox = false;
            base.Controls.Add(this.editBorderPanel);
            base.Controls.Add(this.saveButton);
            base.Controls.Add(this.settingsGrid);
            base.Controls.Add(this.keyboardButton);
            base.Controls.Add(this.closeButton);
            base.KeyPreview = true;
            base.MinimizeBox = false;
            base.Name = ResourceDecryptor.DecryptResourceString(2132);
            this.Text = ResourceDecryptor.DecryptResourceString(2146);
            base.TopMost = true;
            base.Load += new System.EventHandler(this.Form9_Load);
            base.Closed += new System.EventHandler(this.Form9_Closed);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form9_KeyDown);
            this.editPanel.ResumeLayout(false);
            this.editBorderPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
