using System;
using Garnovex.Mobile.Objects;
using Microsoft.WindowsMobile.Samples.Location;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Net;
using Microsoft.WindowsCE.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {

        #region enumTables
        public enum enumTables
        {
            /// <summary>
            /// Stoklar
            /// </summary>
            ITEMS,
            /// <summary>
            /// Stok Fiyatları Tablosu
            /// </summary>
            PRCLIST,
            /// <summary>
            /// Stok Barkoları
            /// </summary>
            UNITBARCODE,
            /// <summary>
            /// Çoklu Birimler
            /// </summary>
            ITMUNITA,
            /// <summary>
            /// Stok İşlem Tipleri
            /// </summary>
            INVDEF,
            /// <summary>
            /// Stok Üzerinde Ek Alanlar
            /// </summary>
            DEFNFLDSCARDV,
            /// <summary>
            /// Stok Fiyat Liste Divizyonları
            /// </summary>
            PRCLSTDIV,
            /// <summary>
            /// Cari Kartları
            /// </summary>
            DECARDS,
            /// <summary>
            /// Cari Hesaplar
            /// </summary>
            CLCARD,
            /// <summary>
            /// Kasa Kartları
            /// </summary>
            KSCARD,
            /// <summary>
            /// Banka Hesapları
            /// </summary>
            BANKACC,
            /// <summary>
            /// Promosyonlar
            /// </summary>
            CAMPAIGN,
            /// <summary>
            /// Promosyon Koşulları
            /// </summary>
            CMPGNLINE,
            /// <summary>
            /// Okuyucu Rota
            /// </summary>
            ROUTE,
            /// <summary>
            /// Okuyucu Rota Satırları
            /// </summary>
            ROUTETRS,
            /// <summary>
            /// Ödeme Planları
            /// </summary>
            PAYPLANS,
            /// <summary>
            /// Hizmet Kartları
            /// </summary>
            SRVCARD
        };
        #endregion

        #region Web URL DosyaIndir
        private class FileDownloader
        {
            public static bool DownloadFile(string remoteFile, string localFolder, string URL)
            {
                string fullLocalPath = Path.Combine(localFolder, remoteFile);
                URL = URL + "/" + remoteFile;
                bool success = false;
                HttpWebRequest request = null;
                WebResponse response = null;
                Stream responseStream = null;
                FileStream localDestination = null;
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(URL);
                    request.Method = "GET";
                    // The timeout is in milliseconds, so 100000 waits up to 100 seconds for the
                    // response.
                    request.Timeout = 100000;
                    response = request.GetResponse();
                    responseStream = response.GetResponseStream();
                    // FileMode.Create overwrites an existing file of the same name. FileShare.None
                    // keeps other opens out while it is written.
                    localDestination = File.Open(fullLocalPath, FileMode.Create, FileAccess.Write, FileShare.None);
                    int bytesSize = 1024 * 10;
                    byte[] downBuffer = new byte[bytesSize];
                    int size = 0;
                    long total_size = 0;
                    // Reads in 10240-byte chunks until Read returns 0 at end of stream, and writes
                    // only the bytes actually read.
                    while ((size = responseStream.Read(downBuffer, 0, bytesSize)) > 0)
                    {
                        total_size += size;
                        localDestination.Write(downBuffer, 0, size);
                    }
                    success = true;
                }
                catch (Exception)
                {
                    // Every exception is swallowed, so the caller only ever sees false.
                    success = false;
                }
                finally
                {
                    // Closing in finally releases the connection and the file handle even after a
                    // failure.
                    if (responseStream != null) responseStream.Close();
                    if (response != null) response.Close();
                    if (localDestination != null) localDestination.Close();
                }
                // This runs after finally because the file has to be closed before it can be
                // deleted.
                if (!success && File.Exists(fullLocalPath))
                {
                    File.Delete(fullLocalPath);
                }
                return success;
            }
        }
        #endregion

        #region RSAHttpBilgiGonder
        /// <summary>
        /// One dependent table to fetch: its name, its query, and an optional track column.
        /// </summary>
        class QueryStep
        {
            public string TableName;
            private string builtUrl;
            public string Sql;
            private string Track;

            public QueryStep()
            { }

            public QueryStep(String tableName, String sql, String track)
            {
                TableName = tableName;
                Sql = sql;
                Track = track;
            }

            public string BuildUrl()
            {
                // Example: TableName "A", Sql "x" and Track "L" give
                // "tablename=A&where=x&track=L". A null Track leaves out the whole track part.
                builtUrl = "tablename=" + TableName + "&where=" + Sql + "" + (Track != null ? "&track=" + Track : "");

                return builtUrl;
            }
        }
        #endregion

        #region TableCreator
        /// <summary>
        /// Creates a table from the properties of a JSON object. It returns false if building or
        /// running either statement throws.
        /// </summary>
        private sealed class TableCreator
        {
            public string tmpTable;

            public bool CreateTable(string createTableName, JObject jobject)
            {
                bool success = true;
                string sql = String.Empty;
                try
                {
                    sql = "" + createTableName + "";
                    string columnType;
                    foreach (JProperty property in jobject.Properties())
                    {
                        columnType = ParseSimple(property.Value);
                        if (columnType.Contains(""))
                        {
                            columnType = "" + columnType.Substring(columnType.IndexOf('('));
                        }
                        else
                        {
                            columnType = columnType.Substring(0, columnType.LastIndexOf(' '));
                        }
                        sql = sql + property.Name + "" + columnType + "";
                    }
                    sql = sql.Substring(0, sql.LastIndexOf(','));
                    sql += "";
                    // The statement built from tmpTable always runs before the built table
                    // statement.
                    Database.PutDataTable("" + tmpTable);
                    Database.PutDataTable(sql);
                }
                catch (Exception)
                {
                    success = false;
                }
                return success;
            }
        }
        #endregion

        #region TableQuery
        private sealed class TableQuery
        {
            public string tblName;

            /// <summary>
            /// Each check runs on its own, so when several match, the last one's code wins. With no
            /// match the result is 0.
            /// </summary>
            public short GetTableCode()
            {
                short code = 0;
                if (tblName.Equals(""))
                {
                    code = 4;
                }
                if (tblName.Equals(""))
                {
                    code = 5;
                }
                if (tblName.Equals(""))
                {
                    code = 10;
                }
                if (tblName.Equals(""))
                {
                    code = 6;
                }
                return code;
            }
        }
        #endregion

        #region PagingState
        private sealed class PagingState
        {
            /// <summary>
            /// Position counts progress out of recCount records.
            /// </summary>
            public int recCount;
            public int Position;
        }
        #endregion

        #region ProgressDisplay
        private sealed class ProgressDisplay
        {
            public PagingState Progress;
            public string textMsg;
            public Form1 Owner;

            public void UpdateProgressText()
            {
                Owner.loadingPanel.Visible = true;
                Owner.InfoLabel.Visible = true;
                Owner.StatusLabel.Visible = true;
                // Example: Position 25 of recCount 200 gives 12.5. A recCount of 0 gives infinity
                // or NaN without throwing, which fails the 0 to 100 check, so no percentage is
                // shown.
                double percent = (double)Progress.Position / (double)Progress.recCount * 100d;
                Owner.StatusLabel.Text = "" + textMsg.Trim() + "" + (percent >= 0d && percent <= 100d ? String.Format("", percent) : "");
            }
        }
        #endregion

        #region MenuContext
        private sealed class MenuContext
        {
            public int MenuReferans;
            public int LevelNext;
            public Bornander.IconMenu.Icon icon;

            public bool MatchesMenuId(MenuInfo cust)
            {
                // icon must be set before this is called.
                return cust.MenuId.Equals(icon.MenuId);
            }

            /// <summary>
            /// At level 1 only the level is compared. At other levels the entry must also belong to
            /// MenuReferans. The byte casts drop higher bits, so 256 compares as 0.
            /// </summary>
            public bool MatchesMenuLevel(MenuInfo cust)
            {
                if (LevelNext != 1)
                {
                    return cust.MenuRef.Equals((byte)MenuReferans) && cust.Level.Equals((byte)LevelNext);
                }
                return cust.Level.Equals((byte)LevelNext);
            }
        }
        #endregion

        #region CallbackString
        /// <summary>
        /// Parameterless callback passed to Invoke to run form methods on the UI thread.
        /// </summary>
        private delegate void ActionCallback();
        #endregion

        #region ActiveMenuRefresh
        private void ShowLoadingStatus()
        {
            loadingPanel.Visible = true;
            InfoLabel.Visible = true;
            StatusLabel.Visible = true;
            StatusLabel.Text = "";
        }
        #endregion
    }
}
