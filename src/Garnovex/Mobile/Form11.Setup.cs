using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Form11 load-time setup, grid binding and the small helpers the other parts call.
    /// </summary>
    public partial class Form11
    {
        // Reference of the document's client: 0 until a client is picked.
        private int ClientRef;
        // Order delegates for RecalculateRows, created on first use.
        private static Func<DataRow, object> NameSelector;
        private static Func<DataRow, object> QuantitySelector;

        /// <summary>
        /// Filter of RecalculateRows: a row matches when its name starts with the head row's name.
        /// </summary>
        private class NameFilter
        {
            public string myName;

            public bool MatchesNamePrefix(DataRow row)
            {
                return GetRowName(row).ToString().StartsWith(myName);
            }
        }

        private void InitializeScreen(object sender, EventArgs e)
        {
            // A document is open until ResetTables clears both flags when the form closes.
            Form1.belgeacik = true;
            Form1.GonderCekBeklemeyeAl = true;
            // The columns the code names: AddEntry (position, code, count, colour, size),
            // ValidateOrderLines (code, name) and LoadSummary (name, size name).
            ItemTable.Columns.Add(null, typeof(int));
            ItemTable.Columns.Add("ITMBARC", typeof(string));
            ItemTable.Columns.Add(null, typeof(int));
            ItemTable.Columns.Add("COLRIDN", typeof(int));
            ItemTable.Columns.Add("UNASIDN", typeof(int));
            DetailsTable.Columns.Add("ITMBARC", typeof(string));
            DetailsTable.Columns.Add(null, typeof(string));
            ArchiveTable.Columns.Add("COLFNME", typeof(string));
            ArchiveTable.Columns.Add("COLNME3", typeof(string));
            // The user's warehouses (Form1.WHOUSES, as "1,2") with the first of the user's
            // branches, in the "warehouse&&branch" form that SyncWarehouseSelection reads.
            foreach (string warehouse in Form1.WHOUSES.Split(','))
            {
                WarehouseCombo.Items.Add(warehouse.Trim());
                WarehouseBranchCombo.Items.Add(warehouse.Trim() + "&&" + Form1.BRANCHS.Split(',')[0].Trim());
            }
            // A new document is dated today, and its amount, which RecalculateRates divides, is 0.
            DatePicker.Value = DateTime.Now;
            LineAmountBox.Text = "0";
            // The currencies that have daily rates, and the local one, for LoadDailyExchangeRate.
            DataTable currencies = Form1.Database.GetDataTable("SELECT DISTINCT CRTYPE FROM DAILYEXCHANGES");
            if (currencies.Select("CRTYPE = " + Form1.globalVal.financialPerlocalctype).Length == 0)
            {
                DataRow local = currencies.NewRow();
                local[0] = Form1.globalVal.financialPerlocalctype;
                currencies.Rows.InsertAt(local, 0);
            }
            ExchangeCurrencyCombo.DisplayMember = ExchangeCurrencyCombo.ValueMember = "CRTYPE";
            ExchangeCurrencyCombo.DataSource = currencies;
            RefreshItemGrid(0);
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebinds the lines grid to ItemsTable after its rows changed. Every caller passes 0,
        /// and the argument is not read.
        /// </summary>
        private void RefreshItemGrid(int mode)
        {
            // Deleted lines are dropped, so grid row numbers index ItemsTable.Rows directly.
            ItemsTable.AcceptChanges();
            // CaptureClickedColumnHeader reads the clicked column's header from this style.
            DetailTableStyle.MappingName = ItemsTable.TableName;
            DetailTableStyle.GridColumnStyles.Clear();
            foreach (DataColumn column in ItemsTable.Columns)
            {
                DataGridTextBoxColumn columnStyle = new DataGridTextBoxColumn();
                columnStyle.MappingName = column.ColumnName;
                columnStyle.HeaderText = column.ColumnName;
                DetailTableStyle.GridColumnStyles.Add(columnStyle);
            }
            // The widths OnGridMouseClick saved for this grid, module and document; none saved
            // keeps the defaults.
            try
            {
                SqlCeCommand command = new SqlCeCommand("SELECT CLMINFO FROM CLMINFO WHERE GRDNME = @grid AND FMODUL = @module AND DOCIDEN = @doc", Form1.Database.GetConnection());
                command.Parameters.AddWithValue("@grid", DetailGrid.Name.Trim());
                command.Parameters.AddWithValue("@module", Form1.AppModule);
                command.Parameters.AddWithValue("@doc", Form1.Dociden);
                DataTable saved = new DataTable();
                saved.Load(command.ExecuteReader());
                foreach (ColumnInfo info in XmlHelpers.DeserializeObject<ColumnInfo>(Objects.Converting.ByteArrayToStr((byte[])saved.Rows[0][0])))
                {
                    DetailTableStyle.GridColumnStyles[info.Columnr].Width = info.Width;
                }
            }
            catch (Exception)
            {
            }
            DetailGrid.DataSource = null;
            DetailGrid.DataSource = ItemsTable;
        }

        /// <summary>
        /// Item lookup by code: finds no item, so callers see HasError and add no line.
        /// </summary>
        private void LoadItem(string kind, string code, bool interactive, bool keepQuantity)
        {
            ItemId = 0;
            HasError = true;
            IsExpanded = false;
        }

        /// <summary>
        /// "+" and Enter in PriceBox: adds no line, as LoadItem finds no item.
        /// </summary>
        private void OnAddLine(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Client lookup for the "Cliente" tab: changes nothing.
        /// </summary>
        private void ApplyRowValue(string value, string kind)
        {
        }

        /// <summary>
        /// Keypad step run before some keys: does nothing.
        /// </summary>
        private void PreparePrefixKey()
        {
        }

        private void BindSearchGrid(DataTable table)
        {
            SearchGrid.DataSource = table;
        }

        private void BindSummaryGrid(DataTable table)
        {
            SummaryGrid.DataSource = table;
        }

        private void BindFlagGrid(DataTable table)
        {
            FlaggedGrid.DataSource = table;
        }

        /// <summary>
        /// Value of the named rate field on DetailPanel; an empty field counts as 0.
        /// </summary>
        private double GetRateValue(string name)
        {
            string text = DetailPanel.Controls[name].Text;
            return text.Length == 0 ? 0 : Convert.ToDouble(text);
        }

        private void ClearRateField(string name)
        {
            DetailPanel.Controls[name].Text = string.Empty;
        }

        private bool EntryExists(string code)
        {
            // Quotes are doubled, as in LookupExists.
            return ItemTable.Select(string.Format("ITMBARC='{0}'", code.Replace("'", "''"))).Length != 0;
        }

        private void ShowEntryRange(string text)
        {
            MessageBox.Show(text);
        }

        // Wired controls that do nothing.
        private void OnHoldClick(object sender, EventArgs e)
        {
        }

        private void OnTypeComboChanged(object sender, EventArgs e)
        {
        }

        private void OnBarcodeKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void OnCartClick(object sender, EventArgs e)
        {
        }

        private void OnExportClick(object sender, EventArgs e)
        {
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
        }

        private void OnRegisterClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "Salvar": saves nothing and leaves DialogResult unset (not OK).
        /// </summary>
        private void OnSubmitClick(object sender, EventArgs e)
        {
        }

        private void OnExportReportClick(object sender, EventArgs e)
        {
        }
    }
}
