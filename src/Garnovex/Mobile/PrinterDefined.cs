/*
 * Shows printer records from a database table in a grid on the list tab and edits one at a time on
 * the edit tab, writing changes back through Form1.Database. The buttons and the grid share three
 * fields: mode picks insert or update for the save, selectedId holds the chosen record's id, and
 * suppressTabChange stops the button-driven tab switches from running the edit loader again.
 * LoadPrinters runs on load, after a delete and after a save, so the grid always shows a fresh
 * table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
	public class PrinterDefined : Form
	{
		private IContainer components;

		private TabControl tabControl;

		private TabPage listTabPage;

		private TabPage editTabPage;

		private StatusBar statusBar;

		private DataGrid printerGrid;

		private Button deleteButton;

		private Button newButton;

		private Button editButton;

		private Label portLabel;

		private Label nameLabel;

		private TextBox nameTextBox;

		private ComboBox portComboBox;

		private Label portColonLabel;

		private Label nameColonLabel;

		private Button saveButton;

		private Button closeButton;

		private CheckBox turkishFontCheckBox;

		private Label turkishFontColonLabel;

		private Label turkishFontLabel;

		/// <summary>
		/// Set while a button moves to the edit tab in code, so that
		/// tabControl_SelectedIndexChanged does not call editButton_Click again.
		/// </summary>
		private bool suppressTabChange;

		/// <summary>
		/// A value of 0 makes the save insert a new row; a value of 1 makes it update the row with
		/// id selectedId.
		/// </summary>
		private byte mode;

		/// <summary>
		/// The id of the row picked by a grid click or by editing. A value of 0 means no row is
		/// picked, and delete refuses to run.
		/// </summary>
		private int selectedId;

		/// <summary>
		/// Becomes 1 on the first successful load, so the table style and its two columns are added
		/// to the grid only once across reloads.
		/// </summary>
		private byte gridStyled;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tabControl = new TabControl();
			listTabPage = new TabPage();
			closeButton = new Button();
			deleteButton = new Button();
			newButton = new Button();
			editButton = new Button();
			printerGrid = new DataGrid();
			editTabPage = new TabPage();
			saveButton = new Button();
			portColonLabel = new Label();
			nameColonLabel = new Label();
			portLabel = new Label();
			nameLabel = new Label();
			nameTextBox = new TextBox();
			portComboBox = new ComboBox();
			statusBar = new StatusBar();
			turkishFontColonLabel = new Label();
			turkishFontLabel = new Label();
			turkishFontCheckBox = new CheckBox();
			tabControl.SuspendLayout();
			listTabPage.SuspendLayout();
			editTabPage.SuspendLayout();
			SuspendLayout();
			tabControl.Controls.Add(listTabPage);
			tabControl.Controls.Add(editTabPage);
			tabControl.Location = new Point(0, 0);
			tabControl.Name = Strings.ResourceDecryptor.DecryptResourceString(69864);
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(240, 266);
			tabControl.TabIndex = 0;
			tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
			listTabPage.Controls.Add(closeButton);
			listTabPage.Controls.Add(deleteButton);
			listTabPage.Controls.Add(newButton);
			listTabPage.Controls.Add(editButton);
			listTabPage.Controls.Add(printerGrid);
			listTabPage.Location = new Point(0, 0);
			listTabPage.Name = Strings.ResourceDecryptor.DecryptResourceString(69890);
			listTabPage.Size = new Size(240, 243);
			listTabPage.Text = Strings.ResourceDecryptor.DecryptResourceString(69910);
			closeButton.Location = new Point(167, 213);
			closeButton.Name = Strings.ResourceDecryptor.DecryptResourceString(69924);
			closeButton.Size = new Size(66, 22);
			closeButton.TabIndex = 40;
			closeButton.Text = Strings.ResourceDecryptor.DecryptResourceString(69942);
			closeButton.Click += closeButton_Click;
			deleteButton.Location = new Point(81, 213);
			deleteButton.Name = Strings.ResourceDecryptor.DecryptResourceString(69956);
			deleteButton.Size = new Size(33, 22);
			deleteButton.TabIndex = 18;
			deleteButton.Text = Strings.ResourceDecryptor.DecryptResourceString(69974);
			deleteButton.Click += deleteButton_Click;
			newButton.Location = new Point(3, 213);
			newButton.Name = Strings.ResourceDecryptor.DecryptResourceString(69984);
			newButton.Size = new Size(33, 22);
			newButton.TabIndex = 17;
			newButton.Text = Strings.ResourceDecryptor.DecryptResourceString(70002);
			newButton.Click += newButton_Click;
			editButton.Location = new Point(42, 213);
			editButton.Name = Strings.ResourceDecryptor.DecryptResourceString(70014);
			editButton.Size = new Size(33, 22);
			editButton.TabIndex = 16;
			editButton.Text = Strings.ResourceDecryptor.DecryptResourceString(70032);
			editButton.Click += editButton_Click;
			printerGrid.BackgroundColor = Color.FromArgb(128, 128, 128);
			printerGrid.Location = new Point(3, 3);
			printerGrid.Name = Strings.ResourceDecryptor.DecryptResourceString(70040);
			printerGrid.Size = new Size(230, 204);
			printerGrid.TabIndex = 14;
			printerGrid.Click += printerGrid_Click;
			editTabPage.Controls.Add(turkishFontCheckBox);
			editTabPage.Controls.Add(turkishFontColonLabel);
			editTabPage.Controls.Add(turkishFontLabel);
			editTabPage.Controls.Add(saveButton);
			editTabPage.Controls.Add(portColonLabel);
			editTabPage.Controls.Add(nameColonLabel);
			editTabPage.Controls.Add(portLabel);
			editTabPage.Controls.Add(nameLabel);
			editTabPage.Controls.Add(nameTextBox);
			editTabPage.Controls.Add(portComboBox);
			editTabPage.Location = new Point(0, 0);
			editTabPage.Name = Strings.ResourceDecryptor.DecryptResourceString(70062);
			editTabPage.Size = new Size(240, 243);
			editTabPage.Text = Strings.ResourceDecryptor.DecryptResourceString(70082);
			saveButton.Location = new Point(156, 214);
			saveButton.Name = Strings.ResourceDecryptor.DecryptResourceString(70102);
			saveButton.Size = new Size(66, 22);
			saveButton.TabIndex = 39;
			saveButton.Text = Strings.ResourceDecryptor.DecryptResourceString(70120);
			saveButton.Click += saveButton_Click;
			portColonLabel.Location = new Point(87, 44);
			portColonLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70136);
			portColonLabel.Size = new Size(11, 20);
			portColonLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70152);
			nameColonLabel.Location = new Point(87, 16);
			nameColonLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70158);
			nameColonLabel.Size = new Size(11, 20);
			nameColonLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70174);
			portLabel.Location = new Point(7, 44);
			portLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70180);
			portLabel.Size = new Size(68, 20);
			portLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70196);
			nameLabel.Location = new Point(7, 16);
			nameLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70208);
			nameLabel.Size = new Size(77, 20);
			nameLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70224);
			nameTextBox.Location = new Point(104, 15);
			nameTextBox.Name = Strings.ResourceDecryptor.DecryptResourceString(70248);
			nameTextBox.Size = new Size(118, 21);
			nameTextBox.TabIndex = 5;
			portComboBox.Location = new Point(104, 42);
			portComboBox.Name = Strings.ResourceDecryptor.DecryptResourceString(70268);
			portComboBox.Size = new Size(70, 22);
			portComboBox.TabIndex = 2;
			statusBar.Location = new Point(0, 272);
			statusBar.Name = Strings.ResourceDecryptor.DecryptResourceString(70290);
			statusBar.Size = new Size(240, 22);
			turkishFontColonLabel.Location = new Point(87, 74);
			turkishFontColonLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70314);
			turkishFontColonLabel.Size = new Size(11, 20);
			turkishFontColonLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70330);
			turkishFontLabel.Location = new Point(7, 74);
			turkishFontLabel.Name = Strings.ResourceDecryptor.DecryptResourceString(70336);
			turkishFontLabel.Size = new Size(74, 20);
			turkishFontLabel.Text = Strings.ResourceDecryptor.DecryptResourceString(70352);
			turkishFontCheckBox.Location = new Point(104, 74);
			turkishFontCheckBox.Name = Strings.ResourceDecryptor.DecryptResourceString(70378);
			turkishFontCheckBox.Size = new Size(32, 20);
			turkishFontCheckBox.TabIndex = 48;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			base.ClientSize = new Size(240, 294);
			base.Controls.Add(statusBar);
			base.Controls.Add(tabControl);
			base.Name = Strings.ResourceDecryptor.DecryptResourceString(70400);
			Text = Strings.ResourceDecryptor.DecryptResourceString(70432);
			base.TopMost = true;
			base.Load += PrinterDefined_Load;
			base.Closing += PrinterDefined_Closing;
			tabControl.ResumeLayout(false);
			listTabPage.ResumeLayout(false);
			editTabPage.ResumeLayout(false);
			ResumeLayout(false);
		}

		public PrinterDefined()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fetches the table, maps a style to its TableName with a 110-pixel column and a 75-pixel
		/// column, and then binds it. Any exception is swallowed and the grid keeps its earlier
		/// source.
		/// </summary>
		private void LoadPrinters()
		{
			try
			{
				DataTable dataTable = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(70448));
				if (gridStyled == 0)
				{
					gridStyled = 1;
					DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
					dataGridTableStyle.MappingName = dataTable.TableName;
					GridColumnStylesCollection gridColumnStyles = dataGridTableStyle.GridColumnStyles;
					DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn();
					dataGridTextBoxColumn.Width = 110;
					dataGridTextBoxColumn.MappingName = Strings.ResourceDecryptor.DecryptResourceString(70550);
					dataGridTextBoxColumn.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(70576);
					gridColumnStyles.Add(dataGridTextBoxColumn);
					dataGridTextBoxColumn = new DataGridTextBoxColumn();
					dataGridTextBoxColumn.Width = 75;
					dataGridTextBoxColumn.MappingName = Strings.ResourceDecryptor.DecryptResourceString(70596);
					dataGridTextBoxColumn.HeaderText = Strings.ResourceDecryptor.DecryptResourceString(70614);
					gridColumnStyles.Add(dataGridTextBoxColumn);
					printerGrid.TableStyles.Add(dataGridTableStyle);
				}
				printerGrid.DataSource = dataTable;
			}
			catch (Exception)
			{
			}
		}

		private void PrinterDefined_Load(object sender, EventArgs e)
		{
			// The loop runs for i from 1 to 10, adding ten port entries, each made of a prefix,
			// the number and a suffix.
			for (int i = 1; i < 11; i++)
			{
				portComboBox.Items.Add(Strings.ResourceDecryptor.DecryptResourceString(70626) + i.ToString() + Strings.ResourceDecryptor.DecryptResourceString(70636));
			}
			LoadPrinters();
			statusBar.Text = Strings.ResourceDecryptor.DecryptResourceString(70642);
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A user switching to the edit tab (index 1) loads the current row. Code-driven
			// switches set the flag first.
			if (!suppressTabChange && tabControl.SelectedIndex == 1)
			{
				editButton_Click(sender, e);
			}
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			suppressTabChange = true;
			tabControl.SelectedIndex = 1;
			mode = 0;
			nameTextBox.Text = "";
			// Index 0 is the first of the ten port entries filled on load.
			portComboBox.SelectedIndex = 0;
			suppressTabChange = false;
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			// On an empty table nothing happens and the list tab stays shown.
			if (((DataTable)printerGrid.DataSource).Rows.Count != 0)
			{
				mode = 1;
				suppressTabChange = true;
				tabControl.SelectedIndex = 1;
				// The grid's current row number is used directly as an index into the table's
				// Rows.
				DataRow dataRow = ((DataTable)printerGrid.DataSource).Rows[printerGrid.CurrentCell.RowNumber];
				nameTextBox.Text = dataRow[Strings.ResourceDecryptor.DecryptResourceString(70686)].ToString().Trim();
				portComboBox.Text = dataRow[Strings.ResourceDecryptor.DecryptResourceString(70712)].ToString().Trim();
				// The cell is cast straight to short, so this only works while the stored Turkish font
				// value comes back as a 16-bit integer; a null or other integer type throws here.
				turkishFontCheckBox.Checked = (short)dataRow[Strings.ResourceDecryptor.DecryptResourceString(70730)] == 1;
				selectedId = Convert.ToInt32(dataRow[Strings.ResourceDecryptor.DecryptResourceString(70756)].ToString());
				suppressTabChange = false;
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			// Delete needs an id from a grid click or from an edit; otherwise only a message is
			// shown.
			if (selectedId != 0)
			{
				if (((DataTable)printerGrid.DataSource).Rows.Count != 0 && MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(70780), Strings.ResourceDecryptor.DecryptResourceString(70822), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(70838) + selectedId.ToString());
					LoadPrinters();
					// This is cleared after the reload, so a second delete needs a new selection.
					selectedId = 0;
				}
			}
			else
			{
				MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(70934));
			}
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			// With an empty name nothing is saved and a message is shown instead.
			if (nameTextBox.TextLength != 0)
			{
				if (mode == 0)
				{
					// A fresh id is taken first and placed in the insert text together with the
					// trimmed name, the port and the font flag as 1 or 0. Single quotes are
					// doubled so that each value stays inside its quoted literal.
					int newId = Form1.Database.newlogicalref(Strings.ResourceDecryptor.DecryptResourceString(70994));
					Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(71014) + newId + Strings.ResourceDecryptor.DecryptResourceString(71232) + nameTextBox.Text.Trim().Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(71242) + portComboBox.Text.Trim().Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(71252) + (turkishFontCheckBox.Checked ? 1 : 0) + Strings.ResourceDecryptor.DecryptResourceString(71274));
				}
				if (mode == 1)
				{
					Form1.Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(71280) + nameTextBox.Text.Trim().Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(71374) + portComboBox.Text.Trim().Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(71402) + (turkishFontCheckBox.Checked ? 1 : 0) + Strings.ResourceDecryptor.DecryptResourceString(71436) + selectedId);
				}
				// Moving back to index 0 does not trigger the edit loader, which reacts only to
				// index 1.
				tabControl.SelectedIndex = 0;
				LoadPrinters();
			}
			else
			{
				MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(71478));
			}
		}

		private void PrinterDefined_Closing(object sender, CancelEventArgs e)
		{
			// Closing this form turns off Form1's shared input panel.
			Form1.ınputPanel1.Enabled = false;
		}

		private void printerGrid_Click(object sender, EventArgs e)
		{
			// A click on the grid only records the current row's id, which delete then uses.
			if (((DataTable)printerGrid.DataSource).Rows.Count != 0)
			{
				DataRow dataRow = ((DataTable)printerGrid.DataSource).Rows[printerGrid.CurrentCell.RowNumber];
				selectedId = Convert.ToInt32(dataRow[Strings.ResourceDecryptor.DecryptResourceString(71538)].ToString());
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
