/*
 * Keeps local SQL Server Compact running totals in step with document changes, loads user rights
 * and encrypted seed data, and talks to a Web Api server over HTTP. Update_ClTrans and
 * Update_SlTrans add the difference between a document's new and stored values as an
 * update-or-insert. Delete_SlTrans reverses stock totals by feeding stored sales rows back into
 * Update_SlTrans. All three work inside the caller's connection and transaction. The remote
 * helpers build query strings with DictionarConvertoParam, call the Read or Write endpoint and
 * parse the reply as a JObject, which RemoteRdaQueryCheck turns into a local table. Static fields
 * such as OfforOnSum, CyphCodeTable and globalVal.serverIp are shared state read by several of
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;
using Garnovex.Assembly;
using System.Reflection;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Threading;
using System.Net.Sockets;

namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {
        #region Methods
        /// <summary>
        /// Adds the change in a client document total to the client's running debit or credit row.
        /// fark is the new total minus the stored total. CalcSign 0 sends it to debit and any other
        /// value sends it to credit, so belgeToplam 150 with dbTotal 100 adds 50 to debit and 0 to
        /// credit. A negative difference lowers the balance the same way.
        /// </summary>
        public static void Update_ClTrans(int Clientref, short CalcSign, double belgeToplam, double dbTotal, short branch, SqlCeConnection _db, SqlCeTransaction _trn)
        {
            double BalDebit = 0;
            double BalCredit = 0;

            byte TransStat = 1;
            double fark = belgeToplam - dbTotal;

            if (CalcSign.Equals(0)) BalDebit = fark;
            else BalCredit = fark;

            #region ON SÜMMARY

            // Totals are written only while OfforOnSum is set; otherwise the method does nothing.
            if (OfforOnSum)
            {
                SqlCeCommand cmd = new SqlCeCommand(" UPDATE " + Database.tableName(globalVal.TRADINGACCOUNTTABLE, false) + " SET debit = debit + @debit,credit = credit + @credit WHERE ref = @ref AND transstat = @transstat AND branch = @branch", _db, _trn);
                cmd.Parameters.AddWithValue("@debit", BalDebit);
                cmd.Parameters.AddWithValue("@credit", BalCredit);
                cmd.Parameters.AddWithValue("@ref", Clientref);
                cmd.Parameters.AddWithValue("@transstat", TransStat);
                cmd.Parameters.AddWithValue("@branch", branch);
                int result = cmd.ExecuteNonQuery();
                // No row matched ref, transstat 1 and branch, so the same parameters insert a new
                // row whose debit and credit start at this difference.
                if (result == 0)
                {
                    cmd.CommandText = "INSERT INTO " + Database.tableName(globalVal.TRADINGACCOUNTTABLE, false) + "(ref,transstat,debit,credit,branch) values(@ref,@transstat,@debit,@credit,@branch)";
                    cmd.ExecuteNonQuery();
                }
                cmd.Dispose();
            }

            #endregion ON SÜMMARY
        }

        /// <summary>
        /// Moves the on-hand quantity of an item by the difference between the document's new
        /// quantity and the stored one.
        /// </summary>
        public static void Update_SlTrans(int itemref, short Invenno, short par_Iocode, double belgesatMiktar, double dbAmount, byte par_Trcode, byte par_Module, SqlCeConnection _db, SqlCeTransaction _trn)
        {
            bool onofF = OfforOnSum;

            // Trcode values 61 to 64 and module values 15 and 16 switch the update off even when
            // OfforOnSum is set.
            if (par_Trcode.Equals(61) || par_Trcode.Equals(62) || par_Trcode.Equals(63) || par_Trcode.Equals(64))
                onofF = false;

            if (par_Module.Equals(15) || par_Module.Equals(16))
                onofF = false;

            if (onofF)
            {
                short IvNumber = 0;
                double Amount = 0;

                // Iocode 1 or 2 adds new minus old, and any other iocode adds old minus new. With
                // new 10 and old 4, iocode 1 adds 6 and iocode 3 adds -6.
                if (par_Iocode.Equals(1) || par_Iocode.Equals(2))
                    Amount = belgesatMiktar - dbAmount;
                else
                    Amount = dbAmount - belgesatMiktar;

                // The first pass writes the row with invenno -1 and the second pass writes the row
                // for Invenno, so both receive the same amount. If Invenno is itself -1, that row
                // is changed twice.
                for (int i = 0; i < 2; i++)
                {
                    if (i.Equals(0)) IvNumber = -1; else IvNumber = Invenno;
                    SqlCeCommand cmd = new SqlCeCommand(" UPDATE STINVTOT SET onhand = onhand + @amount WHERE invenno = @invenno AND itemref = @itemref ", _db, _trn);
                    cmd.Parameters.AddWithValue("@amount", Amount);
                    cmd.Parameters.AddWithValue("@invenno", IvNumber);
                    cmd.Parameters.AddWithValue("@itemref", itemref);
                    int result = cmd.ExecuteNonQuery();
                    // Update-or-insert: when no row exists for this invenno and itemref, one is
                    // created with onhand equal to the amount.
                    if (result == 0)
                    {
                        cmd.CommandText = "INSERT INTO STINVTOT(invenno,itemref,onhand) values(@invenno,@itemref,@amount)";
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// Reverses the stock effect of the stored sales lines matching par_Where, which is
        /// appended to the SQL as given. It reads those rows, so it has to run before they are
        /// deleted in the same transaction.
        /// </summary>
        public static void Delete_SlTrans(string par_Where, byte par_Trcode, byte par_Module, SqlCeConnection _db, SqlCeTransaction _trn)
        {
            if (OfforOnSum)
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Load(new SqlCeCommand("SELECT * FROM " + Database.tableName(globalVal.SALESTABLE, false) + " WHERE " + par_Where, _db, _trn).ExecuteReader());
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Qty is the stored amount scaled by the factor Lg_Convfact derives from unit1
                    // and unit2. The casts require these columns to hold double, int and short
                    // values.
                    double Qty = Database.Lg_Convfact((double)dr["unit1"], (double)dr["unit2"]) * (double)dr["amount"];
                    // Passing 0 as the new quantity and Qty as the stored one makes Update_SlTrans
                    // apply the opposite of the original movement; for example, iocode 1 with Qty
                    // 5 adds -5.
                    Update_SlTrans((int)dr["itemref"], (short)dr["invenno"], (short)dr["iocode"], 0, Qty, par_Trcode, par_Module, _db, _trn);
                }
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads the current user's rights table, plus the branch, department and warehouse lists,
        /// into static fields.
        /// </summary>
        private void CyphCodeGet()
        {
            try
            {
                // User ids 0 and -1 skip the rights lookup. Any failure in the lookup is ignored,
                // so CyphCodeTable keeps whatever it held before.
                if (userInfo.userId != 0 && userInfo.userId != -1)
                {
                    CyphCodeTable = Database.CapidRight((int)userInfo.userId);
                }
            }
            catch (Exception)
            {

            }

            try
            {
                DataRow dr = Database.GetDataTable("SELECT L_BRANCHS,L_DEPARTS,L_WHOUSES FROM " + Database.tableName(globalVal.TUSERSTABLE, false) + " WHERE USERREF=" + userInfo.userId + "  AND FIRMNR = " + Database.Firmnr + "").Rows[0];
                BRANCHS = (string)dr["L_BRANCHS"];
                DEPARTS = (string)dr["L_DEPARTS"];
                WHOUSES = (string)dr["L_WHOUSES"];
            }
            catch (Exception)
            {
                // A missing user row, a null column or any other failure sets all three lists to
                // "0" together.
                BRANCHS = "0";
                DEPARTS = "0";
                WHOUSES = "0";
            }
        }

        /// <summary>
        /// Builds a SQL fragment listing the SEARCHKEY values of the CyphCodeTable rows with the
        /// given RIGHTITEM. The fragment opens with SEARCHKEY IN ( and no closing parenthesis is
        /// added here. With no matching rows, or on any exception, the result is an empty string.
        /// </summary>
        public static string CyphCodeSelect(byte RightItem)
        {
            string ReplyValue = string.Empty;
            byte i = 0;

            try
            {
                DataRow[] rows = CyphCodeTable.Select("RIGHTITEM=" + RightItem + "");
                for (int j = 0; j < rows.Length; j++, i++)
                {
                    DataRow dr = rows[j];
                    string SearchKeys = dr["SEARCHKEY"].ToString().Trim();

                    // Keys are trimmed and cut to 11 characters, and single quotes are doubled so
                    // each key stays one N'...' literal.
                    if (SearchKeys.Length > 11) SearchKeys = SearchKeys.Substring(0, 11);

                    if (i == 0)
                    {
                        ReplyValue = "SEARCHKEY IN (N'" + SearchKeys.Replace("'", "''") + "'";
                    }
                    else
                    {
                        // Only the listed right items take more than one key; for any other value
                        // the fragment holds just the first row's key. For item 1 with keys AB and
                        // C'D, the result is SEARCHKEY IN (N'AB',N'C''D'.
                        switch (RightItem)
                        {
                            case 1:
                            case 26:
                            case 34:
                            case 31:
                            case 32:
                            case 123:
                            case 124:
                                ReplyValue = ReplyValue + ",N'" + SearchKeys.Replace("'", "''") + "'";
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return ReplyValue;
        }

        /// <summary>
        /// Shows the loading panel, waits until ReceivingOrSend turns false, clears isConnected and
        /// then closes the panel after a delay.
        /// </summary>
        private void OracleTransfer()
        {
            bool leftRec = true;

            // The panel calls go through Invoke only when running off the UI thread; on the UI
            // thread they are skipped.
            if (this.InvokeRequired)
            {
                this.Invoke(new ActionCallback(ShowLoadingPanel));
            }

            while (leftRec)
            {
                if (!ReceivingOrSend)
                {
                    isConnected = false;
                    leftRec = false;
                }
                // Polls the flag every millisecond. The loop ends only when code outside it sets
                // ReceivingOrSend to false.
                Thread.Sleep(1);
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new ActionCallback(CloseAfterDelay));
            }
        }

        /// <summary>
        /// Reads a file under the application folder line by line, decrypts each line with
        /// desKeyPos and desIvPos, and hands the result to Database.PutDataTable in file order.
        /// </summary>
        private void tableinsert(string path)
        {
            // The path is resolved against the directory of the executing assembly's CodeBase, not
            // the current directory.
            string newPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\" + path;

            StreamReader sr = new StreamReader(newPath, System.Text.Encoding.Default);

            string line;

            while ((line = sr.ReadLine()) != null)
            {
                string dec = Database.Decrypt(line, desKeyPos, desIvPos);
                Database.PutDataTable(dec);
            }
            sr.Close();
        }

        /// <summary>
        /// Runs every file named in the Database lists through tableinsert, one list after another
        /// in the fixed order written here. Each list supplies file names relative to its own Crypt
        /// folder.
        /// </summary>
        private void GetCryptData()
        {
            foreach (string filePath in Database.lSistem)
            {
                tableinsert(@"CryptSistem\" + filePath);
            }

            foreach (string filePath in Database.lMalzeme)
            {
                tableinsert(@"CryptMalzeme\" + filePath);
            }

            foreach (string filePath in Database.lCari)
            {
                tableinsert(@"CryptCari\" + filePath);
            }

            foreach (string filePath in Database.lKartlar)
            {
                tableinsert(@"CryptKartlar\" + filePath);
            }

            foreach (string filePath in Database.lKampanya)
            {
                tableinsert(@"CryptKampanya\" + filePath);
            }

            foreach (string filePath in Database.lRoute)
            {
                tableinsert(@"CryptRoute\" + filePath);
            }

            foreach (string filePath in Database.lNews)
            {
                tableinsert(@"CryptNews\" + filePath);
            }

            foreach (string filePath in Database.lHareketler)
            {
                tableinsert(@"CryptHareketler\" + filePath);
            }

            foreach (string filePath in Database.lbarsis)
            {
                tableinsert(@"Cryptbarsis\" + filePath);
            }

            foreach (string filePath in Database.lToplamlar)
            {
                tableinsert(@"CryptToplamlar\" + filePath);
            }
        }

        /// <summary>
        /// Reports whether a TCP connection to globalVal.serverIp can be opened; it only checks
        /// reachability and sends nothing.
        /// </summary>
        public static bool IsConnected()
        {
            bool sonucDon = false;

            try
            {
                string hostIp = string.Empty;
                int hostPort = 80;

                try
                {
                    string[] hp = globalVal.serverIp.Split(':');
                    hostIp = hp[0];
                    hostPort = Convert.ToInt32(hp[1]);
                }
                catch (Exception)
                {
                    hostIp = globalVal.serverIp;
                }

                TcpClient cl = new TcpClient(hostIp, hostPort);
                cl.Close();
                sonucDon = true;
            }
            catch (Exception)
            {
                // Any failure, such as an unresolved host or a refused connection, yields false.
                sonucDon = false;
            }

            return sonucDon;
        }

        /// <summary>
        /// Removes every backslash from the value's text and trims it; a null argument throws.
        /// </summary>
        public static string ParseSimple(object json)
        {
            return json.ToString().Replace(@"\", "").Trim();
        }

        #region NTLAYER

        #region CLIENT - SERVER

        /// <summary>
        /// Builds a query string of key=value pairs joined with &amp;, with values percent-escaped
        /// and keys left as they are. {a:1, b:"x y"} gives a=1&amp;b=x%20y once the trailing &amp;
        /// is cut. An empty dictionary leaves str null, so Substring throws.
        /// </summary>
        private static string DictionarConvertoParam(Dictionary<string, object> list)
        {
            string str = null;
            foreach (KeyValuePair<string, object> paramP in list)
            {
                str += paramP.Key + "=" + Uri.EscapeDataString(Convert.ToString(paramP.Value)) + "&";
            }
            return str.Substring(0, str.LastIndexOf("&"));
        }

        /// <summary>
        /// Copies in 8 KB chunks until Read returns 0; neither stream is flushed or closed here.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }

        /// <summary>
        /// Web Api Use WebService Read Function
        /// </summary>
        private static JObject GarnovexRemoteDataReadC(string servaddr, string funcName, Dictionary<string, object> appParams)
        {
            // Sends a GET with a 10 second timeout, no keep-alive and gzip or deflate decoding.
            // Network errors and non-JSON replies throw to the caller; TryRemoteDataRead turns
            // them into null.
            string geturl = string.Format("http://{0}/Auth/Read/{1}?{2}", servaddr, funcName, DictionarConvertoParam(appParams));
            HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(geturl);
            hwr.Method = "GET";
            hwr.Timeout = 10000;
            hwr.KeepAlive = false;
            hwr.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
            hwr.ContentType = "application/json";

            string responseString = string.Empty;

            using (HttpWebResponse response = (HttpWebResponse)hwr.GetResponse())
            {
                Stream receiveStream = response.GetResponseStream();
                StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8);
                responseString = readStream.ReadToEnd();
                receiveStream.Close();
            }

            if (responseString != null)
                return JObject.Parse(responseString);
            else
                return null;
        }

        /// <summary>
        /// Web Api Use WebService Write Function
        /// </summary>
        private static JObject GarnovexRemoteDataWriteC(string servaddr, string funcName, Dictionary<string, object> appParams)
        {
            string responseString = null;

            string geturl = string.Format("http://{0}/Auth/Write/{1}?{2}", servaddr, funcName, DictionarConvertoParam(appParams));

            // The request keeps the default method and timeout. Network errors are swallowed and
            // give null, but JObject.Parse runs outside the try, so a reply that is not JSON still
            // throws.
            try
            {
                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(geturl);
                hwr.AutomaticDecompression = (DecompressionMethods.GZip | DecompressionMethods.Deflate);
                using (HttpWebResponse response = (HttpWebResponse)hwr.GetResponse())
                {
                    using (StreamReader responseStream = new StreamReader(response.GetResponseStream()))
                    {
                        responseString = responseStream.ReadToEnd();
                        responseStream.Close();
                    }
                }
                hwr = null;
            }
            catch (Exception)
            {
            }

            if (responseString != null)
                return JObject.Parse(responseString);
            else
                return null;
        }

        /// <summary>
        /// Web Api read call for the sync loop; null when the server cannot be reached or its
        /// reply is not JSON.
        /// </summary>
        private JObject RequestJson(string servaddr, string funcName, Dictionary<string, object> appParams)
        {
            return TryRemoteDataRead(servaddr, funcName, appParams);
        }

        /// <summary>
        /// Wraps GarnovexRemoteDataReadC so that any exception, whether from the network or from
        /// parsing, returns null.
        /// </summary>
        private static JObject TryRemoteDataRead(string servaddr, string funcName, Dictionary<string, object> appParams)
        {
            try
            {
                return GarnovexRemoteDataReadC(servaddr, funcName, appParams);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends TempQuery to the Write endpoint's GetDataByCommand with spTask set from
        /// RemoteDB.Read, then builds tmpTable locally from the reply. Returns true only when
        /// CreateTable succeeds on the Result object and every entry of the Table array has been
        /// inserted.
        /// </summary>
        public static bool RemoteRdaQueryCheck(string TempQuery, string tmpTable)
        {
            TableCreator tableCreator = new TableCreator();
            tableCreator.tmpTable = tmpTable;

            bool ReplyValue = false;

            Dictionary<string, object> dtrow = new Dictionary<string, object>();
            dtrow.Add("appKey", "GarnovexClientPrm");
            dtrow.Add("appInfo", "SP");
            dtrow.Add("clientMachine", machineId);
            dtrow.Add("spTask", Garnovex.Assembly.Global.RemoteDB.Read.ToString());
            dtrow.Add("query", TempQuery);

            JObject jsonDataList = GarnovexRemoteDataWriteC(globalVal.serverIp, "GetDataByCommand", dtrow);

            if (jsonDataList != null)
            {
                try
                {
                    if (tableCreator.CreateTable(tableCreator.tmpTable, (JObject)jsonDataList["Result"]))
                    {
                        foreach (JToken jtoken in jsonDataList["Table"])
                        {
                            JObject jsonTable = (JObject)jtoken;
                            // Each row goes in through TableDirect on Database.GetConnection()
                            // with no transaction, so rows inserted before a failure stay.
                            TableDirect(Database.GetConnection(), null, tableCreator.tmpTable, jsonTable);
                        }
                        ReplyValue = true;
                    }
                }
                catch (SqlCeException e)
                {
                    // SqlCeException messages are appended to GarnovexWinCEError.txt beside the
                    // assembly, and the method returns false; other exceptions propagate.
                    string newPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\GarnovexWinCEError.txt";
                    using (StreamWriter outputFile = new StreamWriter(newPath, true))
                    {
                        outputFile.WriteLine(e.Message);
                        outputFile.Close();
                    }
                }
                // Clears the parsed reply once its rows have been stored.
                jsonDataList.RemoveAll();
                jsonDataList = null;
            }
            return ReplyValue;
        }
        #endregion NTLAYER

        #endregion CLIENT - SERVER

        #endregion Methods
    }
}
