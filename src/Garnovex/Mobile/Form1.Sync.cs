/*
 * Runs a polling loop that keeps the local SQL Server Compact database and the server in step
 * while a user code and a server address are set. Each cycle first asks the server for settings,
 * which also decides the online flag, then walks MIL_INFO to download changed tables page by page
 * through BulkInsertFromJSON or tableInsertForChange. After that it posts each queued MIL_DATUP
 * change and reports the online state to the UI. UI work always goes through Invoke, and the cycle
 * then sleeps 15 seconds.
 */
using Garnovex.Assembly;
using Microsoft.WindowsCE.Forms;
using System;
using System.Windows.Forms;
using System.Data;
using RFID_UHF_Net;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on a thread that is not the UI thread, given the InvokeRequired checks, until
        /// syncLoopRunning turns false; that flag is read only at the top of each cycle, so a stop
        /// can wait for one full pass plus the 15 second sleep.
        /// </summary>
        private void SyncLoop()
        {
            // Filled only from a DTUP entry in the settings reply and passed to
            // InstallDatabaseFile; these stay zero or empty when the reply has no DTUP entry.
            int workerId = 0;

            short postColumn = 0;
            short postRow = 0;
            string alias = string.Empty;

            Dictionary<string, object> param = new Dictionary<string, object>();
            // Created on first use and reused so that each cycle does not build a new delegate for
            // ShowLoadingStatus.
            ActionCallback loadingCallback = null;

            while (syncLoopRunning)
            {
                // Each cycle begins with the loading panel hidden, even when it skips all the sync
                // work.
                HideLoadingPanelOnUiThread();
                if (userInfo.Code != string.Empty)
                {
                    if (!string.IsNullOrEmpty(globalVal.serverIp))
                    {
                        // Refreshed every cycle, so every request in this pass carries the current
                        // AppMac value as MACID.
                        machineId = AppMac;

                        // Reset each cycle so that values from an earlier DTUP entry do not reach
                        // InstallDatabaseFile when the new reply has none.
                        workerId = 0;
                        postColumn = 0;
                        postRow = 0;
                        alias = string.Empty;

                        param = new Dictionary<string, object>();
                        param.Add("ACTPROC", "RECEIVE");
                        param.Add("SUBPROC", "MIL");
                        param.Add("MACID", machineId);
                        param.Add("TYPE", "PARA");
                        // A null reply is the only thing that marks the device offline; when that
                        // happens, no MIL_INFO download or MIL_DATUP post runs this cycle.
                        JObject settingsReply = this.RequestJson(globalVal.serverIp, "BUSINESS", param);

                        if (settingsReply != null)
                        {
                            globalVal.OffOrOnline = true;
                            // A reply with no PROCESS array throws here, outside any try in this
                            // loop.
                            foreach (JToken token in settingsReply["PROCESS"])
                            {
                                var jo = (JObject)token;

                                // An entry is matched against both DTUP and DATA, so one entry can
                                // be handled as both. If several DTUP entries arrive, the last one
                                // wins.
                                if (ParseSimple(jo["TYPE"]).Equals("DTUP"))
                                {
                                    workerId = Convert.ToInt32(ParseSimple(jo["INIT_WORKER_IDNO"]));
                                    alias = ParseSimple(jo["ALIAS"]);
                                    // A non-numeric POSTCOL or POSTROW throws in the conversion.
                                    postColumn = Convert.ToInt16(ParseSimple(jo["POSTCOL"]));
                                    postRow = Convert.ToInt16(ParseSimple(jo["POSTROW"]));
                                }

                                // Each DATA entry becomes one row in the local table named by
                                // TABLE_TYPE, and a failure in one entry is caught so the
                                // remaining entries still run.
                                if (ParseSimple(jo["TYPE"]).Equals("DATA"))
                                {
                                    try
                                    {
                                        // Runs a statement made from two resource strings around
                                        // the quoted table name, before the insert on that same
                                        // table.
                                        Database.PutDataTable(Strings.ResourceDecryptor.DecryptResourceString(16438) + QuoteTableName(ParseSimple(jo["TABLE_TYPE"])) + Strings.ResourceDecryptor.DecryptResourceString(16546));
                                        // RESULT_DATE comes from the reply's top-level DATE, so
                                        // every row from one reply shares the same timestamp.
                                        Database.PutDataTable("INSERT INTO " + QuoteTableName(ParseSimple(jo["TABLE_TYPE"])) + "(BARCODE_GUBUN, RESULT_GUBUN, RESULT_DATE, TIDVALUE) VALUES(@BARCODE_GUBUN, @RESULT_GUBUN, @RESULT_DATE, @TIDVALUE)",
                                                           new SqlCeParameter[] {
                                                           new SqlCeParameter
                                                           {
                                                               ParameterName = "@BARCODE_GUBUN",
                                                               SqlDbType = SqlDbType.NVarChar,
                                                               Value = ParseSimple(jo["BARCODE_GUBUN"])
                                                           },

                                                           new SqlCeParameter
                                                           {
                                                               ParameterName = "@RESULT_GUBUN",
                                                               SqlDbType = SqlDbType.NVarChar,
                                                               Value = ParseSimple(jo["RESULT_GUBUN"])
                                                           },

                                                           new SqlCeParameter
                                                           {
                                                               ParameterName = "@RESULT_DATE",
                                                               SqlDbType = SqlDbType.DateTime,
                                                               Value = parseDateLong(ParseSimple(settingsReply["DATE"]))
                                                           },
                                                          
                                                           new SqlCeParameter
                                                           {
                                                               ParameterName = "@TIDVALUE",
                                                               SqlDbType = SqlDbType.Int,
                                                               Value = ParseSimple(jo["TIDVALUE"])
                                                           } });
                                    }

                                    catch (System.Exception ex)
                                    {

                                    }
                                }
                            }

                            // Clears the reply tokens once all entries are processed.
                            settingsReply.RemoveAll();
                            settingsReply = null;
                        }
                        else
                            globalVal.OffOrOnline = false;

                        if (globalVal.OffOrOnline)
                        {
                            try
                            {
                                    // An exception anywhere in this loop, for example a null
                                    // INIT_DATE cast or an empty initCode, ends the MIL_INFO pass
                                    // for this cycle. The queue push below still runs.
                                    foreach (DataRow infoRow in Database.GetDataTable("SELECT * FROM MIL_INFO").Rows)
                                    {
                                        var paging = new PagingState();

                                        String initCode = infoRow["INIT_CODE"].ToString().Trim();
                                        String initType = infoRow["INIT_TYPE"].ToString().Trim();
                                        String initDate = ((System.DateTime)infoRow["INIT_DATE"]).ToString(date_format_long);
                                        // recCount decides how many pages of 1000 rows the loop
                                        // below asks for.
                                        paging.recCount = (int)infoRow["RDCNT"];
      
                                        // needsDownload turns false only for the MMMM/TABLE row.
                                        // isDownloadOK stays false unless an install or a page
                                        // insert succeeds.
                                        bool needsDownload = true;
                                            bool isDownloadOK = false;
                                        
                                            // A row with INIT_TYPE MMMM and INIT_CODE TABLE
                                            // installs the whole database file rather than
                                            // downloading rows.
                                            if (initType.Equals("MMMM") && initCode.Equals("TABLE"))
                                            {
                                                // The loading status can be shown only from the UI
                                                // thread. When this method is already on that
                                                // thread, the status is not shown.
                                                if (InvokeRequired)
                                                {
                                                    if (loadingCallback == null)
                                                    {
                                                        loadingCallback = new ActionCallback(ShowLoadingStatus);
                                                    }

                                                    Invoke(loadingCallback);
                                                }

                                                // Pads the post numbers to fixed widths, for example
                                                // column 7 becomes "007" and row 3 becomes "03".
                                                if (this.InstallDatabaseFile(workerId, alias, postColumn.ToString().PadLeft(3, '0'), postRow.ToString().PadLeft(2, '0')))
                                                {
                                                    isDownloadOK = true;
                                                    HideLoadingPanelOnUiThread();
                                                }

                                                // With needsDownload false, the paging loop below
                                                // still steps through its ranges but sends no
                                                // request.
                                                needsDownload = false;
                                            }

                                        // Stays null unless a COMMIT reply arrives, and it is
                                        // later passed to parseDateLong for the MIL_INFO update.
                                        string commitDate = null;
                                        int totalRecCount = paging.recCount;
                                        paging.Position = 0;
                                        int processCount = 1000;
                                        int processSeq = 0;

                                        bool isLoop = false;
                                        bool isFirstTime = true;

                                        // Splits recCount into 1-based inclusive ranges of at most
                                        // 1000. For recCount 2500 the passes are 1~1000, 1001~2000
                                        // and 2001~2500. For exactly 1000 there is one pass,
                                        // 1~1000, and for 0 there is one pass, 1~0.
                                        do
                                        {
                                            // totalRecCount counts the rows not yet covered, so
                                            // the loop continues only while more than one full
                                            // page is left.
                                            if(totalRecCount > processCount)
                                            {
                                                if(paging.Position == 0)
                                                {
                                                    paging.Position = 1;
                                                    processSeq = processCount;
                                                }
                                                else
                                                {
                                                    // Each later page starts right after the previous
                                                    // range's end.
                                                    paging.Position = (processSeq + 1);
                                                    processSeq = (processSeq + processCount);
                                                }

                                                isLoop = true;
                                                totalRecCount = totalRecCount - processCount;
                                            }
                                            else
                                            {
                                                // The final or only page always ends at recCount,
                                                // whatever the page size.
                                                if(paging.Position == 0)
                                                {
                                                    paging.Position = 1;
                                                    processSeq = paging.recCount;
                                                }
                                                else
                                                {
                                                    paging.Position = (processSeq + 1);
                                                    processSeq = paging.recCount;
                                                }

                                                isLoop = false;
                                            }
                                        
                                            // downloadEnabled can turn off every download without
                                            // affecting the paging or the MIL_INFO update that
                                            // follows.
                                            if (needsDownload && downloadEnabled)
                                            {
                                                // Downloads apply only to codes that start with '_'
                                                // or rows of type TABLE. initCode[0] throws on an
                                                // empty code, and that throw ends the MIL_INFO pass
                                                // for this cycle.
                                                if (initCode[0].Equals('_') || initType.Equals("TABLE"))
                                                {
                                                    param = new Dictionary<string, object>();
                                                    param.Add("ACTPROC", "COMMIT");
                                                    param.Add("INIT_CODE", initCode);
                                                    param.Add("MACID", machineId);
                                                    param.Add("INIT_DATE", initDate);

                                                    // TABLE rows are fetched page by page and fully
                                                    // replaced. Other types send no ROWCNT and are
                                                    // merged by tableInsertForChange, which runs once
                                                    // for each page range.
                                                    if (initType.Equals("TABLE"))
                                                    {
                                                        // The server receives a range text, for example
                                                        // "ROWCNT= 1001~2000".
                                                        param.Add("ROWCNT", "ROWCNT= " + paging.Position + "~" + processSeq);

                                                        // The local table is emptied only before the first
                                                        // page, so later pages add to it. The delete runs
                                                        // before the request, so if the request fails the
                                                        // table stays empty, and errors in the delete are
                                                        // ignored.
                                                        if (isFirstTime)
                                                        {
                                                            try
                                                            {
                                                                using (SqlCeCommand deleteCommand = new SqlCeCommand("DELETE FROM " + QuoteTableName(initCode), Database.GetConnection()))
                                                                {
                                                                    deleteCommand.ExecuteNonQuery();
                                                                }
                                                            }
                                                            catch (System.Exception ex)
                                                            {

                                                            }

                                                            isFirstTime = false;
                                                        }
                                                    }
                                                    
                                                    // A null reply leaves isDownloadOK and commitDate as
                                                    // the previous page left them.
                                                    JObject commitReply = this.RequestJson(globalVal.serverIp, "BUSINESS", param);

                                                    if (commitReply != null)
                                                    {
                                                        // Dots in the server date become slashes before
                                                        // parseDateLong reads the date.
                                                        commitDate = ParseSimple(commitReply["DATE"]).Replace('.', '/');

                                                        if (initType.Equals("TABLE"))
                                                        {
                                                            // The progress form gets the shared PagingState, so
                                                            // it reflects the current page Position and
                                                            // recCount. Its text is updated on the UI thread.
                                                            ProgressDisplay progress = new ProgressDisplay();
                                                            progress.Progress = paging;
                                                            progress.Owner = this;
                                                            progress.textMsg = initCode;
                                                            if (progress.textMsg != null && InvokeRequired)
                                                            {
                                                                Invoke(new ActionCallback(progress.UpdateProgressText));
                                                            }

                                                            // isDownloadOK is overwritten on every page, so the
                                                            // MIL_INFO update below follows the result of the
                                                            // last page requested.
                                                            isDownloadOK = BulkInsertFromJSON(initCode, (JArray)commitReply["PROCESS"]);
                                                            HideLoadingPanelOnUiThread();
                                                        }
                                                        else
                                                            isDownloadOK = this.tableInsertForChange(initCode, initType, (JArray)commitReply["PROCESS"]);

                                                        // Frees the reply's tokens once the rows are stored.
                                                        commitReply.RemoveAll();
                                                    }

                                                    commitReply = null;
                                                }
                                            }

                                        } while(isLoop);
                                        

                                        // For the MMMM/TABLE install path, this runs with
                                        // commitDate still null.
                                        if (isDownloadOK)
                                        {
                                            bool isDelete = true;
                                            // For DATA rows, the server is asked to delete what it
                                            // sent. A REC_COUNT of "0" keeps MIL_INFO unchanged,
                                            // so the same download is tried again next cycle.
                                            if (initType.Equals("DATA"))
                                            {
                                                param = new Dictionary<string, object>();
                                                param.Add("INIT_CODE", initCode);
                                                param.Add("ACTPROC", "DELETE");
                                                param.Add("MACID", machineId);

                                                JObject deleteResult = this.RequestJson(globalVal.serverIp, "BUSINESS", param);

                                                try
                                                {
                                                    // If the delete reply is null, the exception is
                                                    // caught and isDelete stays true, so MIL_INFO is
                                                    // still marked.
                                                    if (ParseSimple(deleteResult["REC_COUNT"]).Equals("0"))
                                                        isDelete = false;

                                                    deleteResult = null;
                                                }
                                                catch (System.Exception ex)
                                                {

                                                }
                                            }
                                            
                                            // Marks the row as MMMM with the server's date, which
                                            // takes it out of the TABLE and DATA handling on later
                                            // cycles.
                                            if (isDelete)
                                            {
                                                try
                                                {
                                                    SqlCeParameter[] updateParams = new SqlCeParameter[3];
                                                    updateParams[0] = new SqlCeParameter
                                                        {
                                                            ParameterName = "@INIT_TYPE",
                                                            SqlDbType = SqlDbType.NVarChar,
                                                            Value = "MMMM"
                                                        };
                                                    // The date is the one from the last COMMIT reply
                                                    // that arrived.
                                                    updateParams[1] = new SqlCeParameter
                                                        {
                                                            ParameterName = "@INIT_DATE",
                                                            SqlDbType = SqlDbType.DateTime,
                                                            Value = parseDateLong(commitDate)
                                                        };
                                                    updateParams[2] = new SqlCeParameter
                                                        {
                                                            ParameterName = "@INIT_CODE",
                                                            SqlDbType = SqlDbType.NVarChar,
                                                            Value = initCode
                                                        };
                                                    Database.PutDataTable("UPDATE MIL_INFO SET INIT_TYPE = @INIT_TYPE, " + 
                                                                       " INIT_DATE = @INIT_DATE WHERE INIT_CODE = @INIT_CODE", updateParams);
                                                    updateParams = null;
                                                }
                                                catch (System.Exception ex)
                                                {
                                                    
                                                }
                                            }
                                        }
                                    }
                            }
                            catch (System.Exception ex)
                            {
                                
                            }

                            // MIL_DATUP holds local changes that are waiting to be posted.
                            var pendingQuery = "SELECT BUSINESS,SUBPROC,SEQNO,TYPE,HTTP,SQLCE FROM MIL_DATUP";
                            try
                            {
                                    foreach (DataRow queuedRow in Database.GetDataTable(pendingQuery).Rows)
                                    {
                                        int seqNo, business;
                                        seqNo = (int)queuedRow["SEQNO"];
                                        business = (int)queuedRow["BUSINESS"];
                                        String sqlCe = ((string)queuedRow["SQLCE"]).Trim();
                                        // The row is marked TYPE '1' before the post, so it is
                                        // flagged as in flight while the request runs.
                                        Database.PutDataTable("UPDATE MIL_DATUP SET TYPE = '1' WHERE SEQNO = " + seqNo);
                                        // ourTable builds the post body from the BUSINESS number
                                        // and the stored SQLCE text.
                                        String postResult = this.jsonPost(globalVal.serverIp, ourTable(business, sqlCe), "POST");

                                        // A positive count from the server removes the row, and
                                        // any other number resets it to TYPE '0' for the next
                                        // cycle. A non-numeric reply throws, which ends this pass
                                        // and leaves the row at TYPE '1'.
                                        if (Convert.ToInt32(postResult) > 0)
                                            Database.PutDataTable("DELETE MIL_DATUP WHERE SEQNO = " + seqNo);
                                        else
                                            Database.PutDataTable("UPDATE MIL_DATUP SET TYPE = '0' WHERE SEQNO = " + seqNo);
                                    }
                            }
                            catch (System.Exception ex)
                            {
                                
                            }
                        }
                    }
                }

                // Runs on every cycle, including when no user is set or no server address is set;
                // in those cases it shows the flag as the last cycle left it.
                ShowSyncStateOnUiThread(globalVal.OffOrOnline);

                // Fixes the polling interval at 15 seconds between the end of one cycle and the
                // start of the next.
                Thread.Sleep(15000);
            }
        }

        /// <summary>
        /// Brackets the name and doubles any closing bracket inside it, so "a]b" becomes "[a]]b]"
        /// and stays one identifier.
        /// </summary>
        private static string QuoteTableName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Appends every element of the JSON array as a new row of the named table, matching
        /// properties to columns by column name. It returns true only when all rows are inserted;
        /// an error outside the per-column try propagates to the caller, which then skips the
        /// MIL_INFO update.
        /// </summary>
        public bool BulkInsertFromJSON(string tableType, JArray jsonMainNode)
        {
            bool res = false;
            using (SqlCeCommand command = Database.GetConnection().CreateCommand())
            {
                // TableDirect opens the table by its raw name, so tableType must be an exact table
                // name without brackets.
                command.CommandText = tableType;
                command.CommandType = CommandType.TableDirect;

                // An updatable result set lets records be inserted straight into the table without
                // building an INSERT statement.
                SqlCeResultSet resultset = command.ExecuteResultSet(ResultSetOptions.Updatable);
                                 
                for (int i = 0; i < jsonMainNode.Count; i++)
                {
                    // The new record takes its column layout from the table, so the field loop
                    // covers every column, including ones the JSON lacks.
                    var record = resultset.CreateRecord();

                    DateTime dateValue = default(DateTime);
                    byte[] binaryValue = null;
                    string stringValue = string.Empty;
                    double doubleValue = 0;
                    short shortValue = 0;
                    int intValue = 0;

                    JToken jo = jsonMainNode[i];

                    // Reads the column count once and stores it in field, which bounds j.
                    for (int field=record.FieldCount, j = 0; j < field; j++)
                    {
                        // Each column starts from fresh defaults, so a parse failure stores the
                        // current time for datetime, null for image, an empty string for text
                        // types and zero for numbers.
                        dateValue = DateTime.Now;
                        binaryValue = null;
                        stringValue = string.Empty;
                        doubleValue = 0;
                        shortValue = 0;
                        intValue = 0;

                        // Any parse error is caught for that column only, so one bad value falls
                        // back to its default and the rest of the row still loads.
                        try
                        {
                            if (record.GetDataTypeName(j).Equals("nvarchar") ||
                                record.GetDataTypeName(j).Equals("ntext") ||
                                record.GetDataTypeName(j).Equals("nchar") ||
                                record.GetDataTypeName(j).Equals("text"))
                            {
                                stringValue = ParseSimple(jo[record.GetName(j)]);
                            }
                            else if (record.GetDataTypeName(j).Equals("datetime"))
                            {
                                // Row dates use parseDateShort, while the settings and commit
                                // dates elsewhere use parseDateLong.
                                dateValue = parseDateShort(ParseSimple(jo[record.GetName(j)]));
                            }
                            else if (record.GetDataTypeName(j).Equals("float"))
                            {
                                // The value is parsed as a float with the invariant culture, so a
                                // dot is always the decimal separator, and the result is passed
                                // through Database.RoundToNearest with 2.
                                doubleValue = Database.RoundToNearest(float.Parse(ParseSimple(jo[record.GetName(j)]), System.Globalization.NumberStyles.Float,
                                                                                                                                                      System.Globalization.CultureInfo.InvariantCulture), 2);
                            }
                            else if (record.GetDataTypeName(j).Equals("image"))
                            {
                                // Image columns arrive as Base64 text and are stored as bytes.
                                binaryValue = Convert.FromBase64String(ParseSimple(jo[record.GetName(j)]));
                            }
                            else if (record.GetDataTypeName(j).Equals("smallint"))
                            {
                                shortValue = Convert.ToInt16(ParseSimple(jo[record.GetName(j)]));
                            }
                            else
                            {
                                // Any column type not matched above is read as a 32-bit integer.
                                intValue = Convert.ToInt32(ParseSimple(jo[record.GetName(j)]));
                            }

                        }
                        catch
                        {

                        }


                        // The type test is repeated so that each column is written with the setter
                        // that matches its type name, using the value chosen above.
                        if (record.GetDataTypeName(j).Equals("nvarchar") ||
                               record.GetDataTypeName(j).Equals("ntext") ||
                               record.GetDataTypeName(j).Equals("nchar") ||
                               record.GetDataTypeName(j).Equals("text"))
                        {
                            record.SetSqlString(j, stringValue);
                        }
                        else if (record.GetDataTypeName(j).Equals("datetime"))
                        {
                            record.SetSqlDateTime(j, dateValue);
                        }
                        else if (record.GetDataTypeName(j).Equals("float"))
                        {
                            record.SetSqlDouble(j, doubleValue);
                        }
                        else if (record.GetDataTypeName(j).Equals("image"))
                        {
                            record.SetSqlBinary(j, binaryValue);
                        }
                        else if (record.GetDataTypeName(j).Equals("smallint"))
                        {
                            record.SetSqlInt16(j, shortValue);
                        }
                        else
                        {
                            record.SetSqlInt32(j, intValue);
                        }
                    }

                    // Rows are inserted one at a time as each JSON element is processed, so an
                    // error partway leaves the earlier rows in the table.
                    resultset.Insert(record);
                }

                // The result set is closed before the command's using block ends.
                resultset.Close();
                resultset.Dispose();

                command.Dispose();
                res = true;
            }

            // Empties the caller's array after the insert, so it cannot be read again once this
            // returns.
            jsonMainNode.RemoveAll();
            jsonMainNode = null;

            return res;
        }
    }
}
