/*
 * Lets the user search an item list, mark items and type quantities on an on-screen keypad, then
 * hands the choice back through the shared list Form1.ReturnValue and closes. Form3_Load reads
 * settings and defines itemTable's columns, then calls LoadItems. LoadItems fills itemTable
 * through Form1.Database.ItemInfo, and on its first filled call builds the grid style with
 * ApplyItemGridStyle, using column widths that itemGrid_MouseUp stored after a resize. The stock
 * button and a one-shot two-second timer run filterStockButton_Click, which merges stock figures
 * into the rows and deletes rows at or below a stored limit. The other tabs fill a thirteen-row
 * summary table through LoadReport and ShowSummaryGrid, or load an item picture; both need
 * Form1.globalVal.OffOrOnline set.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using System.Linq;

using DataGridCustomColumns;
using System.Collections;

using System.Collections.Generic;

using System.Drawing;

using System.IO;

using Garnovex.Mobile.Objects;

using Strings;
#endregion

namespace Garnovex.Mobile
{
	/// <summary>
	/// Results and the search position leave this form only through Form1's static members
	/// ReturnValue, StokLocate and StokSort.
	/// </summary>
	public class Form3 : Form
	{
		/// <summary>
		/// Set true by the constructor and cleared by the first LoadItems call that has a filter,
		/// so ApplyItemGridStyle builds the grid style once and later loads only rebind the data
		/// source.
		/// </summary>
		private bool firstLoad;
		/// <summary>
		/// One-shot timer: Form3_Load sets 2000 ms and a Tick that runs the stock refresh and then
		/// disables the timer. LoadItems restarts it when autoRefreshEnabled and
		/// searchTextBox_KeyDown stops it, so the refresh fires about two seconds after the last
		/// reload.
		/// </summary>
		private Timer refreshTimer;
		/// <summary>
		/// Row-header selection set: each key is a fixed prefix plus the row number and each value
		/// is the row index as a boxed int. itemGrid_MouseDown toggles entries, selectButton_Click
		/// returns them, and a cell tap or focus on the search box clears them.
		/// </summary>
		private Hashtable selectedRows;
		/// <summary>
		/// Row last removed from selectedRows by a header tap, or -1 when none is waiting;
		/// itemGrid_MouseUp unselects that row and resets this to -1.
		/// </summary>
		private int lastUnselectedRow;
		/// <summary>
		/// 0 until ShowSummaryGrid adds the summary table style, then 1, so the style is added only
		/// once.
		/// </summary>
		private byte summaryStyleApplied;
		/// <summary>
		/// Set in Form3_Load from a settings row; when true, each key release in the search box
		/// reloads the list and the search button is disabled.
		/// </summary>
		private bool searchOnKeyUp;
		/// <summary>
		/// Set in Form3_Load from a settings row; when true, LoadItems starts refreshTimer after
		/// each reload.
		/// </summary>
		private bool autoRefreshEnabled;
		/// <summary>
		/// Backing table of itemGrid; Form3_Load creates its ten columns, and each row LoadItems
		/// adds supplies values in that column order.
		/// </summary>
		private DataTable itemTable;
		/// <summary>
		/// Backing table of summaryGrid: four columns, and after LoadReport thirteen rows, twelve
		/// months plus a total.
		/// </summary>
		private DataTable summaryTable;
		private System.ComponentModel.IContainer components;
		private TabControl tabControl;
		private TabPage itemsPage;
		private TextBox searchTextBox;
		private Button selectButton;
		private DataGrid itemGrid;
		private ComboBox sortComboBox;
		private Button cancelButton;
		private TabPage summaryPage;
		private Button summaryButton;
		private DataGrid summaryGrid;
		private Button filterStockButton;
		private Button keyboardButton;
		private Button resetSearchButton;
		private Button searchButton;
		private Button decimalButton;
		private Button keypadButton10;
		private Button keypadButton9;
		private Button keypadButton4;
		private Button keypadButton1;
		private Button keypadButton6;
		private Button keypadButton5;
		private Button keypadButton8;
		private Button keypadButton3;
		private Button keypadButton2;
		private Button keypadButton7;
		private Button keypadButton11;
		private Button showValueButton;
		private TabPage picturePage;
		private Button loadPictureButton;
		private Panel picturePanel;
		private PictureBox itemPictureBox;
		private ComboBox firstFilterComboBox;
		private ComboBox secondFilterComboBox;
		private Button clearFiltersButton;
		private Button appendSearchButton;

		/// <summary>
		/// Table names matter because the grid styles take their MappingName from TableName, and a
		/// style applies only to a table with that name. InitializeComponent runs last, after the
		/// tables, timer and selection set exist.
		/// </summary>
		public Form3()
		{
			firstLoad = true;
			lastUnselectedRow = -1;
			this.itemTable = new DataTable(ResourceDecryptor.DecryptResourceString(89956));
			this.summaryTable = new DataTable(ResourceDecryptor.DecryptResourceString(89990));
			this.refreshTimer = new Timer();
			this.selectedRows = new Hashtable();
			this.InitializeComponent();
		}

		/// <summary>
		/// Adds a four-column text style (widths 70, 55, 75 and 75, 275 pixels in all) to
		/// summaryGrid on the first call only, then binds summaryTable. Any exception is swallowed,
		/// so after a failure the grid may stay unbound.
		/// </summary>
		private void ShowSummaryGrid()
		{
			try
			{
				if (this.summaryStyleApplied == 0)
				{
					this.summaryStyleApplied = 1;
					DataGridTableStyle tableStyle = new DataGridTableStyle();
					// The style applies only while this matches the bound table's name, which the
					// constructor fixed.
					tableStyle.MappingName = this.summaryTable.TableName;
					GridColumnStylesCollection columnStyles = tableStyle.GridColumnStyles;
					DataGridTextBoxColumn column = new DataGridTextBoxColumn();
					column.Width = 70;
					column.MappingName = ResourceDecryptor.DecryptResourceString(90010);
					column.HeaderText = ResourceDecryptor.DecryptResourceString(90022);
					columnStyles.Add(column);
					column = new DataGridTextBoxColumn();
					column.Width = 55;
					column.MappingName = ResourceDecryptor.DecryptResourceString(90036);
					column.HeaderText = ResourceDecryptor.DecryptResourceString(90048);
					columnStyles.Add(column);
					column = new DataGridTextBoxColumn();
					column.Width = 75;
					column.MappingName = ResourceDecryptor.DecryptResourceString(90064);
					column.HeaderText = ResourceDecryptor.DecryptResourceString(90076);
					columnStyles.Add(column);
					column = new DataGridTextBoxColumn();
					column.Width = 75;
					column.MappingName = ResourceDecryptor.DecryptResourceString(90100);
					column.HeaderText = ResourceDecryptor.DecryptResourceString(90112);
					columnStyles.Add(column);
					GridTableStylesCollection tableStyles = this.summaryGrid.TableStyles;
					tableStyles.Add(tableStyle);
				}
				// Rebinding on every call shows the rows LoadReport has just refilled.
				this.summaryGrid.DataSource = this.summaryTable;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds column styles for the first eight table columns, and later columns get no column
		/// style. A column takes a saved width when a stored layout has one and otherwise a default
		/// from Form1._Width. The layout is an XML list of ColumnInfo stored as bytes under the
		/// grid's Name, written by itemGrid_MouseUp after a column resize. The method ends by
		/// binding the table, replacing any earlier style.
		/// </summary>
		private void ApplyItemGridStyle(DataTable table)
		{
			string savedLayout = string.Empty;
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			DataGridTextBoxColumn textColumn = new DataGridTextBoxColumn();
			try
			{
				// Rows[0] throws when no layout is stored for this grid name; the catch leaves
				// savedLayout empty, and every column then takes its default width.
				DataRow layoutRow = Form1.Database.GetDataTable(
					ResourceDecryptor.DecryptResourceString(90138) + this.itemGrid.Name.Trim() + ResourceDecryptor.DecryptResourceString(90270))
					.Rows[0];
				savedLayout = Converting.ByteArrayToStr((byte[])layoutRow[ResourceDecryptor.DecryptResourceString(90344)]);
				layoutRow = null;
			}
			catch (Exception)
			{
			}
			DataGridCustomCheckBoxColumn checkBoxColumn;
			IEnumerable<ColumnInfo> matches;
			Func<ColumnInfo, bool> matcher = null;
			int currentColumn;
			for (currentColumn = 0; currentColumn < table.Columns.Count; currentColumn++)
			{
				int savedWidth = 0;
				// A parse failure is swallowed and leaves savedWidth at 0 for that column, which
				// selects the default width below.
				if (savedLayout.Length != 0)
				{
					try
					{
						List<ColumnInfo> layout = XmlHelpers.DeserializeObject<ColumnInfo>(savedLayout);
						if (matcher == null)
						{
							// The lambda reads the loop variable itself, not a copy, so the one
							// delegate built on the first pass matches the current column on each
							// later pass. If several entries share a column number the last one
							// wins, because the foreach keeps overwriting savedWidth. Example:
							// entries {0, 40} and {1, 60} give column 1 a width of 60.
							matcher = info => info.Columnr == currentColumn;
						}
						matches = layout.Where(matcher);
						foreach (ColumnInfo info in matches)
						{
							savedWidth = info.Width;
						}
					}
					catch (Exception)
					{
					}
				}
				switch (currentColumn)
				{
				case 0:
					// Column 0 is the check box column. Setting Owner.DataSource binds the grid
					// already at this point, and the CheckBox Click event goes to
					// selectCheckBox_Click, which blanks the caption.
					checkBoxColumn = new DataGridCustomCheckBoxColumn();
					checkBoxColumn.Owner = this.itemGrid;
					checkBoxColumn.Owner.DataSource = table;
					checkBoxColumn.MappingName = ResourceDecryptor.DecryptResourceString(90364);
					checkBoxColumn.AlternatingBackColor = Color.White;
					checkBoxColumn.Alignment = HorizontalAlignment.Left;
					// A stored width of 0 counts as none, so a column saved at zero width comes
					// back at its default width.
					if (savedWidth != 0)
					{
						checkBoxColumn.Width = savedWidth;
					}
					else
					{
						checkBoxColumn.Width = Form1._Width(base.Width, 50);
					}
					checkBoxColumn.CheckBox.CheckStateChanged += this.selectCheckBox_CheckStateChanged;
					checkBoxColumn.CheckBox.Click += this.selectCheckBox_Click;
					tableStyle.GridColumnStyles.Add(checkBoxColumn);
					break;
				case 1:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90384);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90396);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 50);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 2:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90408);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90420);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 140);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 3:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90444);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90466);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 75);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 4:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90490);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90514);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 75);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 5:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90540);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90558);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 75);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 6:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90580);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90602);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 75);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				case 7:
					textColumn = new DataGridTextBoxColumn();
					textColumn.MappingName = ResourceDecryptor.DecryptResourceString(90624);
					textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(90652);
					if (savedWidth != 0)
					{
						textColumn.Width = savedWidth;
					}
					else
					{
						textColumn.Width = Form1._Width(base.Width, 75);
					}
					tableStyle.GridColumnStyles.Add(textColumn);
					break;
				default:
					break;
				}
			}
			// ReadOnly is cleared on the two columns named here before binding, so edits made
			// through the grid can be written to them.
			table.Columns[ResourceDecryptor.DecryptResourceString(90680)].ReadOnly = false;
			table.Columns[ResourceDecryptor.DecryptResourceString(90702)].ReadOnly = false;
			// Clearing first leaves exactly one style on the grid, whichever table was styled
			// before.
			this.itemGrid.TableStyles.Clear();
			this.itemGrid.TableStyles.Add(tableStyle);
			tableStyle.MappingName = table.TableName;
			this.itemGrid.DataSource = table;
		}

		/// <summary>
		/// Reloads itemTable for a search text. The sort box picks the key column: index 0 gives
		/// one column and any other index gives another. The text becomes a query parameter, and
		/// each filter box that has text adds its own parameter and where-clause piece. An empty
		/// filter skips the query and keeps the current rows, but still restores the cursor and
		/// restarts the refresh timer when that is enabled.
		/// </summary>
		private void LoadItems(string filter, bool useStoredLocation)
		{
			Cursor.Current = Cursors.WaitCursor;
			string keyColumn = string.Empty;
			if (this.sortComboBox.SelectedIndex == 0)
			{
				keyColumn = ResourceDecryptor.DecryptResourceString(90726);
			}
			else
			{
				keyColumn = ResourceDecryptor.DecryptResourceString(90738);
			}
			if (filter.Length != 0)
			{
				// Only a stored value longer than three characters is cut. "ABCDE" becomes "ABC"
				// and also appears in the search box, while "ABC" is kept as passed.
				if (useStoredLocation && Form1.StokLocate.Length > 3)
				{
					filter = Form1.StokLocate.Substring(0, 3);
					this.searchTextBox.Text = filter;
				}
				// One fixed search text is turned into an empty filter, which still runs the query
				// because the length check above has already passed.
				if (filter == ResourceDecryptor.DecryptResourceString(90750))
				{
					filter = "";
				}
				// The slot for an empty filter box stays null, so positions 1 and 2 always belong
				// to the first and second box. The where-clause pieces below are added under the
				// same conditions, so each piece comes with its parameter.
				SqlCeParameter[] parameters = new SqlCeParameter[]
					{
						new SqlCeParameter(ResourceDecryptor.DecryptResourceString(90756), filter + ResourceDecryptor.DecryptResourceString(90766)),
						(this.firstFilterComboBox.Text.Trim() != string.Empty) ? new SqlCeParameter(ResourceDecryptor.DecryptResourceString(90772), this.firstFilterComboBox.Text.Trim() + ResourceDecryptor.DecryptResourceString(90782)) : null,
						(this.secondFilterComboBox.Text.Trim() != string.Empty) ? new SqlCeParameter(ResourceDecryptor.DecryptResourceString(90788), this.secondFilterComboBox.Text.Trim() + ResourceDecryptor.DecryptResourceString(90798)) : null
					};
				string whereClause = ResourceDecryptor.DecryptResourceString(90804) + keyColumn + ResourceDecryptor.DecryptResourceString(90822)
					+ ((this.firstFilterComboBox.Text.Trim() != string.Empty) ? ResourceDecryptor.DecryptResourceString(90848) : string.Empty)
					+ ((this.secondFilterComboBox.Text.Trim() != string.Empty) ? ResourceDecryptor.DecryptResourceString(90912) : string.Empty);
				// The old rows are cleared so the table holds only this query's result.
				this.itemTable.Rows.Clear();
				foreach (DataRow dataRow in Form1.Database.ItemInfo(Form1.CyphCodeSelect(1), string.Empty, keyColumn, whereClause, parameters).Rows)
				{
					// Values follow itemTable's column order from Form3_Load: an unchecked mark,
					// an empty string for keypad input, then eight fields from the query row.
					this.itemTable.Rows.Add(new object[]
						{
							false,
							string.Empty,
							dataRow[ResourceDecryptor.DecryptResourceString(90972)],
							dataRow[ResourceDecryptor.DecryptResourceString(90996)],
							dataRow[ResourceDecryptor.DecryptResourceString(91008)],
							dataRow[ResourceDecryptor.DecryptResourceString(91020)],
							dataRow[ResourceDecryptor.DecryptResourceString(91042)],
							dataRow[ResourceDecryptor.DecryptResourceString(91066)],
							dataRow[ResourceDecryptor.DecryptResourceString(91084)],
							dataRow[ResourceDecryptor.DecryptResourceString(91106)]
						});
				}
				// The first filled load builds the styles and binds the table; later loads only
				// rebind, which keeps any widths set since.
				if (this.firstLoad)
				{
					this.firstLoad = false;
					this.ApplyItemGridStyle(this.itemTable);
				}
				else
				{
					this.itemGrid.DataSource = this.itemTable;
				}
			}
			Cursor.Current = Cursors.Default;
			if (this.autoRefreshEnabled)
			{
				this.refreshTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Fills Form1.ReturnValue and closes. With no row-header selection, each checked row gives
		/// "field|field|field|quantity", and the quantity falls back to a fixed text when the row's
		/// string is empty. If nothing is checked, the current row gives "field|field|field|" and
		/// one of its values is saved in Form1.StokLocate for the next search. With header
		/// selections, each selected row gives "field|field|field|" in Hashtable order, not row
		/// order.
		/// </summary>
		private void selectButton_Click(object sender, EventArgs e)
		{
			bool failed = false;
			try
			{
				Form1.ReturnValue.Clear();
				if (this.selectedRows.Count == 0)
				{
					try
					{
						bool anyChecked = false;
						foreach (DataRow dataRow in this.itemTable.Rows)
						{
							try
							{
								// The cast throws on a DBNull mark; the catch flags the whole
								// selection as failed instead of just skipping the row.
								if ((bool)dataRow[ResourceDecryptor.DecryptResourceString(91134)])
								{
									string quantity = ResourceDecryptor.DecryptResourceString(91154);
									if ((string)dataRow[ResourceDecryptor.DecryptResourceString(91160)] != string.Empty)
									{
										quantity = (string)dataRow[ResourceDecryptor.DecryptResourceString(91192)];
									}
									Form1.ReturnValue.Add((string)dataRow[ResourceDecryptor.DecryptResourceString(91224)] + "|"
										+ (string)dataRow[ResourceDecryptor.DecryptResourceString(91236)] + "|"
										+ (string)dataRow[ResourceDecryptor.DecryptResourceString(91248)] + "|" + quantity);
									anyChecked = true;
								}
							}
							catch (Exception)
							{
								failed = true;
							}
						}
						// Falls back to the grid's current cell, so tapping a row and then Select
						// returns one item without any check mark.
						if (!anyChecked)
						{
							DataRowCollection rows = ((DataTable)this.itemGrid.DataSource).Rows;
							DataGridCell currentCell = this.itemGrid.CurrentCell;
							DataRow currentRow = rows[currentCell.RowNumber];
							Form1.ReturnValue.Add((string)currentRow[ResourceDecryptor.DecryptResourceString(91270)] + "|"
								+ (string)currentRow[ResourceDecryptor.DecryptResourceString(91282)] + "|"
								+ (string)currentRow[ResourceDecryptor.DecryptResourceString(91294)] + "|");
							// Which column is stored as the location depends on Form1.StokSort.
							if (Form1.StokSort == ResourceDecryptor.DecryptResourceString(91316))
							{
								Form1.StokLocate = (string)currentRow[ResourceDecryptor.DecryptResourceString(91324)];
							}
							else
							{
								Form1.StokLocate = (string)currentRow[ResourceDecryptor.DecryptResourceString(91336)];
							}
						}
					}
					catch (Exception)
					{
						failed = true;
					}
				}
				else
				{
					foreach (DictionaryEntry dictionaryEntry in this.selectedRows)
					{
						DataRow selectedRow = ((DataTable)this.itemGrid.DataSource).Rows[(int)dictionaryEntry.Value];
						Form1.ReturnValue.Add((string)selectedRow[ResourceDecryptor.DecryptResourceString(91348)] + "|"
							+ (string)selectedRow[ResourceDecryptor.DecryptResourceString(91360)] + "|"
							+ (string)selectedRow[ResourceDecryptor.DecryptResourceString(91372)] + "|");
					}
				}
				// A failure replaces any partial list with one marker entry, so ReturnValue never
				// holds a half-built selection.
				if (failed)
				{
					Form1.ReturnValue.Clear();
					Form1.ReturnValue.Add(ResourceDecryptor.DecryptResourceString(91394));
				}
				// Close also runs after a failed selection; only an exception outside the inner
				// blocks shows a message and keeps the form open.
				base.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ResourceDecryptor.DecryptResourceString(91408) + ex.Message);
			}
		}

		/// <summary>
		/// Order matters here. The settings flags come first, then itemTable's columns, because
		/// LoadItems adds ten-value rows that need them; the summary columns and the two filter
		/// lists follow. Setting sortComboBox.Text may fire sortComboBox_SelectedIndexChanged,
		/// which blanks the search box, so the stored location is put into the box only afterwards.
		/// The filter lists are bound after the first LoadItems, so that load runs with no filter
		/// list bound.
		/// </summary>
		private void Form3_Load(object sender, EventArgs e)
		{
			DataColumn typeColumn;
			DataColumn localColumn;
			DataColumn dollarColumn;
			DataColumn euroColumn;
			// The decimal key shows the current decimal symbol; keypadButton_Click compares its
			// Text.
			this.decimalButton.Text = Form1.decimalsymbol[0].ToString();
			// Tick reuses the Load handler's own sender and e for the stock refresh, then disables
			// the timer, so each start yields one refresh.
			this.refreshTimer.Interval = 2000;
			this.refreshTimer.Tick += (tickSender, tickArgs) =>
			{
				this.filterStockButton_Click(sender, e);
				this.refreshTimer.Enabled = false;
			};
			this.keyboardButton.Visible = true;
			Form1.ReturnValue.Clear();
			this.sortComboBox.Text = Form1.StokSort;
			// Neither flag is reset to false in this loop, so one matching settings row is enough
			// to turn it on.
			foreach (DataRow dataRow in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(91452)).Rows)
			{
				if (dataRow[ResourceDecryptor.DecryptResourceString(91612)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(91638)
					&& dataRow[ResourceDecryptor.DecryptResourceString(91646)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(91668))
				{
					this.searchOnKeyUp = true;
				}
				if (dataRow[ResourceDecryptor.DecryptResourceString(91680)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(91706)
					&& dataRow[ResourceDecryptor.DecryptResourceString(91714)].ToString().Trim() == ResourceDecryptor.DecryptResourceString(91736))
				{
					this.autoRefreshEnabled = true;
				}
			}
			if (!this.searchOnKeyUp)
			{
				this.searchButton.Enabled = true;
			}
			else
			{
				this.searchButton.Enabled = false;
			}
			try
			{
				// Column types come from type names resolved by Type.GetType; if one fails, the
				// catch silently stops the remaining columns from being added.
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91748), Type.GetType(ResourceDecryptor.DecryptResourceString(91768))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91800), Type.GetType(ResourceDecryptor.DecryptResourceString(91832))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91862), Type.GetType(ResourceDecryptor.DecryptResourceString(91886))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91914), Type.GetType(ResourceDecryptor.DecryptResourceString(91926))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91956), Type.GetType(ResourceDecryptor.DecryptResourceString(91968))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(91998), Type.GetType(ResourceDecryptor.DecryptResourceString(92020))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(92050), Type.GetType(ResourceDecryptor.DecryptResourceString(92074))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(92104), Type.GetType(ResourceDecryptor.DecryptResourceString(92122))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(92152), Type.GetType(ResourceDecryptor.DecryptResourceString(92174))));
				this.itemTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(92204), Type.GetType(ResourceDecryptor.DecryptResourceString(92232))));
			}
			catch (Exception)
			{
			}
			// An empty stored location leaves the search text empty, and LoadItems then loads
			// nothing until a search is made.
			if (Form1.StokLocate.Length != 0)
			{
				this.searchTextBox.Text = Form1.StokLocate;
			}
			else
			{
				this.searchTextBox.Text = "";
			}
			this.LoadItems(this.searchTextBox.Text, true);
			try
			{
				typeColumn = new DataColumn(ResourceDecryptor.DecryptResourceString(92262));
				typeColumn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(92274));
				this.summaryTable.Columns.Add(typeColumn);
				localColumn = new DataColumn(ResourceDecryptor.DecryptResourceString(92304));
				localColumn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(92316));
				this.summaryTable.Columns.Add(localColumn);
				dollarColumn = new DataColumn(ResourceDecryptor.DecryptResourceString(92346));
				dollarColumn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(92358));
				this.summaryTable.Columns.Add(dollarColumn);
				euroColumn = new DataColumn(ResourceDecryptor.DecryptResourceString(92388));
				euroColumn.DataType = Type.GetType(ResourceDecryptor.DecryptResourceString(92400));
				this.summaryTable.Columns.Add(euroColumn);
			}
			catch (Exception)
			{
			}
			try
			{
				// The first list's query has Form1.Database.Firmnr embedded in its text.
				this.firstFilterComboBox.DataSource = Form1.Database.GetDataTable(
					ResourceDecryptor.DecryptResourceString(92430) + Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(92480));
				this.firstFilterComboBox.DisplayMember = ResourceDecryptor.DecryptResourceString(92572);
				this.firstFilterComboBox.ValueMember = ResourceDecryptor.DecryptResourceString(92590);
				// -1 leaves no item chosen at start, so the user picks a filter explicitly.
				this.firstFilterComboBox.SelectedIndex = -1;
			}
			catch (Exception)
			{
			}
			try
			{
				this.secondFilterComboBox.DataSource = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(92608));
				this.secondFilterComboBox.DisplayMember = ResourceDecryptor.DecryptResourceString(92738);
				this.secondFilterComboBox.ValueMember = ResourceDecryptor.DecryptResourceString(92756);
				this.secondFilterComboBox.SelectedIndex = -1;
			}
			catch (Exception)
			{
			}
		}

		private void firstFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shows one column of the tapped row in the form caption; a tap that has no table row
		/// behind it throws and is ignored.
		/// </summary>
		private void itemGrid_Click(object sender, EventArgs e)
		{
			try
			{
				DataRow currentRow = ((DataTable)this.itemGrid.DataSource).Rows[this.itemGrid.CurrentCell.RowNumber];
				this.Text = currentRow[ResourceDecryptor.DecryptResourceString(92774)].ToString();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Replaces any earlier result with a single marker entry and hides the input panel before
		/// closing.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Form1.ınputPanel1.Enabled = false;
			Form1.ReturnValue.Clear();
			Form1.ReturnValue.Add(ResourceDecryptor.DecryptResourceString(92786));
			base.Close();
		}

		/// <summary>
		/// Disposes the picture, hides the input panel, drops the tables and grids, and stops the
		/// refresh timer so no stock refresh runs after closing.
		/// </summary>
		private void Form3_Closed(object sender, EventArgs e)
		{
			this.itemPictureBox.Dispose();
			Form1.ınputPanel1.Enabled = false;
			this.summaryTable = null;
			this.itemTable = null;
			this.itemGrid = null;
			this.summaryGrid = null;
			this.refreshTimer.Enabled = false;
		}

		private void itemGrid_CurrentCellChanged(object sender, EventArgs e)
		{
		}

		private void searchTextBox_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Focusing the search box shows the input panel and drops every row-header selection, so
		/// the next Select works from checked rows or the current cell.
		/// </summary>
		private void searchTextBox_GotFocus(object sender, EventArgs e)
		{
			if (!Form1.ınputPanel1.Enabled)
			{
				Form1.ınputPanel1.Enabled = true;
			}
			if (this.selectedRows.Count != 0)
			{
				foreach (DictionaryEntry dictionaryEntry in this.selectedRows)
				{
					this.itemGrid.UnSelect((int)dictionaryEntry.Value);
				}
				this.selectedRows.Clear();
			}
		}

		/// <summary>
		/// Stores the choice in Form1.StokSort and blanks the search box without reloading; the
		/// next search uses the new key column.
		/// </summary>
		private void sortComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Form1.StokSort = this.sortComboBox.Text.Trim();
			this.searchTextBox.Text = string.Empty;
		}

		private void summaryButton_Click(object sender, EventArgs e)
		{
			this.LoadReport(ResourceDecryptor.DecryptResourceString(92800));
		}

		/// <summary>
		/// Runs one report for the grid's current item. It needs Form1.globalVal.OffOrOnline and a
		/// current row, and otherwise shows a message from Form1.Database.MessageShow. The query is
		/// built by concatenation with single quotes in the item value doubled, so O'K becomes
		/// O''K, and is passed to Form1.RemoteRdaQueryCheck. Only when that check succeeds and the
		/// report name matches is summaryTable rebuilt from a second query run through
		/// Form1.Database.GetDataTable.
		/// </summary>
		private void LoadReport(string reportName)
		{
			if (Form1.globalVal.OffOrOnline)
			{
				if (this.itemGrid.CurrentRowIndex != -1)
				{
					DataRow currentRow = ((DataTable)this.itemGrid.DataSource).Rows[this.itemGrid.CurrentCell.RowNumber];
					Cursor.Current = Cursors.WaitCursor;
					string query = string.Empty;
					bool queryFailed = false;
					if (reportName == ResourceDecryptor.DecryptResourceString(92820))
					{
						query = ResourceDecryptor.DecryptResourceString(92840) + Form1.Database.getFirmDb()
							+ ResourceDecryptor.DecryptResourceString(93022) + Form1.Database.Firmnr
							+ ResourceDecryptor.DecryptResourceString(93042) + Form1.Database.Firmdnmnr
							+ ResourceDecryptor.DecryptResourceString(93048) + currentRow[ResourceDecryptor.DecryptResourceString(93160)].ToString().Replace("'", "''")
							+ ResourceDecryptor.DecryptResourceString(93184) + Form1.Warehouse.ToString()
							+ ResourceDecryptor.DecryptResourceString(93234) + DateTime.Now.Year.ToString()
							+ ResourceDecryptor.DecryptResourceString(93394);
						query += ResourceDecryptor.DecryptResourceString(93402);
					}
					if (!Form1.RemoteRdaQueryCheck(query, ResourceDecryptor.DecryptResourceString(93454)))
					{
						queryFailed = true;
					}
					if (reportName == ResourceDecryptor.DecryptResourceString(93484) && !queryFailed)
					{
						try
						{
							this.summaryTable.Rows.Clear();
							// Thirteen labels, twelve months plus a total row, matching the loop
							// bound of 13 below.
							string[] periodNames = new string[]
								{
									ResourceDecryptor.DecryptResourceString(93504),
									ResourceDecryptor.DecryptResourceString(93516),
									ResourceDecryptor.DecryptResourceString(93530),
									ResourceDecryptor.DecryptResourceString(93542),
									ResourceDecryptor.DecryptResourceString(93556),
									ResourceDecryptor.DecryptResourceString(93570),
									ResourceDecryptor.DecryptResourceString(93588),
									ResourceDecryptor.DecryptResourceString(93604),
									ResourceDecryptor.DecryptResourceString(93622),
									ResourceDecryptor.DecryptResourceString(93636),
									ResourceDecryptor.DecryptResourceString(93648),
									ResourceDecryptor.DecryptResourceString(93662),
									ResourceDecryptor.DecryptResourceString(93678)
								};
							for (int i = 0; i < 13; i++)
							{
								// Rows start at zero so that months with no data still show a
								// value.
								this.summaryTable.Rows.Add(new object[] { periodNames[i].ToString(), 0, 0, 0 });
							}
							double totalLocal = 0.0;
							double totalDollar = 0.0;
							double totalEuro = 0.0;
							foreach (DataRow monthRow in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(93694)).Rows)
							{
								// Month numbers 1 to 12 map to rows 0 to 11, so month 3 writes row
								// 2. A month outside that range throws into the catch, which shows
								// a message and keeps the rows written so far.
								byte month = (byte)Convert.ToInt16(monthRow[ResourceDecryptor.DecryptResourceString(93780)].ToString());
								// Column 1 keeps the raw double, while columns 2 and 3 get strings
								// formatted with a stored pattern; the totals below are stored as
								// doubles in all three columns.
								this.summaryTable.Rows[month - 1][1] = (double)monthRow[ResourceDecryptor.DecryptResourceString(93796)];
								this.summaryTable.Rows[month - 1][2] = string.Format(ResourceDecryptor.DecryptResourceString(93824), (double)monthRow[ResourceDecryptor.DecryptResourceString(93838)]);
								this.summaryTable.Rows[month - 1][3] = string.Format(ResourceDecryptor.DecryptResourceString(93870), (double)monthRow[ResourceDecryptor.DecryptResourceString(93884)]);
								totalLocal += (double)monthRow[ResourceDecryptor.DecryptResourceString(93916)];
								totalDollar += (double)monthRow[ResourceDecryptor.DecryptResourceString(93944)];
								totalEuro += (double)monthRow[ResourceDecryptor.DecryptResourceString(93976)];
							}
							// Row 12 is the total row: month values of 100 and 50 put 150 there.
							this.summaryTable.Rows[12][1] = totalLocal;
							this.summaryTable.Rows[12][2] = totalDollar;
							this.summaryTable.Rows[12][3] = totalEuro;
							this.ShowSummaryGrid();
						}
						catch (Exception ex)
						{
							MessageBox.Show(ResourceDecryptor.DecryptResourceString(94008) + ex.Message);
						}
					}
					Cursor.Current = Cursors.Default;
					return;
				}
				MessageBox.Show(Form1.Database.MessageShow(21, Form1.Language_id), ResourceDecryptor.DecryptResourceString(94028), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			MessageBox.Show(Form1.Database.MessageShow(22, Form1.Language_id), ResourceDecryptor.DecryptResourceString(94044), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// A double tap acts as the Select button.
		/// </summary>
		private void itemGrid_DoubleClick(object sender, EventArgs e)
		{
			this.selectButton_Click(sender, e);
		}

		/// <summary>
		/// Refreshes stock figures for the listed items and removes low-stock rows. Every item code
		/// in the grid table, with quotes doubled, goes into one query together with
		/// Form1.Warehouse. Online, string.Format fills in a firm table prefix, and after
		/// Form1.RemoteRdaQueryCheck a fixed second query reads the result. Offline, it is
		/// formatted with another text and read directly when Form1.OfforOnSum allows. Each result
		/// row then updates its matching grid row. All errors are swallowed.
		/// </summary>
		private void filterStockButton_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			bool proceed = false;
			string query = string.Empty;
			string resultQuery = string.Empty;
			try
			{
				// Needs a current row; without one nothing is queried and the grid is left as it
				// is.
				if (this.itemGrid.CurrentRowIndex != -1)
				{
					proceed = true;
					int rowCount = ((DataTable)this.itemGrid.DataSource).Rows.Count;
					string codes = string.Empty;
					DataTable gridTable = (DataTable)this.itemGrid.DataSource;
					if (rowCount != 0)
					{
						for (int i = 0; i < rowCount; i++)
						{
							if (i == 0)
							{
								// Codes A, B'C and D give A, then B''C and D, each added after the
								// separator text.
								codes = gridTable.Rows[i][ResourceDecryptor.DecryptResourceString(94060)].ToString().Replace("'", "''");
							}
							else
							{
								codes = codes + ResourceDecryptor.DecryptResourceString(94084) + gridTable.Rows[i][ResourceDecryptor.DecryptResourceString(94090)].ToString().Replace("'", "''");
							}
						}
						query = ResourceDecryptor.DecryptResourceString(94114) + codes + ResourceDecryptor.DecryptResourceString(94322) + Form1.Warehouse.ToString() + ResourceDecryptor.DecryptResourceString(94364);
					}
				}
				if (proceed)
				{
					if (Form1.globalVal.OffOrOnline)
					{
						query = string.Format(query, Form1.Database.getFirmDb() + ResourceDecryptor.DecryptResourceString(94370)
							+ Form1.Database.Firmnr + ResourceDecryptor.DecryptResourceString(94390)
							+ Form1.Database.Firmdnmnr + ResourceDecryptor.DecryptResourceString(94396));
						proceed = Form1.RemoteRdaQueryCheck(query, ResourceDecryptor.DecryptResourceString(94416));
						resultQuery = ResourceDecryptor.DecryptResourceString(94444);
					}
					else
					{
						// Offline, whether to go on depends only on Form1.OfforOnSum, and the
						// formatted query itself is read back.
						proceed = Form1.OfforOnSum;
						query = string.Format(query, ResourceDecryptor.DecryptResourceString(94528));
						resultQuery = query;
					}
				}
				if (proceed)
				{
					try
					{
						foreach (DataRow stockRow in Form1.Database.GetDataTable(resultQuery).Rows)
						{
							// Rows are matched by a select expression built from the result row's
							// code. A code with no grid row makes matches[0] throw, and the
							// per-row catch skips it.
							DataRow[] matches = ((DataTable)this.itemGrid.DataSource).Select(
								ResourceDecryptor.DecryptResourceString(94546) + stockRow[ResourceDecryptor.DecryptResourceString(94572)].ToString());
							try
							{
								matches[0][ResourceDecryptor.DecryptResourceString(94592)] = stockRow[ResourceDecryptor.DecryptResourceString(94614)].ToString();
								// The derived stock is a + b − c of three result fields, for
								// example 10 + 5 − 3 = 12, stored as text.
								matches[0][ResourceDecryptor.DecryptResourceString(94630)] = Convert.ToString(
									Convert.ToDouble(stockRow[ResourceDecryptor.DecryptResourceString(94654)].ToString())
									+ Convert.ToDouble(stockRow[ResourceDecryptor.DecryptResourceString(94670)].ToString())
									- Convert.ToDouble(stockRow[ResourceDecryptor.DecryptResourceString(94688)].ToString()));
								// Another column becomes its current value minus a fourth result
								// field: 12 and 4 give 12 + 4 × −1 = 8.
								matches[0][ResourceDecryptor.DecryptResourceString(94704)] = Convert.ToString(
									Convert.ToDouble(matches[0][ResourceDecryptor.DecryptResourceString(94728)])
									+ (double)stockRow[ResourceDecryptor.DecryptResourceString(94752)] * -1.0);
							}
							catch (Exception)
							{
							}
						}
						// The limit comes from the first row of a settings query. An empty value
						// skips the deleting, and a non-numeric value is replaced with a fixed
						// fallback text.
						string limit = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(94772))
							.Rows[0][ResourceDecryptor.DecryptResourceString(94930)].ToString().Trim();
						if (limit != string.Empty)
						{
							try
							{
								Convert.ToDouble(limit);
							}
							catch (Exception)
							{
								limit = ResourceDecryptor.DecryptResourceString(94952);
							}
							string hiddenCodes = "";
							foreach (DataRow itemRow in this.itemTable.Rows)
							{
								double stock = 0.0;
								try
								{
									// A stock value that cannot be parsed stays 0, so that row is
									// removed too.
									stock = Convert.ToDouble(itemRow[ResourceDecryptor.DecryptResourceString(94958)].ToString().Trim());
								}
								catch (Exception)
								{
								}
								bool belowLimit = false;
								// At or below the limit counts as low. With a limit of 5, stocks
								// of 3, 5 and 8 remove 3 and 5, and a stock of 0 is removed even
								// when the limit is negative.
								if (stock <= Convert.ToDouble(limit))
								{
									belowLimit = true;
								}
								if (stock == 0.0 || belowLimit)
								{
									// Each code is followed by a separator; LastIndexOf cuts the
									// trailing one before the codes are used in the select
									// expression.
									hiddenCodes = hiddenCodes + itemRow[ResourceDecryptor.DecryptResourceString(94980)].ToString() + ResourceDecryptor.DecryptResourceString(95004);
								}
							}
							foreach (DataRow hiddenRow in this.itemTable.Select(
								ResourceDecryptor.DecryptResourceString(95010)
								+ hiddenCodes.Substring(0, hiddenCodes.LastIndexOf(ResourceDecryptor.DecryptResourceString(95044)))
								+ ResourceDecryptor.DecryptResourceString(95050)))
							{
								// Delete marks the rows as deleted in itemTable, the table
								// LoadItems binds to the grid, so they drop out of the view.
								hiddenRow.Delete();
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Toggles the on-screen input panel.
		/// </summary>
		private void keyboardButton_Click(object sender, EventArgs e)
		{
			if (!Form1.ınputPanel1.Enabled)
			{
				Form1.ınputPanel1.Enabled = true;
				return;
			}
			Form1.ınputPanel1.Enabled = false;
		}

		/// <summary>
		/// When the current cell is on the first or last row, reloads the list with that row's
		/// value from the sort key column as the search text. Index 0 picks one column and any
		/// other index picks another. The search box itself is not changed. In a one-row table that
		/// row is both first and last.
		/// </summary>
		private void itemGrid_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				DataGridCell currentCell = this.itemGrid.CurrentCell;
				if (currentCell.RowNumber == ((DataTable)this.itemGrid.DataSource).Rows.Count - 1 || this.itemGrid.CurrentCell.RowNumber == 0)
				{
					DataRow currentRow = ((DataTable)this.itemGrid.DataSource).Rows[this.itemGrid.CurrentCell.RowNumber];
					if (this.sortComboBox.SelectedIndex == 0)
					{
						this.LoadItems((string)currentRow[ResourceDecryptor.DecryptResourceString(95056)], false);
					}
					else
					{
						this.LoadItems((string)currentRow[ResourceDecryptor.DecryptResourceString(95068)], false);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Live search runs only when settings enable it. searchTextBox_KeyDown has already stopped
		/// the refresh timer, and LoadItems restarts it.
		/// </summary>
		private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.searchOnKeyUp)
			{
				this.LoadItems(this.searchTextBox.Text, false);
			}
		}

		/// <summary>
		/// Resets the search box to a fixed text and reloads.
		/// </summary>
		private void resetSearchButton_Click(object sender, EventArgs e)
		{
			this.searchTextBox.Text = ResourceDecryptor.DecryptResourceString(95080);
			this.LoadItems(this.searchTextBox.Text, false);
		}

		private void searchButton_Click(object sender, EventArgs e)
		{
			this.LoadItems(this.searchTextBox.Text, false);
		}

		/// <summary>
		/// Completes a tap that itemGrid_MouseDown began. A cell tap empties the header selection
		/// set but leaves the grid's highlight alone. A header tap highlights every stored row
		/// again, then unhighlights the row just removed. A column resize saves the current widths
		/// as XML under the grid's Name, inserting a row the first time and updating it later, and
		/// ApplyItemGridStyle reads them on the next first load.
		/// </summary>
		private void itemGrid_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo hitInfo = this.itemGrid.HitTest(e.X, e.Y);
				if (hitInfo.Type == DataGrid.HitTestType.Cell)
				{
					this.selectedRows.Clear();
				}
				if (hitInfo.Type == DataGrid.HitTestType.RowHeader)
				{
					foreach (DictionaryEntry dictionaryEntry in this.selectedRows)
					{
						this.itemGrid.Select((int)dictionaryEntry.Value);
					}
					if (this.lastUnselectedRow != -1)
					{
						this.itemGrid.UnSelect(this.lastUnselectedRow);
						this.lastUnselectedRow = -1;
						this.selectButton.Focus();
					}
				}
				if (hitInfo.Type == DataGrid.HitTestType.ColumnResize)
				{
					Cursor.Current = Cursors.WaitCursor;
					List<ColumnInfo> list = new List<ColumnInfo>();
					for (int i = 0; i < ((DataTable)this.itemGrid.DataSource).Columns.Count; i++)
					{
						try
						{
							// Widths are read from the cell bounds of row 0, so this needs at
							// least one row; a column whose bounds throw is left out of the list.
							Rectangle cellBounds = this.itemGrid.GetCellBounds(0, i);
							list.Add(new ColumnInfo
							{
								Columnr = i,
								Width = cellBounds.Width
							});
						}
						catch (Exception)
						{
						}
					}
					try
					{
						string layoutXml = XmlHelpers.SerializeObject<ColumnInfo>(list);
						string storedLayout = Form1.Database.SQLSingleReturnStr(
							ResourceDecryptor.DecryptResourceString(95086) + this.itemGrid.Name.Trim() + ResourceDecryptor.DecryptResourceString(95218));
						// An empty result means no layout is stored yet, so a new row is inserted;
						// otherwise only the stored bytes are replaced.
						if (storedLayout.Length == 0)
						{
							Form1.Database.PutDataTable(ResourceDecryptor.DecryptResourceString(95348), new SqlCeParameter[]
								{
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95292), SqlDbType.NVarChar)
									{
										Value = ResourceDecryptor.DecryptResourceString(95302)
									},
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95308), SqlDbType.NVarChar)
									{
										Value = this.itemGrid.Name.Trim()
									},
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95318), SqlDbType.SmallInt)
									{
										Value = 0
									},
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95328), SqlDbType.SmallInt)
									{
										Value = 0
									},
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95338), SqlDbType.Image)
									{
										Value = Converting.StrToByteArray(layoutXml)
									}
								});
						}
						else
						{
							Form1.Database.PutDataTable(
								ResourceDecryptor.DecryptResourceString(95566) + this.itemGrid.Name.Trim() + ResourceDecryptor.DecryptResourceString(95680),
								new SqlCeParameter[]
								{
									new SqlCeParameter(ResourceDecryptor.DecryptResourceString(95754), Converting.StrToByteArray(layoutXml))
								});
						}
					}
					catch (Exception)
					{
					}
					Cursor.Current = Cursors.Default;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A header tap toggles the row in selectedRows: a row not yet in the set is added, and one
		/// already there is removed and remembered in lastUnselectedRow for MouseUp. Tapping row 4
		/// twice adds it and then removes it, leaving lastUnselectedRow at 4.
		/// </summary>
		private void itemGrid_MouseDown(object sender, MouseEventArgs e)
		{
			DataGrid.HitTestInfo hitInfo = this.itemGrid.HitTest(e.X, e.Y);
			if (hitInfo.Type == DataGrid.HitTestType.RowHeader)
			{
				if (!this.selectedRows.ContainsKey(ResourceDecryptor.DecryptResourceString(95764) + hitInfo.Row.ToString()))
				{
					this.selectedRows.Add(ResourceDecryptor.DecryptResourceString(95774) + hitInfo.Row.ToString(), hitInfo.Row);
					return;
				}
				this.selectedRows.Remove(ResourceDecryptor.DecryptResourceString(95784) + hitInfo.Row.ToString());
				this.lastUnselectedRow = hitInfo.Row;
			}
		}

		private void itemGrid_MouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Each key press stops a pending refresh, so typing holds it back until the next reload
		/// restarts the timer.
		/// </summary>
		private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			this.refreshTimer.Enabled = false;
		}

		/// <summary>
		/// Copies one string column of the current row to the caption; a DBNull value makes the
		/// cast throw and the caption stays unchanged.
		/// </summary>
		private void showValueButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.Text = (string)((DataTable)this.itemGrid.DataSource).Rows[this.itemGrid.CurrentCell.RowNumber][ResourceDecryptor.DecryptResourceString(95794)];
			}
			catch (Exception)
			{
			}
		}

		private void selectCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
		}

		private void selectCheckBox_Click(object sender, EventArgs e)
		{
			this.Text = string.Empty;
		}

		/// <summary>
		/// While the current row's boolean mark is set, edits an editable text column with an
		/// on-screen key and then shows the value in the caption. One key text removes the last
		/// character, so "123" becomes "12". The decimal key appends the decimal symbol only when
		/// there is none yet, so "12" takes it once and a second press does nothing. Every other
		/// key appends its own text.
		/// </summary>
		private void keypadButton_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			try
			{
				DataRow currentRow = ((DataTable)this.itemGrid.DataSource).Rows[this.itemGrid.CurrentCell.RowNumber];
				if ((bool)currentRow[ResourceDecryptor.DecryptResourceString(95826)])
				{
					if (button.Text.Trim() != ResourceDecryptor.DecryptResourceString(95846))
					{
						if (button.Text.Trim() == Form1.decimalsymbol[0].ToString())
						{
							if (currentRow[ResourceDecryptor.DecryptResourceString(95852)].ToString().IndexOf(Form1.decimalsymbol[0]) == -1)
							{
								currentRow[ResourceDecryptor.DecryptResourceString(95884)] = string.Concat(currentRow[ResourceDecryptor.DecryptResourceString(95916)], button.Text.Trim());
							}
						}
						else
						{
							currentRow[ResourceDecryptor.DecryptResourceString(95948)] = string.Concat(currentRow[ResourceDecryptor.DecryptResourceString(95980)], button.Text.Trim());
						}
					}
					else if (currentRow[ResourceDecryptor.DecryptResourceString(96012)].ToString().Length != 0)
					{
						currentRow[ResourceDecryptor.DecryptResourceString(96044)] = currentRow[ResourceDecryptor.DecryptResourceString(96076)].ToString()
							.Substring(0, currentRow[ResourceDecryptor.DecryptResourceString(96108)].ToString().Length - 1);
					}
					this.Text = (string)currentRow[ResourceDecryptor.DecryptResourceString(96140)];
				}
				currentRow = null;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds an image from raw bytes; a null array throws at imageBytes.Length.
		/// </summary>
		public Image ByteToImage(byte[] imageBytes)
		{
			MemoryStream memoryStream = new MemoryStream(imageBytes, 0, imageBytes.Length);
			memoryStream.Write(imageBytes, 0, imageBytes.Length);
			// The bitmap reads from the start, and keeps the stream for its lifetime.
			memoryStream.Position = 0;
			Image result = new Bitmap(memoryStream);
			return result;
		}

		/// <summary>
		/// Fetches the picture for the current item. The query embeds the row's integer column and
		/// goes through Form1.RemoteRdaQueryCheck, then the bytes are read from the first row of a
		/// second query. If no row comes back, Rows[0] throws into the general catch and the old
		/// picture stays. Refresh runs in every case.
		/// </summary>
		private void loadPictureButton_Click(object sender, EventArgs e)
		{
			if (Form1.globalVal.OffOrOnline && this.itemGrid.CurrentRowIndex != -1)
			{
				Cursor.Current = Cursors.WaitCursor;
				DataRowCollection rows = ((DataTable)this.itemGrid.DataSource).Rows;
				DataGridCell currentCell = this.itemGrid.CurrentCell;
				DataRow currentRow = rows[currentCell.RowNumber];
				string query = ResourceDecryptor.DecryptResourceString(96172) + Form1.Database.getFirmDb()
					+ ResourceDecryptor.DecryptResourceString(96212) + Form1.Database.Firmnr
					+ ResourceDecryptor.DecryptResourceString(96232) + (int)currentRow[ResourceDecryptor.DecryptResourceString(96404)];
				if (Form1.RemoteRdaQueryCheck(query, ResourceDecryptor.DecryptResourceString(96428)))
				{
					try
					{
						try
						{
							DataRow pictureRow = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(96456)).Rows[0];
							if (pictureRow != null)
							{
								MemoryStream memoryStream = new MemoryStream((byte[])pictureRow[ResourceDecryptor.DecryptResourceString(96540)]);
								// The bitmap keeps the stream for its lifetime; the previous
								// picture is released once the new one is shown.
								Image previousImage = this.itemPictureBox.Image;
								this.itemPictureBox.Image = new Bitmap(memoryStream);
								this.itemPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
								if (previousImage != null)
								{
									previousImage.Dispose();
								}
							}
							pictureRow = null;
						}
						catch (OutOfMemoryException)
						{
							// An OutOfMemoryException gets its own message; any other failure
							// passes silently.
							MessageBox.Show(ResourceDecryptor.DecryptResourceString(96554));
						}
						catch (Exception)
						{
						}
					}
					finally
					{
						this.itemPictureBox.Refresh();
					}
				}
				currentRow = null;
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Clears both filters; the list is not reloaded until the next search.
		/// </summary>
		private void clearFiltersButton_Click(object sender, EventArgs e)
		{
			this.firstFilterComboBox.SelectedIndex = -1;
			this.secondFilterComboBox.SelectedIndex = -1;
		}

		/// <summary>
		/// Appends a fixed text to the search box without starting a search.
		/// </summary>
		private void appendSearchButton_Click(object sender, EventArgs e)
		{
			this.searchTextBox.Text += ResourceDecryptor.DecryptResourceString(96662);
		}

		/// <summary>
		/// Disposes the designer components, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the three tab pages and the bottom bar of controls. All the keypad buttons,
		/// decimalButton included, share keypadButton_Click, which tells keys apart only by their
		/// Text, so key texts must stay distinct. itemGrid.Name is the key for the grid's stored
		/// column layout, so renaming the grid loses the saved widths.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl = new TabControl();
            this.itemsPage = new TabPage();
            this.keypadButton11 = new Button();
            this.showValueButton = new Button();
            this.searchButton = new Button();
            this.decimalButton = new Button();
            this.resetSearchButton = new Button();
            this.keypadButton10 = new Button();
            this.filterStockButton = new Button();
            this.keypadButton9 = new Button();
            this.sortComboBox = new ComboBox();
            this.keypadButton8 = new Button();
            this.keypadButton6 = new Button();
            this.keypadButton7 = new Button();
            this.keypadButton4 = new Button();
            this.keypadButton5 = new Button();
            this.itemGrid = new DataGrid();
            this.keypadButton1 = new Button();
            this.searchTextBox = new TextBox();
            this.selectButton = new Button();
            this.keypadButton3 = new Button();
            this.keypadButton2 = new Button();
            this.summaryPage = new TabPage();
            this.summaryButton = new Button();
            this.summaryGrid = new DataGrid();
            this.picturePage = new TabPage();
            this.picturePanel = new Panel();
            this.itemPictureBox = new PictureBox();
            this.loadPictureButton = new Button();
            this.cancelButton = new Button();
            this.keyboardButton = new Button();
            this.firstFilterComboBox = new ComboBox();
            this.secondFilterComboBox = new ComboBox();
            this.clearFiltersButton = new Button();
            this.appendSearchButton = new Button();
            this.tabControl.SuspendLayout();
            this.itemsPage.SuspendLayout();
            this.summaryPage.SuspendLayout();
            this.picturePage.SuspendLayout();
            this.picturePanel.SuspendLayout();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.itemsPage);
            this.tabControl.Controls.Add(this.summaryPage);
            this.tabControl.Controls.Add(this.picturePage);
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = ResourceDecryptor.DecryptResourceString(96668);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(238, 265);
            this.tabControl.TabIndex = 6;
            this.itemsPage.Controls.Add(this.appendSearchButton);
            this.itemsPage.Controls.Add(this.keypadButton11);
            this.itemsPage.Controls.Add(this.showValueButton);
            this.itemsPage.Controls.Add(this.searchButton);
            this.itemsPage.Controls.Add(this.decimalButton);
            this.itemsPage.Controls.Add(this.resetSearchButton);
            this.itemsPage.Controls.Add(this.keypadButton10);
            this.itemsPage.Controls.Add(this.filterStockButton);
            this.itemsPage.Controls.Add(this.keypadButton9);
            this.itemsPage.Controls.Add(this.sortComboBox);
            this.itemsPage.Controls.Add(this.keypadButton8);
            this.itemsPage.Controls.Add(this.keypadButton6);
            this.itemsPage.Controls.Add(this.keypadButton7);
            this.itemsPage.Controls.Add(this.keypadButton4);
            this.itemsPage.Controls.Add(this.keypadButton5);
            this.itemsPage.Controls.Add(this.itemGrid);
            this.itemsPage.Controls.Add(this.keypadButton1);
            this.itemsPage.Controls.Add(this.searchTextBox);
            this.itemsPage.Controls.Add(this.selectButton);
            this.itemsPage.Controls.Add(this.keypadButton3);
            this.itemsPage.Controls.Add(this.keypadButton2);
            this.itemsPage.Location = new Point(0, 0);
            this.itemsPage.Name = ResourceDecryptor.DecryptResourceString(96694);
            this.itemsPage.Size = new Size(238, 242);
            this.itemsPage.Text = ResourceDecryptor.DecryptResourceString(96714);
            this.keypadButton11.Location = new Point(198, 219);
            this.keypadButton11.Name = ResourceDecryptor.DecryptResourceString(96728);
            this.keypadButton11.Size = new Size(15, 20);
            this.keypadButton11.TabIndex = 63;
            this.keypadButton11.Text = ResourceDecryptor.DecryptResourceString(96758);
            this.keypadButton11.Click += this.keypadButton_Click;
            this.showValueButton.Location = new Point(216, 219);
            this.showValueButton.Name = ResourceDecryptor.DecryptResourceString(96764);
            this.showValueButton.Size = new Size(15, 20);
            this.showValueButton.TabIndex = 47;
            this.showValueButton.Text = ResourceDecryptor.DecryptResourceString(96786);
            this.showValueButton.Click += this.showValueButton_Click;
            this.searchButton.Location = new Point(173, 2);
            this.searchButton.Name = ResourceDecryptor.DecryptResourceString(96792);
            this.searchButton.Size = new Size(27, 21);
            this.searchButton.TabIndex = 39;
            this.searchButton.Text = ResourceDecryptor.DecryptResourceString(96810);
            this.searchButton.Click += this.searchButton_Click;
            this.decimalButton.Location = new Point(180, 219);
            this.decimalButton.Name = ResourceDecryptor.DecryptResourceString(96820);
            this.decimalButton.Size = new Size(15, 20);
            this.decimalButton.TabIndex = 62;
            this.decimalButton.Text = ResourceDecryptor.DecryptResourceString(96852);
            this.decimalButton.Click += this.keypadButton_Click;
            this.resetSearchButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.resetSearchButton.Location = new Point(118, 2);
            this.resetSearchButton.Name = ResourceDecryptor.DecryptResourceString(96858);
            this.resetSearchButton.Size = new Size(13, 21);
            this.resetSearchButton.TabIndex = 38;
            this.resetSearchButton.Text = ResourceDecryptor.DecryptResourceString(96876);
            this.resetSearchButton.Click += this.resetSearchButton_Click;
            this.keypadButton10.Location = new Point(162, 219);
            this.keypadButton10.Name = ResourceDecryptor.DecryptResourceString(96882);
            this.keypadButton10.Size = new Size(15, 20);
            this.keypadButton10.TabIndex = 61;
            this.keypadButton10.Text = ResourceDecryptor.DecryptResourceString(96906);
            this.keypadButton10.Click += this.keypadButton_Click;
            this.filterStockButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.filterStockButton.Location = new Point(155, 2);
            this.filterStockButton.Name = ResourceDecryptor.DecryptResourceString(96912);
            this.filterStockButton.Size = new Size(13, 21);
            this.filterStockButton.TabIndex = 37;
            this.filterStockButton.Text = ResourceDecryptor.DecryptResourceString(96930);
            this.filterStockButton.Click += this.filterStockButton_Click;
            this.keypadButton9.Location = new Point(145, 219);
            this.keypadButton9.Name = ResourceDecryptor.DecryptResourceString(96936);
            this.keypadButton9.Size = new Size(15, 20);
            this.keypadButton9.TabIndex = 60;
            this.keypadButton9.Text = ResourceDecryptor.DecryptResourceString(96960);
            this.keypadButton9.Click += this.keypadButton_Click;
            this.sortComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(96966));
            this.sortComboBox.Items.Add(ResourceDecryptor.DecryptResourceString(96976));
            this.sortComboBox.Location = new Point(2, 1);
            this.sortComboBox.Name = ResourceDecryptor.DecryptResourceString(96984);
            this.sortComboBox.Size = new Size(40, 22);
            this.sortComboBox.TabIndex = 0;
            this.sortComboBox.Tag = "";
            this.sortComboBox.SelectedIndexChanged += this.sortComboBox_SelectedIndexChanged;
            this.keypadButton8.Location = new Point(127, 219);
            this.keypadButton8.Name = ResourceDecryptor.DecryptResourceString(97006);
            this.keypadButton8.Size = new Size(15, 20);
            this.keypadButton8.TabIndex = 55;
            this.keypadButton8.Text = ResourceDecryptor.DecryptResourceString(97030);
            this.keypadButton8.Click += this.keypadButton_Click;
            this.keypadButton6.Location = new Point(92, 219);
            this.keypadButton6.Name = ResourceDecryptor.DecryptResourceString(97036);
            this.keypadButton6.Size = new Size(15, 20);
            this.keypadButton6.TabIndex = 57;
            this.keypadButton6.Text = ResourceDecryptor.DecryptResourceString(97060);
            this.keypadButton6.Click += this.keypadButton_Click;
            this.keypadButton7.Location = new Point(109, 219);
            this.keypadButton7.Name = ResourceDecryptor.DecryptResourceString(97066);
            this.keypadButton7.Size = new Size(15, 20);
            this.keypadButton7.TabIndex = 52;
            this.keypadButton7.Text = ResourceDecryptor.DecryptResourceString(97090);
            this.keypadButton7.Click += this.keypadButton_Click;
            this.keypadButton4.Location = new Point(56, 219);
            this.keypadButton4.Name = ResourceDecryptor.DecryptResourceString(97096);
            this.keypadButton4.Size = new Size(15, 20);
            this.keypadButton4.TabIndex = 59;
            this.keypadButton4.Text = ResourceDecryptor.DecryptResourceString(97120);
            this.keypadButton4.Click += this.keypadButton_Click;
            this.keypadButton5.Location = new Point(74, 219);
            this.keypadButton5.Name = ResourceDecryptor.DecryptResourceString(97126);
            this.keypadButton5.Size = new Size(15, 20);
            this.keypadButton5.TabIndex = 56;
            this.keypadButton5.Text = ResourceDecryptor.DecryptResourceString(97150);
            this.keypadButton5.Click += this.keypadButton_Click;
            this.itemGrid.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.itemGrid.Location = new Point(2, 26);
            this.itemGrid.Name = ResourceDecryptor.DecryptResourceString(97156);
            this.itemGrid.RowHeadersVisible = false;
            this.itemGrid.Size = new Size(229, 188);
            this.itemGrid.TabIndex = 11;
            this.itemGrid.DoubleClick += this.itemGrid_DoubleClick;
            this.itemGrid.MouseUp += this.itemGrid_MouseUp;
            this.itemGrid.CurrentCellChanged += this.itemGrid_CurrentCellChanged;
            this.itemGrid.MouseMove += this.itemGrid_MouseMove;
            this.itemGrid.MouseDown += this.itemGrid_MouseDown;
            this.itemGrid.KeyDown += this.itemGrid_KeyDown;
            this.itemGrid.Click += this.itemGrid_Click;
            this.keypadButton1.Location = new Point(3, 219);
            this.keypadButton1.Name = ResourceDecryptor.DecryptResourceString(97178);
            this.keypadButton1.Size = new Size(15, 20);
            this.keypadButton1.TabIndex = 58;
            this.keypadButton1.Text = ResourceDecryptor.DecryptResourceString(97202);
            this.keypadButton1.Click += this.keypadButton_Click;
            this.searchTextBox.Location = new Point(43, 2);
            this.searchTextBox.Name = ResourceDecryptor.DecryptResourceString(97208);
            this.searchTextBox.Size = new Size(69, 21);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.TextChanged += this.searchTextBox_TextChanged;
            this.searchTextBox.GotFocus += this.searchTextBox_GotFocus;
            this.searchTextBox.KeyDown += this.searchTextBox_KeyDown;
            this.searchTextBox.KeyUp += this.searchTextBox_KeyUp;
            this.selectButton.Location = new Point(204, 2);
            this.selectButton.Name = ResourceDecryptor.DecryptResourceString(97228);
            this.selectButton.Size = new Size(27, 21);
            this.selectButton.TabIndex = 8;
            this.selectButton.Text = ResourceDecryptor.DecryptResourceString(97246);
            this.selectButton.Click += this.selectButton_Click;
            this.keypadButton3.Location = new Point(38, 219);
            this.keypadButton3.Name = ResourceDecryptor.DecryptResourceString(97256);
            this.keypadButton3.Size = new Size(15, 20);
            this.keypadButton3.TabIndex = 54;
            this.keypadButton3.Text = ResourceDecryptor.DecryptResourceString(97280);
            this.keypadButton3.Click += this.keypadButton_Click;
            this.keypadButton2.Location = new Point(20, 219);
            this.keypadButton2.Name = ResourceDecryptor.DecryptResourceString(97286);
            this.keypadButton2.Size = new Size(15, 20);
            this.keypadButton2.TabIndex = 53;
            this.keypadButton2.Text = ResourceDecryptor.DecryptResourceString(97310);
            this.keypadButton2.Click += this.keypadButton_Click;
            this.summaryPage.Controls.Add(this.summaryButton);
            this.summaryPage.Controls.Add(this.summaryGrid);
            this.summaryPage.Location = new Point(0, 0);
            this.summaryPage.Name = ResourceDecryptor.DecryptResourceString(97316);
            this.summaryPage.Size = new Size(230, 239);
            this.summaryPage.Text = ResourceDecryptor.DecryptResourceString(97336);
            this.summaryButton.Location = new Point(165, 3);
            this.summaryButton.Name = ResourceDecryptor.DecryptResourceString(97356);
            this.summaryButton.Size = new Size(66, 22);
            this.summaryButton.TabIndex = 42;
            this.summaryButton.Text = ResourceDecryptor.DecryptResourceString(97374);
            this.summaryButton.Click += this.summaryButton_Click;
            this.summaryGrid.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.summaryGrid.Location = new Point(5, 31);
            this.summaryGrid.Name = ResourceDecryptor.DecryptResourceString(97392);
            this.summaryGrid.Size = new Size(226, 204);
            this.summaryGrid.TabIndex = 41;
            this.picturePage.Controls.Add(this.picturePanel);
            this.picturePage.Controls.Add(this.loadPictureButton);
            this.picturePage.Location = new Point(0, 0);
            this.picturePage.Name = ResourceDecryptor.DecryptResourceString(97414);
            this.picturePage.Size = new Size(230, 239);
            this.picturePage.Text = ResourceDecryptor.DecryptResourceString(97434);
            this.picturePanel.BackColor = Color.FromArgb(128, 128, 128);
            this.picturePanel.Controls.Add(this.itemPictureBox);
            this.picturePanel.Location = new Point(24, 60);
            this.picturePanel.Name = ResourceDecryptor.DecryptResourceString(97448);
            this.picturePanel.Size = new Size(207, 158);
            this.itemPictureBox.Location = new Point(3, 3);
            this.itemPictureBox.Name = ResourceDecryptor.DecryptResourceString(97464);
            this.itemPictureBox.Size = new Size(200, 152);
            this.itemPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.loadPictureButton.Location = new Point(165, 3);
            this.loadPictureButton.Name = ResourceDecryptor.DecryptResourceString(97490);
            this.loadPictureButton.Size = new Size(66, 22);
            this.loadPictureButton.TabIndex = 43;
            this.loadPictureButton.Text = ResourceDecryptor.DecryptResourceString(97512);
            this.loadPictureButton.Click += this.loadPictureButton_Click;
            this.cancelButton.Location = new Point(183, 267);
            this.cancelButton.Name = ResourceDecryptor.DecryptResourceString(97530);
            this.cancelButton.Size = new Size(52, 22);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = ResourceDecryptor.DecryptResourceString(97548);
            this.cancelButton.Click += this.cancelButton_Click;
            this.keyboardButton.Location = new Point(2, 267);
            this.keyboardButton.Name = ResourceDecryptor.DecryptResourceString(97562);
            this.keyboardButton.Size = new Size(16, 22);
            this.keyboardButton.TabIndex = 12;
            this.keyboardButton.Text = ResourceDecryptor.DecryptResourceString(97582);
            this.keyboardButton.Click += this.keyboardButton_Click;
            this.firstFilterComboBox.Location = new Point(46, 267);
            this.firstFilterComboBox.Name = ResourceDecryptor.DecryptResourceString(97588);
            this.firstFilterComboBox.Size = new Size(64, 22);
            this.firstFilterComboBox.TabIndex = 13;
            this.firstFilterComboBox.SelectedIndexChanged += this.firstFilterComboBox_SelectedIndexChanged;
            this.secondFilterComboBox.Location = new Point(113, 267);
            this.secondFilterComboBox.Name = ResourceDecryptor.DecryptResourceString(97614);
            this.secondFilterComboBox.Size = new Size(64, 22);
            this.secondFilterComboBox.TabIndex = 14;
            this.clearFiltersButton.Location = new Point(24, 267);
            this.clearFiltersButton.Name = ResourceDecryptor.DecryptResourceString(97640);
            this.clearFiltersButton.Size = new Size(16, 22);
            this.clearFiltersButton.TabIndex = 39;
            this.clearFiltersButton.Text = ResourceDecryptor.DecryptResourceString(97658);
            this.clearFiltersButton.Click += this.clearFiltersButton_Click;
            this.appendSearchButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.appendSearchButton.Location = new Point(136, 2);
            this.appendSearchButton.Name = ResourceDecryptor.DecryptResourceString(97664);
            this.appendSearchButton.Size = new Size(13, 21);
            this.appendSearchButton.TabIndex = 64;
            this.appendSearchButton.Text = ResourceDecryptor.DecryptResourceString(97682);
            this.appendSearchButton.Click += this.appendSearchButton_Click;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.AutoValidate = AutoValidate.EnableAllowFocusChange;
            base.ClientSize = new Size(238, 294);
            base.ControlBox = false;
            base.Controls.Add(this.clearFiltersButton);
            base.Controls.Add(this.secondFilterComboBox);
            base.Controls.Add(this.firstFilterComboBox);
            base.Controls.Add(this.keyboardButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.tabControl);
            base.MinimizeBox = false;
            base.Name = ResourceDecryptor.DecryptResourceString(97688);
            this.Text = ResourceDecryptor.DecryptResourceString(97702);
            base.TopMost = true;
            base.Load += this.Form3_Load;
            base.Closed += this.Form3_Closed;
            this.tabControl.ResumeLayout(false);
            this.itemsPage.ResumeLayout(false);
            this.summaryPage.ResumeLayout(false);
            this.picturePage.ResumeLayout(false);
            this.picturePanel.ResumeLayout(false);
            base.ResumeLayout(false);
		}
	}
}
