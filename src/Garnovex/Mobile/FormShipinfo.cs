/*
 * Lets the user pick one of two search fields, type a value and search; matching rows from
 * Form1.Database.shipinfofind fill a four-column grid. Picking a row copies four of its fields
 * into the shared Form1.ReturnValue list and closes the form, so results reach other code only
 * through that list. Form1 also owns the input panel, which the keyboard button toggles and
 * closing switches off.
 */
using Garnovex.Mobile;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
	public class FormShipinfo : Form
	{
		private IContainer components;
		private Button keyboardButton;
		private Button closeButton;
		private Button searchButton;
		private Button showAllButton;
		private ComboBox searchFieldComboBox;
		private TextBox searchTextBox;
		private Button selectButton;
		private DataGrid resultsGrid;
		public FormShipinfo()
		{
			Bootstrap.Startup.Initialize();
			this.InitializeComponent();
		}
		/// <summary>
		/// The style's MappingName must equal the table's TableName, or the grid ignores these four
		/// columns and shows the table's own. Widths 50, 140, 140 and 75 pass through Form1._Width
		/// with the form width.
		/// </summary>
		private void BindGrid(DataTable table)
		{
			try
			{
				DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
				dataGridTableStyle.MappingName = table.TableName;
				DataGridTextBoxColumn column = new DataGridTextBoxColumn();
				column.Width = Form1._Width(base.Width, 50);
				column.MappingName = Strings.ResourceDecryptor.DecryptResourceString(43934);
				column.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(43946);
				dataGridTableStyle.GridColumnStyles.Add(column);
				column = new DataGridTextBoxColumn();
				column.Width = Form1._Width(base.Width, 140);
				column.MappingName = Strings.ResourceDecryptor.DecryptResourceString(43958);
				column.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(43970);
				dataGridTableStyle.GridColumnStyles.Add(column);
				column = new DataGridTextBoxColumn();
				column.Width = Form1._Width(base.Width, 140);
				column.MappingName = Strings.ResourceDecryptor.DecryptResourceString(43994);
				column.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(44008);
				dataGridTableStyle.GridColumnStyles.Add(column);
				column = new DataGridTextBoxColumn();
				column.Width = Form1._Width(base.Width, 75);
				column.MappingName = Strings.ResourceDecryptor.DecryptResourceString(44024);
				column.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(44036);
				dataGridTableStyle.GridColumnStyles.Add(column);
				GridTableStylesCollection tableStyles = this.resultsGrid.TableStyles;
				// Clearing first is needed because adding a second style with the same mapping
				// name on a repeat search would throw.
				tableStyles.Clear();
				tableStyles.Add(dataGridTableStyle);
				this.resultsGrid.DataSource = table;
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// An empty value runs no query and leaves the previous results in the grid. Combo index 0
		/// picks one field and any other index picks the second.
		/// </summary>
		private void Search(string value)
		{
			Cursor.Current = Cursors.WaitCursor;
			string searchField = string.Empty;
			if (this.searchFieldComboBox.SelectedIndex == 0)
			{
				searchField = Strings.ResourceDecryptor.DecryptResourceString(44050);
			}
			else
			{
				searchField = Strings.ResourceDecryptor.DecryptResourceString(44062);
			}
			if (value.Length != 0)
			{
				if (value == Strings.ResourceDecryptor.DecryptResourceString(44074))
				{
					value = "";
				}
				MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(44080));
				// The field name goes into the query text, but the user's value, with a fixed
				// suffix, goes only through the SqlCe parameter.
				this.BindGrid(Form1.Database.shipinfofind(Form1.callClcardRef, "", "", searchField, Strings.ResourceDecryptor.DecryptResourceString(44090) + searchField + Strings.ResourceDecryptor.DecryptResourceString(44114), new SqlCeParameter[]
				{
					new SqlCeParameter(Strings.ResourceDecryptor.DecryptResourceString(44138), value + Strings.ResourceDecryptor.DecryptResourceString(44148)),
				}));
			}
			Cursor.Current = Cursors.Default;
		}
		private void closeButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void searchButton_Click(object sender, EventArgs e)
		{
			this.Search(this.searchTextBox.Text);
		}
		private void searchFieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.searchTextBox.Text = "";
		}
		private void keyboardButton_Click(object sender, EventArgs e)
		{
			// The input panel is shared through Form1, so FormShipinfo_Closed turns it off again.
			if (!Form1.ınputPanel1.Enabled)
			{
				Form1.ınputPanel1.Enabled = true;
				return;
			}
			Form1.ınputPanel1.Enabled = false;
		}
		private void FormShipinfo_Load(object sender, EventArgs e)
		{
			// Moving from the initial index -1 also raises SelectedIndexChanged, which clears the
			// text box.
			this.searchFieldComboBox.SelectedIndex = 0;
		}
		/// <summary>
		/// ReturnValue is cleared, then filled with four values in a fixed order, so position
		/// identifies each field. Before any search the data source is null, the lookup throws, a
		/// message appears and the form stays open.
		/// </summary>
		private void selectButton_Click(object sender, EventArgs e)
		{
			try
			{
				Form1.ReturnValue.Clear();
				DataRow dataRow = ((DataTable)this.resultsGrid.DataSource).Rows[this.resultsGrid.CurrentCell.RowNumber];
				Form1.ReturnValue.Add(dataRow[Strings.ResourceDecryptor.DecryptResourceString(44154)].ToString());
				Form1.ReturnValue.Add(dataRow[Strings.ResourceDecryptor.DecryptResourceString(44178)].ToString());
				Form1.ReturnValue.Add(dataRow[Strings.ResourceDecryptor.DecryptResourceString(44190)].ToString());
				Form1.ReturnValue.Add(dataRow[Strings.ResourceDecryptor.DecryptResourceString(44202)].ToString());
				base.Close();
			}
			catch (Exception)
			{
				MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(44220));
			}
		}
		private void showAllButton_Click(object sender, EventArgs e)
		{
			this.Search(Strings.ResourceDecryptor.DecryptResourceString(44264));
		}
		/// <summary>
		/// Double-clicking a row does the same as the select button.
		/// </summary>
		private void resultsGrid_DoubleClick(object sender, EventArgs e)
		{
			this.selectButton_Click(sender, e);
		}
		private void FormShipinfo_Closed(object sender, EventArgs e)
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
		private void InitializeComponent()
		{
			this.keyboardButton = new Button();
			this.closeButton = new Button();
			this.searchButton = new Button();
			this.showAllButton = new Button();
			this.searchFieldComboBox = new ComboBox();
			this.searchTextBox = new TextBox();
			this.selectButton = new Button();
			this.resultsGrid = new DataGrid();
			base.SuspendLayout();
			this.keyboardButton.Location = new Point(8, 271);
			this.keyboardButton.Name = Strings.ResourceDecryptor.DecryptResourceString(44270);
			this.keyboardButton.Size = new System.Drawing.Size(38, 20);
			this.keyboardButton.TabIndex = 13;
			this.keyboardButton.Text = Strings.ResourceDecryptor.DecryptResourceString(44290);
			this.keyboardButton.Click += new EventHandler(this.keyboardButton_Click);
			this.closeButton.Location = new Point(171, 269);
			this.closeButton.Name = Strings.ResourceDecryptor.DecryptResourceString(44300);
			this.closeButton.Size = new System.Drawing.Size(66, 22);
			this.closeButton.TabIndex = 12;
			this.closeButton.Text = Strings.ResourceDecryptor.DecryptResourceString(44318);
			this.closeButton.Click += new EventHandler(this.closeButton_Click);
			this.searchButton.Location = new Point(178, 3);
			this.searchButton.Name = Strings.ResourceDecryptor.DecryptResourceString(44332);
			this.searchButton.Size = new System.Drawing.Size(27, 21);
			this.searchButton.TabIndex = 43;
			this.searchButton.Text = Strings.ResourceDecryptor.DecryptResourceString(44352);
			this.searchButton.Click += new EventHandler(this.searchButton_Click);
			this.showAllButton.Location = new Point(159, 3);
			this.showAllButton.Name = Strings.ResourceDecryptor.DecryptResourceString(44362);
			this.showAllButton.Size = new System.Drawing.Size(13, 21);
			this.showAllButton.TabIndex = 42;
			this.showAllButton.Text = Strings.ResourceDecryptor.DecryptResourceString(44380);
			this.showAllButton.Click += new EventHandler(this.showAllButton_Click);
			this.searchFieldComboBox.Items.Add(Strings.ResourceDecryptor.DecryptResourceString(44386));
			this.searchFieldComboBox.Items.Add(Strings.ResourceDecryptor.DecryptResourceString(44396));
			this.searchFieldComboBox.Location = new Point(6, 2);
			this.searchFieldComboBox.Name = Strings.ResourceDecryptor.DecryptResourceString(44404);
			this.searchFieldComboBox.Size = new System.Drawing.Size(44, 22);
			this.searchFieldComboBox.TabIndex = 39;
			this.searchFieldComboBox.Tag = "";
			this.searchFieldComboBox.SelectedIndexChanged += new EventHandler(this.searchFieldComboBox_SelectedIndexChanged);
			this.searchTextBox.Location = new Point(52, 3);
			this.searchTextBox.Name = Strings.ResourceDecryptor.DecryptResourceString(44426);
			this.searchTextBox.Size = new System.Drawing.Size(101, 21);
			this.searchTextBox.TabIndex = 40;
			this.selectButton.Location = new Point(208, 3);
			this.selectButton.Name = Strings.ResourceDecryptor.DecryptResourceString(44446);
			this.selectButton.Size = new System.Drawing.Size(27, 21);
			this.selectButton.TabIndex = 41;
			this.selectButton.Text = Strings.ResourceDecryptor.DecryptResourceString(44464);
			this.selectButton.Click += new EventHandler(this.selectButton_Click);
			this.resultsGrid.BackgroundColor = Color.FromArgb(128, 128, 128);
			this.resultsGrid.Location = new Point(6, 30);
			this.resultsGrid.Name = Strings.ResourceDecryptor.DecryptResourceString(44474);
			this.resultsGrid.Size = new System.Drawing.Size(229, 233);
			this.resultsGrid.TabIndex = 44;
			this.resultsGrid.DoubleClick += new EventHandler(this.resultsGrid_DoubleClick);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			base.ClientSize = new System.Drawing.Size(240, 294);
			base.ControlBox = false;
			base.Controls.Add(this.resultsGrid);
			base.Controls.Add(this.searchButton);
			base.Controls.Add(this.showAllButton);
			base.Controls.Add(this.searchFieldComboBox);
			base.Controls.Add(this.searchTextBox);
			base.Controls.Add(this.selectButton);
			base.Controls.Add(this.keyboardButton);
			base.Controls.Add(this.closeButton);
			base.MinimizeBox = false;
			base.Name = Strings.ResourceDecryptor.DecryptResourceString(44496);
			this.Text = Strings.ResourceDecryptor.DecryptResourceString(44524);
			base.TopMost = true;
			base.Load += new EventHandler(this.FormShipinfo_Load);
			base.Closed += new EventHandler(this.FormShipinfo_Closed);
			base.ResumeLayout(false);
		}
	}
}
