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
        private void OnGridMouseClick(object e, MouseEventArgs x)
        {
            DataGrid.HitTestInfo hitTestInfo = this.DetailGrid.HitTest(x.X, x.Y);
            // Widths are saved only after a column-resize hit, not on ordinary cell clicks.
            if (hitTestInfo.Type == DataGrid.HitTestType.ColumnResize)
            {
                Cursor.Current = Cursors.WaitCursor;
                List<ColumnInfo> list = new List<ColumnInfo>();
                // Widths are read from row 0's cell bounds; a column whose bounds can't be read,
                // such as one with no row 0, is left out of the saved list instead of stopping the
                // save.
                for (int columnr = 0; columnr < ((DataTable)this.DetailGrid.DataSource).Columns.Count; columnr++)
                {
                    try
                    {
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
                    string s = XmlHelpers.SerializeObject<ColumnInfo>(list);
                    string strIn = Form1.Database.SQLSingleReturnStr(string.Concat(new object[]
                    {
                        "SELECT CLMINFO FROM CLMINFO WHERE GRDNME = '",
                        this.DetailGrid.Name.Trim(),
                        "' AND FMODUL = ",
                        Form1.AppModule,
                        " AND DOCIDEN = ",
                        Form1.Dociden
                    }));
                    // An empty result means no saved layout exists for this grid, module and
                    // document, so a row is inserted; otherwise only the blob is updated.
                    if (strIn.Length == 0)
                    {
                        SqlCeParameter[] value = new SqlCeParameter[]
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
                                Value = Objects.Converting.StrToByteArray(s)
                            }
                        };
                        // The insert records USRIDEN, but the lookup and the update match on grid
                        // name, module and document only.
                        Form1.Database.PutDataTable("INSERT INTO CLMINFO (USRIDEN, GRDNME, FMODUL, DOCIDEN, CLMINFO) VALUES (@USRIDEN, @GRDNME, @FMODUL, @DOCIDEN, @CLMINFO)", value);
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
                            new SqlCeParameter("CLMINFO", Objects.Converting.StrToByteArray(s))
                        });
                    }
                }
                catch (Exception)
                {
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void RecalculateRows(object e, EventArgs x)
        {
            string plainstring = Form1.CyphCodeSelect(110);
            string cmdQUS = string.Empty;
            string text = string.Empty;
            this.CommentsList.Items.Clear();
            // With an empty grid nothing is queried, but CommentsList has already been
            // cleared above.
            if (((DataTable)this.DetailGrid.DataSource).Rows.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            DataTable dataTable = null;
            // Earlier COLTYPE 2 rows are marked deleted before the new ones are built, so running
            // this twice does not stack adjustment rows.
            this.DeleteSourceRows(e, x);
            try
            {
                string text2 = cmdQUS;
                cmdQUS = string.Concat(new string[]
                {
                    text2,
                    "SELECT BARITEM,ISNULL(USRCORR,BARITEM) ITMCORR,CLRSQTY,SZQSTY,ADJQTY,PACK1,PACK2,PACK3,PACK4,PACK5,ITMNO FROM (SELECT BARITEM, CAST(SUM(PIECES) AS INT) AS CLRSQTY FROM (",
                    Form1.Database.tableName("REL8CONF3WBRDN33232", false),
                    " INNER JOIN ",
                    Form1.Database.tableName("STCKMNA3WB", false),
                    " ON COLRIDN = MCOLRID AND UNASIDN = SZQTYID"
                });
                // The date bounds cover the whole chosen day: GINSSTT must match the date exactly
                // and CREASTT may run up to 23:59:59 of it.
                cmdQUS = cmdQUS + " WHERE GINSSTT='" + this.DatePicker.Value.ToString("yyyy-MM-dd") + "' AND CREASTT<='" + this.DatePicker.Value.ToString("yyyy-MM-dd 23:59:59") + "' AND WARHOSE=" + this.CategoryList.Items[0].ToString() + " AND COLLECT=" + this.Keyword;
                text2 = cmdQUS;
                cmdQUS = string.Concat(new string[]
                {
                    text2,
                    " AND ADJNUMB='",
                    plainstring,
                    "' GROUP BY BARITEM)INTD) INTB ON INTA.ITMNO=INTB.BARITEM WHERE CLRSQTY-SZQSTY+ISNULL(ADJQTY,0)<>0 ORDER BY BARITEM"
                });
                foreach (DataRow dataRow in this.ItemsTable.Select("COLCORR = 2"))
                {
                    text += string.Format(" OR BARITEM IN ({0})", new object[]
                    {
                        dataRow["COLIDEN"]
                    });
                }
                // Substring drops the leading " OR" of text; if no ItemsTable row has COLCORR 2,
                // text is empty, the start lies past its end and the throw is swallowed below,
                // leaving dataTable null and nothing inserted.
                cmdQUS += text.Substring(3);
                cmdQUS += ")INTB";
                cmdQUS += " ORDER BY ITMNO";
                dataTable = Form1.Database.GetDataTable(cmdQUS);
            }
            catch (Exception)
            {
            }
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                Hashtable hashtable = new Hashtable();
                int num = 0;
                do
                {
                    Form11.NameFilter r = new Form11.NameFilter();
                    int num2 = num;
                    // Scans forward from the head row until the next head (COLTYPE 2 with COLCORR
                    // 1) or a COLTYPE 0 row; num2 ends on the last child whose COLUSRI equals the
                    // head's COLIDEN, so inserted rows land after that child.
                    for (int i = num + 1; i < this.ItemsTable.Rows.Count; i++)
                    {
                        if (((short)this.ItemsTable.Rows[i]["COLTYPE"] == 2 && (short)this.ItemsTable.Rows[i]["COLCORR"] == 1) || (short)this.ItemsTable.Rows[i]["COLTYPE"] == 0)
                        {
                            break;
                        }
                        if ((int)this.ItemsTable.Rows[i]["COLUSRI"] == (int)this.ItemsTable.Rows[num]["COLIDEN"])
                        {
                            num2 = i;
                        }
                    }
                    r.myName = (string)this.ItemsTable.Rows[num]["COLFNME"];
                    string text3 = Form1.Database.SQLSingleReturnStr(string.Concat(new object[]
                    {
                        "SELECT ",
                        Form1.Database.tableName("PRDCWHS3WB", false),
                        " WHERE ITMCWHS3WB.IDEN=",
                        this.ItemsTable.Rows[num]["COLIDEN"]
                    })).Trim();
                    // Matching, then ordering by name and quantity, decides the order in which
                    // adjustment rows are inserted beneath the head.
                    IEnumerable<DataRow> matches = dataTable.Rows.Cast<DataRow>().Where(new Func<DataRow, bool>(r.MatchesNamePrefix));
                    // The key and label delegates are created once and then reused by later calls.
                    if (KeySelector == null)
                    {
                        KeySelector = new Func<DataRow, object>(GetRowName);
                    }
                    IOrderedEnumerable<DataRow> ordered = matches.OrderBy(KeySelector);
                    if (LabelSelector == null)
                    {
                        LabelSelector = new Func<DataRow, object>(GetRowQuantity);
                    }
                    IOrderedEnumerable<DataRow> source = ordered.ThenBy(LabelSelector);
                    foreach (DataRow row in source)
                    {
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
                            bool flag2 = true;
                            if (row["COLFLAG"].ToString().Contains("-"))
                            {
                                // When COLFLAG holds a dash, the text left after stripping the
                                // COLFNME prefix and quotes must equal text3 for the row to count;
                                // any other value flips flag2 so no adjustment row is inserted.
                                if (row["COLFLAG"].ToString().Replace("-CONCTRL.COLFNME=", "").Replace("'", "") != text3)
                                {
                                    flag2 = !flag2;
                                }
                            }
                            // Evaluate receives COLFLAG with the #QSTCK#, #RCSTCK#, #FCSTOK# and
                            // #PCSTCK# tokens swapped for SQL fragments, and the result is scaled
                            // by 100; a row whose scaled value is exactly zero produces no
                            // adjustment row.
                            double num3 = Form1.Database.Evaluate(row["COLFLAG"].ToString().Replace("#QSTCK#", "(SELECT SUM(PIECES) FROM U1WRELN WHERE (ORDEN=@ORDEN) AND (LINE=@LINE))").Replace("#RCSTCK#", "(SELECT SUM(PIECES) FROM U2WRELN WHERE (ORDEN=@ORDEN) AND (LINE=@LINE))").Replace("#FCSTOK#", "U1WRELN.PIECES").Replace("#PCSTCK#", "U2WRELN.PIECES")) * 100.0;
                            if (num3 != 0.0)
                            {
                                if (flag2)
                                {
                                    DataRow dataRow2 = this.ItemsTable.NewRow();
                                    dataRow2["COLFNME"] = "";
                                    dataRow2["COLNME1"] = "";
                                    dataRow2["COLNME2"] = "ADJQTY:" + num3;
                                    dataRow2["COLNME3"] = "";
                                    dataRow2["COLSIZE"] = 0;
                                    dataRow2["COLDTYP"] = 0;
                                    dataRow2["CTYPSWH"] = 2;
                                    dataRow2["COLSIZ2"] = 0;
                                    dataRow2["CTYPSWH2"] = 1;
                                    dataRow2["FF16"] = 0;
                                    dataRow2["FF17"] = 0;
                                    dataRow2["FF18"] = 0;
                                    dataRow2["FF19"] = 0;
                                    dataRow2["FF20"] = num3;
                                    dataRow2["FF21"] = 0;
                                    dataRow2["FF22"] = 0;
                                    dataRow2["FF23"] = 0;
                                    dataRow2["FF24"] = 0;
                                    dataRow2["FF25"] = 0;
                                    dataRow2["FF26"] = 0;
                                    dataRow2["COLUSRI"] = (int)this.ItemsTable.Rows[num]["COLIDEN"];
                                    dataRow2["PRFTCTR"] = 0;
                                    dataRow2["ITM1FQTY"] = 0;
                                    dataRow2["ITM1CQTY"] = 0;
                                    dataRow2["ITM1MIN"] = 0;
                                    dataRow2["ITM1MAX"] = 0;
                                    dataRow2["ITM1ADM"] = 0;
                                    dataRow2["ITMPPRC"] = 0;
                                    dataRow2["ITMRPRC"] = 0;
                                    dataRow2["ITMCPRC"] = 0;
                                    dataRow2["ITMAPRD"] = 0;
                                    short num4 = 1;
                                    // Only the first five distinct COLNME3 keys are copied into
                                    // ITMPACK1..ITMPACK5 on both the new row and the head row;
                                    // Hashtable order is not insertion order, so which key lands
                                    // in which slot is not fixed.
                                    foreach (DictionaryEntry dictionaryEntry in hashtable)
                                    {
                                        if (num4 <= 5)
                                        {
                                            dataRow2["ITMPACK" + num4] = dictionaryEntry.Value;
                                            this.ItemsTable.Rows[num]["ITMPACK" + num4] = dictionaryEntry.Value;
                                        }
                                        num4 += 1;
                                    }
                                    dataRow2["ITEMGRPI"] = (int)row["PRDDELF"];
                                    dataRow2["ITM1SIZE"] = 0;
                                    dataRow2["ITM1COLR"] = 0;
                                    dataRow2["ITM1STYL"] = 0;
                                    dataRow2["ITM1WAST"] = 0;
                                    dataRow2["ITM1DLFT"] = 0;
                                    dataRow2["ITM1COST"] = 0;
                                    // Each insert moves num2 one further, so several adjustment
                                    // rows for one head stay in the order the query sorting
                                    // produced, and the loop's next head starts past all of them.
                                    num2++;
                                    this.ItemsTable.Rows.InsertAt(dataRow2, num2);
                                }
                            }
                        }
                    }
                    // Rows.Count is read again on every pass, so rows inserted here extend the
                    // loop instead of being skipped or overrun.
                    num = num2 + 1;
                }
                while (num < this.ItemsTable.Rows.Count);
                hashtable = null;
                this.RefreshItemGrid(0);
            }
            Cursor.Current = Cursors.Default;
            dataTable = null;
        }

        private void DeleteSourceRows(object e, EventArgs x)
        {
            DataRow[] array = this.ItemsTable.Select("COLTYPE=2");
            foreach (DataRow dataRow in array)
            {
                dataRow.Delete();
            }
        }

        private void HideLoadingPanel(object e, EventArgs x)
        {
            this.CommentPanel.Visible = false;
        }

        private void ShowLoadingPanel(object e, EventArgs x)
        {
            this.CommentPanel.Visible = true;
        }

        private void AddEntry(object e, EventArgs x)
        {
            DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
            // A code is added only when it is non-empty and EntryExists does not report it, so a
            // blank box or a repeated code adds nothing; the box is still cleared.
            if (!this.EntryExists(this.ArchiveNoteBox.Text.Trim()) && !this.ArchiveNoteBox.TextLength.Equals(0))
            {
                // The first column is a 1-based position, so the row number is the count before
                // adding plus one, e.g. 3 existing rows gives 4.
                this.ItemTable.Rows.Add(new object[]
                {
                    this.ItemTable.Rows.Count + 1,
                    this.ArchiveNoteBox.Text.Trim(),
                    1,
                    (int)dataRow["MCOLRID"],
                    (int)dataRow["UNASIDN"]
                });
            }
            this.ArchiveNoteBox.Text = string.Empty;
            dataRow = null;
            this.ArchiveNoteBox.Focus();
        }

        private void ReplaceEntry(object e, EventArgs x)
        {
            try
            {
                if (!this.EntryExists(this.ArchiveNoteBox.Text.Trim()) && !this.ArchiveNoteBox.TextLength.Equals(0))
                {
                    // Replacement follows the same rule as adding: no empty code and none that
                    // EntryExists reports.
                    this.ArchivedGrid[this.ArchivedGrid.CurrentCell.RowNumber, 1] = this.ArchiveNoteBox.Text.Trim();
                }
            }
            catch (Exception)
            {
            }
            this.ArchiveNoteBox.Text = string.Empty;
            this.ArchiveNoteBox.Focus();
        }

        private void RemoveEntry(object e, EventArgs x)
        {
            try
            {
                DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
                // Single quotes are doubled so a scanned code holding a quote cannot break the
                // Select filter.
                DataRow[] array = this.ItemTable.Select(string.Format("ITMBARC='{0}' AND COLRIDN={1} AND UNASIDN={2}", (Convert.ToString(this.ArchivedGrid[this.ArchivedGrid.CurrentCell.RowNumber, 1]) ?? string.Empty).Replace("'", "''"), (int)dataRow["MCOLRID"], (int)dataRow["UNASIDN"]));
                // Only the first match is removed; if nothing matches, the index throws and the
                // catch leaves the table as it was.
                array[0].Delete();
                array = null;
                dataRow = null;
                short num = 1;
                // After a removal, positions are rewritten 1..n in row order, so with 5 rows and
                // row 3 removed the old 4 and 5 become 3 and 4.
                foreach (DataRow dataRow2 in this.ItemTable.Rows)
                {
                    short num2 = num;
                    num = (short)(num2 + 1);
                    dataRow2[0] = num2;
                }
            }
            catch (Exception)
            {
            }
        }

        private void UpdateEntryCount(object e, EventArgs x)
        {
            this.ArchivePanel.Visible = false;
            DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
            DataRow[] array = this.ItemTable.Select(string.Format("COLRIDN={0} AND UNASIDN={1}", (int)dataRow["MCOLRID"], (int)dataRow["UNASIDN"]));
            // PIECES becomes the number of codes entered for this line's colour and size pair, one
            // piece per code.
            dataRow["PIECES"] = array.Length;
            this.RefreshItemGrid(0);
            array = null;
            dataRow = null;
        }

        private void ShowEntryPanel(object e, EventArgs x)
        {
            if (((DataTable)this.DetailGrid.DataSource).Rows.Count != 0)
            {
                DataRow dataRow = ((DataTable)this.DetailGrid.DataSource).Rows[this.DetailGrid.CurrentCell.RowNumber];
                // The entry panel opens only for lines whose first column is "0" and whose PRESENT
                // is 2; the message gives the COLCORR to COLCORR2 range.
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

        private void OnEntryKeyPress(object e, KeyPressEventArgs x)
        {
            // Enter in the code box adds the entry, so a scanner that ends with a carriage return
            // adds each scan on its own.
            if (x.KeyChar == '\r')
            {
                this.AddEntry(e, x);
            }
        }

        private void HideFlagPanel(object e, EventArgs x)
        {
            this.FlagPanel.Visible = false;
        }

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
            // Returns true only when there are no COLTYPE 2 rows; otherwise the flag panel is
            // shown with them and false is returned.
            return this.ArchiveTable.Rows.Count == 0;
        }

        private bool LookupExists(string value)
        {
            // Quotes are doubled so the code can be put directly into the Select filter.
            return this.DetailsTable.Select(string.Format("ITMBARC='{0}'", (value ?? string.Empty).Replace("'", "''"))).Length != 0;
        }
    }
}
