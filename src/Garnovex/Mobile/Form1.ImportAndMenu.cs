/*
 * Loads server data and builds the menus for the main form. tableInsertForChange walks a JSON
 * array from the server. Depending on which table names the type string contains, it updates
 * version keys in Varchar, clears tables and inserts rows, each element inside its own SqlCe
 * transaction. Every row insert goes through TableDirect, which maps JSON values onto table
 * columns by column name and SQL type, using the date parsers here for datetime columns.
 * LoadTreeMenu builds either a tree or a level-1 icon grid from the menu XML and sets toolbar and
 * menu captions from Applocale; BuildMenuIcons is the launch handler every icon gets, redrawing
 * the grid for the next or previous level before opening the chosen module.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Garnovex.Assembly;
using Bornander.IconMenu;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using System.Data;

using System.Data.SqlTypes;
using System.Data.SqlServerCe;
using System.Globalization;
using Icon = Bornander.IconMenu.Icon;

namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {
        //********************************************************************************************
        //   TABELLEN - UPDATE- PROZEDUR
        //********************************************************************************************
        public bool tableInsertForChange(string tableType, string status, JArray jsonMainNode)
        {
            // Becomes true once any block commits, even if later elements or blocks fail, so the
            // caller learns only that something was saved, not which part.
            bool blnUpdate = false;
            // All blocks share this connection; each transaction begun below is committed or
            // rolled back and then disposed before the next one begins.
            SqlCeConnection en = Database.GetConnection();
            // False after the call only when the array is empty, because the loop sets it to true
            // on its first pass.
            this.ReceivingOrSend = false;
            for (int i = 0; i < jsonMainNode.Count; i++)
            {
                this.ReceivingOrSend = true;
                // The checks use Contains and are not exclusive, so a type string holding several
                // of these names runs each matching block, in this order, for the same element.
                if (tableType.Contains("TablesHotelPostVersion.Rows"))
                {
                    // **************************************
                    // TabelleTablesHotelPostVersion
                    // **************************************

                    SqlCeTransaction transaction = en.BeginTransaction();
                    // PV_ID must convert to Int32; otherwise the exception skips to the rollback
                    // and nothing from this element is kept.
                    try
                    {
                        // UPDATE Settings
                        // -------------------------------------
                        Int32 LogId_Send = System.Convert.ToInt32(ParseSimple(jsonMainNode[i]["PV_ID"]));

                        // All five version keys in Varchar receive the same PV_ID; the command is
                        // reused with a new CommandText, so every update joins the one
                        // transaction.
                        using (SqlCeCommand command = new SqlCeCommand("UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONID'", en, transaction))
                        {
                            command.ExecuteNonQuery();

                            command.CommandText = "UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'TABLESVERSION' ";
                            command.ExecuteNonQuery();
                            command.CommandText = "UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSION' ";
                            command.ExecuteNonQuery();
                            command.CommandText = "UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONDATE' ";
                            command.ExecuteNonQuery();
                            command.CommandText = "UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONINFORM' ";
                            command.ExecuteNonQuery();
                        }

                        // The whole element is also inserted as a new Varchar row. When that
                        // insert reports failure the child tables are skipped, yet the key updates
                        // above are still committed below.
                        if (TableDirect(en, transaction, "Varchar", (JObject)jsonMainNode[i]))
                        // ***************************
                        // Eigentliche TablesHotelVersion
                        // ***************************
                        {
                            // Applocale
                            // -------------------------------------
                            foreach (JObject row in jsonMainNode[i]["Applocale.Rows"])
                            {
                                // Each child array must be present and hold objects: a missing key
                                // or a non-object row throws and rolls back the whole element. The
                                // bool from each child insert is not checked, so a row that fails
                                // to insert is dropped while the others commit.
                                TableDirect(en, transaction, "Applocale", row);
                            }

                            // Table_LCAa
                            // -------------------------------------
                            foreach (JObject row in jsonMainNode[i]["Table_LCAa.Rows"])
                            {
                                TableDirect(en, transaction, "Table_LCAa", row);
                            }

                            // Table_LCAs
                            // -------------------------------------
                            foreach (JObject row in jsonMainNode[i]["Table_LCAs.Rows"])
                            {
                                TableDirect(en, transaction, "Table_LCAs", row);
                            }

                            // Table_EldatixAa
                            // -------------------------------------
                            foreach (JObject row in jsonMainNode[i]["Table_EldatixAa.Rows"])
                            {
                                TableDirect(en, transaction, "Table_EldatixAa", row);
                            }
                        }

                        // Reached only if nothing above threw; blnUpdate is set after Commit, so a
                        // commit that throws leaves it unchanged.
                        transaction.Commit();
                        blnUpdate = true;
                    }
                    catch (Exception e)
                    {
                        // Undoes the Varchar updates and every row inserted for this element;
                        // earlier elements stay committed in their own transactions.
                        transaction.Rollback();
                    }

                    // Disposed on both the commit and the rollback path before the next block
                    // begins its own transaction.
                    transaction.Dispose();
                }

                if (tableType.Contains("TablesHotelIstDaten.Rows"))
                {
                    // **************************************
                    // TabelleTablesHotelIstDaten
                    // **************************************

                    SqlCeTransaction transaction = en.BeginTransaction();
                    try
                    {
                        Int32 LogId_Send = System.Convert.ToInt32(ParseSimple(jsonMainNode[i]["PV_ID"]));

                        // Only VERSIONID is updated here, unlike the five keys set in the block
                        // above.
                        using (SqlCeCommand command = new SqlCeCommand("UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONID'", en, transaction))
                        {
                            command.ExecuteNonQuery();
                        }

                        // The element goes into VersionHotel; the returned bool is ignored, so the
                        // VERSIONID update commits even if this insert fails.
                        TableDirect(en, transaction, "VersionHotel", (JObject)jsonMainNode[i]);


                        transaction.Commit();
                        blnUpdate = true;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                    }

                    transaction.Dispose();
                }

                if (tableType.Contains("DEEEmployment.Rows"))
                {
                    // **************************************
                    // TabelleDEEEmployment
                    // **************************************

                    SqlCeTransaction transaction = en.BeginTransaction();
                    try
                    {
                        Int32 LogId_Send = System.Convert.ToInt32(ParseSimple(jsonMainNode[i]["PV_ID"]));
                        using (SqlCeCommand command = new SqlCeCommand("UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONID'", en, transaction))
                        {
                            command.ExecuteNonQuery();
                            // Clearing before the inserts makes this a full replacement. With
                            // several elements in the array, each one clears the rows the previous
                            // one committed, so only the last element's rows remain.
                            command.CommandText = "DELETE FROM DEEEmployment";
                            command.ExecuteNonQuery();
                        }

                        // If the VersionJSON insert fails, the row is rolled back, the DELETE with
                        // it.
                        if (TableDirect(en, transaction, "VersionJSON", (JObject)jsonMainNode[i]))
                        {
                            // ***************************
                            // Eigentliche TablesHotelVersion
                            // ***************************
                            // TableName: DEEEmployment
                            // -------------------------------------
                            JArray DEEEmployments = (JArray)jsonMainNode[i]["DEEEmployment.Rows"];
                            // A missing DEEEmployment.Rows key makes the cast yield null and Count
                            // throw, which rolls back the element; child inserts that return false
                            // are passed over without notice.
                            for (int u = 0; u < DEEEmployments.Count; u++)
                            {
                                TableDirect(en, transaction, "DEEEmployment", (JObject)DEEEmployments[u]);
                            }
                        }
                        else
                            throw new InvalidOperationException("VersionJSON");

                        transaction.Commit();
                        blnUpdate = true;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                    }

                    transaction.Dispose();
                }

                if (tableType.Contains("AppVersion.Rows"))
                {
                    // **************************************
                    // TabelleAppVersion
                    // **************************************

                    SqlCeTransaction transaction = en.BeginTransaction();
                    try
                    {
                        // PV_ID is converted before the insert, so a value that is not an integer
                        // aborts this block before anything is written. No Varchar key is updated
                        // for AppVersion.
                        Int32 LogId_Send = System.Convert.ToInt32(ParseSimple(jsonMainNode[i]["PV_ID"]));
                        // The insert result is not checked; the transaction commits and blnUpdate
                        // becomes true even when TableDirect returns false.
                        TableDirect(en, transaction, "AppVersion", (JObject)jsonMainNode[i]);
                        
                        transaction.Commit();
                        blnUpdate = true;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                    }

                    transaction.Dispose();
                }

                if (tableType.Contains("HotelVersionStock.Rows"))
                {
                    // **************************************
                    // TabelleHotelVersionStock
                    // **************************************

                    SqlCeTransaction transaction = en.BeginTransaction();
                    try
                    {
                        Int32 LogId_Send = System.Convert.ToInt32(ParseSimple(jsonMainNode[i]["PV_ID"]));
                        using (SqlCeCommand command = new SqlCeCommand("UPDATE Varchar SET Data = '" + LogId_Send + "'  WHERE Name = 'VERSIONID'", en, transaction))
                        {
                            command.ExecuteNonQuery();
                            // The clear happens before the child rows below are inserted, so only
                            // they remain afterwards.
                            command.CommandText = "DELETE FROM HotelVersionStock";
                            command.ExecuteNonQuery();
                        }

                        // The parent object goes into VersionJSON and each of its child rows into
                        // HotelVersionStock; a field missing from an object is filled with the
                        // default of its type. If the VersionJSON insert fails, the row is rolled
                        // back, the DELETE with it.
                        if (TableDirect(en, transaction, "VersionJSON", (JObject)jsonMainNode[i]))
                        {
                            // ***************************
                            // Eigentliche TablesHotelVersion
                            // ***************************
                            // TableName: HotelVersionStock
                            // -------------------------------------
                            JArray hotelVersionStock = (JArray)jsonMainNode[i]["HotelVersionStock.Rows"];
                            // As with DEEEmployment, child inserts that return false are not
                            // checked and the remaining rows still commit.
                            for (int u = 0; u < hotelVersionStock.Count; u++)
                            {
                                TableDirect(en, transaction, "HotelVersionStock", (JObject)hotelVersionStock[u]);
                            }
                        }
                        else
                            throw new InvalidOperationException("VersionJSON");

                        transaction.Commit();
                        blnUpdate = true;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                    }

                    transaction.Dispose();
                }
            }
            // RemoveAll empties the JArray object the caller passed in, so the caller sees an
            // empty array afterwards; assigning null only clears this method's parameter.
            jsonMainNode.RemoveAll();
            jsonMainNode = null;
            return blnUpdate;
        }

        //********************************************************************************************
        // CONVERT -T-I-M-E-S ()
        //********************************************************************************************
        public static DateTime _parseTime(string json)
        {
            // Strips the /Date(...)/ wrapper and a +0000 suffix, leaving the millisecond count;
            // any other offset suffix stays in the string and long.Parse throws.
            json = json.Replace("/Date(", "").Replace(")/", "").Replace("+0000", "");

            // The count is milliseconds since the Unix epoch in UTC, shifted to local time.
            // Example: 86400000 is exactly one day after the epoch at midnight UTC; in a zone west
            // of UTC the local time falls on the previous evening, so the epoch day itself is
            // returned.
            DateTime time_value = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(json)).ToLocalTime();
            // Rebuilding from Year, Month and Day drops the time of day and returns a value with
            // Kind Unspecified.
            return new DateTime(time_value.Year, time_value.Month, time_value.Day);
        }

        public DateTime parseDateLong(string dateTime)
        {
            // The de-DE format reads numeric dates day first, so 03.04 is read as the third day of
            // the fourth month.
            IFormatProvider DescriptionDateFormat = new CultureInfo("de-DE").DateTimeFormat;
            DateTime date = DateTime.Parse(dateTime, DescriptionDateFormat);

            // Copying the parts up to Second drops fractions of a second and the Kind of the
            // parsed value.
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
        }

        /// <summary>
        /// TableDirect uses this for every datetime column, so a successfully parsed stored date
        /// keeps only the calendar day.
        /// </summary>
        public static DateTime parseDateShort(string dateTime)
        {
            IFormatProvider DescriptionDateFormat = new CultureInfo("de-DE").DateTimeFormat;
            DateTime date = DateTime.Parse(dateTime, DescriptionDateFormat);

            return new DateTime(date.Year, date.Month, date.Day);
        }

        //********************************************************************************************
        //  CONVERT JSON to SQLCE
        //********************************************************************************************
        public static bool TableDirect(SqlCeConnection conn, System.Data.SqlServerCe.SqlCeTransaction tran, string tableName, JObject appJSON)
        {
            DateTime tempDateTime = new DateTime();
            byte[] tempByte = null;
            string tempString = string.Empty;
            double tempDouble = 0;
            short tempShort = 0;
            Int32 tempInt = 0;

            bool success = true;
            try
            {
                using (SqlCeCommand command = conn.CreateCommand())
                {
                    // TableDirect mode opens the table by name without a query, so tableName must
                    // be an exact table name; the command joins the caller's transaction, so the
                    // insert commits or rolls back with it.
                    command.CommandType = CommandType.TableDirect;
                    command.CommandText = tableName;
                    command.Transaction = tran;

                    // An updatable result set is needed for CreateRecord and Insert; the record
                    // starts empty and gets a value for each column in table order.
                    SqlCeResultSet cursor = command.ExecuteResultSet(ResultSetOptions.Updatable);
                    SqlCeUpdatableRecord rec = cursor.CreateRecord();

                    // The loop runs over the table's columns, not the JSON keys: keys without a
                    // matching column are ignored, and each column is looked up by its exact name
                    // in appJSON.
                    for (int i = 0; i < rec.FieldCount; i++)
                    {
                        // Values written when the JSON value is missing or fails to convert: an
                        // empty string, zero, null bytes, and for datetime the current date and
                        // time, not the date-only value a successful parse gives.
                        tempDateTime = DateTime.Now;
                        tempByte = null;
                        tempString = string.Empty;
                        tempDouble = 0;
                        tempShort = 0;
                        tempInt = 0;
                        try
                        {
                            // Type names are compared as exact lowercase strings; this parse chain
                            // and the write chain below must list the same names in the same
                            // branches.
                            if (rec.GetDataTypeName(i).Equals("nchar") ||
                                rec.GetDataTypeName(i).Equals("nvarchar") ||
                                rec.GetDataTypeName(i).Equals("ntext") ||
                                rec.GetDataTypeName(i).Equals("text"))
                            {
                                tempString = ParseSimple(appJSON[rec.GetName(i)]);
                            }
                            else if (rec.GetDataTypeName(i).Equals("datetime"))
                            {
                                tempDateTime = parseDateShort(ParseSimple(appJSON[rec.GetName(i)]));
                            }
                            else if (rec.GetDataTypeName(i).Equals("real") ||
                                rec.GetDataTypeName(i).Equals("float"))
                            {
                                // Floats are parsed with the invariant culture, so the decimal
                                // separator must be a point even though dates are read as de-DE;
                                // the value is passed to Database.RoundToNearest with 2 before it
                                // is stored.
                                tempDouble = Database.RoundToNearest(float.Parse(ParseSimple(appJSON[rec.GetName(i)]), NumberStyles.Float, CultureInfo.InvariantCulture), 2);
                            }
                            else if (rec.GetDataTypeName(i).Equals("image"))
                            {
                                // image columns expect Base64 text; text that is not valid Base64
                                // leaves tempByte null.
                                tempByte = System.Convert.FromBase64String(ParseSimple(appJSON[rec.GetName(i)]));
                            }
                            else if (rec.GetDataTypeName(i).Equals("tinyint") ||
                                rec.GetDataTypeName(i).Equals("smallint"))
                            {
                                // tinyint and smallint are parsed as Int16 and written with
                                // SetSqlInt16 below; the write must use the same type as the parse.
                                tempShort = System.Convert.ToInt16(ParseSimple(appJSON[rec.GetName(i)]));
                            }
                            else
                            {
                                // Every type not named above, int for example, lands here and is
                                // parsed and written as Int32.
                                tempInt = System.Convert.ToInt32(ParseSimple(appJSON[rec.GetName(i)]));
                            }
                        }
                        catch (Exception)
                        {
                        }


                        // Writing happens outside the per-field try, so every column gets a value
                        // even when parsing failed; an exception from a setter instead aborts the
                        // whole insert.
                        if (rec.GetDataTypeName(i).Equals("nchar") ||
                            rec.GetDataTypeName(i).Equals("nvarchar") ||
                            rec.GetDataTypeName(i).Equals("ntext") ||
                            rec.GetDataTypeName(i).Equals("text"))
                        {
                            rec.SetSqlString(i, tempString);
                        }
                        else if (rec.GetDataTypeName(i).Equals("datetime"))
                        {
                            rec.SetSqlDateTime(i, tempDateTime);
                        }
                        else if (rec.GetDataTypeName(i).Equals("real") ||
                            rec.GetDataTypeName(i).Equals("float"))
                        {
                            rec.SetSqlDouble(i, tempDouble);
                        }
                        else if (rec.GetDataTypeName(i).Equals("image"))
                        {
                            rec.SetSqlBinary(i, tempByte);
                        }
                        else if (rec.GetDataTypeName(i).Equals("tinyint") ||
                            rec.GetDataTypeName(i).Equals("smallint"))
                        {
                            rec.SetSqlInt16(i, tempShort);
                        }
                        else
                        {
                            rec.SetSqlInt32(i, tempInt);
                        }
                    }
                    // The row is inserted once, after all columns are set; a constraint violation
                    // or any failure outside the per-field try lands in the catch below.
                    cursor.Insert(rec);

                    cursor.Close();
                }
            }
            catch (Exception e)
            {
                // Callers see only this false; the exception itself goes no further.
                success = false;
            }
            return success;
        }


        //********************************************************************************************
        // BuildMenuIcons ()
        //******************************************************************************************** 
        private void BuildMenuIcons(Icon icon)
        {
            // The caption column is chosen on each call, so a change of Language_id takes effect
            // on the next redraw.
            Form1.LangFieldname = "Language" + Form1.Language_id;
            ResourceManager resources = new ResourceManager("Garnovex.Mobile.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            string menuXml = (string)resources.GetObject("Menu");
            // Single requires exactly one menu entry whose MenuId equals the launched icon's iID;
            // none or several throw.
            var menuInfo = XmlHelpers.DeserializeObject<MenuInfo>(menuXml).Where(f => f.MenuId == icon.iID).Single();

            int MenuReferans = 0;
            int LevelNext = 0;

            // A back icon moves up: the entry found for it is the parent, so its own MenuRef and
            // Level select the parent and its siblings. Any other icon moves down to the entries
            // one level deeper that reference it.
            if (icon.ImageName.Equals("back"))
            {
                MenuReferans = menuInfo.MenuRef;
                LevelNext = menuInfo.Level;
            }
            else
            {
                LevelNext = menuInfo.Level + 1;
                MenuReferans = menuInfo.MenuId;
            }

            DataTable dt1 = Database.GetDataTable("SELECT * FROM Applocale ORDER BY " + Form1.LangFieldname);

            if (LevelNext.Equals(1))
            {
                LevelNext = 1;
            }
            // Example: launching level-1 entry 5 gives LevelNext 2 and MenuReferans 5, listing the
            // level-2 entries with MenuRef 5 plus a back icon with id 5. Launching that back icon
            // finds entry 5 again and, through its MenuRef and Level 1, returns to the top-level
            // entries without a back icon.
            var menuInfofiltered = XmlHelpers.DeserializeObject<MenuInfo>(menuXml).Where(f => f.Level == LevelNext)
            .Where(f => f.MenuRef == MenuReferans);
            bool blnFound = true;

            foreach (MenuInfo menu in menuInfofiltered)
            {
                // Icons are cleared only when at least one entry matches, so launching an entry
                // without children keeps the current grid and adds no back icon; OpenModule below
                // still runs.
                if (blnFound)
                {
                    this.IconMenuView.KillIcon();
                    blnFound = false;
                }

                if (menu.Visible)
                {
                    // Each visible entry needs an Applocale row whose MenuId equals its Langnr; an
                    // empty result makes dataRows[0] throw, and AuthRead must hold an Int16 for
                    // the casts below.
                    DataRow[] dataRows = dt1.Select("MenuId = " + menu.Langnr);
                    string img = "cmd";
                    // Only the listed AuthRead values have their own image, named cmd_ plus the
                    // value; all others use the plain cmd image.
                    if ((Int16)dataRows[0]["AuthRead"] == 0 || (Int16)dataRows[0]["AuthRead"] == 41 || (Int16)dataRows[0]["AuthRead"] == 42 ||
                        (Int16)dataRows[0]["AuthRead"] == 17 || (Int16)dataRows[0]["AuthRead"] == 21 || (Int16)dataRows[0]["AuthRead"] == 33 ||
                        (Int16)dataRows[0]["AuthRead"] == 37 || (Int16)dataRows[0]["AuthRead"] == 38 || (Int16)dataRows[0]["AuthRead"] == 32)
                    {
                        img = "cmd_" + dataRows[0]["AuthRead"].ToString();
                    }

                    this.CurrentIcon = new Icon((Image)resources.GetObject(img), false, (string)dataRows[0][Form1.LangFieldname], menu.MenuId);
                    // Every icon gets this method as its launch handler, so each press redraws the
                    // grid through this same path.
                    this.CurrentIcon.Launch += new IconLaunchHandler(this.BuildMenuIcons);
                    this.IconMenuView.AddIcon(this.CurrentIcon);
                }
            }
            // The back icon is added only below the top level and only when the grid was actually
            // redrawn.
            if (!blnFound && !LevelNext.Equals(1))
            {
                // The back icon's id is MenuReferans cast to byte, so parent ids must stay within
                // 0 to 255 to be found again by the lookup above.
                this.CurrentIcon = new Icon((Image)resources.GetObject("cmd_back"), false, "", (byte)MenuReferans);
                this.CurrentIcon.Launch += new IconLaunchHandler(this.BuildMenuIcons);
                this.IconMenuView.AddIcon(this.CurrentIcon);
            }
            resources = null;
            dt1 = null;
            menuInfo = null;
            menuInfofiltered = null;

            // Runs after the redraw for every launched icon, whether it had children or was the
            // back icon.
            this.OpenModule(icon.ImageName);
        }

        //********************************************************************************************
        // LoadTreeMenu ()
        //******************************************************************************************** 
        private void LoadTreeMenu()
        {
            Form1.LangFieldname = "Language" + Form1.Language_id;
            // i and j index the current level-1 node and its current level-2 child. The tree is
            // built from entry order, so level-2 entries must follow their level-1 entry and
            // level-3 entries their level-2 entry.
            short i = -1;
            short j = -1;

            // EndUpdate sits after the outer catch, so the tree leaves update mode even if loading
            // fails.
            MenuTree.BeginUpdate();
            MenuTree.Nodes.Clear();

            try
            {
                ResourceManager resources = new ResourceManager("Garnovex.Mobile.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
                string Mobile_Menue = (string)resources.GetObject("Menu");

                string lokalDB = string.Empty;
                try
                {
                    // A Menu.xml beside the executable replaces the built-in menu; if it is absent
                    // or fails to load, the resource text stays in use.
                    lokalDB = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Menu.xml";
                    if (System.IO.File.Exists(lokalDB))
                    {
                        Mobile_Menue = System.Xml.Linq.XDocument.Load(lokalDB).ToString();
                    }
                }
                catch (Exception)
                {
                }
                
                DataTable dt1 = Database.GetDataTable("SELECT * FROM Applocale ORDER BY " + Form1.LangFieldname);

                foreach (MenuInfo menu in XmlHelpers.DeserializeObject<MenuInfo>(Mobile_Menue))
                {
                    try
                    {
                        // A failure in one entry, such as a missing Applocale row or an entry out
                        // of order, is caught at the end of the loop body and skips only that
                        // entry.
                        DataRow[] dataRows = dt1.Select("MenuId = " + menu.Langnr);
                        bool throughPos = false;
                        // In PosHotel only entries flagged Pos are shown; in EldatixMobile all
                        // are shown, and in any other app none enter the tree or grid.
                        if (AppName == "PosHotel" && menu.Pos)
                        {
                            throughPos = true;
                        }
                        if (AppName == "EldatixMobile")
                        {
                            throughPos = true;
                        }
                        if (menu.Visible)
                        {
                            if (throughPos)
                            {
                                switch (menu.Level)
                                {
                                    case 1:
                                        // In ICON mode only level-1 entries are shown, as icons
                                        // whose image is cmd_ plus the MenuId from the Applocale
                                        // row; deeper levels are reached through BuildMenuIcons.
                                        if (!ViewMode.Equals("ICON"))
                                        {
                                            MenuTree.Nodes.Add((string)dataRows[0][Form1.LangFieldname]);
                                            // Example: entries at levels 1, 2, 3, 2 set i to 0; j
                                            // becomes 0 for the first level-2 node, the level-3
                                            // node goes under it, and the second level-2 node sets
                                            // j to 1.
                                            i++;
                                            j = -1;
                                            break;
                                        }
                                        else
                                        {
                                            CurrentIcon = new Icon((Image)resources.GetObject("cmd_" + dataRows[0]["MenuId"].ToString()), false, (string)dataRows[0][Form1.LangFieldname], menu.MenuId);
                                            CurrentIcon.Launch += new IconLaunchHandler(this.BuildMenuIcons);
                                            IconMenuView.AddIcon(CurrentIcon);
                                            break;
                                        }
                                    case 2:
                                        if (!ViewMode.Equals("ICON"))
                                        {
                                            // Before any level-1 node exists, i is -1 and this
                                            // index throws, so the entry is skipped by the catch.
                                            MenuTree.Nodes[i].Nodes.Add((string)dataRows[0][Form1.LangFieldname]);
                                            j++;
                                        }
                                        break;
                                    case 3:
                                        if (!ViewMode.Equals("ICON"))
                                        {
                                            MenuTree.Nodes[i].Nodes[j].Nodes.Add((string)dataRows[0][Form1.LangFieldname]);
                                        }
                                        break;
                                }
                            }
                        }
                        // The captions below are set for every entry regardless of Visible, its
                        // level or the app check above, matched only by Langnr.
                        switch (menu.Langnr)
                        {
                            case 28:
                                FirstToolBarButton.Tag = (string)dataRows[0][Form1.LangFieldname];
                                break;
                            case 13:
                                thirdToolButton.Tag = (string)dataRows[0][Form1.LangFieldname];
                                break;
                            case 32:
                                ninthToolButton.Tag = (string)dataRows[0][Form1.LangFieldname];
                                break;
                        }
                        // PosHotel takes the first two menu captions from different Langnr values
                        // than the other apps.
                        if (AppName == "PosHotel")
                        {
                            switch (menu.Langnr)
                            {
                                case 18:
                                    this.firstMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                    break;
                                case 12:
                                    this.secondMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                    break;
                            }
                        }
                        else
                        {
                            switch (menu.Langnr)
                            {
                                case 4:
                                    this.firstMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                    break;
                                case 36:
                                    this.secondMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                    break;
                            }
                        }

                        switch (menu.Langnr)
                        {
                            case 15:
                                this.fourthMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 3:
                                this.thirdMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 9:
                                this.fifthMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 19:
                                this.sixthMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 20:
                                this.seventhMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 30:
                                this.sendInfoMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                            case 31:
                                this.receiveInfoMenuItem.Text = ((string)dataRows[0][Form1.LangFieldname]).Trim();
                                break;
                        }
                    }
                    catch (Exception) { }
                }

                resources = null;
                dt1.Dispose();
                dt1 = null;
            }
            catch (Exception)
            {
            }
            MenuTree.EndUpdate();

            if (ViewMode.Equals("ICON"))
            {
                // In ICON mode nothing was added to the tree, and disposing it leaves the icon
                // grid as the menu.
                MenuTree.Dispose();
            }
        }
    }
}
