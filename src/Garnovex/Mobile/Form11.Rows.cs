/*
 * Handles the detail grid's row-level events. When a column is resized, it saves the column widths
 * to a CLMINFO table. RecalculateRows rebuilds the COLTYPE 2 adjustment rows in ItemsTable from a
 * database query: DeleteSourceRows first removes the old ones, then each head row is walked and
 * new rows are inserted after its children before the item grid is refreshed. The entry handlers
 * share ArchiveNoteBox, ItemTable and the current cell of DetailGrid. ShowEntryPanel opens
 * ArchivePanel; AddEntry, ReplaceEntry and RemoveEntry edit ItemTable; UpdateEntryCount writes the
 * matching count into the row's PIECES column. LoadSummary and LookupExists only read ItemsTable
 * and DetailsTable.
 */
namespace Garnovex.Mobile
{
    using Garnovex.Assembly;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Form11 : Form
    {
        /// <summary>
        /// Acts only when the hit test reports a column resize border, and ignores every other
        /// click. Widths are taken from each column's cell in row 0, serialized to XML and stored
        /// under the grid name, module and document id.
        /// </summary>
        private void OnGridMouseClick(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hitTestInfo = this.DetailGrid.HitTest(e.X, e.Y);
            if (hitTestInfo.Type == DataGrid.HitTestType.ColumnResize)
            {
                Cursor.Current = Cursors.WaitCursor;
                List<ColumnInfo> list = new List<ColumnInfo>();
                // The column count comes from casting DataSource to DataTable, and this cast sits
                // outside any try.
                for (int columnr = 0; columnr < ((DataTable)this.DetailGrid.DataSource).Columns.Count; columnr++)
                {
                    try
                    {
                        // A column whose row-0 bounds cannot be read is skipped silently, so the
                        // saved list can hold fewer entries than the table has columns.
                        Rectangle cellBounds = this.DetailGrid.GetCellBounds(0, columnr);
                        list.Add(new ColumnInfo
                        {
                            Columnr = columnr,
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
                    // The lookup filters on grid name, module and document id only. USRIDEN is
                    // written on insert but is used neither here nor in the update filter.
                    string storedLayout = Form1.Database.SQLSingleReturnStr(string.Concat(new object[]
                    {
                        "SELECT CLMINFO FROM CLMINFO WHERE GRDNME = '",
                        this.DetailGrid.Name.Trim(),
                        "' AND FMODUL = ",
                        Form1.AppModule,
                        " AND DOCIDEN = ",
                        Form1.Dociden
                    }));
                    // An empty returned string is treated as meaning no stored layout, so the
                    // first save inserts a row and every later save updates it.
                    if (storedLayout.Length == 0)
                    {
                        SqlCeParameter[] parameters = new SqlCeParameter[]
                        {
                            new SqlCeParameter("USRIDEN", SqlDbType.NVarChar)
                            {
                                Value = Form1.globalUsrIden
                            },
                            new SqlCeParameter("GRDNME", SqlDbType.NVarChar)
                            {
                                Value = this.DetailGrid.Name.Trim()
                            },
                            new SqlCeParameter("FMODUL", SqlDbType.SmallInt)
                            {
                                Value = Form1.AppModule
                            },
                            new SqlCeParameter("DOCIDEN", SqlDbType.SmallInt)
                            {
                                Value = Form1.Dociden
                            },
                            new SqlCeParameter("CLMINFO", SqlDbType.Image)
                            {
                                Value = Objects.Converting.StrToByteArray(layoutXml)
                            }
                        };
                        // CLMINFO is stored as Image bytes converted from the XML string by
                        // StrToByteArray.
                        Form1.Database.PutDataTable("INSERT INTO CLMINFO (USRIDEN, GRDNME, FMODUL, DOCIDEN, CLMINFO) VALUES (@USRIDEN, @GRDNME, @FMODUL, @DOCIDEN, @CLMINFO)", parameters);
                    }
                    else
                    {
                        Form1.Database.PutDataTable(string.Concat(new object[]
                        {
                            "UPDATE CLMINFO SET CLMINFO = @CLMINFO WHERE GRDNME = '",
                            this.DetailGrid.Name.Trim(),
                            "' AND FMODUL = ",
                            Form1.AppModule,
                            " AND DOCIDEN = ",
                            Form1.Dociden
                        }), new SqlCeParameter[]
                        {
                            new SqlCeParameter("CLMINFO", Objects.Converting.StrToByteArray(layoutXml))
                        });
                    }
                }
                catch (Exception)
                {
                }
                // This reset also runs after a failed save, because both try blocks swallow their
                // exceptions.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the adjustment rows for the current picker day, using the first CategoryList
        /// item, Keyword and the value returned by CyphCodeSelect(110). Source rows come from one
        /// query, and new rows are spliced into ItemsTable after each head's children.
        /// </summary>
        private void RecalculateRows(object sender, EventArgs e)
        {
            string adjustNumber = Form1.CyphCodeSelect(110);
            string query = string.Empty;
            string itemFilter = string.Empty;
            this.CommentsList.Items.Clear();
            // With an empty grid nothing is queried, but CommentsList has already been
            // cleared above.
            if (((DataTable)this.DetailGrid.DataSource).Rows.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            DataTable dataTable = null;
            // Old COLTYPE 2 rows are removed before the query runs. If the query then fails or
            // returns nothing, ItemsTable is left without any adjustment rows.
            this.DeleteSourceRows(sender, e);
            try
            {
                query = string.Concat(new string[]
                {
                    query,
                    "SELECT BARITEM,ISNULL(USRCORR,BARITEM) ITMCORR,CLRSQTY,SZQSTY,ADJQTY,PACK1,PACK2,PACK3,PACK4,PACK5,ITMNO FROM (SELECT BARITEM, CAST(SUM(PIECES) AS INT) AS CLRSQTY FROM (",
                    Form1.Database.tableName("REL8CONF3WBRDN33232", false),
                    " INNER JOIN ",
                    Form1.Database.tableName("STCKMNA3WB", false),
                    " ON COLRIDN = MCOLRID AND UNASIDN = SZQTYID"
                });
                // Both date bounds use the picker's day: GINSSTT must equal its date, and CREASTT
                // must fall at or before the last second of that day.
                query = query + " WHERE GINSSTT='" + this.DatePicker.Value.ToString("yyyy-MM-dd") + "' AND CREASTT<='" + this.DatePicker.Value.ToString("yyyy-MM-dd 23:59:59") + "' AND WARHOSE=" + this.CategoryList.Items[0].ToString() + " AND COLLECT=" + this.Keyword;
                // The outer WHERE keeps only items whose CLRSQTY minus SZQSTY plus ADJQTY (null
                // counted as 0) is non-zero. For example, 10 - 12 + 2 = 0 drops the item, while 10
                // - 12 with no ADJQTY gives -2 and keeps it.
                query = string.Concat(new string[]
                {
                    query,
                    " AND ADJNUMB='",
                    adjustNumber,
                    "' GROUP BY BARITEM)INTD) INTB ON INTA.ITMNO=INTB.BARITEM WHERE CLRSQTY-SZQSTY+ISNULL(ADJQTY,0)<>0 ORDER BY BARITEM"
                });
                foreach (DataRow dataRow in this.ItemsTable.Select("COLCORR = 2"))
                {
                    // Each COLCORR 2 row adds one clause. Rows with COLIDEN 5 and 7 give " OR
                    // BARITEM IN (5) OR BARITEM IN (7)", which the Substring below turns into "
                    // BARITEM IN (5) OR BARITEM IN (7)".
                    itemFilter += string.Format(" OR BARITEM IN ({0})", new object[]
                    {
                        dataRow["COLIDEN"]
                    });
                }
                // Substring drops the leading " OR" of itemFilter; if no ItemsTable row has COLCORR 2,
                // itemFilter is empty, the start lies past its end and the throw is swallowed below,
                // leaving dataTable null and nothing inserted.
                query += itemFilter.Substring(3);
                query += ")INTB";
                query += " ORDER BY ITMNO";
                dataTable = Form1.Database.GetDataTable(query);
            }
            catch (Exception)
            {
            }
            // A null or empty result skips the whole rebuild, so the grid is not refreshed and the
            // cursor is simply reset.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                // The hashtable lives across every head in this pass, so pack slots written for
                // later heads include names first seen under earlier heads.
                Hashtable hashtable = new Hashtable();
                // Row 0 is taken as the first head whatever its COLTYPE. Each later head is the
                // row just past the previous head's last child or inserted row.
                int headIndex = 0;
                do
                {
                    Form11.NameFilter nameFilter = new Form11.NameFilter();
                    int lastChildIndex = headIndex;
                    // Scans forward from the head row until the next head (COLTYPE 2 with COLCORR
                    // 1) or a COLTYPE 0 row; lastChildIndex ends on the last child whose COLUSRI equals the
                    // head's COLIDEN, so inserted rows land after that child.
                    for (int i = headIndex + 1; i < this.ItemsTable.Rows.Count; i++)
                    {
                        if (((short)this.ItemsTable.Rows[i]["COLTYPE"] == 2 && (short)this.ItemsTable.Rows[i]["COLCORR"] == 1) || (short)this.ItemsTable.Rows[i]["COLTYPE"] == 0)
                        {
                            break;
                        }
                        if ((int)this.ItemsTable.Rows[i]["COLUSRI"] == (int)this.ItemsTable.Rows[headIndex]["COLIDEN"])
                        {
                            lastChildIndex = i;
                        }
                    }
                    // The head's COLFNME is carried into the MatchesNamePrefix predicate, which
                    // selects this head's rows from the query result.
                    nameFilter.myName = (string)this.ItemsTable.Rows[headIndex]["COLFNME"];
                    // headControl is the trimmed single value looked up with the head's COLIDEN.
                    // The COLFLAG test below compares against it.
                    string headControl = Form1.Database.SQLSingleReturnStr(string.Concat(new object[]
                    {
                        "SELECT ",
                        Form1.Database.tableName("PRDCWHS3WB", false),
                        " WHERE ITMCWHS3WB.IDEN=",
                        this.ItemsTable.Rows[headIndex]["COLIDEN"]
                    })).Trim();
                    IEnumerable<DataRow> matches = dataTable.Rows.Cast<DataRow>().Where(new Func<DataRow, bool>(nameFilter.MatchesNamePrefix));
                    // The name and quantity delegates are created once and then reused by later calls.
                    if (NameSelector == null)
                    {
                        NameSelector = new Func<DataRow, object>(GetRowName);
                    }
                    // Matching rows are ordered by GetRowName and then by GetRowQuantity, and that
                    // order decides the order in which adjustment rows are inserted.
                    IOrderedEnumerable<DataRow> ordered = matches.OrderBy(NameSelector);
                    if (QuantitySelector == null)
                    {
                        QuantitySelector = new Func<DataRow, object>(GetRowQuantity);
                    }
                    IOrderedEnumerable<DataRow> source = ordered.ThenBy(QuantitySelector);
                    foreach (DataRow row in source)
                    {
                        // Only rows with COLTYPE 1 and COLCORR 0 can create adjustment rows or add
                        // CommentsList labels; all other matched rows are passed over.
                        if ((short)row["COLTYPE"] == 1 && (short)row["COLCORR"] == 0)
                        {
                            // The hashtable keeps one COLIDEN per distinct COLNME3 across all
                            // heads, so CommentsList gets each COLNME4 label only once per
                            // recalculation.
                            if (!hashtable.ContainsKey((string)row["COLNME3"]))
                            {
                                hashtable.Add((string)row["COLNME3"], (int)row["COLIDEN"]);
                                this.CommentsList.Items.Add((string)row["COLNME4"]);
                            }
                            bool matchesHead = true;
                            if (row["COLFLAG"].ToString().Contains("-"))
                            {
                                // When COLFLAG holds a dash, the text left after stripping the
                                // COLFNME prefix and quotes must equal headControl for the row to count;
                                // any other value flips matchesHead so no adjustment row is inserted.
                                if (row["COLFLAG"].ToString().Replace("-CONCTRL.COLFNME=", "").Replace("'", "") != headControl)
                                {
                                    matchesHead = !matchesHead;
                                }
                            }
                            // The placeholders #QSTCK#, #RCSTCK#, #FCSTOK# and #PCSTCK# are
                            // replaced with SQL fragments before Evaluate runs. The result is
                            // scaled by 100, so an evaluation of 0.25 becomes 25, and a result of
                            // 0 inserts nothing.
                            double adjustQuantity = Form1.Database.Evaluate(row["COLFLAG"].ToString().Replace("#QSTCK#", "(SELECT SUM(PIECES) FROM U1WRELN WHERE (ORDEN=@ORDEN) AND (LINE=@LINE))").Replace("#RCSTCK#", "(SELECT SUM(PIECES) FROM U2WRELN WHERE (ORDEN=@ORDEN) AND (LINE=@LINE))").Replace("#FCSTOK#", "U1WRELN.PIECES").Replace("#PCSTCK#", "U2WRELN.PIECES")) * 100.0;
                            if (adjustQuantity != 0.0)
                            {
                                if (matchesHead)
                                {
                                    DataRow adjustRow = this.ItemsTable.NewRow();
                                    adjustRow["COLFNME"] = "";
                                    adjustRow["COLNME1"] = "";
                                    // The label embeds the scaled value, for example "ADJQTY:25".
                                    // The same value goes into FF20.
                                    adjustRow["COLNME2"] = "ADJQTY:" + adjustQuantity;
                                    adjustRow["COLNME3"] = "";
                                    adjustRow["COLSIZE"] = 0;
                                    adjustRow["COLDTYP"] = 0;
                                    adjustRow["CTYPSWH"] = 2;
                                    adjustRow["COLSIZ2"] = 0;
                                    adjustRow["CTYPSWH2"] = 1;
                                    adjustRow["FF16"] = 0;
                                    adjustRow["FF17"] = 0;
                                    adjustRow["FF18"] = 0;
                                    adjustRow["FF19"] = 0;
                                    adjustRow["FF20"] = adjustQuantity;
                                    adjustRow["FF21"] = 0;
                                    adjustRow["FF22"] = 0;
                                    adjustRow["FF23"] = 0;
                                    adjustRow["FF24"] = 0;
                                    adjustRow["FF25"] = 0;
                                    adjustRow["FF26"] = 0;
                                    // COLUSRI holds the head's COLIDEN, which is exactly what the
                                    // forward child scan matches. A later pass therefore treats
                                    // this row as a child of the same head.
                                    adjustRow["COLUSRI"] = (int)this.ItemsTable.Rows[headIndex]["COLIDEN"];
                                    adjustRow["PRFTCTR"] = 0;
                                    adjustRow["ITM1FQTY"] = 0;
                                    adjustRow["ITM1CQTY"] = 0;
                                    adjustRow["ITM1MIN"] = 0;
                                    adjustRow["ITM1MAX"] = 0;
                                    adjustRow["ITM1ADM"] = 0;
                                    adjustRow["ITMPPRC"] = 0;
                                    adjustRow["ITMRPRC"] = 0;
                                    adjustRow["ITMCPRC"] = 0;
                                    adjustRow["ITMAPRD"] = 0;
                                    // Hashtable entries fill ITMPACK1 to ITMPACK5 on both the new
                                    // row and the head. Entries beyond the fifth are skipped even
                                    // though packSlot keeps counting. Slot order follows Hashtable
                                    // enumeration, which is not insertion order.
                                    short packSlot = 1;
                                    foreach (DictionaryEntry dictionaryEntry in hashtable)
                                    {
                                        if (packSlot <= 5)
                                        {
                                            adjustRow["ITMPACK" + packSlot] = dictionaryEntry.Value;
                                            this.ItemsTable.Rows[headIndex]["ITMPACK" + packSlot] = dictionaryEntry.Value;
                                        }
                                        packSlot += 1;
                                    }
                                    // ITEMGRPI is copied from the query row's PRDDELF, so that
                                    // column must hold an int.
                                    adjustRow["ITEMGRPI"] = (int)row["PRDDELF"];
                                    adjustRow["ITM1SIZE"] = 0;
                                    adjustRow["ITM1COLR"] = 0;
                                    adjustRow["ITM1STYL"] = 0;
                                    adjustRow["ITM1WAST"] = 0;
                                    adjustRow["ITM1DLFT"] = 0;
                                    adjustRow["ITM1COST"] = 0;
                                    // Each insert moves lastChildIndex one further, so several adjustment
                                    // rows for one head stay in the order the query sorting
                                    // produced, and the loop's next head starts past all of them.
                                    lastChildIndex++;
                                    this.ItemsTable.Rows.InsertAt(adjustRow, lastChildIndex);
                                }
                            }
                        }
                    }
                    // Rows.Count is read again on each loop test, so rows inserted for this head
                    // are counted, and the next head starts right after them.
                    headIndex = lastChildIndex + 1;
                }
                while (headIndex < this.ItemsTable.Rows.Count);
                hashtable = null;
                // The item grid is redrawn only when the query returned rows, after every head has
                // been processed.
                this.RefreshItemGrid(0);
            }
            Cursor.Current = Cursors.Default;
            dataTable = null;
        }

        /// <summary>
        /// Select gathers the rows into an array first, so deleting them does not disturb the loop.
        /// DataRow.Delete removes newly added rows outright and marks any other row as Deleted.
        /// </summary>
        private void DeleteSourceRows(object sender, EventArgs e)
        {
            DataRow[] adjustRows = this.ItemsTable.Select("COLTYPE=2");
            foreach (DataRow dataRow in adjustRows)
            {
                dataRow.Delete();
            }
        }

        private void HideLoadingPanel(object sender, EventArgs e)
        {
            this.CommentPanel.Visible = false;
        }

        private void ShowLoadingPanel(object sender, EventArgs e)
        {
            this.CommentPanel.Visible = true;
        }

        /// <summary>
        /// Appends the trimmed box text to ItemTable as a new entry. The entry gets a sequence
        /// number of Count + 1, a fixed 1, and the current detail row's MCOLRID and UNASIDN. Empty
        /// text or text that EntryExists reports is not added.
        /// </summary>
        private void AddEntry(object sender, EventArgs e)
        {
            DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
            if (!this.EntryExists(this.ArchiveNoteBox.Text.Trim()) && !this.ArchiveNoteBox.TextLength.Equals(0))
            {
                this.ItemTable.Rows.Add(new object[]
                {
                    this.ItemTable.Rows.Count + 1,
                    this.ArchiveNoteBox.Text.Trim(),
                    1,
                    (int)dataRow["MCOLRID"],
                    (int)dataRow["UNASIDN"]
                });
            }
            // The box is cleared and refocused whether or not an entry was added, so the next scan
            // or keystroke starts fresh.
            this.ArchiveNoteBox.Text = string.Empty;
            dataRow = null;
            this.ArchiveNoteBox.Focus();
        }

        private void ReplaceEntry(object sender, EventArgs e)
        {
            try
            {
                if (!this.EntryExists(this.ArchiveNoteBox.Text.Trim()) && !this.ArchiveNoteBox.TextLength.Equals(0))
                {
                    // Overwrites column 1 of ArchivedGrid's current row, under the same empty-text
                    // and EntryExists checks that AddEntry uses.
                    this.ArchivedGrid[this.ArchivedGrid.CurrentCell.RowNumber, 1] = this.ArchiveNoteBox.Text.Trim();
                }
            }
            catch (Exception)
            {
            }
            this.ArchiveNoteBox.Text = string.Empty;
            this.ArchiveNoteBox.Focus();
        }

        private void RemoveEntry(object sender, EventArgs e)
        {
            try
            {
                DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
                // The entry text is taken from ArchivedGrid's current row, with single quotes
                // doubled for the filter literal, and the ids come from the current detail row.
                // When nothing matches, indexing the first match throws and the exception is
                // swallowed.
                DataRow[] matches = this.ItemTable.Select(string.Format("ITMBARC='{0}' AND COLRIDN={1} AND UNASIDN={2}", (Convert.ToString(this.ArchivedGrid[this.ArchivedGrid.CurrentCell.RowNumber, 1]) ?? string.Empty).Replace("'", "''"), (int)dataRow["MCOLRID"], (int)dataRow["UNASIDN"]));
                matches[0].Delete();
                matches = null;
                dataRow = null;
                // Column 0 is renumbered 1, 2, 3 and so on across the table. After the second of
                // three entries is removed, the remaining two become 1 and 2.
                short position = 1;
                foreach (DataRow entryRow in this.ItemTable.Rows)
                {
                    entryRow[0] = position++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes into the current detail row's PIECES the number of ItemTable entries that share
        /// its MCOLRID and UNASIDN, so three matching entries give PIECES 3.
        /// </summary>
        private void UpdateEntryCount(object sender, EventArgs e)
        {
            this.ArchivePanel.Visible = false;
            DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
            DataRow[] entries = this.ItemTable.Select(string.Format("COLRIDN={0} AND UNASIDN={1}", (int)dataRow["MCOLRID"], (int)dataRow["UNASIDN"]));
            dataRow["PIECES"] = entries.Length;
            this.RefreshItemGrid(0);
            entries = null;
            dataRow = null;
        }

        private void ShowEntryPanel(object sender, EventArgs e)
        {
            if (((DataTable)this.DetailGrid.DataSource).Rows.Count != 0)
            {
                DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
                // The panel opens only when column 0 holds the text "0" and PRESENT is 2. COLCORR
                // and COLCORR2 supply the range text passed to ShowEntryRange.
                if ((string)dataRow[0] == "0" && (short)dataRow["PRESENT"] == 2)
                {
                    this.ArchivePanel.Visible = true;
                    this.ShowEntryRange(string.Format("Desde el {0} hasta el {1}.", new object[]
                    {
                        (int)dataRow["COLCORR"],
                        (int)dataRow["COLCORR2"]
                    }));
                    this.ArchiveNoteBox.Focus();
                }
                dataRow = null;
            }
        }

        private void OnEntryKeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the entry box acts like AddEntry; other keys are left to the box.
            if (e.KeyChar == '\r')
            {
                this.AddEntry(sender, e);
            }
        }

        private void HideFlagPanel(object sender, EventArgs e)
        {
            this.FlagPanel.Visible = false;
        }

        /// <summary>
        /// Rebuilds ArchiveTable from the COLFNME and COLNME3 of every COLTYPE 2 row. Rows inserted
        /// by RecalculateRows have both fields set to "", so they add blank pairs. Returns true
        /// only when there is nothing to show, and the panel stays hidden in that case.
        /// </summary>
        private bool LoadSummary()
        {
            this.ArchiveTable.Rows.Clear();
            foreach (DataRow dataRow in this.ItemsTable.Select("COLTYPE = 2"))
            {
                this.ArchiveTable.Rows.Add(new object[]
                {
                    (string)dataRow["COLFNME"],
                    (string)dataRow["COLNME3"]
                });
            }
            if (this.ArchiveTable.Rows.Count != 0)
            {
                this.FlagPanel.Visible = true;
                this.BindFlagGrid(this.ArchiveTable);
            }
            return this.ArchiveTable.Rows.Count == 0;
        }

        private bool LookupExists(string value)
        {
            // Null is treated as an empty string and quotes are doubled. Returns true when any
            // DetailsTable row's ITMBARC equals the value.
            return this.DetailsTable.Select(string.Format("ITMBARC='{0}'", (value ?? string.Empty).Replace("'", "''"))).Length != 0;
        }
    }
}
