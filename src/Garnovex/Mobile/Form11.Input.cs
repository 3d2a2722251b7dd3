/*
 * Event handlers for the Form11 input screen. Picking a lookup row fills the header fields, and an
 * on-screen keypad built from RowsGrid cells edits KeypadEntryBox and then commits the entry to
 * PriceBox, StatusTextBox or a DetailGrid cell. Deleting detail rows also removes their dependent
 * rows in ItemsTable and ItemTable, while key filters keep the numeric boxes numeric. The handlers
 * share state through KeypadTarget, ClickedColumnHeader, IsModified, Prefix and FilterText, so the
 * column header must be captured by CaptureClickedColumnHeader before the keypad is opened or
 * committed for a DetailGrid cell.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing ;
using System.Windows.Forms ;
using Microsoft.WindowsCE.Forms ;
using Garnovex.Assembly;
using System.Resources;
using Garnovex.Objects;
using Microsoft.WindowsMobile.Samples.Location;
using Strings;

namespace Garnovex.Mobile
{
	public partial class Form11 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies the current PreviewGrid row into the header controls, resetting the type combo,
		/// language index and currency text first. Any failure (no DataSource, empty grid, missing
		/// column, wrong column type) is caught and only shows a message, leaving the controls
		/// partly updated.
		/// </summary>
		private void OnLookupRowSelected(object sender, System.EventArgs e)
		{
			try
			{
				// The row index comes from CurrentCell.RowNumber, so an empty grid throws here and
				// ends in the catch.
				DataRow row = ((DataTable)PreviewGrid.DataSource).Rows[PreviewGrid.CurrentCell.RowNumber];
				typeCombo.Enabled = true;
				LanguageCombo.SelectedIndex = 0;
				CurrencyTextBox.Text = ResourceDecryptor.DecryptResourceString(180684);
				typeCombo.SelectedItem = row[ResourceDecryptor.DecryptResourceString(180692)].ToString();
				// Description and StatusTextBox receive the same text.
				StatusTextBox.Text = Description = row[ResourceDecryptor.DecryptResourceString(180706)].ToString();
				// The language combo stays at index 0 unless this column equals the compared
				// value, in which case index 1 is chosen.
				if(row[ResourceDecryptor.DecryptResourceString(180720)].ToString() == ResourceDecryptor.DecryptResourceString(180730)) LanguageCombo.SelectedIndex = 1;
				// The unboxing cast requires an Int16 value; DBNull or another type throws into
				// the catch. Any value other than 1 locks typeCombo.
				if((short)row[ResourceDecryptor.DecryptResourceString(180744)] != 1) typeCombo.Enabled = false;
				HideOptionsPanel(sender, e) ;
			}
			catch(Exception){MessageBox.Show(ResourceDecryptor.DecryptResourceString(180760));}
		}
		/// <summary>
		/// Opens or closes the keypad panel for editing a DetailGrid cell and may pre-fill the
		/// entry with that cell's current value. If DetailGrid has no data or rows, the catch hides
		/// the panel.
		/// </summary>
		private void ToggleKeypadPanel(object sender, System.EventArgs e)
		{
			try
			{
				// Target 99 makes HandleKeypadClick write into the current DetailGrid row.
				KeypadTarget = 99;
				AdvancedPanel.Location = new Point(Form1._Width(base.Width, 58), Form1._Height(base.Height, 46));
				if(AdvancedPanel.Visible)
				{
					AdvancedPanel.Visible = false;
				}
				else
				{
					AdvancedPanel.Visible = true;
				}
				// The entry is cleared and pre-filled on every call, including the call that hides
				// the panel.
				KeypadEntryBox.Text = string.Empty;
				DataRow row = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
				if((string)row[0] == ResourceDecryptor.DecryptResourceString(180804) || (string)row[0] == ResourceDecryptor.DecryptResourceString(180822))
				{
					// Which column is pre-filled depends on the header stored by
					// CaptureClickedColumnHeader; an empty header matches neither check and the
					// entry stays blank.
					if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(180842)) KeypadEntryBox.Text = row[ResourceDecryptor.DecryptResourceString(180858)].ToString();
					if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(180874)) KeypadEntryBox.Text = row[ResourceDecryptor.DecryptResourceString(180884)].ToString();
					// With IsModified false, later digit keys append to the pre-filled value
					// instead of replacing it.
					if(KeypadEntryBox.TextLength != 0) IsModified = false;
				}
			}
			catch(Exception){AdvancedPanel.Visible = false;}
		}
		private void OnDetailGridMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void OnDetailGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		/// <summary>
		/// Stores the header text of the clicked cell's column. It is cleared first, so a click
		/// outside a cell leaves it empty. The column style always comes from DetailGrid's first
		/// table style, whatever the sender is, and must be a DataGridTextBoxColumn or the cast
		/// throws.
		/// </summary>
		private void CaptureClickedColumnHeader(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ClickedColumnHeader = string.Empty;
			DataGrid grid = (DataGrid)sender;
			DataGrid.HitTestInfo hit = grid.HitTest(e.X, e.Y);
			if ( hit.Type == DataGrid.HitTestType.Cell )
			{
				DataGridTableStyle tableStyle = this.DetailGrid.TableStyles[ 0 ];
				DataGridTextBoxColumn column = (DataGridTextBoxColumn) tableStyle.GridColumnStyles[ hit.Column ];
				ClickedColumnHeader = column.HeaderText;
			}
		}
		private void OnPopupShown(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Keypad handler: the tapped cell of RowsGrid is the key. KeypadTarget selects the target
		/// field: 13 writes PriceBox, 12 writes StatusTextBox, 99 writes a cell of the current
		/// DetailGrid row.
		/// </summary>
		private void HandleKeypadClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool hasDecimal;
			bool accept=false;
			// The tapped key is the text of the current RowsGrid cell, trimmed; every comparison
			// below reads this same cell.
			DataRow row = ((DataTable)RowsGrid.DataSource).Rows[RowsGrid.CurrentCell.RowNumber];
			// Length limits: 8 characters for targets 13 and 99, 13 for target 12. Target 99 also
			// needs at least one DetailGrid row. With target 13 and entry "1234567" a tap is
			// accepted; with "12345678" every key, including the commit and the backspace-style
			// key, only hides the panel.
			if(KeypadTarget == 13 && KeypadEntryBox.Text.Length < 8) accept = true;
			if(KeypadTarget == 12 && KeypadEntryBox.Text.Length < 13) accept = true;
			if(KeypadTarget == 99 && KeypadEntryBox.Text.Length < 8 && ((DataTable)DetailGrid.DataSource).Rows.Count != 0) accept = true;
			if(accept)
			{
				// IsModified false means editing continues, so keys append; true means a commit
				// just happened, so the next key replaces the whole entry.
				if(!IsModified)
				{
					// Keys matching any of these six labels skip the editing below and are handled
					// only by the later checks.
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180894))
					{
						if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180900))
						{
							if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180906))
							{
								if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180912))
								{
									if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180918))
									{
										if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180924))
										{
											// hasDecimal records whether the entry already holds
											// Form1.decimalsymbol.
											if(KeypadEntryBox.Text.IndexOf(Form1.decimalsymbol) == -1) hasDecimal = false;
											else hasDecimal = true;
											if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180930))
											{
												// The decimal symbol is appended only once: with
												// entry 12, a tap gives 12 followed by the symbol,
												// and a second tap changes nothing.
												if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != Form1.decimalsymbol || !hasDecimal) KeypadEntryBox.Text += row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim();
											}
											// This key removes the last character; an empty entry
											// is left as it is.
											if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(180936) && KeypadEntryBox.Text.Length != 0) KeypadEntryBox.Text = KeypadEntryBox.Text.Substring(0, KeypadEntryBox.Text.Length - 1);
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// After a commit the same six labels are skipped, and any other key starts a
					// fresh value.
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180942))
					{
						if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180948))
						{
							if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180954))
							{
								if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180960))
								{
									if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180966))
									{
										if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180972))
										{
											if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(180978) && KeypadEntryBox.Text.Length != 0) KeypadEntryBox.Text = KeypadEntryBox.Text.Substring(0, KeypadEntryBox.Text.Length - 1);
											// Every remaining label replaces the entry, so the
											// first digit after a commit becomes the whole new
											// value, with no single-decimal check here.
											if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() != ResourceDecryptor.DecryptResourceString(180984)) KeypadEntryBox.Text = row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim();
										}
									}
								}
							}
						}
					}
				}
				// Reset so the following keys append to what was just typed.
				IsModified = false;
				// Commit key: copies the entry to the field chosen by KeypadTarget.
				if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(180990))
				{
					// An empty entry clears the target; for target 99 the chosen column of the
					// DetailGrid row is set to 0 instead of a blank.
					if(KeypadEntryBox.Text.Length == 0)
					{
						if(KeypadTarget == 13) PriceBox.Text = "";
						if(KeypadTarget == 12) StatusTextBox.Text = "";
						if(KeypadTarget == 99)
						{
							// Only rows whose first column equals one of the two compared values
							// are written; other rows are left unchanged.
							DataRow detailRow = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
							if((string)detailRow[0] == ResourceDecryptor.DecryptResourceString(180996) || (string)detailRow[0] == ResourceDecryptor.DecryptResourceString(181014))
							{
								Cursor.Current = Cursors.WaitCursor;
								if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(181034)) detailRow[ResourceDecryptor.DecryptResourceString(181050)] = 0;
								if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(181066)) detailRow[ResourceDecryptor.DecryptResourceString(181076)] = 0;
								// The row value is written before RefreshItemGrid and RecalculateRows run, so
								// that they see the new value.
								RefreshItemGrid(0);
								RecalculateRows(sender, e) ;
								Cursor.Current = Cursors.Default;
							}
						}
						KeypadEntryBox.Text = "";
					}
					else
					{
						if(KeypadTarget == 13) PriceBox.Text = KeypadEntryBox.Text;
						if(KeypadTarget == 12) StatusTextBox.Text = KeypadEntryBox.Text;
						if(KeypadTarget == 99)
						{
							DataRow detailRow = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
							if((string)detailRow[0] == ResourceDecryptor.DecryptResourceString(181086) || (string)detailRow[0] == ResourceDecryptor.DecryptResourceString(181104))
							{
								Cursor.Current = Cursors.WaitCursor;
								// For one of the two row kinds every '-' becomes '0' before
								// storing, so "-5" is written as "05".
								if((string)detailRow[0] == ResourceDecryptor.DecryptResourceString(181124)) KeypadEntryBox.Text = KeypadEntryBox.Text.Replace('-', '0');
								// The column written is chosen by the header captured at the last
								// grid click; if it matches neither header, nothing is stored but
								// the grid is still refreshed and recalculated.
								if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(181142)) detailRow[ResourceDecryptor.DecryptResourceString(181158)] = KeypadEntryBox.Text;
								if(ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(181174)) detailRow[ResourceDecryptor.DecryptResourceString(181184)] = KeypadEntryBox.Text;
								RefreshItemGrid(0);
								RecalculateRows(sender, e) ;
								Cursor.Current = Cursors.Default;
							}
						}
					}
					// After any commit the entry is cleared, the panel is hidden, Average and
					// Prefix are reset, and IsModified is set so the next key replaces the entry.
					Average = 0;
					Prefix = ResourceDecryptor.DecryptResourceString(181194);
					IsModified = true;
					KeypadEntryBox.Text = "";
					AdvancedPanel.Visible = false;
				}
				// These keys call PreparePrefixKey and then set Prefix to the value matching the tapped
				// key.
				if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181204) || row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181210) || row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181216) || row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181222) || row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181228))
				{
					PreparePrefixKey() ;
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181234)) Prefix = ResourceDecryptor.DecryptResourceString(181240);
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181258)) Prefix = ResourceDecryptor.DecryptResourceString(181264);
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181280)) Prefix = ResourceDecryptor.DecryptResourceString(181286);
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181304)) Prefix = ResourceDecryptor.DecryptResourceString(181310);
					if(row[RowsGrid.CurrentCell.ColumnNumber].ToString().Trim() == ResourceDecryptor.DecryptResourceString(181328)) Prefix = ResourceDecryptor.DecryptResourceString(181334);
				}
			}
			else
			{
				// A rejected key hides the panel and leaves the entry unchanged.
				AdvancedPanel.Visible = false;
			}
		}
		private void OnFormResized(object sender, System.EventArgs e)
		{

		}
		private void OnSearchKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter with a non-empty search box runs the same lookup as the search button.
			if(e.KeyChar == '\r' && ClientSearchBox.TextLength != 0) ApplyRowValue(ClientSearchBox.Text, ResourceDecryptor.DecryptResourceString(181348)) ;
		}
		private void OnSearchClick(object sender, System.EventArgs e)
		{
			// An empty search box shows message 17 from Form1.Database in the current
			// Form1.Language_id.
			if(ClientSearchBox.TextLength != 0) ApplyRowValue(ClientSearchBox.Text, ResourceDecryptor.DecryptResourceString(181360));
			else MessageBox.Show(Form1.Database.MessageShow(17, Form1.Language_id));
		}
		/// <summary>
		/// Deletes the current DetailGrid row or its group. FilterText gathers identifiers of
		/// removed rows whose flag column is 1. Rows matching neither kind of check are not
		/// deleted.
		/// </summary>
		private void DeleteSelectedRows(object sender, System.EventArgs e)
		{
			if(((DataTable)DetailGrid.DataSource).Rows.Count != 0)
			{
				DataRow row = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
				if(row[ResourceDecryptor.DecryptResourceString(181372)].ToString() == ResourceDecryptor.DecryptResourceString(181382) || row[ResourceDecryptor.DecryptResourceString(181400)].ToString() == ResourceDecryptor.DecryptResourceString(181410) || row[ResourceDecryptor.DecryptResourceString(181430)].ToString() == ResourceDecryptor.DecryptResourceString(181440))
				{
					// The Select filter is built by joining two integer columns of the current row
					// into the expression, and it returns every ItemsTable row of the same group.
					DataRow[] matches = ItemsTable.Select(ResourceDecryptor.DecryptResourceString(181462) + (int)row[ResourceDecryptor.DecryptResourceString(181488)] + ResourceDecryptor.DecryptResourceString(181512) + (int)row[ResourceDecryptor.DecryptResourceString(181548)]);
					foreach (DataRow match in matches)
					{
						if((int)match[ResourceDecryptor.DecryptResourceString(181572)] == 1)
						{
							// The first identifier is stored alone and later ones are appended
							// after the separator, so values 4 then 9 give "4", the separator,
							// then "9".
							if(FilterText.Length == 0)
							{
								FilterText = match[ResourceDecryptor.DecryptResourceString(181598)].ToString();
							}
							else
							{
								FilterText = FilterText + ResourceDecryptor.DecryptResourceString(181622) + (int)match[ResourceDecryptor.DecryptResourceString(181628)];
							}
						}
						if((short)match[ResourceDecryptor.DecryptResourceString(181652)] == 2)
						{
							// Rows whose short column equals 2 also delete the ItemTable rows
							// matched by the formatted filter built from two of their integer
							// columns.
							DataRow[] linked = ItemTable.Select(string.Format(ResourceDecryptor.DecryptResourceString(181674), (int)match[ResourceDecryptor.DecryptResourceString(181756)], (int)match[ResourceDecryptor.DecryptResourceString(181776)]));
							foreach (DataRow linkedRow in linked) linkedRow.Delete();
						}
						// Deleting inside the loop works because Select returns a separate array,
						// not the table's Rows collection.
						match.Delete();
					}
					RefreshItemGrid(0);
					// Returning here keeps the single-row check below from running on the already
					// deleted row.
					return;
				}
				if(row[ResourceDecryptor.DecryptResourceString(181800)].ToString() == ResourceDecryptor.DecryptResourceString(181810) || row[ResourceDecryptor.DecryptResourceString(181828)].ToString() == ResourceDecryptor.DecryptResourceString(181838))
				{
					if((int)row[ResourceDecryptor.DecryptResourceString(181864)] == 1)
					{
						if(FilterText.Length == 0)
						{
							FilterText = row[ResourceDecryptor.DecryptResourceString(181890)].ToString();
						}
						else
						{
							FilterText = FilterText + ResourceDecryptor.DecryptResourceString(181914) + (int)row[ResourceDecryptor.DecryptResourceString(181920)];
						}
					}
					// A single row is deleted only when it matches one of the two values; its
					// identifier is added to FilterText first, using the same rule as above.
					row.Delete();
					RefreshItemGrid(0);
				}
			}
		}
		/// <summary>
		/// Clears the log and time box; the time box accepts input only while StatusCombo is at
		/// index 1.
		/// </summary>
		private void OnTypeSelectionChanged(object sender, System.EventArgs e)
		{
			LogView.Items.Clear() ;
			ScheduleTimeBox.Text = string.Empty ;
			if(StatusCombo.SelectedIndex.Equals(1))
			{
				ScheduleTimeBox.Enabled = true ;
			}
			else
			{
				ScheduleTimeBox.Enabled = false ;
			}
		}
		/// <summary>
		/// WarehouseBranchCombo mirrors WarehouseCombo by index, so both lists must hold the same
		/// items in the same order. Pieces 0 and 2 of its text, split on '&amp;' by
		/// Form1.Database.Parcala, must be numbers within the Int16 range or Convert.ToInt16
		/// throws.
		/// </summary>
		private void SyncWarehouseSelection(object sender, System.EventArgs e)
		{
			WarehouseBranchCombo.SelectedIndex = WarehouseCombo.SelectedIndex ;
			Form1.Warehouse = System.Convert.ToInt16(Form1.Database.Parcala(WarehouseBranchCombo.Text, '&', 0));
			Form1.WareBranch = System.Convert.ToInt16(Form1.Database.Parcala(WarehouseBranchCombo.Text, '&', 2));
		}
		private void OnWarehouseSelectionChanged(object sender, System.EventArgs e)
		{

		}
		private void OnSourceChanged(object sender, System.EventArgs e)
		{
		
		}
		private void OnSourceComboChanged(object sender, System.EventArgs e)
		{
			// Both combos must hold the same number of items, or setting an index beyond
			// PriorityCombo's range throws.
			PriorityCombo.SelectedIndex = TypeCombo.SelectedIndex ;
		}
		private void EnableInputPanel(object sender, System.EventArgs e)
		{
			Form1.ınputPanel1.Enabled = true ;
		}
		/// <summary>
		/// Allows only numeric characters, backspace (8) and the first character of the decimal
		/// symbol. A second decimal symbol is blocked once StatusTextBox already holds one.
		/// </summary>
		private void FilterQuantityKeys(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true ;
			}
			if(e.KeyChar == Form1.decimalsymbol[0] && StatusTextBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1 )
			{
				e.Handled = true ;
			}
		}
		/// <summary>
		/// Same filter for PriceBox. Enter is not numeric, so it is swallowed first and then adds
		/// the line only when there is no error, an item is chosen and the view is not expanded.
		/// </summary>
		private void FilterBatchKeys(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true ;
			}
			if(e.KeyChar == Form1.decimalsymbol[0] && PriceBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1 )
			{
				e.Handled = true ;
			}
			if(e.KeyChar == '\r' && !HasError && ItemId != 0 && !IsExpanded) OnAddLine(sender, e);
		}
		private void OnBatchKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}

		private void LoadDueDate(object sender, System.EventArgs e)
		{
			if(GroupCombo.SelectedIndex != -1)
			{
				byte count = 0;
				foreach (DataRow setting in Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(181944) + Form1.Database.tableName(ResourceDecryptor.DecryptResourceString(181976), false) + ResourceDecryptor.DecryptResourceString(181996) + GroupCombo.SelectedValue + ResourceDecryptor.DecryptResourceString(182066)).Rows)
				{
					count = (byte)(count + 1);
					try
					{
						string key = setting[ResourceDecryptor.DecryptResourceString(182072)].ToString();
						double days = Convert.ToDouble(setting[ResourceDecryptor.DecryptResourceString(182090)].ToString());
						if(key == ResourceDecryptor.DecryptResourceString(182102))
						{
							ReceivedDatePicker.Value = DateTime.Now.AddDays(days);
						}
					}
					catch(Exception){}
				}
			}
		}
		/// <summary>
		/// Marks every typed character as handled, so the box cannot be changed from the keyboard.
		/// The four handlers below do the same for their own controls.
		/// </summary>
		private void SuppressReasonKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true ;
		}
		private void SuppressDescriptionKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true ;
		}
		private void SuppressLookupKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true ;
		}
		private void SuppressWarehouseKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true ;
		}
		private void SuppressTargetKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true ;
		}
		/// <summary>
		/// Switches the shared Form1 input panel on or off, whatever its current state.
		/// </summary>
		private void ToggleInputPanel(object sender, System.EventArgs e)
		{
			if(!Form1.ınputPanel1.Enabled)
			{
				Form1.ınputPanel1.Enabled = true ;
			}
			else
			{
				Form1.ınputPanel1.Enabled = false ;
			}
		}
		private void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}
		private void OnDueDateChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Clears only the entry text; IsModified, KeypadTarget and the panel's visibility keep
		/// their values.
		/// </summary>
		private void ClearEntryOnReset(object sender, System.EventArgs e)
		{
			KeypadEntryBox.Text = "";
		}
		private void ClearEntryOnCancel(object sender, System.EventArgs e)
		{
			KeypadEntryBox.Text = "";
		}
	}
}
