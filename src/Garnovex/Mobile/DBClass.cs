using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Garnovex.Mobile
{
    /// <summary>
    /// The program's data layer over the local database file BARSISERP.sdf beside the program. One
    /// shared connection serves the screens; when the file is missing it is created from the
    /// Schema.sql script embedded in the program.
    /// </summary>
    public class DBClass
    {
        private readonly string fileName;
        private SqlCeConnection connection;

        public DBClass() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BARSISERP.sdf"))
        {
        }

        public DBClass(string fileName)
        {
            this.fileName = fileName;
            o_CnnOpen();
        }

        public string ConnectionString
        {
            get { return "Data Source=" + fileName; }
        }

        /// <summary>Firm number of the signed-in firm, as text; set by LoginEx.</summary>
        public string Firmnr { get; private set; }

        /// <summary>Period (department) number of the signed-in firm, as text; set by LoginEx.</summary>
        public string Firmdnmnr { get; private set; }

        /// <summary>This device's number: the highest ID of BT_PDA.</summary>
        public string Mobilenr
        {
            get { return SQLSingleReturnStr("SELECT TOP 1 ID FROM BT_PDA ORDER BY ID DESC"); }
        }

        #region Connection

        /// <summary>Opens the shared connection, creating the database from the schema when the file is missing.</summary>
        public void o_CnnOpen()
        {
            bool create = !File.Exists(fileName);
            connection = new SqlCeConnection(ConnectionString);
            connection.Open();
            if (create)
            {
                string script;
                using (StreamReader reader = new StreamReader(typeof(DBClass).Assembly.GetManifestResourceStream("Garnovex.Mobile.Schema.sql")))
                {
                    script = reader.ReadToEnd();
                }
                SqlCeTransaction transaction = connection.BeginTransaction();
                try
                {
                    foreach (string statement in Regex.Split(script, @";[ \t]*(?:\r?\n|$)"))
                    {
                        if (statement.Trim().Length != 0)
                        {
                            new SqlCeCommand(statement, connection, transaction).ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
                catch
                {
                    // A half-made file would be taken as a database on the next start.
                    transaction.Rollback();
                    connection.Close();
                    File.Delete(fileName);
                    throw;
                }
            }
        }

        public void Close()
        {
            connection.Close();
        }

        public SqlCeConnection GetConnection()
        {
            return connection;
        }

        #endregion

        #region Queries

        public DataTable GetDataTable(string sql)
        {
            return Query(sql, null);
        }

        /// <summary>
        /// Runs a statement. A single word is a named command: the statements stored under that
        /// name in STOREDSQL run in SEQNO order (none stored, nothing runs).
        /// </summary>
        public void PutDataTable(string sql)
        {
            if (IsName(sql))
            {
                DataTable commands = Query("SELECT SQLTEXT FROM STOREDSQL WHERE NAME = @name ORDER BY SEQNO", new SqlCeParameter[] { new SqlCeParameter("@name", sql.Trim()) });
                foreach (DataRow row in commands.Rows)
                {
                    PutDataTable((string)row["SQLTEXT"], null);
                }
                return;
            }
            PutDataTable(sql, null);
        }

        public void PutDataTable(string sql, SqlCeParameter[] parameters)
        {
            using (SqlCeCommand command = Command(sql, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>First column of the first row as a number; 0 when there is no row or no value.</summary>
        public int SQLSingleReturnInt(string sql)
        {
            object value = SingleValue(sql);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        /// <summary>First column of the first row as text; empty when there is no row or no value.</summary>
        public string SQLSingleReturnStr(string sql)
        {
            object value = SingleValue(sql);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>Value of an SQL expression, which may hold subqueries; no value gives 0.</summary>
        public double Evaluate(string expression)
        {
            object value = SingleValue("SELECT " + expression);
            return value == null ? 0 : Convert.ToDouble(value);
        }

        /// <summary>
        /// Local tables carry the names the program uses; a leading '@' only marks a name taken
        /// from the settings (@businput is the table businput). The name alone serves as its own
        /// alias, so both forms give it bare.
        /// </summary>
        public string tableName(string name, bool withAlias)
        {
            return name.TrimStart('@');
        }

        public bool isValidField(string table, string column)
        {
            return GetDataTable("SELECT * FROM [" + table + "] WHERE 1 = 0").Columns.Contains(column);
        }

        /// <summary>The next LOGICALREF of a table: one above the highest in use.</summary>
        public int newlogicalref(string table)
        {
            return SQLSingleReturnInt("SELECT MAX(LOGICALREF) FROM [" + table + "]") + 1;
        }

        /// <summary>
        /// Inserts one row in the caller's transaction, fields and values paired by position, under
        /// the table's next LOGICALREF, which it returns.
        /// </summary>
        public int smartInsert(SqlCeConnection conn, SqlCeTransaction tran, string[] fields, object[] values, string table)
        {
            using (SqlCeCommand command = new SqlCeCommand("SELECT MAX(LOGICALREF) FROM [" + table + "]", conn, tran))
            {
                DataTable last = new DataTable();
                last.Load(command.ExecuteReader());
                int logicalRef = (last.Rows[0].IsNull(0) ? 0 : Convert.ToInt32(last.Rows[0][0])) + 1;
                command.CommandText = "INSERT INTO [" + table + "] (LOGICALREF, [" + string.Join("], [", fields) + "]) VALUES (@LOGICALREF, "
                    + string.Join(", ", fields.Select((f, i) => "@p" + i).ToArray()) + ")";
                command.Parameters.AddWithValue("@LOGICALREF", logicalRef);
                for (int i = 0; i < fields.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
                return logicalRef;
            }
        }

        public string QuotedStr(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        #endregion

        #region Sign-in, rights and messages

        /// <summary>Signs in to a firm and period: later SQL uses Firmnr and Firmdnmnr.</summary>
        public void LoginEx(short firm, short period, int userRef, string passwordField)
        {
            Firmnr = firm.ToString();
            Firmdnmnr = period.ToString();
        }

        /// <summary>Name of the server database of the firm, from DBCONFIG_S.</summary>
        public string getFirmDb()
        {
            return SQLSingleReturnStr("SELECT FIRMDB FROM DBCONFIG_S");
        }

        /// <summary>Whether the user holds a right (USERRIGHTS) at a level: 0 open, 1 new, 2 print, 3 delete.</summary>
        public bool RIGHTS(string userCode, int authority, int level)
        {
            return Query("SELECT AUTHORITY FROM USERRIGHTS WHERE USERCODE = @user AND AUTHORITY = @authority AND RIGHTLEVEL = @level", new SqlCeParameter[]
            {
                new SqlCeParameter("@user", userCode), new SqlCeParameter("@authority", authority), new SqlCeParameter("@level", level)
            }).Rows.Count != 0;
        }

        /// <summary>Message text by number in a language (MESSAGES); empty when there is none.</summary>
        public string MessageShow(byte number, string languageId)
        {
            DataTable messages = Query("SELECT MSGTEXT FROM MESSAGES WHERE MSGNO = @no AND LANGID = @lang", new SqlCeParameter[]
            {
                new SqlCeParameter("@no", number), new SqlCeParameter("@lang", languageId)
            });
            return messages.Rows.Count == 0 ? string.Empty : messages.Rows[0][0].ToString();
        }

        /// <summary>The user's cipher-code rights: RIGHTITEM with its SEARCHKEY.</summary>
        public DataTable CapidRight(int userId)
        {
            return Query("SELECT RIGHTITEM, SEARCHKEY FROM CAPIDRIGHT WHERE USERREF = @user", new SqlCeParameter[] { new SqlCeParameter("@user", userId) });
        }

        /// <summary>DES (CBC) decryption of Base64 text with a text key and IV; without a key it fails.</summary>
        public string Decrypt(string cipherText, string key, string iv)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = des.CreateDecryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        #endregion

        #region Cards and prices

        public DataTable ItemInfo(string cypher, string fields, string orderBy, string where, SqlCeParameter[] parameters)
        {
            return Find("ITEMS", fields, where, cypher, orderBy, parameters);
        }

        /// <summary>Accounts; with the sales link only those of the salesman (SLSCLREL).</summary>
        public DataTable clcardfind(bool salesLink, int userId, string cypher, string fields, string orderBy, string where, SqlCeParameter[] parameters)
        {
            if (salesLink)
            {
                where = And(where, "LOGICALREF IN (SELECT CLIENTREF FROM SLSCLREL WHERE SALESMANREF = @salesman)");
            }
            return Find("CLCARD", fields, where, cypher, orderBy, parameters, new SqlCeParameter("@salesman", userId));
        }

        public DataTable shipinfofind(int clientRef, string cypher, string fields, string orderBy, string where, SqlCeParameter[] parameters)
        {
            return Find("SHIPINFO", fields, And("CLIENTREF = @client", where), cypher, orderBy, parameters, new SqlCeParameter("@client", clientRef));
        }

        public DataTable RouteSelect(int userId, string cypher, string fields, string where, SqlCeParameter[] parameters)
        {
            return Find("ROUTE", fields, And("SALESMANREF = @salesman", where), cypher, null, parameters, new SqlCeParameter("@salesman", userId));
        }

        /// <summary>The barcode row; with offset a code that only starts the barcode (an in-store label) matches.</summary>
        public DataTable BarcodeControl(string code, bool offset)
        {
            return Query("SELECT * FROM UNITBARCODE WHERE BARCODE " + (offset ? "LIKE" : "=") + " @code", new SqlCeParameter[]
            {
                new SqlCeParameter("@code", offset ? code + "%" : code)
            });
        }

        /// <summary>The units of the item's unit set.</summary>
        public DataTable UnitSelect(int itemRef)
        {
            return Query("SELECT UNITSETL.* FROM UNITSETL INNER JOIN ITEMS ON ITEMS.UNITSETREF = UNITSETL.UNITSETREF WHERE ITEMS.LOGICALREF = @item ORDER BY UNITSETL.LINENR",
                new SqlCeParameter[] { new SqlCeParameter("@item", itemRef) });
        }

        /// <summary>
        /// Prices of an item (PRCLIST) of a price type for a client (0: for all), in a unit when
        /// given, of a priority when given, ordered by the given columns.
        /// </summary>
        public DataTable PriceSelect(int itemRef, int? unitRef, int priceType, int clientRef, string fields, string priority, string orderBy, string cypher, string where)
        {
            where = And("CARDREF = @item AND PTYPE = @ptype AND CLIENTREF = @client", where);
            if (unitRef.HasValue)
            {
                where = And(where, "UOMREF = @unit");
            }
            if (!string.IsNullOrEmpty(priority))
            {
                where = And(where, "PRIORITY = @priority");
            }
            return Find("PRCLIST", fields, where, cypher, orderBy, null, new SqlCeParameter("@item", itemRef), new SqlCeParameter("@ptype", priceType),
                new SqlCeParameter("@client", clientRef), new SqlCeParameter("@unit", unitRef ?? 0), new SqlCeParameter("@priority", priority ?? ""));
        }

        /// <summary>The rate of a currency on a day (DAILYEXCHANGES); null when there is none.</summary>
        public object GetDailyExchanges(short currency, DateTime date)
        {
            DataTable rates = Query("SELECT RATE FROM DAILYEXCHANGES WHERE CRTYPE = @curr AND EDATE >= @day AND EDATE < @next", new SqlCeParameter[]
            {
                new SqlCeParameter("@curr", currency), new SqlCeParameter("@day", date.Date), new SqlCeParameter("@next", date.Date.AddDays(1))
            });
            return rates.Rows.Count == 0 ? null : rates.Rows[0][0];
        }

        #endregion

        #region Text, numbers and time

        /// <summary>Pads text to a length with a character on the left ('L') or the right.</summary>
        public string strtamamla(string text, char pad, char side, int length)
        {
            return side == 'L' ? (text ?? "").PadLeft(length, pad) : (text ?? "").PadRight(length, pad);
        }

        /// <summary>One piece of separated text ("a&amp;b&amp;c", '&amp;', 1 gives "b"); empty past the end.</summary>
        public string Parcala(string text, char separator, int index)
        {
            string[] pieces = text.Split(separator);
            return index < pieces.Length ? pieces[index] : string.Empty;
        }

        public double RoundToNearest(double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// "hh?mm?ss" to seconds since midnight. The parts are two digits each and the two
        /// separators have one length, so the minutes sit just before the middle.
        /// </summary>
        public int TimeCalc(string time)
        {
            return int.Parse(time.Substring(0, 2)) * 3600 + int.Parse(time.Substring(time.Length / 2 - 1, 2)) * 60 + int.Parse(time.Substring(time.Length - 2));
        }

        /// <summary>Seconds since midnight to "hh:mm:ss".</summary>
        public string TimeCalc(int seconds)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        /// <summary>
        /// Factor from a line unit to the main unit: a line amount times it gives the main-unit
        /// amount (1 box = 6 pieces is stored 1, 6 and gives 6).
        /// </summary>
        public double Lg_Convfact(double convfact1, double convfact2)
        {
            return convfact1 == 0 ? 1 : convfact2 / convfact1;
        }

        #endregion

        #region Encrypted data files

        public IEnumerable<string> lSistem { get { return CryptFiles("Sistem"); } }
        public IEnumerable<string> lMalzeme { get { return CryptFiles("Malzeme"); } }
        public IEnumerable<string> lCari { get { return CryptFiles("Cari"); } }
        public IEnumerable<string> lKartlar { get { return CryptFiles("Kartlar"); } }
        public IEnumerable<string> lKampanya { get { return CryptFiles("Kampanya"); } }
        public IEnumerable<string> lRoute { get { return CryptFiles("Route"); } }
        public IEnumerable<string> lNews { get { return CryptFiles("News"); } }
        public IEnumerable<string> lHareketler { get { return CryptFiles("Hareketler"); } }
        public IEnumerable<string> lbarsis { get { return CryptFiles("barsis"); } }
        public IEnumerable<string> lToplamlar { get { return CryptFiles("Toplamlar"); } }

        /// <summary>Names of the files in the Crypt&lt;part&gt; folder beside the database, in order.</summary>
        private IEnumerable<string> CryptFiles(string part)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), "Crypt" + part);
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToList() : new List<string>();
        }

        #endregion

        #region Helpers

        private static bool IsName(string sql)
        {
            return Regex.IsMatch(sql, @"^\s*\S+\s*$");
        }

        private SqlCeCommand Command(string sql, SqlCeParameter[] parameters)
        {
            SqlCeCommand command = new SqlCeCommand(sql.Trim(), connection);
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters.Where(p => p != null));
            }
            return command;
        }

        /// <summary>Rows of a query; a bare table name gives the whole table.</summary>
        private DataTable Query(string sql, SqlCeParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (SqlCeCommand command = Command(sql, parameters))
            {
                if (IsName(sql))
                {
                    command.CommandType = CommandType.TableDirect;
                }
                table.Load(command.ExecuteReader());
            }
            return table;
        }

        private object SingleValue(string sql)
        {
            DataTable table = GetDataTable(sql);
            return table.Rows.Count == 0 || table.Rows[0].IsNull(0) ? null : table.Rows[0][0];
        }

        /// <summary>SELECT fields (all when empty) FROM table WHERE where, the cipher-code filter and ORDER BY.</summary>
        private DataTable Find(string table, string fields, string where, string cypher, string orderBy, SqlCeParameter[] parameters, params SqlCeParameter[] own)
        {
            // CyphCodeSelect leaves its "SEARCHKEY IN (" list open; the filter closes it.
            if (!string.IsNullOrEmpty(cypher))
            {
                where = And(where, cypher + ")");
            }
            string sql = "SELECT " + (string.IsNullOrEmpty(fields) ? "*" : fields) + " FROM " + table
                + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where)
                + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy);
            return Query(sql, (parameters ?? new SqlCeParameter[0]).Concat(own).ToArray());
        }

        private static string And(string first, string second)
        {
            return string.IsNullOrEmpty(first) ? second : string.IsNullOrEmpty(second) ? first : "(" + first + ") AND (" + second + ")";
        }

        #endregion
    }
}
