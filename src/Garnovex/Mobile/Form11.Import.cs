/*
 * Event handlers for Form11 that pull records from a remote database into grids and merge picked
 * lines into the form's ItemsTable. RunReportClick fills ChangesGrid. LoadRowDetails reads the
 * picked row, loads its lines into InvoicesTable, appends the lines not yet in ItemsTable and
 * always ends by calling HideResultPanel, which clears ChangesGrid and InvoicesTable again.
 * LoadDetailGrid queries remotely or locally, depending on whether ShowDefaultModeOptions or
 * ShowAlternateModeOptions last set FilterCombo's visibility. Shared state includes ClientRef,
 * ItemId, ItemCount, Score and DragStart, the Form1 static members, and Form1.ReturnValue, which
 * the two picker dialogs fill.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Garnovex.Objects;
using Strings;

namespace Garnovex.Mobile {
    public partial class Form11 : Form {
        /// <summary>
        /// Builds a remote query from the module, warehouse combo, rig index and either the date or
        /// ClientRef, and binds its result to ChangesGrid, which LoadRowDetails later reads. When
        /// Form1.globalVal.OffOrOnline is false, nothing is queried and message 22 is shown
        /// instead.
        /// </summary>
        private void RunReportClick(object sender, EventArgs e)
        {
            if ( Form1.globalVal.OffOrOnline ) {
                Cursor.Current = Cursors.WaitCursor;
                bool failed = false;
                string query = string.Empty;
                string moduleFilter = string.Empty;
                string dateFilter = string.Empty;
                // Only modules 2, 11, 3 and 12 set a module filter, so for any other module
                // moduleFilter stays empty and adds nothing to the query.
                if ( Form1.AppModule.Equals( 2 ) || Form1.AppModule.Equals( 11 ) ) {
                    moduleFilter = ResourceDecryptor.DecryptResourceString( 182110 );
                }
                if ( Form1.AppModule.Equals( 3 ) || Form1.AppModule.Equals( 12 ) ) {
                    moduleFilter = ResourceDecryptor.DecryptResourceString( 182116 );
                }
                // Both codes come from the text of WarehouseBranchCombo, taken as pieces 0 and 2
                // of Form1.Database.Parcala with the '&' separator. Convert.ToInt16 throws on text
                // that is not a number in the Int16 range (-32768 to 32767).
                int firstCode = Convert.ToInt16( Form1.Database.Parcala( WarehouseBranchCombo.Text, '&', 0 ) );
                int secondCode = Convert.ToInt16( Form1.Database.Parcala( WarehouseBranchCombo.Text, '&', 2 ) );
                // A ClientRef of zero filters by the picked date; any other value filters by that
                // value instead.
                if ( ClientRef.Equals( 0 ) ) {
                    dateFilter = ResourceDecryptor.DecryptResourceString( 182122 )+DatePicker.Value.ToString( ResourceDecryptor.DecryptResourceString( 182208 ) )+ResourceDecryptor.DecryptResourceString( 182232 );
                }else {
                    dateFilter = ResourceDecryptor.DecryptResourceString( 182252 )+ClientRef+ResourceDecryptor.DecryptResourceString( 182308 );
                }
                // RigCombo.SelectedIndex is inserted as a number, so with no rig picked the query
                // carries -1. dateFilter is placed after every other part, and the closing part
                // comes next.
                query = ResourceDecryptor.DecryptResourceString( 182316 )+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString( 182866 )+Form1.Database.Firmdnmnr+ResourceDecryptor.DecryptResourceString( 182872 )+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString( 182878 ), true )+ResourceDecryptor.DecryptResourceString( 182896 )+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString( 182968 )+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString( 182974 ), true )+ResourceDecryptor.DecryptResourceString( 182990 )+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString( 183232 )+Form1.Database.Firmdnmnr+ResourceDecryptor.DecryptResourceString( 183238 )+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString( 183244 ), false )+ResourceDecryptor.DecryptResourceString( 183262 )+moduleFilter+ResourceDecryptor.DecryptResourceString( 183456 )+RigCombo.SelectedIndex.ToString()+ResourceDecryptor.DecryptResourceString( 183516 )+firstCode.ToString()+ResourceDecryptor.DecryptResourceString( 183636 )+secondCode.ToString()+ResourceDecryptor.DecryptResourceString( 183688 )+dateFilter;
                query += ResourceDecryptor.DecryptResourceString( 183696 );
                bool runQuery = true;
                if ( runQuery ) {
                    // A false result from RemoteRdaQueryCheck marks the run as failed, so
                    // GetDataTable is not tried.
                    if ( !Form1.RemoteRdaQueryCheck( query, ResourceDecryptor.DecryptResourceString( 183744 ) ) ) {
                        failed = true;
                    }
                    if ( !failed ) {
                        try {
                            // Any exception while reading or binding the table is caught and
                            // treated like a failed remote check.
                            ChangesGrid.DataSource = ( Form1.Database.GetDataTable( ResourceDecryptor.DecryptResourceString( 183768 ) ) );
                        } catch ( Exception ) {
                            failed = true;
                        }
                    }
                    // Both failure paths show the same message 20, so the user cannot tell a
                    // failed query from a failed read.
                    if ( failed ) {
                        MessageBox.Show( Form1.Database.MessageShow( ( 20 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString( 183848 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                    }
                }
                // The wait cursor is reset only on the online path, because only that path sets
                // it.
                Cursor.Current = Cursors.Default;
            }else {
                MessageBox.Show( Form1.Database.MessageShow( ( 22 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString( 183864 ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
            }
        }

        /// <summary>
        /// Takes the current row of ChangesGrid and loads its lines remotely into InvoicesTable. It
        /// stores SelectedFirstKey and Limit from the row, then appends each line not already in
        /// ItemsTable. Any failure skips the merge, but HideResultPanel always runs at the end, so
        /// the result panel closes either way.
        /// </summary>
        private void LoadRowDetails(object sender, EventArgs e)
        {
            bool failed = false;
            try
            {
                // If ChangesGrid has no DataTable bound (for example, before RunReportClick
                // succeeds) or no current cell, this throws. The outer catch sets failed, so no
                // lines are merged.
                DataRow selectedRow = ( ( DataTable ) ChangesGrid.DataSource ).Rows[ChangesGrid.CurrentCell.RowNumber];
                if ( Form1.globalVal.OffOrOnline )
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string query = string.Empty;
                    // The selected row's integer column is unboxed straight into the query. Its
                    // stored type must be exactly int, or the cast throws and the outer catch ends
                    // the load.
                    query=ResourceDecryptor.DecryptResourceString(183880)+Form1.Database.getFirmDb()+ResourceDecryptor.DecryptResourceString(184698)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(184718)+Form1.Database.Firmdnmnr+ResourceDecryptor.DecryptResourceString(184724)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(184730), false )+ResourceDecryptor.DecryptResourceString(184748)+Form1.Database.getFirmDb()+ResourceDecryptor.DecryptResourceString(184826)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(184846)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(184852), true )+ResourceDecryptor.DecryptResourceString(184866)+Form1.Database.getFirmDb()+ResourceDecryptor.DecryptResourceString(185002)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(185022)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(185028), true )+ResourceDecryptor.DecryptResourceString(185048)+( int ) selectedRow[ResourceDecryptor.DecryptResourceString(185212)]+ResourceDecryptor.DecryptResourceString(185238);
                    if ( !Form1.RemoteRdaQueryCheck( query, ResourceDecryptor.DecryptResourceString(185386) ) )
                    {
                        failed = true;
                    }
                    if ( !failed )
                    {
                        try
                        {
                            // InvoicesTable is assigned before the two casts below. If one of them
                            // throws, failed is set and the merge loop never reads the table.
                            InvoicesTable = Form1.Database.GetDataTable( ResourceDecryptor.DecryptResourceString(185416) );
                            SelectedFirstKey = ( int ) selectedRow[ResourceDecryptor.DecryptResourceString(185502)];
                            Limit = ( int ) selectedRow[ResourceDecryptor.DecryptResourceString(185528)];
                            // The row value is applied only when ClientRef is zero, the same
                            // condition that selects the date filter when listing.
                            if (ClientRef == 0)
                            {
                                ApplyRowValue((string)selectedRow[ResourceDecryptor.DecryptResourceString(185550)], ResourceDecryptor.DecryptResourceString(185574));
                            }
                        }
                        catch ( Exception )
                        {
                            failed = true;
                        }
                    }
                    if ( failed )
                    {
                        MessageBox.Show( Form1.Database.MessageShow( ( 20 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(185600), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // Offline counts as a failure, so the merge below is skipped and only message
                    // 22 appears.
                    failed = true;
                    MessageBox.Show( Form1.Database.MessageShow( ( 22 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(185616), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                }
            }
            catch ( Exception )
            {
                failed = true;
            }
            if ( !failed )
            {
                // Each fetched line is tested against ItemsTable, matched on three of its values.
                // The loop sits outside the try blocks, so a cast that fails while a row is being
                // added is not caught here.
                foreach ( DataRow row in InvoicesTable.Rows )
                {
                    bool exists = false;
                    try
                    {
                        // If Select finds nothing, matches[0] throws. The empty catch then leaves
                        // exists false, so the line is treated as new. A match whose checked
                        // column is zero is also treated as new.
                        DataRow[] matches = ItemsTable.Select( ResourceDecryptor.DecryptResourceString(185632)+( int ) row[ResourceDecryptor.DecryptResourceString(185654)]+ResourceDecryptor.DecryptResourceString(185674)+( int ) row[ResourceDecryptor.DecryptResourceString(185716)]+ResourceDecryptor.DecryptResourceString(185740)+row[ResourceDecryptor.DecryptResourceString(185782)].ToString() );
                        if ( ( int ) matches[0][ResourceDecryptor.DecryptResourceString(185808)] != 0 )
                        {
                            exists = true;
                        }
                    }
                    catch ( Exception )
                    {
                    }
                    if ( !exists )
                    {
                        // Score also counts rows of other types that are never added.
                        Score++;
                        // Only lines whose type column is 0 or 5 are appended. Lines of any other
                        // type raise Score but add nothing.
                        if ( ( short ) row[ResourceDecryptor.DecryptResourceString(185832)] == 0 || ( short ) row[ResourceDecryptor.DecryptResourceString(185852)] == 5 )
                        {
                            // ItemCount is raised before the row is added, so new lines are
                            // numbered after the existing ones without gaps. For example, 3
                            // existing items give the new lines 4, 5 and so on.
                            ItemCount++;
                            double amount = ( double ) row[ResourceDecryptor.DecryptResourceString(185872)];
                            double price = ( double ) row[ResourceDecryptor.DecryptResourceString(185884)];
                            // When ExcludeAmountCheck is ticked, every appended line gets an
                            // amount of 0. The fetched price is still used unless the next rule
                            // clears it.
                            if ( ExcludeAmountCheck.Checked )
                            {
                                amount = 0d;
                            }
                            // The price becomes 0 for every line when Form1.Dociden is 26, and for
                            // type-5 lines under any document type.
                            if ( Form1.Dociden.Equals( 26 ) || ( short ) row[ResourceDecryptor.DecryptResourceString(185894)] == 5 )
                            {
                                price = 0d;
                            }
                            string lineType = string.Empty;
                            // Type-5 lines get one line-type label, and every other appended line
                            // (type 0, given the filter above) gets the other.
                            if ( ( short ) row[ResourceDecryptor.DecryptResourceString(185914)] == 5 )
                            {
                                lineType = ResourceDecryptor.DecryptResourceString(185934);
                            }
                            else
                            {
                                lineType = ResourceDecryptor.DecryptResourceString(185954);
                            }
                            // Values are positional and must follow ItemsTable's column order
                            // exactly, with ItemCount in the fifth slot and literal zeros filling
                            // the columns not taken from the fetched line. Each unboxing cast
                            // needs the fetched column to hold exactly that type (short, int,
                            // double or string), or it throws InvalidCastException.
                            ItemsTable.Rows.Add(new object[]{
     lineType,
     ( string ) row[ResourceDecryptor.DecryptResourceString(185972)],
     ( string ) row[ResourceDecryptor.DecryptResourceString(185984)],
     ( string ) row[ResourceDecryptor.DecryptResourceString(185996)],
     ItemCount,
     ( int ) row[ResourceDecryptor.DecryptResourceString(186018)],
     ( short ) row[ResourceDecryptor.DecryptResourceString(186038)],
     0,
     0,
     amount,
     ( double ) row[ResourceDecryptor.DecryptResourceString(186058)],
     0,
     0,
     0,
     ( int ) row[ResourceDecryptor.DecryptResourceString(186072)],
     ( int ) row[ResourceDecryptor.DecryptResourceString(186088)],
     price,
     0,
     0,
     0,
     0,
     0,
     ( double ) row[ResourceDecryptor.DecryptResourceString(186102)],
     ( double ) row[ResourceDecryptor.DecryptResourceString(186118)],
     ( int ) row[ResourceDecryptor.DecryptResourceString(186134)],
     ( int ) row[ResourceDecryptor.DecryptResourceString(186158)],
     0,
     0,
     0,
     0,
     0,
     0,
     ( short ) row[ResourceDecryptor.DecryptResourceString(186184)],
     ( short ) row[ResourceDecryptor.DecryptResourceString(186206)],
     ( double ) row[ResourceDecryptor.DecryptResourceString(186222)],
     ( int ) row[ResourceDecryptor.DecryptResourceString(186240)],
     ( short ) row[ResourceDecryptor.DecryptResourceString(186264)],
     0});
                        }
                    }
                }
                // The form title shows the Score total after the merge. For example, four
                // unmatched lines of which one has type 3 raise Score by 4 but add three rows.
                Text=ResourceDecryptor.DecryptResourceString(186292)+Score+ResourceDecryptor.DecryptResourceString(186310);
                // RefreshItemGrid(0) runs only after a successful load, so a failed load leaves
                // the item grid as it was.
                RefreshItemGrid( 0 );
            }
            // This runs whether the load succeeded or not, which also drops InvoicesTable and the
            // ChangesGrid binding.
            HideResultPanel(sender,e);
        }

        /// <summary>
        /// Hides GridPanel and releases the report result and the fetched lines. After this,
        /// LoadRowDetails has no data source to read until RunReportClick runs again.
        /// </summary>
        private void HideResultPanel(object sender, EventArgs e)
        {
            GridPanel.Visible = false;
            ChangesGrid.DataSource = null;
            InvoicesTable = null;
        }

        /// <summary>
        /// While FilterCombo is visible, builds and runs a remote query for ItemId, with a type
        /// filter taken from ModeCombo2 and an optional ClientRef filter. While it is hidden, runs
        /// a local query keyed by a module code and Form1.CyphCodeSelect instead. Both paths bind
        /// the result to PreviewGrid.
        /// </summary>
        private void LoadDetailGrid(object sender, EventArgs e)
        {
            string tableKey = string.Empty;
            string typeFilter = string.Empty;
            byte moduleCode = 0;
            byte cypherCode = 0;
            if ( FilterCombo.Visible )
            {
                // The type filter depends on ModeCombo2 and changes for modules 15 and 16. Indexes
                // other than 0 or 1 leave it empty.
                if ( ModeCombo2.SelectedIndex.Equals( 0 ) )
                {
                    typeFilter = ResourceDecryptor.DecryptResourceString(186316);
                    if (Form1.AppModule.Equals(15) || Form1.AppModule.Equals(16))
                    {
                        typeFilter = ResourceDecryptor.DecryptResourceString(186322);
                    }
                }
                if ( ModeCombo2.SelectedIndex.Equals( 1 ) )
                {
                    typeFilter = ResourceDecryptor.DecryptResourceString(186328);
                    if (Form1.AppModule.Equals(15) || Form1.AppModule.Equals(16))
                    {
                        typeFilter = ResourceDecryptor.DecryptResourceString(186338);
                    }
                }
                // Modules outside 2, 3, 11, 12, 15 and 16 leave tableKey empty, and that empty key
                // is what tableName receives.
                if ( Form1.AppModule.Equals( 2 ) || Form1.AppModule.Equals( 11 ) || Form1.AppModule.Equals( 3 ) || Form1.AppModule.Equals( 12 ) )
                {
                    tableKey = ResourceDecryptor.DecryptResourceString(186344);
                }
                if ( Form1.AppModule.Equals( 15 ) || Form1.AppModule.Equals( 16 ) )
                {
                    tableKey = ResourceDecryptor.DecryptResourceString(186360);
                }
                if ( Form1.globalVal.OffOrOnline )
                {
                    // An ItemId of zero stops the query and shows message 21.
                    if ( ItemId != 0 )
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        bool failed = false;
                        string query = string.Empty;
                        // typeFilter is set only when ModeCombo2's index is 0 or 1; before a mode
                        // is picked (index -1) it stays empty and gets no addition.
                        if ( typeFilter.Length > 0 && typeFilter[0] == '1' )
                        {
                            typeFilter += ResourceDecryptor.DecryptResourceString(186378);
                        }
                        query = ResourceDecryptor.DecryptResourceString(186388)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(186812)+Form1.Database.Firmdnmnr+ResourceDecryptor.DecryptResourceString(186818)+Form1.Database.tableName( tableKey, false )+ResourceDecryptor.DecryptResourceString(186824)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(186910)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(186916), true )+ResourceDecryptor.DecryptResourceString(186936)+Form1.Database.Firmnr+ResourceDecryptor.DecryptResourceString(187082)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(187088), true )+ResourceDecryptor.DecryptResourceString(187104)+typeFilter.ToString()+ResourceDecryptor.DecryptResourceString(187324)+ItemId.ToString()+ResourceDecryptor.DecryptResourceString(187382);
                        if ( FilterCombo.SelectedIndex.Equals( 0 ) )
                        {
                            query = query+ResourceDecryptor.DecryptResourceString(187390)+ClientRef.ToString()+ResourceDecryptor.DecryptResourceString(187440);
                        }
                        query += ResourceDecryptor.DecryptResourceString(187448);
                        bool runQuery = true;
                        // Filter index 0 limits results to ClientRef, so a value of zero would
                        // mean no selection; the query is refused with a message instead.
                        if ( FilterCombo.SelectedIndex.Equals( 0 ) && ClientRef.Equals( 0 ) )
                        {
                            runQuery = false;
                            MessageBox.Show( Form1.Database.MessageShow( ( 31 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(187504), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                        }
                        if ( runQuery )
                        {
                            if ( !Form1.RemoteRdaQueryCheck( query, ResourceDecryptor.DecryptResourceString(187520) ) )
                            {
                                failed = true;
                            }
                            if ( !failed )
                            {
                                try
                                {
                                    // As in RunReportClick, a failed remote check or a failed
                                    // table read both end in message 20.
                                    PreviewGrid.DataSource = ( Form1.Database.GetDataTable( ResourceDecryptor.DecryptResourceString(187552) ) );
                                }
                                catch ( Exception )
                                {
                                    failed = true;
                                }
                            }
                            if ( failed )
                            {
                                MessageBox.Show( Form1.Database.MessageShow( ( 20 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(187640), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }else {
                        MessageBox.Show( Form1.Database.MessageShow( ( 21 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(187656), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                    }
                }else {
                    MessageBox.Show( Form1.Database.MessageShow( ( 22 ), Form1.Language_id ), ResourceDecryptor.DecryptResourceString(187672), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                }
            }else {
                // Any ModeCombo2 index other than 0, including -1 with nothing picked, takes the
                // second pair: module code 2 and cypher code 124.
                if ( ModeCombo2.SelectedIndex.Equals( 0 ) )
                {
                    moduleCode = 1;
                    cypherCode = 123;
                }else {
                    moduleCode = 2;
                    cypherCode = 124;
                }
                string localQuery = ResourceDecryptor.DecryptResourceString(187688)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(188296), true )+ResourceDecryptor.DecryptResourceString(188314)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(188380), true )+ResourceDecryptor.DecryptResourceString(188400)+Form1.Database.tableName( ResourceDecryptor.DecryptResourceString(188542), true )+ResourceDecryptor.DecryptResourceString(188562)+moduleCode.ToString()+ResourceDecryptor.DecryptResourceString(188722)+ItemId.ToString()+ResourceDecryptor.DecryptResourceString(188776)+Form1.CyphCodeSelect( cypherCode )+ResourceDecryptor.DecryptResourceString(188830);
                localQuery += ResourceDecryptor.DecryptResourceString(188840);
                // The local path has no online check, no try block and no failure message, so an
                // exception from GetDataTable propagates to the caller.
                PreviewGrid.DataSource = ( Form1.Database.GetDataTable( localQuery ) );
            }
        }

        /// <summary>
        /// Disables Form1.ınputPanel1, drops the form's tables and grid references, and clears
        /// Form1.belgeacik and Form1.GonderCekBeklemeyeAl. Any handler here that later reads
        /// ItemsTable or DetailGrid will find null.
        /// </summary>
        private void ResetTables(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
            ItemsTable = null;
            CachedTable = null;
            OrdersTable = null;
            ItemTable = null;
            ArchivedGrid = null;
            DetailGrid = null;
            RowsGrid = null;
            Form1.belgeacik = false;
            Form1.GonderCekBeklemeyeAl = false;
        }

        private void HideOptionsPanel(object sender, EventArgs e)
        {
            AttachmentPanel.Visible = false;
        }

        /// <summary>
        /// Marking the key press handled stops the character from reaching the control, so the
        /// attached box ignores typed characters. The next two handlers do the same.
        /// </summary>
        private void SuppressKeyInputFirst(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void SuppressKeyInputSecond(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void SuppressKeyInputThird(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Hides ListPanel and re-enables CalculateButton.
        /// </summary>
        private void CloseOverlay(object sender, EventArgs e)
        {
            ListPanel.Visible = false;
            CalculateButton.Enabled = true;
        }

        /// <summary>
        /// Shows the filter controls, which makes LoadDetailGrid take its remote path. It refills
        /// ModeCombo2 with a module-dependent pair of items and clears PreviewGrid, so old results
        /// are not shown under the new options.
        /// </summary>
        private void ShowDefaultModeOptions(object sender, EventArgs e)
        {
            PreviewGrid.DataSource = null;
            FilterCombo.Visible = true;
            ColumnLabel.Visible = true;
            FilterLabel.Visible = true;
            ModeCombo2.Items.Clear();
            if ( Form1.AppModule.Equals( 15 ) || Form1.AppModule.Equals( 16 ) )
            {
                ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(188904) );
                ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(188958) );
            }else {
                ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(189010) );
                ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(189042) );
            }
            ModeButton.Text = ResourceDecryptor.DecryptResourceString(189076);
            // Modules 2, 11 and 16 preselect the first mode, and modules 3, 12 and 15 the second.
            // For any other module the index stays -1 after Items.Clear, so LoadDetailGrid would
            // find no type filter.
            if ( Form1.AppModule.Equals( 2 ) || Form1.AppModule.Equals( 11 ) || Form1.AppModule.Equals( 16 ) )
            {
                ModeCombo2.SelectedIndex = 0;
            }
            if ( Form1.AppModule.Equals( 3 ) || Form1.AppModule.Equals( 12 ) || Form1.AppModule.Equals( 15 ) )
            {
                ModeCombo2.SelectedIndex = 1;
            }
            AttachmentPanel.Visible = true;
        }

        /// <summary>
        /// Hides FilterCombo and its labels, so LoadDetailGrid takes its local path. The same
        /// module rules as ShowDefaultModeOptions preselect the mode.
        /// </summary>
        private void ShowAlternateModeOptions(object sender, EventArgs e)
        {
            PreviewGrid.DataSource = null;
            FilterCombo.Visible = false;
            ColumnLabel.Visible = false;
            FilterLabel.Visible = false;
            ModeCombo2.Items.Clear();
            ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(189094) );
            ModeCombo2.Items.Add( ResourceDecryptor.DecryptResourceString(189120) );
            ModeButton.Text = ResourceDecryptor.DecryptResourceString(189148);
            if ( Form1.AppModule.Equals( 2 ) || Form1.AppModule.Equals( 11 ) || Form1.AppModule.Equals( 16 ) )
            {
                ModeCombo2.SelectedIndex = 0;
            }
            if ( Form1.AppModule.Equals( 3 ) || Form1.AppModule.Equals( 12 ) || Form1.AppModule.Equals( 15 ) )
            {
                ModeCombo2.SelectedIndex = 1;
            }
            AttachmentPanel.Visible = true;
        }

        /// <summary>
        /// Records where the left button went down. The drag handlers below then move their panel
        /// by the offset from this point.
        /// </summary>
        private void StartDragForOptions(object sender, MouseEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                DragStart = new Point( e.X, e.Y );
            }
        }

        private void DragOptionsPanel(object sender, MouseEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                // The panel moves by the mouse's offset from DragStart. For example, a press at
                // (10, 5) followed by a move to (14, 8) shifts the panel 4 right and 3 down.
                AttachmentPanel.Left += e.X-DragStart.X;
                AttachmentPanel.Top += e.Y-DragStart.Y;
            }
        }

        private void StartDragForResult(object sender, MouseEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                DragStart = new Point( e.X, e.Y );
            }
        }

        /// <summary>
        /// Uses the same DragStart field as the other drag handlers, so whichever start handler ran
        /// last sets the reference point.
        /// </summary>
        private void DragResultPanel(object sender, MouseEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                GridPanel.Left += e.X-DragStart.X;
                GridPanel.Top += e.Y-DragStart.Y;
            }
        }

        /// <summary>
        /// Each click creates and shows a new modeless calculator and replaces the reference in
        /// Form1.Calculator.
        /// </summary>
        private void OpenCalculator(object sender, EventArgs e)
        {
            Form1.Calculator = new Objects.Calculator();
            Form1.Calculator.Show();
        }

        /// <summary>
        /// Copies one value from DetailGrid's current row into KeypadEntryBox, and only for rows
        /// whose first column equals one of two values. The cast of column 0 throws if that cell
        /// does not hold a string.
        /// </summary>
        private void CopySelectedCode(object sender, EventArgs e)
        {
            DataRow row = ( ( DataTable ) DetailGrid.DataSource ).Rows[DetailGrid.CurrentCell.RowNumber];
            if ( ( string ) row[0] == ResourceDecryptor.DecryptResourceString(189166) || ( string ) row[0] == ResourceDecryptor.DecryptResourceString(189184) )
            {
                // ClickedColumnHeader chooses which column is copied. If it matches neither value, the text
                // is left unchanged.
                if ( ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(189204) )
                {
                    KeypadEntryBox.Text = row[ResourceDecryptor.DecryptResourceString(189220)].ToString();
                }
                if ( ClickedColumnHeader == ResourceDecryptor.DecryptResourceString(189236) )
                {
                    KeypadEntryBox.Text = row[ResourceDecryptor.DecryptResourceString(189246)].ToString();
                }
            }
        }

        /// <summary>
        /// Only modules 2 and 3 relabel ExcludeAmountCheck. Every module then shows GridPanel.
        /// </summary>
        private void ApplyAppModeDefaults(object sender, EventArgs e)
        {
            if ( Form1.AppModule.Equals( 2 ) )
            {
                ExcludeAmountCheck.Text = ResourceDecryptor.DecryptResourceString(189256);
            }
            if ( Form1.AppModule.Equals( 3 ) )
            {
                ExcludeAmountCheck.Text = ResourceDecryptor.DecryptResourceString(189298);
            }
            GridPanel.Visible = true;
        }

        private void OnPanelMouseIdle(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Moves AdvancedPanel with the same DragStart arithmetic as the other drag handlers.
        /// </summary>
        private void DragHeaderPanel(object sender, MouseEventArgs e)
        {
            if ( e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                AdvancedPanel.Left += e.X-DragStart.X;
                AdvancedPanel.Top += e.Y-DragStart.Y;
            }
        }

        /// <summary>
        /// Clears Form1.ReturnValue before opening Form5 modally, so only values the dialog adds
        /// are read afterwards. Reading index 1 needs at least two entries. An empty list puts a
        /// fixed text in FirstReturnBox instead.
        /// </summary>
        private void PickFirstValue(object sender, EventArgs e)
        {
            Form1.ReturnValue.Clear();
            Form5 form5 = new Form5();
            form5.ControlBox = false;
            form5.MaximizeBox = false;
            form5.MinimizeBox = false;
            form5.ShowDialog();
            form5.Dispose();
            if ( Form1.ReturnValue.Count != 0 )
            {
                FirstReturnBox.Text = Form1.ReturnValue[1];
            }else {
                FirstReturnBox.Text = ResourceDecryptor.DecryptResourceString(189340);
            }
        }

        /// <summary>
        /// Passes ClientRef through Form1.callClcardRef before FormShipinfo opens modally. It then
        /// reads entry 1 of Form1.ReturnValue into ReportEmailBox, or a fixed text when the list is
        /// empty.
        /// </summary>
        private void PickShipInfo(object sender, EventArgs e)
        {
            Form1.ReturnValue.Clear();
            Form1.callClcardRef = ClientRef;
            FormShipinfo formShipinfo = new FormShipinfo();
            formShipinfo.ControlBox = false;
            formShipinfo.MaximizeBox = false;
            formShipinfo.MinimizeBox = false;
            formShipinfo.ShowDialog();
            formShipinfo.Dispose();
            if ( Form1.ReturnValue.Count != 0 )
            {
                ReportEmailBox.Text = Form1.ReturnValue[1];
            }else {
                ReportEmailBox.Text = ResourceDecryptor.DecryptResourceString(189374);
            }
        }
    }
}
