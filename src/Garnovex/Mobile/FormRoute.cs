/*
 * Runs a sales-route visit. The route combo lists the user's routes. The grid lists the chosen
 * route's customers, each marked by whether an integer query for today came back nonzero, and
 * picking a customer enables a visit. A visit swaps to the order tab, where wide buttons and their
 * context menus go through ExecuteTransactionMenu to rights-checked dialogs, and narrow tool
 * buttons go through OpenRouteTransaction using entries in Form1.ReturnRouteValue. OK writes one
 * visit record and a log row in one SQL CE transaction, then returns to the route tab and reloads
 * it. State passes through static Form1 fields, above all RouteFormClientref, while isLoading and
 * gridNotInitialized order the first load.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using RFID_UHF_Net;
using DataGridCustomColumns;
using Microsoft.WindowsMobile.Samples.Location;
using Strings;
using System.Reflection;

namespace Garnovex.Mobile
{
    public class FormRoute : System.Windows.Forms.Form
    {
        /// <summary>
        /// Menus are filled and attached in FormRoute_Load. Each becomes the ContextMenu of one
        /// wide transaction button on the order tab; for example salesContextMenu holds
        /// dispatchOrderMenuItem (3, 8) and salesInvoiceMenuItem (3, 3).
        /// </summary>
        private ContextMenu deliveryContextMenu = new ContextMenu();
        private ContextMenu salesContextMenu = new ContextMenu();
        private ContextMenu receiptContextMenu = new ContextMenu();
        private ContextMenu companyExitContextMenu = new ContextMenu();
        private System.Windows.Forms.ContextMenu serviceOrderContextMenu = new ContextMenu();
        private System.Windows.Forms.ContextMenu zReportContextMenu = new ContextMenu();
        /// <summary>
        /// Each item's text comes from ResourceDecryptor in FormRoute_Load, and its Click handler
        /// passes a fixed module and document pair to ExecuteTransactionMenu.
        /// </summary>
        private System.Windows.Forms.MenuItem deliveryOrderMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem dispatchOrderMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem salesInvoiceMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem collectionReceiptMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem paymentReceiptMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem companyExitMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem companyEntryMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem orderFormMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem returnFormMenuItem = new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem zReportMenuItem = new System.Windows.Forms.MenuItem();

        /// <summary>
        /// Holds the moment VisitButton_Click was pressed; OkButton_Click reads both its date and
        /// its time of day as the visit start.
        /// </summary>
        DateTime visitStartTime = new DateTime();
        /// <summary>
        /// One table object serves the whole life of the form. Its four columns are added once in
        /// FormRoute_Load, RouteListLoad and AddRecordButton_Click replace its rows in place, and
        /// the grid stays bound to it.
        /// </summary>
        DataTable routeTable = new DataTable(ResourceDecryptor.DecryptResourceString(97984));

        /// <summary>
        /// Stays true until RouteListLoad reaches its binding step once; a load that throws earlier
        /// leaves it true, so the next load builds the grid style instead.
        /// </summary>
        bool gridNotInitialized = true;
        /// <summary>
        /// True from construction until FormRoute_Load ends, so the SelectedIndexChanged raised
        /// while the combo is being bound does not start a route load of its own.
        /// </summary>
        bool isLoading = true;

        #region Form Create
        /// <summary>
        /// Only builds the controls; menus, table columns and route data are set up in
        /// FormRoute_Load when the form is shown.
        /// </summary>
        public FormRoute()
        {
            routeTable = new DataTable(ResourceDecryptor.DecryptResourceString(97984));

            gridNotInitialized = true;
            isLoading = true;

            InitializeComponent();
        }
        #endregion

        #region Form Function Load, Closed
        /// <summary>
        /// Order matters here: menus first, then the table's columns, then the combo binding, and
        /// only then the explicit first route load, because RouteListLoad adds rows that need those
        /// columns.
        /// </summary>
        private void FormRoute_Load(object sender, EventArgs e)//Form Function Load
        {
            #region Context Menu
            deliveryOrderMenuItem.Text = ResourceDecryptor.DecryptResourceString(99094);
            deliveryOrderMenuItem.Click += new EventHandler(DeliveryOrderMenuItem_Click);
            deliveryContextMenu.MenuItems.Add(deliveryOrderMenuItem);
            deliveryButton.ContextMenu = deliveryContextMenu;

            dispatchOrderMenuItem.Text = ResourceDecryptor.DecryptResourceString(99132);
            dispatchOrderMenuItem.Click += new EventHandler(DispatchOrderMenuItem_Click);
            salesInvoiceMenuItem.Text = ResourceDecryptor.DecryptResourceString(99160);
            salesInvoiceMenuItem.Click += new EventHandler(SalesInvoiceMenuItem_Click);
            salesContextMenu.MenuItems.Add(dispatchOrderMenuItem);
            salesContextMenu.MenuItems.Add(salesInvoiceMenuItem);
            salesButton.ContextMenu = salesContextMenu;

            collectionReceiptMenuItem.Text = ResourceDecryptor.DecryptResourceString(99198);
            collectionReceiptMenuItem.Click += new EventHandler(CollectionReceiptMenuItem_Click);
            paymentReceiptMenuItem.Text = ResourceDecryptor.DecryptResourceString(99226);
            paymentReceiptMenuItem.Click += new EventHandler(PaymentReceiptMenuItem_Click);
            receiptContextMenu.MenuItems.Add(collectionReceiptMenuItem);
            receiptContextMenu.MenuItems.Add(paymentReceiptMenuItem);
            receiptButton.ContextMenu = receiptContextMenu;

            companyExitMenuItem.Text = ResourceDecryptor.DecryptResourceString(99264);
            companyExitMenuItem.Click += new EventHandler(CompanyExitMenuItem_Click);
            companyExitContextMenu.MenuItems.Add(companyExitMenuItem);
            companyExitButton.ContextMenu = companyExitContextMenu;

            orderFormMenuItem.Text = ResourceDecryptor.DecryptResourceString(99296);
            orderFormMenuItem.Click += new EventHandler(OrderFormMenuItem_Click);
            returnFormMenuItem.Text = ResourceDecryptor.DecryptResourceString(99324);
            returnFormMenuItem.Click += new EventHandler(ReturnFormMenuItem_Click);
            serviceOrderContextMenu.MenuItems.Add(orderFormMenuItem);
            serviceOrderContextMenu.MenuItems.Add(returnFormMenuItem);
            serviceOrderButton.ContextMenu = serviceOrderContextMenu;

            zReportMenuItem.Text = ResourceDecryptor.DecryptResourceString(99356);
            zReportMenuItem.Click+=new EventHandler(ZReportMenuItem_Click);
            zReportContextMenu.MenuItems.Add(zReportMenuItem);
            zReportButton.ContextMenu = zReportContextMenu;
            #endregion

            try
            {
                // Column order is the contract for every row added to routeTable: the marker
                // first, then three values copied from a source row. ClientCodeTextBox_KeyPress
                // compares the typed code with index 2, and RouteListInit styles only three of the
                // four columns.
                routeTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(99392), Type.GetType(ResourceDecryptor.DecryptResourceString(99414))));
                routeTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(99444), Type.GetType(ResourceDecryptor.DecryptResourceString(99468))));
                routeTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(99496), Type.GetType(ResourceDecryptor.DecryptResourceString(99508))));
                routeTable.Columns.Add(new DataColumn(ResourceDecryptor.DecryptResourceString(99538), Type.GetType(ResourceDecryptor.DecryptResourceString(99564))));
            }
            catch (System.Exception)
            {
            }

            // The order tab stays hidden and the visit button off until a customer is picked;
            // VisitButton_Click reverses both.
            mainTabControl.TabPages[1].Hide();
            visitButton.Enabled = false;
            try
            {
                // A single setting value decides whether the record-adding button is usable; no
                // row reads as an empty value. If the query fails, the catch says so, leaves the
                // button as the designer set it and skips loading the routes.
                if (Form1.Database.SQLSingleReturnStr(ResourceDecryptor.DecryptResourceString(99594)).Trim() == ResourceDecryptor.DecryptResourceString(99756))
                {
                    addRecordButton.Enabled = true;
                }
                else
                {
                    addRecordButton.Enabled = false;
                }

                // Setting the data source raises SelectedIndexChanged, which isLoading turns into
                // a no-op at this point.
                routeComboBox.DataSource = Form1.Database.RouteSelect(Form1.userInfo.Id, ResourceDecryptor.DecryptResourceString(99768), ResourceDecryptor.DecryptResourceString(99768), ResourceDecryptor.DecryptResourceString(99768), null);
                // SelectedValue is cast to int here and in several handlers, so the value member
                // column must hold int values; with no routes SelectedValue is null and the cast
                // throws.
                routeComboBox.DisplayMember = ResourceDecryptor.DecryptResourceString(99780);
                routeComboBox.ValueMember = ResourceDecryptor.DecryptResourceString(99792);

                // The route list is loaded explicitly here because isLoading keeps the combo's
                // SelectedIndexChanged from doing it while the data source is being bound. If
                // anything above throws, the catch says so and clears isLoading, so later route
                // changes still reload the grid.
                RouteListLoad((int)routeComboBox.SelectedValue);

                isLoading = false;
            }
            catch (System.Exception ex)
            {
                isLoading = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Drops the table and resets shared state this form uses: the input panel is turned off
        /// and RouteFormClientref goes back to 0, so no customer stays chosen after the form
        /// closes.
        /// </summary>
        private void FormRoute_Closed(object sender, EventArgs e)//Form Function Closed
        {
            routeTable = null;
            Form1.ınputPanel1.Enabled = false;
            Form1.RouteFormClientref = 0;
        }

        private void ExitButton_Click(object sender, EventArgs e)//Back
        {
            this.Close();
        }
        #endregion

        #region Function
        /// <summary>
        /// Rebuilds routeTable for one route. One query lists the route's customers, then one
        /// further integer query per customer picks its marker, and the rows are bound to the grid.
        /// Every failure is swallowed, so a bad route or query shows as an empty or partly filled
        /// grid rather than a message.
        /// </summary>
        private void RouteListLoad(int routeId)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;//Cursor to Wait
            // When CyphCodeSelect(26) returns a non-empty string it is embedded in the query
            // between two fragments; when it is empty, a different fragment takes that place, so
            // only that one part of the query text changes.
            string cypherCode = Form1.CyphCodeSelect(26);

            string sql = ResourceDecryptor.DecryptResourceString(98012) +
                         Form1.Database.tableName(ResourceDecryptor.DecryptResourceString(98142), true) +
                         ResourceDecryptor.DecryptResourceString(98158) +
                         Form1.Database.tableName(ResourceDecryptor.DecryptResourceString(98194), true) +
                         ResourceDecryptor.DecryptResourceString(98214) +
                         routeId +
                         ResourceDecryptor.DecryptResourceString(98390) +
                         ((cypherCode.Length != 0) ? (ResourceDecryptor.DecryptResourceString(98404) + cypherCode + ResourceDecryptor.DecryptResourceString(98460)) : ResourceDecryptor.DecryptResourceString(98398)) +
                         ResourceDecryptor.DecryptResourceString(98472);

            try
            {
                // Rows are cleared before the query runs, and the grid is bound to this same
                // table, so a failed query leaves the grid empty rather than still showing the
                // previous route.
                routeTable.Rows.Clear();
                int visitCount;
                foreach (DataRow row in Form1.Database.GetDataTable(sql).Rows)
                {
                    // The per-customer query combines the route id, a value from the customer row
                    // and today's date in a format given by a resource pattern; only whether the
                    // result is zero matters.
                    visitCount = Form1.Database.SQLSingleReturnInt(ResourceDecryptor.DecryptResourceString(98526) + routeId + ResourceDecryptor.DecryptResourceString(98650) + row[ResourceDecryptor.DecryptResourceString(98688)] + ResourceDecryptor.DecryptResourceString(98712) + DateTime.Now.ToString(ResourceDecryptor.DecryptResourceString(98782)) + ResourceDecryptor.DecryptResourceString(98806));

                    // Example: on a route of three customers where only the second query returns
                    // 2, the second row gets the first marker string and the other two get the
                    // second; the three field values are copied unchanged.
                    routeTable.Rows.Add(new object[] { 
                                                        ((visitCount != 0) ? ResourceDecryptor.DecryptResourceString(98828) : ResourceDecryptor.DecryptResourceString(99013)),
                                                        row[ResourceDecryptor.DecryptResourceString(98834)],
                                                        row[ResourceDecryptor.DecryptResourceString(98858)],
                                                        row[ResourceDecryptor.DecryptResourceString(98870)] });
                }

                // The first successful pass builds the table style through RouteListInit, which
                // also binds; later passes only rebind and keep the style already in the grid's
                // TableStyles.
                if (gridNotInitialized)
                {
                    gridNotInitialized = false;
                    RouteListInit(routeTable);
                }
                else
                {
                    routeGrid.DataSource = routeTable;
                }

            }
            catch (System.Exception)
            {

            }
            // Runs after the swallowing catch as well, so the wait cursor is cleared on every
            // path.
            System.Windows.Forms.Cursor.Current = Cursors.Default;//Cursor to Default
        }

        /// <summary>
        /// Gives the grid one DataGridTableStyle with a formatted status column and two read-only
        /// text columns, widths from Form1._Width with the form width and 10, 50 or 140. A DataGrid
        /// that matches a table style shows only the styled columns, so the fourth table column
        /// stays in the row data without being displayed.
        /// </summary>
        private void RouteListInit(DataTable table)//Route List Init
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();

            try
            {
                #region Check Mark Column
                // The status column is the only one built from FormattableTextBoxColumn and
                // carries no header text.
                FormattableTextBoxColumn statusColumn = new FormattableTextBoxColumn();
                statusColumn.setComp(ResourceDecryptor.DecryptResourceString(98896));
                statusColumn.Width = Form1._Width(this.Width, 10);
                statusColumn.MappingName = ResourceDecryptor.DecryptResourceString(98902);
                statusColumn.HeaderText = "";
                tableStyle.GridColumnStyles.Add(statusColumn);
                #endregion

                #region Cari Kodu Column
                DataGridCustomTextBoxColumn textColumn = new DataGridCustomTextBoxColumn();
                textColumn.Width = Form1._Width(this.Width, 50);
                // Each custom column gets the grid as Owner, and the grid is bound through it; the
                // bind under Control repeats this once the style is in place.
                textColumn.Owner = routeGrid;
                textColumn.Owner.DataSource = table;
                textColumn.MappingName = ResourceDecryptor.DecryptResourceString(98924);
                textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(98936);
                textColumn.ReadOnly = true;
                textColumn.AlternatingBackColor = System.Drawing.SystemColors.ControlDark;
                tableStyle.GridColumnStyles.Add(textColumn);
                #endregion

                #region Cari Adı Column
                textColumn = new DataGridCustomTextBoxColumn();
                textColumn.Width = Form1._Width(this.Width, 140);
                textColumn.Owner = routeGrid;
                textColumn.Owner.DataSource = table;
                textColumn.MappingName = ResourceDecryptor.DecryptResourceString(98948);
                textColumn.HeaderText = ResourceDecryptor.DecryptResourceString(98974);
                textColumn.ReadOnly = true;
                textColumn.AlternatingBackColor = System.Drawing.SystemColors.ControlDark;
                tableStyle.GridColumnStyles.Add(textColumn);
                #endregion

                #region Control
                // Clearing first keeps exactly one style in the grid, so calling this again does
                // not stack styles.
                routeGrid.TableStyles.Clear();
                routeGrid.TableStyles.Add(tableStyle);

                // The style only applies when its MappingName equals the bound table's name, the
                // name routeTable got in the constructor; it is set before the bind so the first
                // display already uses it.
                tableStyle.MappingName = table.TableName;
                routeGrid.DataSource = table;
                #endregion
            }
            catch (System.Exception)
            {

            }
        }

        private void ActiveFunctionCodeSave()//Active Function Code Save
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + ResourceDecryptor.DecryptResourceString(98998);
                using (TextWriter writer = new StreamWriter(path, true))
                {
                    writer.WriteLine((int)routeComboBox.SelectedValue);
                    writer.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void ActiveFunctionCodeLoad()//Active Function Code Load
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + ResourceDecryptor.DecryptResourceString(99046);
                using (TextReader reader = new StreamReader(path))
                {
                    short savedRouteId = Convert.ToInt16(reader.ReadLine());
                    MessageBox.Show(savedRouteId.ToString());

                    foreach (object item in routeComboBox.Items)
                    {
                        if (((ComboboxItem)item).Value == savedRouteId)
                        {
                            MessageBox.Show(item.ToString());
                            routeComboBox.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }
        #endregion

        #region Function Main Menu
        /// <summary>
        /// Toggles the shared Form1.ınputPanel1 between enabled and disabled on each press;
        /// FormRoute_Closed turns it off.
        /// </summary>
        private void MenuButton_Click(object sender, EventArgs e)//Menu
        {
            if (Form1.ınputPanel1.Enabled == false)
            {
                Form1.ınputPanel1.Enabled = true;
            }
            else
            {
                Form1.ınputPanel1.Enabled = false;
            }
        }
        #endregion

        #region Function Transaction Sub Menü
        /// <summary>
        /// Finds the entry for moduleId in Form1.ReturnRouteValue and, if one exists, copies its
        /// parts into Form1's static fields and shows Form14 modally. Parcala is called with
        /// '&amp;' and indexes 0, 1 and 2 for module, document and call reference. The loop has no
        /// break, so when several entries match the last one wins, and an entry that fails to
        /// convert is skipped. For an entry with parts 12, 8 and 345 and moduleId 12, Form14 opens
        /// with FormModule 12, FormDociden 8 and callref 345.
        /// </summary>
        private void OpenRouteTransaction(byte moduleId)//Transaction Button Function
        {
            #region Fnc
            byte FormModule = 0;
            byte FormDociden = 0;
            int callref = 0;

            foreach (string value in Form1.ReturnRouteValue)
            {
                try
                {
                    if (moduleId == Convert.ToByte(Form1.Database.Parcala(value, '&', 0)))
                    {
                        FormModule = Convert.ToByte(Form1.Database.Parcala(value, '&', 0));
                        FormDociden = Convert.ToByte(Form1.Database.Parcala(value, '&', 1));
                        callref = Convert.ToInt32(Form1.Database.Parcala(value, '&', 2));
                    }
                }
                catch (System.Exception)
                {
                }
            }
            #endregion

            // FormModule 0 means no entry matched, and nothing opens. VisitButton_Click and the
            // save both clear the list, so tool buttons only open Form14 for entries present at
            // the moment of the press.
            if (FormModule != 0)
            {
                Form1.FormModule = FormModule;
                Form1.callref = callref;
                Form1.FormDociden = FormDociden;

                Form14 _Form14 = new Form14();
                _Form14.ControlBox = false;
                _Form14.MaximizeBox = false;
                _Form14.MinimizeBox = false;
                // ShowDialog blocks until Form14 closes; a new instance is made on each call and
                // disposed straight after.
                _Form14.ShowDialog();
                _Form14.Dispose();
            }
        }

        #region Function Transaction Menu Exec
        /// <summary>
        /// Publishes the module (as both AppModule and AppAuthority), the document type and 0 for
        /// YeniVeyaEskiBelge in Form1, then checks RIGHTS for the user's code, that authority and
        /// 1. With the right, Form11 or Form13 opens modally, and a DialogResult.OK turns that
        /// module's button DarkOrange until VisitButton_Click resets the colours. Without it,
        /// message 25 is shown in the user's language.
        /// </summary>
        private void ExecuteTransactionMenu(byte module, byte docType)
        {
            Form1.AppModule = Form1.AppAuthority = module;
            Form1.Dociden = docType;
            Form1.YeniVeyaEskiBelge = 0;

            if (Form1.Database.RIGHTS(Form1.userInfo.Code, Form1.AppAuthority, 1))
            {
                #region Widen_Insert
                // Of the modules listed, only 3, 12 and 15 are passed in from this form, and each
                // has a highlight case. Example: SalesInvoiceMenuItem passes (3, 3), Form11 opens,
                // and on OK salesButton turns DarkOrange.
                if ((Form1.AppModule == 2) || (Form1.AppModule == 3)
                    || (Form1.AppModule == 4) || (Form1.AppModule == 6)
                    || (Form1.AppModule == 7) || (Form1.AppModule == 8)
                    || (Form1.AppModule == 11) || (Form1.AppModule == 12)
                    || (Form1.AppModule == 15) || (Form1.AppModule == 16))
                {
                    Form11 _Form11 = new Form11();
                    _Form11.ControlBox = false;
                    _Form11.MaximizeBox = false;
                    _Form11.MinimizeBox = false;
                    if (_Form11.ShowDialog() == DialogResult.OK)
                    {
                        #region Button Highlight
                        switch (Form1.AppModule)
                        {
                            case 3: { salesButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                            case 12: { receiptButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                            case 15: { deliveryButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                        }
                        #endregion
                    }
                    _Form11.Dispose();
                }
                #endregion

                #region Service_Insert
                // Modules 18, 19 and 20 go to Form13 instead. Any exception from it is swallowed,
                // so the button stays uncoloured and no message appears.
                if ((Form1.AppModule == 18) || (Form1.AppModule == 19) || (Form1.AppModule == 20))
                {
                    try
                    {
                        Form13 _Form13 = new Form13();
                        _Form13.ControlBox = false;
                        _Form13.MaximizeBox = false;
                        _Form13.MinimizeBox = false;
                        if (_Form13.ShowDialog() == DialogResult.OK)
                        {
                            #region Button Highlight
                            switch (Form1.AppModule)
                            {
                                case 18: { companyExitButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                                case 20: { serviceOrderButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                                case 19: { zReportButton.BackColor = System.Drawing.Color.DarkOrange; break; }
                            }
                            #endregion
                        }
                        _Form13.Dispose();
                    }
                    catch (System.Exception)
                    {
                    }
                }
                #endregion
            }
            else
            {
                MessageBox.Show(Form1.Database.MessageShow(25, Form1.Language_id), ResourceDecryptor.DecryptResourceString(99816), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Receipt items share module 12 and differ only in document type, 8 or 3. The two sales
        /// items do the same under module 3, and the two service forms under module 20 use 1 and 2.
        /// </summary>
        private void DeliveryOrderMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(15, 1); }//Widen_TeslimatEmri
        private void DispatchOrderMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(3, 8); }//Widen_Sevk Sipariş
        private void SalesInvoiceMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(3, 3); }//Widen_Widen_Satış Faturası
        private void CollectionReceiptMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(12, 8); }//Widen_Tahsilat Makbuzu
        private void PaymentReceiptMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(12, 3); }//Widen_Tediye Makbuzu
        private void CompanyExitMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(18, 11); }//Widen_Şirketten Çıkış
        private void CompanyEntryMenuItem_Click(object sender, EventArgs e)//Widen_Şirkete Giriş
        {

        }
        private void OrderFormMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(20, 1); }//Service_Sipariş Formu
        private void ReturnFormMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(20, 2); }//Service_İade Formu
        private void ZReportMenuItem_Click(object sender, EventArgs e) { ExecuteTransactionMenu(19, 70); }//Service_Z Raporu
        #endregion
        #endregion

        #region Function Order List Sub Menü
        /// <summary>
        /// The grid's current customer belongs to the previous route, so visiting is turned off
        /// until a new row is clicked; during FormRoute_Load isLoading holds the reload back.
        /// </summary>
        private void RouteComboBox_SelectedIndexChanged(object sender, EventArgs e)//OrderList ComboBox SelectedIndexChanged
        {
            visitButton.Enabled = false;
            if (!isLoading)
            {
                RouteListLoad((int)routeComboBox.SelectedValue);
            }
        }

        #region Function Customer Sub Menü Exec
        /// <summary>
        /// Each wide button runs the same pair as the first item of its context menu; for example
        /// salesButton and dispatchOrderMenuItem both pass (3, 8).
        /// </summary>
        private void DeliveryButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(15, 1); }//Widen_TeslimatEmri
        private void SalesButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(3, 8); }//Widen_Sevk Sipariş
        private void ReceiptButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(12, 8); }//Widen_Tahsilat Makbuzu
        private void CompanyExitButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(18, 11); }//Widen_Şirketten Çıkış
        private void ServiceOrderButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(20, 1); }//Service_Sipariş Formu
        private void ZReportButton_Click(object sender, EventArgs e) { ExecuteTransactionMenu(19, 70); }//Service_Z Raporu
        #endregion

        private void FormRoute_Activated(object sender, EventArgs e) { }//Form Activated

        /// <summary>
        /// Copies the clicked row's customer into Form1.RouteFormClientref, lists two of its fields
        /// in clientListBox and enables the visit button. A setting read first can turn selection
        /// off: when its trimmed value equals a resource string, clicks change nothing.
        /// </summary>
        private void RouteGrid_Click(object sender, EventArgs e)//Client Selected
        {
            #region Value
            bool canSelect = true;
            string settingValue = "";

            try
            {
                // Rows[0][0] throws when the query returns no rows; the catch keeps settingValue
                // at its initial value.
                settingValue = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(99832)).Rows[0][0].ToString().Trim();
            }
            catch (System.Exception)
            {
            }

            if (settingValue == ResourceDecryptor.DecryptResourceString(99994))
            {
                canSelect = !canSelect;
            }
            #endregion

            if (canSelect)
            {
                try
                {
                    // The grid's current row number indexes the bound table. An empty grid, a
                    // missing current cell or a value that is not an int lands in the catch, which
                    // disables visiting and shows message 31.
                    DataRow clientRow = ((DataTable)routeGrid.DataSource).Rows[routeGrid.CurrentCell.RowNumber];
                    Form1.RouteFormClientref = (int)clientRow[ResourceDecryptor.DecryptResourceString(100006)];

                    clientListBox.Items.Clear();
                    clientListBox.Items.Add(clientRow[ResourceDecryptor.DecryptResourceString(100030)].ToString());
                    clientListBox.Items.Add(clientRow[ResourceDecryptor.DecryptResourceString(100042)].ToString());
                    visitButton.Enabled = true;
                }
                catch (System.Exception)
                {
                    visitButton.Enabled = false;
                    MessageBox.Show(Form1.Database.MessageShow(31, Form1.Language_id), ResourceDecryptor.DecryptResourceString(100068), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Puts the current row's customer field, trimmed, into Form1.CariLocate with a fixed
        /// CariSort, then opens Form5 with satisRotasindan set. A row that can't be read, including
        /// a null field that fails the string cast, shows message 31 and opens nothing; a blank
        /// value also opens nothing.
        /// </summary>
        private void ReturnButton_Click(object sender, EventArgs e)
        {
            #region Value
            DataRow clientRow;
            #endregion

            try
            {
                clientRow = ((DataTable)routeGrid.DataSource).Rows[routeGrid.CurrentCell.RowNumber];
                Form1.CariLocate = ((string)clientRow[ResourceDecryptor.DecryptResourceString(100084)]).Trim();
                Form1.CariSort = ResourceDecryptor.DecryptResourceString(100096);
            }
            catch (System.Exception)
            {
                MessageBox.Show(Form1.Database.MessageShow(31, Form1.Language_id), ResourceDecryptor.DecryptResourceString(100106), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            if (Form1.CariLocate.Trim() != string.Empty)
            {
                Form5 _Form5 = new Form5();
                _Form5.satisRotasindan = true;
                _Form5.ControlBox = false;
                _Form5.MaximizeBox = false;
                _Form5.MinimizeBox = false;
                _Form5.ShowDialog();
                _Form5.Dispose();
            }
        }
        #endregion

        #region Function Customer Sub menu
        /// <summary>
        /// Saves the visit and returns to the route tab. GPS, both times and the send mode are
        /// worked out before the connection opens; the order insert and its log insert then share
        /// one transaction.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)//Customer Sub menu Order List End
        {
            #region Value
            //Guid
            string guid = Guid.NewGuid().ToString();
            int sendMode = 0;

            //Location
            string gpsValues = Form1.GpsGetValues();
            double gpsX = 0;
            double gpsY = 0;
            try
            {
                // An empty GPS string leaves both coordinates at 0. A string without the
                // separator throws inside the try and also leaves them at 0.
                if (gpsValues.Length != 0)
                {
                    // X and Y stand on either side of the separator Form1.GpsGetValues puts
                    // between them. Each is scaled down by 10^10, so for example 410123456789
                    // becomes 41.0123456789.
                    string[] gpsParts = gpsValues.Split(new string[] { ResourceDecryptor.DecryptResourceString(5936) }, StringSplitOptions.None);
                    gpsX = Convert.ToDouble(gpsParts[0]) / 10000000000;
                    gpsY = Convert.ToDouble(gpsParts[1]) / 10000000000;
                }
            }
            catch (System.Exception)
            {

            }

            //Database
            int orderRef = 0;
            SqlCeConnection connection = new SqlCeConnection(Form1.Database.ConnectionString);
            SqlCeTransaction transaction = null;
            #endregion

            #region Add Order For Log
            // sendMode is 0 when Form1.BilgiGonderimSekli equals a resource string and -1
            // otherwise; it is used only in the log row.
            if (Form1.BilgiGonderimSekli == ResourceDecryptor.DecryptResourceString(100122))
            {
                sendMode = 0;
            }
            else
            {
                sendMode = -1;
            }
            #endregion

            #region Add Order For Sales
            //Add Get Time
            int openTime =
            Form1.Database.TimeCalc(Form1.Database.strtamamla(visitStartTime.Hour.ToString(), '0', 'L', 2) + ResourceDecryptor.DecryptResourceString(100142) +
                                    Form1.Database.strtamamla(visitStartTime.Minute.ToString(), '0', 'L', 2) + ResourceDecryptor.DecryptResourceString(100148) +
                                    Form1.Database.strtamamla(visitStartTime.Second.ToString(), '0', 'L', 2));

            // openTime and entryTime are built the same way: hour, minute and second joined by
            // resource separators and handed to TimeCalc. openTime comes from visitStartTime,
            // entryTime from the clock at save time.
            int entryTime =
            Form1.Database.TimeCalc(DateTime.Now.ToString(ResourceDecryptor.DecryptResourceString(100154)) + ResourceDecryptor.DecryptResourceString(100162) +
                                 DateTime.Now.ToString(ResourceDecryptor.DecryptResourceString(100168)) + ResourceDecryptor.DecryptResourceString(100176) +
                                 DateTime.Now.ToString(ResourceDecryptor.DecryptResourceString(100182)));

            #region Transaction
            try
            {
                connection.Open();
                transaction = connection.BeginTransaction();

                #region Insert Order
                string[] fields = null;
                object[] values = null;

                #region Fields
                // Fields and values pair by position and both hold 17 entries, so a new column
                // needs an entry at the same index in each array.
                fields = new string[]
                { ResourceDecryptor.DecryptResourceString(100190),
                  ResourceDecryptor.DecryptResourceString(100206),
                  ResourceDecryptor.DecryptResourceString(100220),
                  ResourceDecryptor.DecryptResourceString(100232),
                  ResourceDecryptor.DecryptResourceString(100254),
                  ResourceDecryptor.DecryptResourceString(100278),
                  ResourceDecryptor.DecryptResourceString(100300),
                  ResourceDecryptor.DecryptResourceString(100318),
                  ResourceDecryptor.DecryptResourceString(100336),
                  ResourceDecryptor.DecryptResourceString(100364),
                  ResourceDecryptor.DecryptResourceString(100384),
                  ResourceDecryptor.DecryptResourceString(100406),
                  ResourceDecryptor.DecryptResourceString(100436),
                  ResourceDecryptor.DecryptResourceString(100454),
                  ResourceDecryptor.DecryptResourceString(100468),
                  ResourceDecryptor.DecryptResourceString(100488),
                  ResourceDecryptor.DecryptResourceString(100500)
                };
                #endregion

                #region Values
                // visitStartTime.Date and openTime appear twice, in positions 2 and 3 and again in
                // 5 and 6, while DateTime.Now and entryTime record the save. Blank maturity and
                // discount fall back to resource defaults; non-blank text goes in untrimmed, as
                // typed through the key filters.
                values = new object[]
                { 71,
                  visitStartTime.Date,
                  openTime,
                  Form1.RouteFormClientref,
                  visitStartTime.Date,
                  openTime,
                  DateTime.Now,
                  entryTime,
                  notesTextBox.Text.Trim(),
                  gpsX,
                  gpsY,
                  Form1.Database.Mobilenr,
                  maturityTextBox.Text.Trim().Equals(string.Empty) ? ResourceDecryptor.DecryptResourceString(100526) : maturityTextBox.Text,
                  discountTextBox.Text.Trim().Equals(string.Empty) ? ResourceDecryptor.DecryptResourceString(100532) : discountTextBox.Text,
                  (int)routeComboBox.SelectedValue,
                  guid,
                  Form1.userInfo.Id
                };
                #endregion

                // smartInsert runs inside the open transaction, and its integer result becomes the
                // reference written into the log row.
                orderRef = Form1.Database.smartInsert(connection, transaction, fields, values, ResourceDecryptor.DecryptResourceString(100538));
                #endregion

                #region Log
                try
                {
                    // The log row carries orderRef and sendMode. A SqlCeException here is
                    // swallowed, so the visit still commits without a log row; any other exception
                    // reaches the outer catch and rolls back the visit too.
                    SqlCeCommand logCommand = new SqlCeCommand(ResourceDecryptor.DecryptResourceString(100556)
                                      + orderRef
                                      + ResourceDecryptor.DecryptResourceString(100688)
                                      + sendMode
                                      + ResourceDecryptor.DecryptResourceString(100714)
                                      , connection, transaction);

                    logCommand.ExecuteNonQuery();
                }
                catch (SqlCeException)
                {
                }
                #endregion

                transaction.Commit();
                connection.Close();
            }
            catch (System.Exception ex)
            {
                // transaction is null when Open or BeginTransaction failed, and then only the
                // connection is closed.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                connection.Close();
                MessageBox.Show(ex.Message);
            }
            finally { connection = null; transaction = null; }

            #endregion
            #endregion

            #region Finish
            // The finish steps run even after a rollback, so the screen resets whether or not the
            // visit was saved; a lost visit has been reported above.
            visitButton.Enabled = false;

            // Re-enables leaving the form, which VisitButton_Click blocked for the length of the
            // visit.
            exitButton.Enabled = true;

            // Clearing ReturnRouteValue means the tool buttons find no entries from this visit
            // during the next one.
            Form1.ReturnRouteValue.Clear();
            mainTabControl.TabPages[0].Show();
            mainTabControl.SelectedIndex = 0;
            mainTabControl.TabPages[1].Hide();
            // Reloading requeries every customer's marker, and also replaces a single row put in
            // by AddRecordButton_Click with the route's own customers.
            RouteListLoad(Convert.ToInt32(routeComboBox.SelectedValue));
            #endregion
        }

        /// <summary>
        /// Opens Form5 modally and, when Form1.ReturnValue has entries, replaces every row in
        /// routeTable with one row: a fixed marker and the first three ReturnValue items in column
        /// order. Visiting is disabled first, so that row must be clicked before a visit can start;
        /// changing route or saving a visit reloads the route list over it.
        /// </summary>
        private void AddRecordButton_Click(object sender, EventArgs e)//Customer Sub menu Search
        {
            visitButton.Enabled = false;
            Form5 _Form5 = new Form5();
            _Form5.ControlBox = false;
            _Form5.MaximizeBox = false;
            _Form5.MinimizeBox = false;
            _Form5.ShowDialog();
            _Form5.Dispose();

            //Select For Form5 Select
            if (Form1.ReturnValue.Count != 0)
            {
                routeTable.Rows.Clear();

                routeTable.Rows.Add(new object[] { ResourceDecryptor.DecryptResourceString(101364),
                                                Form1.ReturnValue[0],Form1.ReturnValue[1],Form1.ReturnValue[2] });

                routeGrid.DataSource = routeTable;
            }
        }

        /// <summary>
        /// Starts a visit: clears the DarkOrange marks of the previous visit, stamps
        /// visitStartTime, empties ReturnRouteValue and blocks exit until OkButton_Click runs, then
        /// shows the order tab and hides the route tab.
        /// </summary>
        private void VisitButton_Click(object sender, EventArgs e)//Exec Order
        {
            #region Value
            deliveryButton.BackColor = System.Drawing.SystemColors.Control;
            salesButton.BackColor = System.Drawing.SystemColors.Control;
            receiptButton.BackColor = System.Drawing.SystemColors.Control;
            companyExitButton.BackColor = System.Drawing.SystemColors.Control;
            serviceOrderButton.BackColor = System.Drawing.SystemColors.Control;
            zReportButton.BackColor = System.Drawing.SystemColors.Control;

            visitStartTime = DateTime.Now;//Add Date Mark
            #endregion

            Form1.ReturnRouteValue.Clear();

            exitButton.Enabled = false;

            // Selection moves to the order tab before the route tab is hidden, just as the save
            // selects the route tab before hiding the order tab.
            mainTabControl.SelectedIndex = 1;
            mainTabControl.TabPages[0].Hide();
            mainTabControl.TabPages[1].Show();
        }
        #endregion

        #region Function Grid Control
        private void MainTabControl_SelectedIndexChanged(object sender, EventArgs e) { }//Grid Control Exec TabPage Control

        /// <summary>
        /// A double click follows a Click that has already tried to pick the row, so the visit
        /// starts only if that pick enabled the button.
        /// </summary>
        private void RouteGrid_DoubleClick(object sender, EventArgs e)//Double Click to Grid Control
        {
            if (visitButton.Enabled)
            {
                VisitButton_Click(sender, e);//Exec Order
            }
        }
        #endregion

        #region TabPage Control
        /// <summary>
        /// Accepts digits, backspace (8) and the first character of Form1.decimalsymbol, and
        /// rejects a second decimal symbol. Example with a comma symbol: typing 1, 2 and a comma
        /// gives a text ending in a comma, and a further comma is swallowed.
        /// </summary>
        private void MaturityTextBox_KeyPress(object sender, KeyPressEventArgs e) //Client Open Value
        {
            ///Only Input: Number and Dot
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
            {
                e.Handled = true;
            }
            if (e.KeyChar == Form1.decimalsymbol[0] && maturityTextBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as MaturityTextBox_KeyPress, applied to the discount text.
        /// </summary>
        private void DiscountTextBox_KeyPress(object sender, KeyPressEventArgs e) //Open Client Value
        {
            ///Only Input: Number and Dot
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Form1.decimalsymbol[0])
            {
                e.Handled = true;
            }
            if (e.KeyChar == Form1.decimalsymbol[0] && discountTextBox.Text.IndexOf(Form1.decimalsymbol[0]) != -1)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Function ToolBar Menü
        private void DeliveryToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(15); }//Toolbar Widen_TeslimatEmri
        private void ReceiptToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(12); }//Toolbar Widen_Tahsilat/Tediye Makbuzu
        private void CompanyEntryExitToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(18); }//Toolbar Widen_Şirkete Giriş/Çıkış
        private void SalesToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(3); }//Toolbar Widen_Insert
        private void ServiceToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(20); }//Toolbar Service_Service
        private void ZReportToolButton_Click(object sender, EventArgs e) { OpenRouteTransaction(19); }//Toolbar Service_Z
        #endregion

        #region Function Direct Reach
        private void ClientCodeTextBox_KeyDown(object sender, KeyEventArgs e) { }//Keyboard Control OrderForm

        /// <summary>
        /// On Enter with text present, looks for the customer whose third column equals the trimmed
        /// input. When found, the row is selected, copied into Form1.RouteFormClientref and
        /// clientListBox as RouteGrid_Click does, and the visit starts at once; with no match only
        /// the previous selection is cleared.
        /// </summary>
        private void ClientCodeTextBox_KeyPress(object sender, KeyPressEventArgs e)//OrderForm Key Press
        {
            #region Value
            if (e.KeyChar == '\r' && clientCodeTextBox.TextLength != 0)
            {
                routeGrid.UnSelect(routeGrid.CurrentRowIndex);

                #region Value
                bool found = false;
                // rowIndex counts rows of routeTable, which is also the grid's data source, so one
                // index addresses both; a match on the third row leaves rowIndex at 2.
                short rowIndex = 0;
                #endregion

                #region Find For Grid
                foreach (DataRow row in routeTable.Rows)
                {
                    // Only the first matching row is used, because the loop breaks on it.
                    if (row[2].ToString() == clientCodeTextBox.Text.Trim())
                    {
                        routeGrid.Select(rowIndex);
                        routeGrid.CurrentRowIndex = rowIndex;
                        found = true;
                        break;
                    }
                    ++rowIndex;
                }
                #endregion

                #region Client Selected
                if(found)
                {
                    try
                    {
                        DataRow clientRow = ((DataTable)routeGrid.DataSource).Rows[rowIndex];
                        Form1.RouteFormClientref = (int)clientRow[ResourceDecryptor.DecryptResourceString(100720)];

                        clientListBox.Items.Clear();
                        clientListBox.Items.Add(clientRow[ResourceDecryptor.DecryptResourceString(100744)].ToString());
                        clientListBox.Items.Add(clientRow[ResourceDecryptor.DecryptResourceString(100756)].ToString());
                        visitButton.Enabled = true;

                        VisitButton_Click(sender, e);//Exec Order
                    }
                    catch (System.Exception)
                    {
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region Default Code
        /// <summary>
        /// Necessary to designer support
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The wide transaction buttons and the narrow tool buttons beside them sit in
        /// transactionPanel on the order tab; wide ones call ExecuteTransactionMenu, narrow ones
        /// OpenRouteTransaction.
        /// </summary>
        private System.Windows.Forms.Button menuButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.ComboBox routeComboBox;
        private System.Windows.Forms.DataGrid routeGrid;
        private System.Windows.Forms.Button deliveryButton;
        private System.Windows.Forms.Button receiptButton;
        private System.Windows.Forms.Button companyExitButton;
        private System.Windows.Forms.Button serviceOrderButton;
        private System.Windows.Forms.Button zReportButton;
        private System.Windows.Forms.Button salesButton;
        private System.Windows.Forms.Panel transactionPanel;
        private System.Windows.Forms.Label routesLabel;
        private System.Windows.Forms.Button returnButton;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage routesTabPage;
        private System.Windows.Forms.Button visitButton;
        private System.Windows.Forms.TabPage orderTabPage;
        private System.Windows.Forms.Label notesLabel;
        private System.Windows.Forms.TextBox notesTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button addRecordButton;
        private System.Windows.Forms.Label addRecordLabel;
        private System.Windows.Forms.ListBox clientListBox;
        private System.Windows.Forms.TextBox discountTextBox;
        private System.Windows.Forms.TextBox maturityTextBox;
        private System.Windows.Forms.Label discountLabel;
        private System.Windows.Forms.Label maturityLabel;
        private System.Windows.Forms.Button companyEntryExitToolButton;
        private System.Windows.Forms.Button deliveryToolButton;
        private System.Windows.Forms.Button receiptToolButton;
        private System.Windows.Forms.Button salesToolButton;
        private System.Windows.Forms.Button zReportToolButton;
        private System.Windows.Forms.Button serviceToolButton;
        private System.Windows.Forms.Label clientCodeLabel;
        private System.Windows.Forms.TextBox clientCodeTextBox;

        /// <summary>
        /// The form's dispose function
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so for this form it stays null and the
            // check skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form designer support. Do not modify the contents of
        /// this function in code. Or you will get in trouble in the designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.routeComboBox = new System.Windows.Forms.ComboBox();
            this.routeGrid = new System.Windows.Forms.DataGrid();
            this.deliveryButton = new System.Windows.Forms.Button();
            this.receiptButton = new System.Windows.Forms.Button();
            this.companyExitButton = new System.Windows.Forms.Button();
            this.serviceOrderButton = new System.Windows.Forms.Button();
            this.zReportButton = new System.Windows.Forms.Button();
            this.salesButton = new System.Windows.Forms.Button();
            this.transactionPanel = new System.Windows.Forms.Panel();
            this.zReportToolButton = new System.Windows.Forms.Button();
            this.serviceToolButton = new System.Windows.Forms.Button();
            this.salesToolButton = new System.Windows.Forms.Button();
            this.companyEntryExitToolButton = new System.Windows.Forms.Button();
            this.deliveryToolButton = new System.Windows.Forms.Button();
            this.receiptToolButton = new System.Windows.Forms.Button();
            this.returnButton = new System.Windows.Forms.Button();
            this.routesLabel = new System.Windows.Forms.Label();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.routesTabPage = new System.Windows.Forms.TabPage();
            this.addRecordButton = new System.Windows.Forms.Button();
            this.addRecordLabel = new System.Windows.Forms.Label();
            this.visitButton = new System.Windows.Forms.Button();
            this.orderTabPage = new System.Windows.Forms.TabPage();
            this.discountTextBox = new System.Windows.Forms.TextBox();
            this.maturityTextBox = new System.Windows.Forms.TextBox();
            this.discountLabel = new System.Windows.Forms.Label();
            this.maturityLabel = new System.Windows.Forms.Label();
            this.clientListBox = new System.Windows.Forms.ListBox();
            this.notesLabel = new System.Windows.Forms.Label();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.clientCodeTextBox = new System.Windows.Forms.TextBox();
            this.clientCodeLabel = new System.Windows.Forms.Label();
            this.transactionPanel.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.routesTabPage.SuspendLayout();
            this.orderTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuButton
            // 
            this.menuButton.Location = new System.Drawing.Point(3, 269);
            this.menuButton.Name = "menuButton";
            this.menuButton.Size = new System.Drawing.Size(38, 22);
            this.menuButton.TabIndex = 13;
            this.menuButton.Text = "menü";
            this.menuButton.Click += new System.EventHandler(this.MenuButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(171, 269);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(66, 22);
            this.exitButton.TabIndex = 12;
            this.exitButton.Text = "Çıkış";
            this.exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // routeComboBox
            // 
            this.routeComboBox.Location = new System.Drawing.Point(47, 5);
            this.routeComboBox.Name = "routeComboBox";
            this.routeComboBox.Size = new System.Drawing.Size(99, 22);
            this.routeComboBox.TabIndex = 14;
            this.routeComboBox.Tag = "";
            this.routeComboBox.SelectedIndexChanged += new System.EventHandler(this.RouteComboBox_SelectedIndexChanged);
            // 
            // routeGrid
            // 
            this.routeGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.routeGrid.Location = new System.Drawing.Point(7, 65);
            this.routeGrid.Name = "routeGrid";
            this.routeGrid.Size = new System.Drawing.Size(230, 145);
            this.routeGrid.TabIndex = 15;
            this.routeGrid.DoubleClick += new System.EventHandler(this.RouteGrid_DoubleClick);
            this.routeGrid.Click += new System.EventHandler(this.RouteGrid_Click);
            // 
            // deliveryButton
            // 
            this.deliveryButton.Location = new System.Drawing.Point(0, 3);
            this.deliveryButton.Name = "deliveryButton";
            this.deliveryButton.Size = new System.Drawing.Size(42, 20);
            this.deliveryButton.TabIndex = 0;
            this.deliveryButton.Text = "RT_S";
            this.deliveryButton.Click += new System.EventHandler(this.DeliveryButton_Click);
            // 
            // receiptButton
            // 
            this.receiptButton.Location = new System.Drawing.Point(0, 55);
            this.receiptButton.Name = "receiptButton";
            this.receiptButton.Size = new System.Drawing.Size(42, 20);
            this.receiptButton.TabIndex = 1;
            this.receiptButton.Text = "RT_C";
            this.receiptButton.Click += new System.EventHandler(this.ReceiptButton_Click);
            // 
            // companyExitButton
            // 
            this.companyExitButton.Location = new System.Drawing.Point(0, 81);
            this.companyExitButton.Name = "companyExitButton";
            this.companyExitButton.Size = new System.Drawing.Size(42, 20);
            this.companyExitButton.TabIndex = 2;
            this.companyExitButton.Text = "CE";
            this.companyExitButton.Click += new System.EventHandler(this.CompanyExitButton_Click);
            // 
            // serviceOrderButton
            // 
            this.serviceOrderButton.Location = new System.Drawing.Point(0, 107);
            this.serviceOrderButton.Name = "serviceOrderButton";
            this.serviceOrderButton.Size = new System.Drawing.Size(42, 20);
            this.serviceOrderButton.TabIndex = 3;
            this.serviceOrderButton.Text = "S_M";
            this.serviceOrderButton.Click += new System.EventHandler(this.ServiceOrderButton_Click);
            // 
            // zReportButton
            // 
            this.zReportButton.Location = new System.Drawing.Point(0, 133);
            this.zReportButton.Name = "zReportButton";
            this.zReportButton.Size = new System.Drawing.Size(42, 20);
            this.zReportButton.TabIndex = 4;
            this.zReportButton.Text = "S_Z";
            this.zReportButton.Click += new System.EventHandler(this.ZReportButton_Click);
            // 
            // salesButton
            // 
            this.salesButton.Location = new System.Drawing.Point(0, 29);
            this.salesButton.Name = "salesButton";
            this.salesButton.Size = new System.Drawing.Size(42, 20);
            this.salesButton.TabIndex = 5;
            this.salesButton.Text = "MК";
            this.salesButton.Click += new System.EventHandler(this.SalesButton_Click);
            // 
            // transactionPanel
            // 
            this.transactionPanel.BackColor = System.Drawing.SystemColors.Info;
            this.transactionPanel.Controls.Add(this.zReportToolButton);
            this.transactionPanel.Controls.Add(this.serviceToolButton);
            this.transactionPanel.Controls.Add(this.salesToolButton);
            this.transactionPanel.Controls.Add(this.companyEntryExitToolButton);
            this.transactionPanel.Controls.Add(this.deliveryToolButton);
            this.transactionPanel.Controls.Add(this.receiptToolButton);
            this.transactionPanel.Controls.Add(this.salesButton);
            this.transactionPanel.Controls.Add(this.zReportButton);
            this.transactionPanel.Controls.Add(this.serviceOrderButton);
            this.transactionPanel.Controls.Add(this.companyExitButton);
            this.transactionPanel.Controls.Add(this.receiptButton);
            this.transactionPanel.Controls.Add(this.deliveryButton);
            this.transactionPanel.Location = new System.Drawing.Point(167, 3);
            this.transactionPanel.Name = "transactionPanel";
            this.transactionPanel.Size = new System.Drawing.Size(66, 208);
            // 
            // zReportToolButton
            // 
            this.zReportToolButton.Location = new System.Drawing.Point(48, 133);
            this.zReportToolButton.Name = "zReportToolButton";
            this.zReportToolButton.Size = new System.Drawing.Size(15, 20);
            this.zReportToolButton.TabIndex = 11;
            this.zReportToolButton.Text = "Û";
            this.zReportToolButton.Click += new System.EventHandler(this.ZReportToolButton_Click);
            // 
            // serviceToolButton
            // 
            this.serviceToolButton.Location = new System.Drawing.Point(48, 107);
            this.serviceToolButton.Name = "serviceToolButton";
            this.serviceToolButton.Size = new System.Drawing.Size(15, 20);
            this.serviceToolButton.TabIndex = 10;
            this.serviceToolButton.Text = "L";
            this.serviceToolButton.Click += new System.EventHandler(this.ServiceToolButton_Click);
            // 
            // salesToolButton
            // 
            this.salesToolButton.Location = new System.Drawing.Point(48, 29);
            this.salesToolButton.Name = "salesToolButton";
            this.salesToolButton.Size = new System.Drawing.Size(15, 20);
            this.salesToolButton.TabIndex = 9;
            this.salesToolButton.Text = "/";
            this.salesToolButton.Click += new System.EventHandler(this.SalesToolButton_Click);
            // 
            // companyEntryExitToolButton
            // 
            this.companyEntryExitToolButton.Location = new System.Drawing.Point(48, 81);
            this.companyEntryExitToolButton.Name = "companyEntryExitToolButton";
            this.companyEntryExitToolButton.Size = new System.Drawing.Size(15, 20);
            this.companyEntryExitToolButton.TabIndex = 8;
            this.companyEntryExitToolButton.Text = "Ü";
            this.companyEntryExitToolButton.Click += new System.EventHandler(this.CompanyEntryExitToolButton_Click);
            // 
            // deliveryToolButton
            // 
            this.deliveryToolButton.Location = new System.Drawing.Point(48, 3);
            this.deliveryToolButton.Name = "deliveryToolButton";
            this.deliveryToolButton.Size = new System.Drawing.Size(15, 20);
            this.deliveryToolButton.TabIndex = 7;
            this.deliveryToolButton.Text = "Ç";
            this.deliveryToolButton.Click += new System.EventHandler(this.DeliveryToolButton_Click);
            // 
            // receiptToolButton
            // 
            this.receiptToolButton.Location = new System.Drawing.Point(48, 55);
            this.receiptToolButton.Name = "receiptToolButton";
            this.receiptToolButton.Size = new System.Drawing.Size(15, 20);
            this.receiptToolButton.TabIndex = 6;
            this.receiptToolButton.Text = "<";
            this.receiptToolButton.Click += new System.EventHandler(this.ReceiptToolButton_Click);
            // 
            // returnButton
            // 
            this.returnButton.Location = new System.Drawing.Point(7, 217);
            this.returnButton.Name = "returnButton";
            this.returnButton.Size = new System.Drawing.Size(102, 20);
            this.returnButton.TabIndex = 16;
            this.returnButton.Text = "İade";
            this.returnButton.Click += new System.EventHandler(this.ReturnButton_Click);
            // 
            // routesLabel
            // 
            this.routesLabel.Location = new System.Drawing.Point(7, 7);
            this.routesLabel.Name = "routesLabel";
            this.routesLabel.Size = new System.Drawing.Size(34, 20);
            this.routesLabel.Text = "Rotalar";
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.routesTabPage);
            this.mainTabControl.Controls.Add(this.orderTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(240, 263);
            this.mainTabControl.TabIndex = 16;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.MainTabControl_SelectedIndexChanged);
            // 
            // routesTabPage
            // 
            this.routesTabPage.Controls.Add(this.clientCodeLabel);
            this.routesTabPage.Controls.Add(this.clientCodeTextBox);
            this.routesTabPage.Controls.Add(this.addRecordButton);
            this.routesTabPage.Controls.Add(this.addRecordLabel);
            this.routesTabPage.Controls.Add(this.visitButton);
            this.routesTabPage.Controls.Add(this.routesLabel);
            this.routesTabPage.Controls.Add(this.routeComboBox);
            this.routesTabPage.Controls.Add(this.routeGrid);
            this.routesTabPage.Location = new System.Drawing.Point(0, 0);
            this.routesTabPage.Name = "routesTabPage";
            this.routesTabPage.Size = new System.Drawing.Size(240, 240);
            this.routesTabPage.Text = "Rotalar";
            // 
            // addRecordButton
            // 
            this.addRecordButton.Location = new System.Drawing.Point(210, 7);
            this.addRecordButton.Name = "addRecordButton";
            this.addRecordButton.Size = new System.Drawing.Size(23, 20);
            this.addRecordButton.TabIndex = 39;
            this.addRecordButton.Text = "...";
            this.addRecordButton.Click += new System.EventHandler(this.AddRecordButton_Click);
            // 
            // addRecordLabel
            // 
            this.addRecordLabel.Location = new System.Drawing.Point(152, 7);
            this.addRecordLabel.Name = "addRecordLabel";
            this.addRecordLabel.Size = new System.Drawing.Size(64, 20);
            this.addRecordLabel.Text = "Kayıt Ekle";
            // 
            // visitButton
            // 
            this.visitButton.Location = new System.Drawing.Point(135, 216);
            this.visitButton.Name = "visitButton";
            this.visitButton.Size = new System.Drawing.Size(102, 20);
            this.visitButton.TabIndex = 16;
            this.visitButton.Text = "Ziyaret";
            this.visitButton.Click += new System.EventHandler(this.VisitButton_Click);
            // 
            // orderTabPage
            // 
            this.orderTabPage.Controls.Add(this.discountTextBox);
            this.orderTabPage.Controls.Add(this.maturityTextBox);
            this.orderTabPage.Controls.Add(this.discountLabel);
            this.orderTabPage.Controls.Add(this.maturityLabel);
            this.orderTabPage.Controls.Add(this.returnButton);
            this.orderTabPage.Controls.Add(this.clientListBox);
            this.orderTabPage.Controls.Add(this.notesLabel);
            this.orderTabPage.Controls.Add(this.notesTextBox);
            this.orderTabPage.Controls.Add(this.okButton);
            this.orderTabPage.Controls.Add(this.transactionPanel);
            this.orderTabPage.Location = new System.Drawing.Point(0, 0);
            this.orderTabPage.Name = "orderTabPage";
            this.orderTabPage.Size = new System.Drawing.Size(240, 240);
            this.orderTabPage.Text = "Sipariş Gir";
            // 
            // discountTextBox
            // 
            this.discountTextBox.Location = new System.Drawing.Point(108, 190);
            this.discountTextBox.Name = "discountTextBox";
            this.discountTextBox.Size = new System.Drawing.Size(53, 21);
            this.discountTextBox.TabIndex = 28;
            this.discountTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DiscountTextBox_KeyPress);
            // 
            // maturityTextBox
            // 
            this.maturityTextBox.Location = new System.Drawing.Point(108, 168);
            this.maturityTextBox.Name = "maturityTextBox";
            this.maturityTextBox.Size = new System.Drawing.Size(53, 21);
            this.maturityTextBox.TabIndex = 27;
            this.maturityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaturityTextBox_KeyPress);
            // 
            // discountLabel
            // 
            this.discountLabel.Location = new System.Drawing.Point(7, 190);
            this.discountLabel.Name = "discountLabel";
            this.discountLabel.Size = new System.Drawing.Size(93, 20);
            this.discountLabel.Text = "İskonto    %";
            // 
            // maturityLabel
            // 
            this.maturityLabel.Location = new System.Drawing.Point(7, 168);
            this.maturityLabel.Name = "maturityLabel";
            this.maturityLabel.Size = new System.Drawing.Size(93, 20);
            this.maturityLabel.Text = "Vade Farkı  (gün)";
            // 
            // clientListBox
            // 
            this.clientListBox.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.clientListBox.ForeColor = System.Drawing.SystemColors.Window;
            this.clientListBox.Location = new System.Drawing.Point(7, 6);
            this.clientListBox.Name = "clientListBox";
            this.clientListBox.Size = new System.Drawing.Size(158, 44);
            this.clientListBox.TabIndex = 20;
            // 
            // notesLabel
            // 
            this.notesLabel.Location = new System.Drawing.Point(7, 58);
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Size = new System.Drawing.Size(93, 20);
            this.notesLabel.Text = "Notlar:";
            // 
            // notesTextBox
            // 
            this.notesTextBox.Location = new System.Drawing.Point(7, 84);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.Size = new System.Drawing.Size(154, 82);
            this.notesTextBox.TabIndex = 18;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(131, 217);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(102, 20);
            this.okButton.TabIndex = 17;
            this.okButton.Text = "Tamam";
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // clientCodeTextBox
            // 
            this.clientCodeTextBox.Location = new System.Drawing.Point(47, 37);
            this.clientCodeTextBox.Name = "clientCodeTextBox";
            this.clientCodeTextBox.Size = new System.Drawing.Size(186, 21);
            this.clientCodeTextBox.TabIndex = 42;
            this.clientCodeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientCodeTextBox_KeyDown);
            this.clientCodeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ClientCodeTextBox_KeyPress);
            // 
            // clientCodeLabel
            // 
            this.clientCodeLabel.Location = new System.Drawing.Point(7, 38);
            this.clientCodeLabel.Name = "clientCodeLabel";
            this.clientCodeLabel.Size = new System.Drawing.Size(34, 20);
            this.clientCodeLabel.Text = ResourceDecryptor.DecryptResourceString(101824);
            // 
            // FormRoute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.menuButton);
            this.Controls.Add(this.exitButton);
            this.MinimizeBox = false;
            this.Name = "FormRoute";
            this.Text = "Rota";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormRoute_Load);
            this.Closed += new System.EventHandler(this.FormRoute_Closed);
            this.Activated += new System.EventHandler(this.FormRoute_Activated);
            this.transactionPanel.ResumeLayout(false);
            this.mainTabControl.ResumeLayout(false);
            this.routesTabPage.ResumeLayout(false);
            this.orderTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
