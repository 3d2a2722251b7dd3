/*
 * Builds upload payloads from the local database and exchanges them with a server over HTTP on
 * port 540. ourTable reads one record by REF into a dictionary, adds MachineID and TableName, and,
 * depending on the table name, queues child queries whose rows are added as lists under their own
 * keys; any empty result makes it return null. jsonPost serializes such a dictionary, POSTs it and
 * returns the last non-null JSON token value. SendLogEntry fetches remote data and turns it into
 * an insert into GROUPCODES. InstallDatabaseFile downloads a replacement .sdf file, swaps it in,
 * reopens and logs in, then deletes rows tied to some group codes; two helpers marshal UI updates
 * onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Garnovex.Objects;
using System.Reflection;
using Microsoft.WindowsCE.Forms;
using Microsoft.Win32;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security;
using System.Security.Cryptography;
using Res = Strings.ResourceDecryptor;


namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns null when the main row or any queued child query yields no rows; otherwise the
        /// result holds the main columns, MachineID, TableName and one list of row dictionaries per
        /// child step. REF should match at most one row, because a second row would repeat column
        /// keys and Add would throw.
        /// </summary>
        public Dictionary<string, object> ourTable(int alref, string tblName)
        {
            bool success = true;
            string veriCd = @"select * from " + tblName + @" where REF=" + alref;
            Dictionary<string, object> reVal = new Dictionary<string, object>();
            DataTable dt = Database.GetDataTable(veriCd);
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    var value = dr[dc];
                    // DateTime values become strings in date_format_short, so the payload carries
                    // formatted dates; DBNull values are passed through unchanged.
                    if (dc.DataType == typeof(DateTime) && value != DBNull.Value)
                    {
                        DateTime dtValue = (DateTime)value;
                        value = dtValue.ToString(date_format_short);
                    }
                    reVal.Add(dc.ColumnName, value);
                }
            }
            // An empty main result only marks failure here; child steps are still built below and
            // null is returned at the end.
            if (dt.Rows.Count.Equals(0))
                success = false;

            // If the table itself has a column named MachineID or TableName, these Add calls throw
            // on the duplicate key.
            reVal.Add("MachineID", machineId);
            reVal.Add("TableName", tblName.Trim());

            // pType is a numeric code appended to some child queries below, for example STRFIS
            // gives 4; any other table leaves it at 0.
            int pType = 0;
            if (tblName.Equals("STRFIS"))
                pType = 4;
            if (tblName.Equals("STODEM"))
                pType = 5;
            if (tblName.Equals("STINVOI"))
                pType = 10;
            if (tblName.Equals("STLINE"))
                pType = 6;
            // Each QueryStep holds the output key, the SQL to run and a column name or null; that
            // third value is not read in this method.
            List<QueryStep> sbTblLst = new List<QueryStep>();
            if (tblName.Equals("STXRAY"))
                sbTblLst.Add(new QueryStep("STXRAYLINE", @"select * from STXRAYLINE where HEADERREF=" + alref, "LINENO_"));
            if (tblName.Equals("WORKORDER"))
            {
                string offFiche = "";
                // Rows[0] throws if no WORKORDER has this LOGICALREF, and the cast expects
                // FICHETYPE to be a short. FICHETYPE 25 widens the OPERTYPE filter below from IN
                // (1) to IN (1,27).
                DataRow drx = Database.GetDataTable("SELECT TOP 1 FICHETYPE FROM WORKORDER WHERE LOGICALREF=" + alref).Rows[0];
                if ((short)drx["FICHETYPE"] == 25)
                    offFiche = ",27";
                drx = null;
                sbTblLst.Add(new QueryStep("WORKORDER_ACTION", @"select *,FICHENO+'*' AS FICHENO from WORKORDER_ACTION WITH (NOLOCK) WHERE workorder_ref=" + alref + " AND OPERTYPE IN (1" + offFiche + ")", "IOLINENO_"));
                // Checkups are queued only when some action row points back at this order through
                // CHECKUPREF.
                if (Database.SQLSingleReturnInt(@"select count(*) from WORKORDER_ACTION WITH (NOLOCK) where CHECKUPREF=" + alref) > 0)
                    sbTblLst.Add(new QueryStep("WORKORDER_CHECKUPS", @"select * from WORKORDER_CHECKUPS WITH (NOLOCK) where REF=" + alref, null));
            }
            // The table names and SQL fragments in these branches come from
            // Res.DecryptResourceString by numeric id, with alref and often pType concatenated
            // between them.
            if (tblName.Equals(Res.DecryptResourceString(12768)))
            {
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(12786), Res.DecryptResourceString(12804) + alref + Res.DecryptResourceString(12830) + pType, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(12862), Res.DecryptResourceString(12882) + alref + Res.DecryptResourceString(12904) + pType, null));
            }
            if (tblName.Equals(Res.DecryptResourceString(12936)))
            {
                // Takes the first cell of the first row as an int; an empty result throws and the
                // exception leaves ourTable.
                int linkedRef = (int)Database.GetDataTable(Res.DecryptResourceString(12954) + alref + Res.DecryptResourceString(13054) + pType).Rows[0][0];
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13086), Res.DecryptResourceString(13104) + alref + Res.DecryptResourceString(13130) + pType, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13162), Res.DecryptResourceString(13182) + linkedRef + Res.DecryptResourceString(13204) + pType, null));
            }
            if (tblName.Equals(Res.DecryptResourceString(13236)))
            {
                int headerRef = (int)Database.GetDataTable(Res.DecryptResourceString(13254) + alref).Rows[0][0];
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13354), Res.DecryptResourceString(13372) + alref, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13398), Res.DecryptResourceString(13414) + alref, Res.DecryptResourceString(13440)));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13466), Res.DecryptResourceString(13484) + alref + Res.DecryptResourceString(13510) + pType, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13542), Res.DecryptResourceString(13562) + alref + Res.DecryptResourceString(13584) + pType, null));
                // This step is conditional and keyed on headerRef, not on alref.
                if (Database.SQLSingleReturnInt(Res.DecryptResourceString(13616) + headerRef) > 0)
                    sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13716), Res.DecryptResourceString(13734) + headerRef, null));
            }
            if (tblName.Equals(Res.DecryptResourceString(13760)))
            {
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13776), Res.DecryptResourceString(13792) + alref + Res.DecryptResourceString(13950), null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13956), Res.DecryptResourceString(13974) + alref, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(13994), Res.DecryptResourceString(14012) + alref + Res.DecryptResourceString(14038) + pType, null));
                sbTblLst.Add(new QueryStep(Res.DecryptResourceString(14070), Res.DecryptResourceString(14090) + alref + Res.DecryptResourceString(14112) + pType, null));
            }
            if (tblName.Equals("COLLECTIONS"))
            {
                DataTable dtPrccCrdLines = null;
                // Any failure in the lookup is swallowed, and then the CLPRCCRD step is simply not
                // queued.
                try
                {
                    // This query only tests whether lines exist; LINENO_ is shifted by one, so a
                    // stored 0 is reported as 1.
                    dtPrccCrdLines = Database.GetDataTable(@"SELECT (LINENO_+1) AS LINENO_,BIRIMPB,OPPOSTYPE,ORIGFICHEREF,PAYMENTORDER,TRCURR FROM CLCARD WHERE FTIME>=0 AND COLLECTIONREF=" + alref);
                    if (dtPrccCrdLines.Rows.Count > 0)
                        sbTblLst.Add(new QueryStep("CLPRCCRD", @"SELECT (LINENO_+1) AS LINENO_,1 AS REF,CAST(PAYMENTORDER AS NUMERIC(1,0)) AS DOCTYPE,OPPOSTYPE,ORIGFICHEREF,BIRIMPB,TRCURR FROM CLCARD WHERE FTIME>=0 AND COLLECTIONREF=" + alref, null));
                }
                catch (Exception) { }
                if (dtPrccCrdLines != null)
                    dtPrccCrdLines = null;

            }
            if (success)
            {
                // Steps run in queue order. The first one with no rows sets success to false and
                // stops the loop, so the whole method returns null even though earlier lists were
                // already added.
                for (int q = 0; q <= sbTblLst.Count - 1; q++)
                {
                    List<Dictionary<string, object>> subTblList = new List<Dictionary<string, object>>();
                    DataTable dt2 = Database.GetDataTable(sbTblLst[q].Sql);
                    foreach (DataRow dr in dt2.Rows)
                    {
                        Dictionary<string, object> subReVal = new Dictionary<string, object>();
                        foreach (DataColumn dc in dt2.Columns)
                        {
                            var value = dr[dc];
                            if (dc.DataType == typeof(DateTime) && value != DBNull.Value)
                            {
                                value = ((DateTime)value).ToString(date_format_short);
                            }
                            subReVal.Add(dc.ColumnName, value);
                        }
                        subTblList.Add(subReVal);
                    }
                    if (dt2.Rows.Count.Equals(0))
                    {
                        success = false;
                        break;
                    }
                    // Each step's TableName must be unique, or Add throws.
                    reVal.Add(sbTblLst[q].TableName, subTblList);
                    subTblList = null;
                    dt2 = null;
                }
            }
            if (!success)
                return null;
            return reVal;
        }

        /// <summary>
        /// Returns an empty string when dictionary is null, for example when ourTable returned
        /// null, and on any exception such as a network error, an HTTP error status or unreadable
        /// JSON, since all of them are caught below.
        /// </summary>
        public string jsonPost(string tboxIp, Dictionary<string, object> dictionary, string sendParametre)
        {
            string reVal = "";
            if (dictionary != null)
            {
                string strPost = JsonConvert.SerializeObject(dictionary);

                string jsonResult = "";
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + tboxIp + ":540/" + sendParametre);
                    request.ContentType = "application/json";
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    request.Accept = "application/json";
                    request.Method = "POST";


                    request.AllowWriteStreamBuffering = true;
                    // The body is written and the stream closed before GetResponse is called; the
                    // response is read while still inside this using block.
                    using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                    {
                        sw.Write(strPost);
                        sw.Flush();
                        sw.Close();

                        HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                        using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                        {
                            jsonResult = sr.ReadToEnd();
                        }
                    }


                    // Every token is read and the last non-null Value wins, and property names
                    // count too. For {"a":1,"b":null} the tokens are a, 1, b and a null, so the
                    // result is "b".
                    using (var jsonReader = new JsonTextReader(new StringReader(jsonResult)))
                    {
                        while (jsonReader.Read())
                        {
                            if (jsonReader.Value == null)
                                continue;
                            reVal = jsonReader.Value.ToString().Trim();
                        }
                        jsonReader.Close();
                    }
                    request = null;
                    jsonResult = null;
                }
                catch (Exception) { }
            }
            return reVal;
        }

        private static void SendLogEntry(string veri)
        {
            Dictionary<string, object> dictionaryr = new Dictionary<string, object>();
            dictionaryr.Add("MachineID", "<APP_ID>");
            dictionaryr.Add("AppPass", "<APP_PASSWORD>");
            dictionaryr.Add("MID", machineId);
            dictionaryr.Add("DBName", "BARSISNETERP");
            dictionaryr.Add("@Code", veri);


            JObject jMessage = TryRemoteDataRead(globalVal.serverIp, "ZtI85cMF", dictionaryr);
            if (jMessage != null)
            {
                bool silVeEkle = false;
                string veriCd = string.Empty;

                try
                {
                    // The statement starts with veri and a resource fragment, then each Data entry
                    // is appended as name='value',. For an entry whose text reads NAME: ABC (x),
                    // tVet[1] is "ABC (x)" and the cut at the last space leaves ABC. A value
                    // containing null keeps the text from its first '(' onward, prefixed with
                    // null(0).
                    veriCd = "insert into GROUPCODES (CODE,DEFINITION_,SPECODE,CYPHERCODE,CODETYPE,SPECODE2,SPECODE3,SPECODE4,SPECODE5) VALUES (" + veri + Res.DecryptResourceString(14710);
                    foreach (JToken x in jMessage["Data"])
                    {
                        string[] tVet = x.ToString().Replace("\"", "").Split(':');
                        string tip = tVet[1].Trim();
                        if (tip.Contains("null"))
                            tip = "null(0)" + tip.Substring(tip.IndexOf('('));
                        else
                            tip = tip.Substring(0, tip.LastIndexOf(' '));
                        // Single quotes in the value are doubled. Only the part between the first
                        // and second ':' is used as the value.
                        veriCd += tVet[0].Trim() + @"='" + tip.Replace("'", "''") + @"',";
                    }
                }
                catch (Exception)
                {
                    // A value with no space, or any other parse error, lands here, and then the
                    // trailing-comma trim and closing parenthesis below are skipped.
                    silVeEkle = true;
                }
                if (!silVeEkle)
                {
                    veriCd = veriCd.Substring(0, veriCd.LastIndexOf(','));
                    veriCd += @")";
                }
                // Runs whether or not parsing succeeded.
                Database.PutDataTable(veriCd);
                jMessage.RemoveAll();
            }
            jMessage = null;
        }

        /// <summary>
        /// Returns true only if the download, the file swap, the reopen, the APPLIST insert and
        /// read-back and the login all succeed; errors in the group-code cleanup are ignored.
        /// </summary>
        private bool InstallDatabaseFile(int idx, string companyCodex, string newDbCmpName, string pathForDb)
        {
            bool sonuc = false;
            string baseDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // The file name joins newDbCmpName, a resource fragment and pathForDb.
            string filepathNew = "BRSERP" + newDbCmpName + Res.DecryptResourceString(14822) + pathForDb + ".sdf";
            bool dwn = FileDownloader.DownloadFile(filepathNew, baseDir + Res.DecryptResourceString(14840), @"http://" + globalVal.serverIp + @":540/ZtI85cMF");
            if (dwn)
            {
                // The connection is closed first so the existing file is not in use when it is
                // deleted.
                Database.Close();
                try
                {
                    // A failed delete is swallowed; the Exists check decides. If the old file is
                    // still there, nothing is moved, the method returns false and the database
                    // stays closed.
                    System.IO.File.Delete(baseDir + @"\BARSISERP.sdf");
                }
                catch (Exception) { }
                if (!System.IO.File.Exists(baseDir + @"\BARSISERP.sdf"))
                {
                    // The downloaded file is moved from a subfolder of baseDir. This call is
                    // outside the try below, so a failure here propagates to the caller.
                    System.IO.File.Move(baseDir + @"\Garnovex\" + filepathNew, baseDir + @"\BARSISERP.sdf");
                    try
                    {
                        Database.o_CnnOpen();
                        // The inserted row is read back by the same ECRANAD and idx, and its
                        // LANGID, LANGINDEX and FIRMNR feed LoginEx; Rows[0] assumes the read-back
                        // finds it.
                        Database.PutDataTable(@"insert into APPLIST (ECRANAD,ISLEMNO,NETSONUCTIP,NETSONUCREF,KULANICI) VALUES ('KULLANICICIHAZSIFRESI'," + idx + @",'EVETHAYIRLI',2," + Database.QuotedStr(companyCodex) + ")");
                        DataRow dr = Database.GetDataTable(@"SELECT * FROM APPLIST WITH (NOLOCK) WHERE ECRANAD='KULLANICICIHAZSIFRESI' AND ISLEMNO=" + idx).Rows[0];
                        Database.LoginEx((short)dr["LANGID"], (short)dr["LANGINDEX"], (int)dr["FIRMNR"], "CODE");
                        try
                        {
                            // For each matching group code, rows keyed by its LOGICALREF are
                            // deleted. An error stops the loop but does not change the result.
                            DataTable dtGrpCode = Database.GetDataTable(@"SELECT * FROM GROUPCODES WITH (NOLOCK) WHERE DEFINITION_<>'MOBILE' AND CODETYPE=1 AND CODE LIKE 'GARNOVEX%' AND CYPHERCODE<>3 AND CYPHERCODE<>9");
                            foreach (DataRow draEx in dtGrpCode.Rows)
                            {
                                Database.PutDataTable(@"DELETE FROM CAMPAIGNCARD WHERE DEPARTMENT=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM XREPORTPARAMS WHERE DEPARTMENT=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM ORDPLANNERPARAMS WHERE DEPARTMENT=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM BARSISDEVICEUSERS WHERE USERTYPE=1 AND USERREF=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM BARSISROLEAUTH WHERE ROLETYPE=1 AND ROLEREF=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM BARSISROLEUSERS WHERE USERTYPE=1 AND USERREF=" + (int)draEx["LOGICALREF"]);
                                Database.PutDataTable(@"DELETE FROM CAMPAIGNCARD WHERE DEPARTMENT=" + (int)draEx["LOGICALREF"]);
                            }
                        }
                        catch { }

                        // After the swap, the session user is reset to the fixed mobile account
                        // with zero ids.
                        userInfo.Code = "MMOBILE";
                        userInfo.Pass = "<MOBILE_USER_PASSWORD>";
                        userInfo.Id = 0;
                        userInfo.userId = 0;
                        sonuc = true;
                    }
                    catch (Exception) { }
                }
            }

            return sonuc;
        }

        /// <summary>
        /// Calls HideLoadingPanel only from a non-UI thread; a call made on the UI thread does
        /// nothing. Invoke blocks until the panel is hidden.
        /// </summary>
        private void HideLoadingPanelOnUiThread()
        {
            if (this.InvokeRequired)
            {
                Invoke(new ActionCallback(HideLoadingPanel));
            }
        }

        /// <summary>
        /// online selects ShowSyncSuccess or ShowSyncFailure. Either one runs only when
        /// InvokeRequired is true, so a call from the UI thread has no effect.
        /// </summary>
        private void ShowSyncStateOnUiThread(bool online)
        {
            if (online)
            {
                if (this.InvokeRequired)
                {
                    Invoke(new ActionCallback(ShowSyncSuccess));
                    return;
                }
            }
            else
            {
                if (this.InvokeRequired)
                {
                    Invoke(new ActionCallback(ShowSyncFailure));
                }
            }
        }

    }
}
