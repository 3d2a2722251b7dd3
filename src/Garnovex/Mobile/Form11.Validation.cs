/*
 * Checks order lines against remote data and drives the form's entry panels. ValidateOrderLines
 * builds an item-code query and passes it to Form1.RemoteRdaQueryCheck with a local table name. It
 * then looks up each order line in that table and collects unmatched lines in DetailsTable for
 * FlagPanel. Other handlers filter numeric keystrokes, keep a search grid in step with database
 * writes, and turn RFID scans into one added line per item. RecalculateRates fills Selection and
 * the amount boxes from the text boxes, and runs on key-up, after a daily rate loads and when tab
 * 4 opens.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using PocketRegistry;
using System.Data;
namespace Garnovex.Mobile
{
	public partial class Form11: System.Windows.Forms.Form
	{
		private struct ItemDisplayInfo
		{

			public string Key;

			public string Value;
		}

		/// <summary>
		/// Returns true only when online and every order line was matched. Offline it shows a
		/// message and returns false. Unmatched lines are collected in DetailsTable, which is cleared
		/// on entry so each call starts from an empty list.
		/// </summary>
		private bool ValidateOrderLines(char docType, int docNumber)
		{
			bool hasMissing = false;

			DetailsTable.Rows.Clear();
			if (Form1.globalVal.OffOrOnline)
			{
				// With no rows in ItemTable there are no codes to query. Every ItemsTable row the
				// filter selects and LookupExists does not report is flagged. hasMissing is set
				// even if nothing was added, so the remote check is skipped.
				int rowCount = ItemTable.Rows.Count;
				if (rowCount.Equals(0))
				{
					foreach (DataRow itemRow in ItemsTable.Select(Strings.ResourceDecryptor.DecryptResourceString(194096)))
					{
						if (!LookupExists((string)itemRow[Strings.ResourceDecryptor.DecryptResourceString(194122)]))
						{
							DetailsTable.Rows.Add(new object[] { (string)itemRow[Strings.ResourceDecryptor.DecryptResourceString(194134)], 
							(string)itemRow[Strings.ResourceDecryptor.DecryptResourceString(194146)] });
						}
					}
					hasMissing = true;
				}
				if (!hasMissing)
				{
					string codeList = string.Empty;
					string query = string.Empty;
					// Apostrophes are doubled so each code stays inside its SQL string literal,
					// e.g. O'K becomes O''K.
					foreach (DataRow codeRow in ItemTable.Rows)
					{
						codeList = codeList + Strings.ResourceDecryptor.DecryptResourceString(194166) + ((string)codeRow[Strings.ResourceDecryptor.DecryptResourceString(194172)]).Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(194184);
					}
					// ItemTable has rows here, because the empty case set hasMissing. The list is
					// therefore non-empty, and its last character is removed.
					codeList = codeList.Substring(0, codeList.Length - 1);

					string localTable = string.Empty;
					// 'O' documents use one local table and a query keyed by docNumber. Every
					// other type uses a second table and a filter chosen by Form1.Dociden.
					if (docType.Equals('O'))
					{
						localTable = Strings.ResourceDecryptor.DecryptResourceString(194192);
						query = Strings.ResourceDecryptor.DecryptResourceString(194220) + Form1.Database.Firmnr + Strings.ResourceDecryptor.DecryptResourceString(195132) + Form1.Database.Firmdnmnr + Strings.ResourceDecryptor.DecryptResourceString(195138) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(195144), true) + Strings.ResourceDecryptor.DecryptResourceString(195164) + Form1.Database.Firmnr + Strings.ResourceDecryptor.DecryptResourceString(195226) + Form1.Database.Firmdnmnr + Strings.ResourceDecryptor.DecryptResourceString(195232) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(195238), true) + Strings.ResourceDecryptor.DecryptResourceString(195256) + docNumber + Strings.ResourceDecryptor.DecryptResourceString(195418) + codeList + Strings.ResourceDecryptor.DecryptResourceString(195692);
					}
					else
					{
						localTable = Strings.ResourceDecryptor.DecryptResourceString(195702);
						string docFilter = string.Empty;
						if (Form1.Dociden.Equals((byte)61))
						{
							docFilter = Strings.ResourceDecryptor.DecryptResourceString(195732);
						}
						else
						{
							docFilter = Strings.ResourceDecryptor.DecryptResourceString(195780);
						}
						query = Strings.ResourceDecryptor.DecryptResourceString(195814) + Form1.Database.getFirmDb() + Strings.ResourceDecryptor.DecryptResourceString(195846) + Form1.Database.Firmnr + Strings.ResourceDecryptor.DecryptResourceString(195866) + Form1.Database.Firmdnmnr + Strings.ResourceDecryptor.DecryptResourceString(195872) + Form1.Database.tableName(Strings.ResourceDecryptor.DecryptResourceString(195878), false) + Strings.ResourceDecryptor.DecryptResourceString(195898) + docFilter + Strings.ResourceDecryptor.DecryptResourceString(195970) + codeList + Strings.ResourceDecryptor.DecryptResourceString(196004);
					}
					// Order lines are compared only when this returns true; otherwise nothing is
					// flagged here.
					if (Form1.RemoteRdaQueryCheck(query, localTable))
					{
						foreach (DataRow orderRow in ItemsTable.Select(Strings.ResourceDecryptor.DecryptResourceString(196014)))
						{
							// Finds the ItemTable rows matching this order row's int column. An
							// order row with no match is flagged in the else branch.
							DataRow[] matches = ItemTable.Select(string.Format(Strings.ResourceDecryptor.DecryptResourceString(196040), (int)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196070)]));
							if (!matches.Length.Equals(0))
							{
								foreach (DataRow match in matches)
								{
									// Pairs the order row's int column with the match's escaped
									// code. For 'O' documents a docNumber clause is put in front.
									string condition = Strings.ResourceDecryptor.DecryptResourceString(196090) + (int)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196114)] + Strings.ResourceDecryptor.DecryptResourceString(196134) + ((string)match[Strings.ResourceDecryptor.DecryptResourceString(196166)]).Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(196178);
									if (docType.Equals('O'))
									{
										condition = Strings.ResourceDecryptor.DecryptResourceString(196186) + docNumber + Strings.ResourceDecryptor.DecryptResourceString(196210) + condition;
									}
									// Rows[0] on an empty result throws IndexOutOfRangeException.
									// Reaching the catch, for that or any other query error, is
									// what marks the line as missing.
									try
									{
										DataRow found = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(196226) + localTable + Strings.ResourceDecryptor.DecryptResourceString(196258) + condition).Rows[0];
									}
									catch (Exception)
									{
										// The row goes into DetailsTable only when LookupExists
										// returns false for its key column, but hasMissing is set
										// either way.
										if (!LookupExists((string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196304)]))
										{
											DetailsTable.Rows.Add(new object[] { (string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196316)], 
											(string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196328)] });
										}
										hasMissing = true;
									}
								}
							}
							else
							{
								if (!LookupExists((string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196348)]))
								{
									DetailsTable.Rows.Add(new object[] { (string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196360)], 
									(string)orderRow[Strings.ResourceDecryptor.DecryptResourceString(196372)] });
								}
								hasMissing = true;
							}
						}
					}
				}
				if (hasMissing)
				{
					FlagPanel.Visible = true;
					BindFlagGrid(DetailsTable);
				}
			}
			else
			{
				MessageBox.Show(Strings.ResourceDecryptor.DecryptResourceString(196392), Strings.ResourceDecryptor.DecryptResourceString(196468), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			if (Form1.globalVal.OffOrOnline && !hasMissing)
			{
				return true;
			}
			return false;
		}

		private void ShowValidationPanel(object sender, System.EventArgs e)
		{
			DetailPanel.Visible = true;
		}

		/// <summary>
		/// Reads the five rate fields with suffixes 1 to 5. DetailPanel is hidden only if none
		/// exceeds 100. For example, rates 20 then 150 stop the loop at the second field and the
		/// panel stays open, while exactly 100 passes.
		/// </summary>
		private void CheckRatesWithinLimit(object sender, System.EventArgs e)
		{
			bool withinLimit = true;
			for (int index = 0; index < 5; index++)
			{
				double rate = GetRateValue(Strings.ResourceDecryptor.DecryptResourceString(196500) + (index + 1));
				if (rate > 100)
				{
					withinLimit = false;
					break;
				}
			}
			if (withinLimit)
			{
				DetailPanel.Visible = false;
			}
		}

		private void OnDetailPanelEmpty(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears the same five suffixed fields and hides DetailPanel with no check.
		/// </summary>
		private void ClearRates(object sender, System.EventArgs e)
		{
			for (int index = 0; index < 5; index++)
			{
				ClearRateField(Strings.ResourceDecryptor.DecryptResourceString(196524) + (index + 1));
			}
			DetailPanel.Visible = false;
		}

		/// <summary>
		/// Lets through only digits (char.IsNumber also accepts other Unicode numerals), backspace
		/// (8) and the first character of Form1.decimalsymbol. Setting Handled drops every other
		/// key. The next four handlers use the same rule.
		/// </summary>
		private void OnNumericKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}
		}

		private void OnPriceKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}
		}

		private void OnRateKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}
		}

		private void OnNoteKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}
		}

		private void OnAmountKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Filters the table bound to SearchGrid by itemId, so the grid must be bound when this
		/// runs.
		/// </summary>
		private bool IsItemInSearchGrid(int itemId)
		{
			if (((DataTable)SearchGrid.DataSource).Select(string.Format(Strings.ResourceDecryptor.DecryptResourceString(196548), itemId)).Length == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebinds SearchGrid to a fresh query so rows written by AddItemRow appear.
		/// </summary>
		private void ReloadItemGrid(object sender, System.EventArgs e)
		{
			BindSearchGrid(Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(196578)));
			SearchPanel.Visible = true;
		}

		/// <summary>
		/// Adds the item only if it loaded without error, has a non-zero id and is not already in
		/// the grid. The write goes to the database first, then the grid is reloaded and its last
		/// row selected, e.g. 4 rows selects index 3.
		/// </summary>
		private void AddItemRow(object sender, System.EventArgs e)
		{
			if (!HasError && ItemId != 0 && !IsItemInSearchGrid(ItemId))
			{
				Form1.Database.PutDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(196874), 0, ItemId));
				ReloadItemGrid(sender, e);
				SearchGrid.CurrentRowIndex = ((DataTable)SearchGrid.DataSource).Rows.Count - 1;
			}
		}

		private void DeleteItemRow(object sender, System.EventArgs e)
		{
			try
			{
				// The database delete runs before the in-memory row is touched. Delete followed by
				// AcceptChanges removes the row outright instead of leaving it marked deleted. Any
				// exception ends the handler silently.
				DataRow row = ((DataTable)SearchGrid.DataSource).Rows[SearchGrid.CurrentCell.RowNumber];
				Form1.Database.PutDataTable(string.Format(Strings.ResourceDecryptor.DecryptResourceString(197010), 0, (int)row[Strings.ResourceDecryptor.DecryptResourceString(197156)]));
				row.Delete();
                row.AcceptChanges();
			}
			catch (Exception)
			{
			}
		}

		private void CloseSearchPanel(object sender, System.EventArgs e)
		{
			// Rows are read from SearchGrid.DataSource, so ReloadItemGrid must run again before
			// IsItemInSearchGrid or the row handlers are used.
			SearchGrid.DataSource = null;
			SearchPanel.Visible = false;
		}

		private void OnItemGridClose(object sender, System.EventArgs e)
		{
			// Commits while the grid is still bound, then hides the panel and moves focus to
			// PriceBox.
			CommitCurrentRow(sender, e);
			SearchPanel.Visible = false;
			PriceBox.Focus();
		}

		private void CommitCurrentRow(object sender, System.EventArgs e)
		{
			try
			{
				// A missing current row or a LoadItem failure is swallowed. The check below then
				// works from whatever item state remains.
				DataRow row = ((DataTable)SearchGrid.DataSource).Rows[SearchGrid.CurrentCell.RowNumber];
				LoadItem(Strings.ResourceDecryptor.DecryptResourceString(197174), (string)row[Strings.ResourceDecryptor.DecryptResourceString(197188)], true, false);
			}
			catch (Exception)
			{
			}
			if (!HasError && ItemId != 0 && IsExpanded)
			{
				OnAddLine(sender, e);
			}
			SearchGrid.Focus();
		}

		private void OnTabChanged(object sender, System.EventArgs e)
		{
			switch ((sender as TabControl).SelectedIndex)
			{
				case 3:
					// For module 12, when LineAmountBox holds one of two fixed values the report
					// format is forced to the first entry and locked.
					if (Form1.AppModule == 12)
					{
						if (LineAmountBox.Text.Equals(Strings.ResourceDecryptor.DecryptResourceString(197200)) || LineAmountBox.Text.Equals(Strings.ResourceDecryptor.DecryptResourceString(197206)))
						{
							ReportFormatCombo.SelectedIndex = 0;
							ReportFormatCombo.Enabled = false;
						}
						else
						{
							ReportFormatCombo.Enabled = true;
						}
					}
					break;
				case 4:
					// Amounts on tab 4 are recomputed only once IsLoaded is set.
					if (IsLoaded)
					{
						RecalculateRates();
					}
					break;
			}
		}

		private void EnableInputPanelOnEnter(object sender, System.EventArgs e)
		{
			Form1.ınputPanel1.Enabled = true;
		}

		private void EnableInputPanelOnLeave(object sender, System.EventArgs e)
		{
			Form1.ınputPanel1.Enabled = true;
		}

        /// <summary>
        /// Also refuses a second decimal symbol when ExchangeQuantityBox already holds one, e.g.
        /// with '.' as the symbol, "12.5" cannot become "12.5.".
        /// </summary>
        private void OnQuantityKeyPressDecimal(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}

			if (e.KeyChar == Form1.decimalsymbol[0] && ExchangeQuantityBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1)
			{
				e.Handled = true;
			}
		}

		private void OnRateKeyPressDecimal(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}

			if (e.KeyChar == Form1.decimalsymbol[0] && ExchangeRateBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1)
			{
				e.Handled = true;
			}
		}

		private void LoadDailyExchangeRate(object sender, System.EventArgs e)
		{
			try
			{
				// Loads the daily rate for the selected currency and date, then recalculates. Any
				// exception, such as a null SelectedValue failing the short cast, is swallowed.
				ExchangeRateBox.Text = Form1.Database.GetDailyExchanges((short)ExchangeCurrencyCombo.SelectedValue, DatePicker.Value).ToString();
				RecalculateRates();
			}
			catch (Exception)
			{
			}
		}

		private void RecalculateRates()
		{
			// Resetting first means a local-currency selection leaves currency, rate and foreign
			// amount at zero and ForeignAmountBox empty.
			Selection.Reset();
			ForeignAmountBox.Text = string.Empty;
			// A box that is empty or holds only the decimal symbol counts as 0.
			Selection.Quantity = (!string.IsNullOrEmpty(ExchangeQuantityBox.Text) && ExchangeQuantityBox.Text != Form1.decimalsymbol) ? Convert.ToDouble(ExchangeQuantityBox.Text) : 0.0;
			// The line amount is divided by the quantity and passed to RoundToNearest with 2, e.g.
			// 10 over 4 gives RoundToNearest(2.5, 2). The result stays 0 when either value is 0 or
			// the box is empty, so nothing divides by zero.
			Selection.UnitAmount = ((Selection.Quantity != 0.0 && !string.IsNullOrEmpty(LineAmountBox.Text) && Convert.ToDouble(LineAmountBox.Text) != 0.0) ? (Form1.Database.RoundToNearest(Convert.ToDouble(LineAmountBox.Text) / Selection.Quantity, 2)) : 0.0);
			UnitAmountBox.Text = Selection.UnitAmount.ToString();
			// Rate and foreign amount apply only when the chosen currency differs from
			// Form1.globalVal.financialPerlocalctype.
			if (Form1.globalVal.financialPerlocalctype != (short)ExchangeCurrencyCombo.SelectedValue)
			{
				Selection.CurrencyType = (short)ExchangeCurrencyCombo.SelectedValue;
				Selection.ExchangeRate = ((!string.IsNullOrEmpty(ExchangeRateBox.Text) && ExchangeRateBox.Text != Form1.decimalsymbol) ? Convert.ToDouble(ExchangeRateBox.Text) : 0.0);
				Selection.ForeignAmount = ((Selection.ExchangeRate != 0.0 && !string.IsNullOrEmpty(LineAmountBox.Text) && Convert.ToDouble(LineAmountBox.Text) != 0.0) ? (Form1.Database.RoundToNearest(Convert.ToDouble(LineAmountBox.Text) / Selection.ExchangeRate, 2)) : 0.0);
				ForeignAmountBox.Text = Selection.ForeignAmount.ToString();
			}
		}

		private void OnExchangeQuantityKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			RecalculateRates();
		}

		private void OnExchangeRateKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			RecalculateRates();
		}

		private void OnEmptyClick(object sender, System.EventArgs e)
		{
		}

		private void ClearNoteBox(object sender, System.EventArgs e)
		{
			ScheduleTimeBox.Text = "";
		}

		private void OnScheduleTimeKeyPressDecimal(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
			{
				e.Handled = true;
			}

			if (e.KeyChar == Form1.decimalsymbol[0] && ScheduleTimeBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1)
			{
				e.Handled = true;
			}
		}

		private void OnMainGridChanged(object sender, System.EventArgs e)
		{
			// An empty grid hides FooterPanel. Otherwise the current row acts only if its short
			// flag column equals 1.
			if (((DataTable)DetailGrid.DataSource).Rows.Count != 0)
			{
				DataRow row = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
				if ((short)row[Strings.ResourceDecryptor.DecryptResourceString(197212)] == 1)
				{
					// The panel is toggled, not shown, so reacting twice to such a row hides it
					// again. The summary is rebound each time from a query keyed by the row's int
					// id.
					FooterPanel.Visible = !FooterPanel.Visible;
					BindSummaryGrid(Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(197240) + (int)row[Strings.ResourceDecryptor.DecryptResourceString(197368)]));
				}
			}
			else
			{
				FooterPanel.Visible = false;
			}
		}

		private void HideDetailPanel(object sender, System.EventArgs e)
		{
			FooterPanel.Visible = false;
		}

		private void EditSelectedVariable(object sender, System.EventArgs e)
		{
			// Opens FormVar for the current row's id. Only OK with a value writes that value into
			// the row and reloads SummaryGrid. The dialog is disposed after it closes.
			DataRow row = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
			FormVar variableForm = new FormVar((int)row[Strings.ResourceDecryptor.DecryptResourceString(197392)]);
			variableForm.Text = Strings.ResourceDecryptor.DecryptResourceString(197412);
			variableForm.ControlBox = false;
			variableForm.MaximizeBox = false;
			variableForm.MinimizeBox = false;
			variableForm.TopMost = true;
			if (variableForm.ShowDialog() == DialogResult.OK && variableForm.ReturnSelVarValue.HasValue)
			{
				row[Strings.ResourceDecryptor.DecryptResourceString(197446)] = variableForm.ReturnSelVarValue;
				SummaryGrid.DataSource = Form1.Database.GetDataTable(Strings.ResourceDecryptor.DecryptResourceString(197470) + (int)row[Strings.ResourceDecryptor.DecryptResourceString(197598)]);
			}
			variableForm.Dispose();
		}

		/// <summary>
		/// Switches DetailGrid between a full view (y 0, height 237) and a short view (y 141,
		/// height 96). Both end at y 237 (141 + 96), so the bottom edge stays put, and flipping
		/// IsEditing makes each call alternate.
		/// </summary>
		private void ToggleGridSize(object sender, System.EventArgs e)
		{
			if (IsEditing == false)
			{
				DetailGrid.Location = new Point(2, 0);
				DetailGrid.Size = new Size(230, 237);
				FindButton.Text = Strings.ResourceDecryptor.DecryptResourceString(197622);
			}
			else
			{
				DetailGrid.Location = new Point(2, 141);
				DetailGrid.Size = new Size(230, 96);
				FindButton.Text = Strings.ResourceDecryptor.DecryptResourceString(197628);
			}
			IsEditing = !IsEditing;
		}

		private void UpdateEditControls(object sender, System.EventArgs e)
		{
			// Only index 0 enables the print, schedule, status and time controls; any other index
			// disables all four.
			if (ColumnCombo.SelectedIndex == 0)
			{
				PrintButton.Enabled = true;
				ScheduleButton.Enabled = true;
				StatusCombo.Enabled = true;
				ScheduleTimeBox.Enabled = true;
			}
			else
			{
				PrintButton.Enabled = false;
				ScheduleButton.Enabled = false;
				StatusCombo.Enabled = false;
				ScheduleTimeBox.Enabled = false;
			}
		}

		private void LoadSelectedRow(object sender, System.EventArgs e)
		{
			try
			{
				DataRow row = ((DataTable)DetailGrid.DataSource).Rows[DetailGrid.CurrentCell.RowNumber];
				// Only rows whose short flag column is 0 are loaded into the item, price, type and
				// status controls, after which DeleteSelectedRows is called. Any exception is
				// shown as a message.
				if ((short)row[Strings.ResourceDecryptor.DecryptResourceString(197634)] == 0)
				{
					LoadItem(Strings.ResourceDecryptor.DecryptResourceString(197654), (string)row[Strings.ResourceDecryptor.DecryptResourceString(197668)], true, false);
					SearchTermBox.Text = string.Empty;
					PriceBox.Text = row[Strings.ResourceDecryptor.DecryptResourceString(197680)].ToString();
					typeCombo.SelectedItem = row[Strings.ResourceDecryptor.DecryptResourceString(197696)].ToString();
					StatusTextBox.Text = row[Strings.ResourceDecryptor.DecryptResourceString(197710)].ToString();
					DeleteSelectedRows(sender, e);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void ImportRfidTags(object sender, System.EventArgs e)
		{
			using (FormRFID rfidForm = new FormRFID())
			{
				rfidForm.ControlBox = false;
				rfidForm.MinimizeBox = false;
				rfidForm.TopMost = true;
				DialogResult result = rfidForm.ShowDialog();
				if (result == DialogResult.OK)
				{
					string failedCodes = "";
					ListView resultList = rfidForm.listView_Result;
					Hashtable counts = new Hashtable();
					// A missing start setting becomes empty, which turns code extraction off.
					string startValue = Form1.getRfidStartValue(Strings.ResourceDecryptor.DecryptResourceString(197724)) ?? "";
					string lengthValue = Form1.getRfidStartValue(Strings.ResourceDecryptor.DecryptResourceString(197738));
					for (int index = 0; index < resultList.Items.Count; index++)
					{
						string tag = resultList.Items[index].SubItems[0].Text.Trim();
						string itemCode = "";
						// Compares the start setting's text length, not its number, with the tag
						// length. A parse failure or a range past the tag's end leaves itemCode
						// empty, and the lookup still runs.
						if (startValue.Length != 0 && startValue.Length < tag.Length)
						{
							try
							{
								itemCode = tag.Substring(short.Parse(startValue), short.Parse(lengthValue));
							}
							catch (Exception)
							{
							}
						}
						string query = Strings.ResourceDecryptor.DecryptResourceString(197752) + itemCode.Replace("'", "''") + Strings.ResourceDecryptor.DecryptResourceString(197938);
						try
						{
							// A code with no matching row throws on Rows[0], and that tag is
							// skipped silently.
							DataRow itemRow = Form1.Database.GetDataTable(query).Rows[0];
							// Counts tags per trimmed column value, so three tags resolving to one
							// value give 3.
							if (!counts.ContainsKey(itemRow[Strings.ResourceDecryptor.DecryptResourceString(197944)].ToString().Trim()))
							{
								counts.Add(itemRow[Strings.ResourceDecryptor.DecryptResourceString(197956)].ToString().Trim(), 1);
							}
							else
							{
								counts[itemRow[Strings.ResourceDecryptor.DecryptResourceString(197968)].ToString().Trim()] = short.Parse(counts[itemRow[Strings.ResourceDecryptor.DecryptResourceString(197980)].ToString().Trim()].ToString()) + 1;
							}
						}
						catch
						{
						}
					}
					// Each item is loaded with its count placed in PriceBox first. Hashtable order
					// is unspecified, so lines are added in no set order. Keys that fail to load
					// are reported together after the loop.
					foreach (DictionaryEntry entry in counts)
					{
						PriceBox.Text = entry.Value.ToString();
						LoadItem(Strings.ResourceDecryptor.DecryptResourceString(197992), entry.Key.ToString(), false, true);
						if (HasError)
						{
							failedCodes = failedCodes + entry.Key.ToString() + Strings.ResourceDecryptor.DecryptResourceString(198006);
						}
						if (!HasError && ItemId != 0 && IsExpanded)
						{
							OnAddLine(sender, e);
						}
					}
					counts.Clear();
					counts = null;
					if (failedCodes.Length > 0)
					{
						MessageBox.Show(failedCodes, Strings.ResourceDecryptor.DecryptResourceString(198014), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					}
				}
			}
		}

		/// <summary>
		/// Static helpers, each returning one column's raw value from a row without conversion.
		/// </summary>
		private static object GetRowCode(DataRow row)
		{
			return row[Strings.ResourceDecryptor.DecryptResourceString(198052)];
		}

		private static object GetRowName(DataRow row)
		{
			return row[Strings.ResourceDecryptor.DecryptResourceString(198076)];
		}

		private static object GetRowQuantity(DataRow row)
		{
			return row[Strings.ResourceDecryptor.DecryptResourceString(198102)];
		}
	}
}
