/*
 * Holds the main form's startup logic. On load it signs in with the first DBCONFIG_S row, reads
 * settings from the device registry, and checks activation strings by decrypting them and
 * comparing the result with the stored device address. It then checks the database version,
 * applies feature flags from ONLINETABLE and builds the menu. Registry values pass through
 * ValueTextBox as a scratch holder, and the results land in fields that other handlers read, such
 * as RemoteServerIp, Language_id, AppMac, desKey/desIv, the upload/download flags and ViewMode.
 * Helpers turn Base64 text into an image and load the active financial period into globalVal.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Garnovex.Assembly;
using Objects;
using System.Net;
using System.Threading;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Garnovex.Mobile
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        public static Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(imageBytes, 0, imageBytes.Length);

            // Convert byte[] to Image
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The Bitmap is built from the stream's content; the caller receives it and the stream
            // is not closed here.
            Image image = new Bitmap(ms);
            return image;
        }

        private void LoadFinancialPeriod()
        {
            // Any failure below, including Rows[0] on an empty result, ends the method silently,
            // so globalVal fields assigned before the failure keep their new values and later ones
            // keep their old values.
            try
            {
                // Only the first YINVFIRM row for the current firm is used.
                DataRow row = Database.GetDataTable("SELECT YRNR, YRDESCR, APPROVE FROM YINVFIRM where FIRMNR=" + Database.Firmnr + "").Rows[0];

                // The period row is the one marked ACTIVE='X' for the current firm and department.
                DataRow row1 = Database.GetDataTable("SELECT BEGDATE, ENDDATE, LOCALCTYPE, REPCURR, SETTRAN FROM YINVFRL WHERE DEPTNR = " +
                              Database.Firmdnmnr + "  AND FIRMNR =" + Database.Firmnr + " AND ACTIVE='X'").Rows[0];

                // The result of Database.strtamamla on YRNR is used only in the status bar text.
                string yrnr = Database.strtamamla((string)row["YRNR"], ' ', 'R', 8);

                globalVal.financialperiodBegDate = (DateTime)row1["BEGDATE"];
                globalVal.financialperiodEndDate = (DateTime)row1["ENDDATE"];
                globalVal.financialPerlocalctype = (short)row1["LOCALCTYPE"];
                globalVal.financialPerrepcurr = (short)row1["REPCURR"];

                // The program id is changed only when the reporting currency is neither 160 nor
                // 53; otherwise the existing value stays.
                if (!globalVal.financialPerrepcurr.Equals(160) && !globalVal.financialPerrepcurr.Equals(53))
                {
                    globalVal.LogoProgramId = Enums.eLogoProgram.TIGER;
                }

                globalVal.logomajversnr = (short)row["APPROVE"];


                // A failure while building the status text is swallowed separately, so the
                // globalVal values already set are kept.
                try
                {
                    this.InfoStatusBar.Text = "Firma:" + Database.strtamamla(Database.Firmnr, '0', 'L', 3) + " -Yïŋ―l: " + yrnr + " -Donem: " +
                        Database.Firmdnmnr + " -Kullanïŋ―cïŋ―: " + ((DateTime)row1["BEGDATE"]).ToString("dd/MM/yyyy") + "-<>-" + ((DateTime)row1["ENDDATE"]).ToString("dd/MM/yyyy");
                }
                catch (Exception f)
                {
                }


            }
            catch (Exception g)
            {
            }
        }

        /// <summary>
        /// Checks the local database against this program, at start and after each sign-in: adds
        /// the BITREV column when it is missing and ends the program when the database version is
        /// below 2.16 (false then).
        /// </summary>
        private bool SQLVersionControl()
        {
            // Only the first license row is read; the BITREV column is added before the version
            // test, so it is added even when the version then fails.
            DataRow drDbConfiglice = Database.GetDataTable("SELECT * FROM " + SWTables.DBLICENSE_S.ToString()).Rows[0];
            if (!Database.isValidField(SWTables.YBITAKIP_S.ToString(), "BITREV"))
            {
                Database.PutDataTable("ALTER TABLE YBITAKIP_S ADD BITREV  SMALLINT  NOT NULL DEFAULT 3");
            }
            //Versiyon kontrolïŋ½ïŋ½ iïŋ½in...
            if (((Int32)drDbConfiglice["VERSNO"]) < 2 || ((Int32)drDbConfiglice["VERSNO"]) == 2 && ((Int32)drDbConfiglice["VERSREV"]) < 16)
            {
                // For example, version 1.x or 2.15 reaches this branch, while 3.0 passes because
                // the VERSREV test applies only when VERSNO is 2.
                MessageBox.Show("Kullandïŋ½ïŋ½ïŋ½nïŋ½z program versiyonu kïŋ½skïŋ½dïŋ½r, lïŋ½tfen gïŋ½ncelleme iïŋ½in Garnovex ile irtibata geïŋ½iniz.");
                Application.Exit();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a screen by name; "Configuration" is the application configuration form.
        /// </summary>
        private void _ShowNavigator(string screen)
        {
            // Any other screen name does nothing.
            if (screen == "Configuration")
            {
                Form7 form = new Form7();
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                // ShowDialog blocks until the configuration form closes, and the form is disposed
                // right after.
                form.ShowDialog();
                form.Dispose();
            }
        }

        private void OnFormLoad(object sender, System.EventArgs e)
        {
            //Eïŋ―er cihaz bir transferbox cihazïŋ―ysa TaskBar akilsiz olarak siliniyor.
            if (Dns.GetHostName().Equals("TELTATRO"))
            {
                // The taskbar is hidden only when the device host name matches this exact string.
                Objects.pdaTaskVisibility.HideTaskbar();    // This command hides the Start Bar.
            }

            // The icon slot sizes come from _Height and _Width applied to the form's current size
            // with 75.
            this.IconMenuView.SlotHeight = Garnovex.Mobile.Form1._Height(this.Height, 75);
            this.IconMenuView.SlotWidth = Garnovex.Mobile.Form1._Width(this.Width, 75);

            var loginSuccesfull = true;
            this.infoPanel.Visible = false;
            DataRow drDbConfig;

            try
            {
                // Login uses the first DBCONFIG_S row. Any exception, including an empty table or
                // a failed LoginEx, clears loginSuccesfull.
                drDbConfig = Database.GetDataTable("SELECT * FROM " + SWTables.DBCONFIG_S.ToString()).Rows[0];
                Database.LoginEx((Int16)drDbConfig["RFIRMNR"], (Int16)drDbConfig["RDEPTNR"], (Int32)drDbConfig["USERREF"], "USERPSWD");

                // The 'as string' cast yields null for a DBNull column, which later selects the
                // branch that stores the current address.
                pendingSearchText = drDbConfig["MACADDRESS"] as string;
                drDbConfig = null;
            }
            catch (Exception)
            {
                loginSuccesfull = false;
            }
            DeviceSleeper.DisableDeviceSleep(); //device sleepkapatïŋ½ïŋ½yorum.

            var errorVerRec = false;
            basilanbtn = "";

            // A failed login opens the configuration dialog modally, and loading continues after
            // it closes.
            if (!loginSuccesfull)
                _ShowNavigator("Configuration");

            try
            {
                // ValueTextBox serves as a holder for each registry read. If reading remoteip
                // throws, Language_id is not read at all and keeps its previous value.
                this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                                             PocketRegistry.RegRoot.CurrentUser
                                           , @"SOFTWARE\garnovex\sales"
                                           , "remoteip");

                Form1.RemoteServerIp = this.ValueTextBox.Text.Trim();

                globalVal.serverIp = this.ValueTextBox.Text.Trim();

                this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                          PocketRegistry.RegRoot.CurrentUser
                        , @"SOFTWARE\garnovex"
                        , "Language_id");


                Form1.Language_id = this.ValueTextBox.Text.Trim();
            }
            catch { }

            // Only a value whose first character is numeric is kept; an empty value or one
            // starting with a letter, such as "EN", becomes "TR".
            if (Form1.Language_id.Length.Equals(0) || Char.GetNumericValue(Form1.Language_id[0]).Equals(-1))
                Form1.Language_id = "TR";

            string activasyonalfa = string.Empty;
            try
            {
                this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                          PocketRegistry.RegRoot.CurrentUser
                        , @"SOFTWARE\garnovex\sales"
                        , "activasyonalfa");

                activasyonalfa = this.ValueTextBox.Text.Trim();  

                //// uygulamayi calistiran executable-PROGRAM.EXE. 
                this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                          PocketRegistry.RegRoot.CurrentUser
                        , @"Ident"
                        , "Name");

                Form1.AppName = this.ValueTextBox.Text.Trim(); 

                //// uygulamayi Mobil cihazin  fiziksel adresini  personal kisminindan 

                this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                          PocketRegistry.RegRoot.CurrentUser
                        , @"Comm"
                        , "Personal");

                Form1.AppMac = this.ValueTextBox.Text.Trim();

            }
            catch (Exception f)
            {
                // When any of the three reads fails, the address from GenelFunc.GetMacAdress is
                // written back to Comm\Personal and used as AppMac. An exception thrown before the
                // Ident read leaves AppName unchanged.
                PocketRegistry.CERegister.RegSetStringValue(
                          PocketRegistry.RegRoot.CurrentUser
                        , @"Comm"
                        , "Personal"
                        , GenelFunc.GetMacAdress());

                Form1.AppMac = GenelFunc.GetMacAdress();
            }
          
            // This license row is not used later in this method.
            DataRow drDbConfiglice = Database.GetDataTable("SELECT * FROM " + SWTables.DBLICENSE_S.ToString()).Rows[0];

            bool LicValid = false;

            Form2 frmactv = new Form2();

            frmactv.MaximizeBox = false;
            frmactv.MinimizeBox = false;

            // An empty activation value always shows the activation dialog.
            if (activasyonalfa == "")
            {
             //Aktivasyon eski sekilde ÃĨalisir
                frmactv.ShowDialog();

            }
            else
            {
            //Aktivasyon yeni sekilde ÃĨalisir
            //AppName ve AppMac ile appin adi ve mac adi okunuyor. Hangi programin olduÃnu yakalaniyor.

            try
            {
                // The key pair depends on the executable name read from the registry. For any
                // other name, desKey and desIv keep whatever they held before.
                if (AppName == "POSALIS.exe")
                {
                    desKey = desKeyPos;
                    desIv = desIvPos;
                }
                else if (AppName == "SHOPALIS.exe")
                {
                    desKey = desKeyShop;
                    desIv = desIvShop;
                }

                // Activation passes only when the decrypted value equals AppMac exactly; otherwise
                // the dialog is shown.
                if (AppMac != Database.Decrypt(activasyonalfa, desKey, desIv))
                {
                    frmactv.ShowDialog();

                }
                else 
                {
                    byte liciknorac = 0;
                    
                    try
                    {
                        this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                                                   PocketRegistry.RegRoot.CurrentUser
                                                 , @"SOFTWARE\garnovex\sales"
                                                 , "liciknorac");

                        // Any nonzero number becomes 1, so "5" gives 1. Non-numeric text or a
                        // value above 255 throws, is caught, and leaves 0, which skips the package
                        // check.
                        liciknorac = System.Convert.ToByte(this.ValueTextBox.Text.Trim());
                        if (liciknorac != 0) { liciknorac = 1; };
                    }
                    catch (Exception ed)
                    {
                    }

                    if (liciknorac == 1)
                    {
                        // Sïŋ―IK 1 AKTIVASYONU KONTROLïŋ― YAPILIYOR
                        string lisans1 = "";

                        try
                        {
                            this.ValueTextBox.Text = PocketRegistry.CERegister.RegGetStringValue(
                                                       PocketRegistry.RegRoot.CurrentUser
                                                     , @"SOFTWARE\garnovex\sales"
                                                     , "lisans1");

                            lisans1 = this.ValueTextBox.Text.Trim();
                        }
                        catch (Exception eq)
                        {
                        }
                        // The package license uses its own key pair. Paket1Aktif is set only when
                        // that decrypted value also equals AppMac.
                        if (lisans1 == "")
                        {
                            //Aktivasyon eski sekilde ÃĨalisir
                            frmactv.ShowDialog();
                        }
                        else if (AppMac != Database.Decrypt(lisans1, desKeyPaket1, desIvPaket1))
                        {
                            frmactv.ShowDialog();
                        }
                        else
                        {
                            //sïŋ―k 1 paket1 lisansïŋ―ïŋ― ile kullanïŋ―labilir olarak iïŋ―aretlenir
                            Paket1Aktif = true;

                       }
                    }
                }

            }
            catch (Exception dc1)
            {
                    // An exception from decryption or the registry shows message 23 in the current
                    // language plus the error text. It also sets errorVerRec, which skips all
                    // remaining setup and closes the form.
                    System.Windows.Forms.MessageBox.Show(Database.MessageShow(23, Form1.Language_id) + dc1.Message.ToString());
                    errorVerRec = true;
            }

            }

            // activasyonOk is read whether or not the dialog was shown, and it decides both the
            // sync thread start and the final close.
            LicValid = frmactv.activasyonOk;

            frmactv.Dispose();

            if (!errorVerRec)
            {
                
                string versNo = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string[] versionDigits = versNo.Split('.');

                // When the database version is too old, loading stops here before the flags and
                // the menu are set up.
                if (!SQLVersionControl())
                {
                    return;
                }

                // Ek bilgi Gïŋ½NDERïŋ½M Etme ya da ALMA

                foreach (DataRow r in Database.GetDataTable("select * from ONLINETABLE").Rows)
                {

                    // Rows are matched by trimmed tranname, so a later row with the same name
                    // overwrites flags set by an earlier one.
                    if (r["tranname"].ToString().Trim() == "INVOICE")
                    {
                        BilgiGonderimSekli = r["webservs"].ToString().Trim();

                        uploadEnabled = false;

                        // Only the exact value "X" in webservs enables upload; any other value
                        // disables it.
                        if (BilgiGonderimSekli == "X")
                        {
                            uploadEnabled = true;
                        }

                    }
                    if (r["tranname"].ToString().Trim() == "GETINVPRM")
                    {
                        BilgiAlimSekli = r["webservs"].ToString().Trim();

                        downloadEnabled = false;

                        if (BilgiAlimSekli == "X")
                        {
                            downloadEnabled = true;
                        }

                    }

                    // An empty conndef leaves the existing priority value unchanged; the same
                    // applies to SALESPRCORDER below.
                    if (r["tranname"].ToString().Trim() == "SALESPRCPRIORITY" && r["conndef"].ToString().Trim().Length != 0)
                    {
                        salesprcpriorytnr = r["conndef"].ToString().Trim();
                    }

                    if (r["tranname"].ToString().Trim() == "SALESPRCORDER" && r["conndef"].ToString().Trim().Length != 0)
                    {
                        salesprcordernr = r["conndef"].ToString().Trim();
                    }

                    if (r["tranname"].ToString().Trim() == "GPS" && r["enabled"].ToString().Trim() == "X")
                    {
                        try
                        {
                            // The GPS device is opened only when it is not already open. A failure
                            // to open clears GpsValid.
                            if (!gpsDevice.Opened)
                            {
                                gpsDevice.Open();

                                GpsValid = true;
                            }

                        }
                        catch (Exception g)
                        {
                            GpsValid = false;
                        }
                    }

                    if (r["tranname"].ToString().Trim() == "APPMENUINDEX")
                    {
                        ViewMode = r["contr"].ToString().Trim();

                        this.IconMenuView.Hide();
                        this.MenuTree.Hide();

                        // Both views are hidden first, so exactly one is visible afterwards: the
                        // icon view only for "ICON", the tree otherwise.
                        if (ViewMode == "ICON")
                        {
                            this.IconMenuView.Show();

                        }
                        else
                        {
                            this.MenuTree.Show();

                        }

                    }

                    if (r["tranname"].ToString().Trim() == "OFFORON" && r["enabled"].ToString().Trim() == "X")
                    {
                        OfforOnSum = true;
                    }
                }

               // The menu is built only after the view mode has been applied.
               LoadTreeMenu();

                if (pendingSearchText == null)
                {
                    // A missing stored address gets AppMac stored, with single quotes doubled. A
                    // stored address that differs only shows a warning, and startup continues.
                    Database.PutDataTable("update DBCONFIG_S set MACADDRESS='" + (AppMac ?? "").Replace("'", "''") + "' where RFIRMNR='0'");
                }
                else if (pendingSearchText.Trim() != AppMac)
                    System.Windows.Forms.MessageBox.Show("Cihaz DÃĶvÃžmÃž Hatasi \n Synclayarak cihaz dogrulamasi yapiniz...");

                dataLoaded = true;
                // The SyncLoop thread starts only when activation did not succeed. It runs as a
                // background thread, so it does not keep the process alive.
                if (!LicValid)
                {
                    Thread t1 = t1 = new Thread(new ThreadStart(SyncLoop));
                    t1.IsBackground = true;
                    t1.Start();
                }

            }
            else
            {
                this.Close();
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            this.Text = "FUF";

            // A successful activation closes the main form at the end of loading.
            if (LicValid)
            {
                this.Close();
            }
        }

        private void OnFormActivated(object sender, System.EventArgs e)
        {

            // The empty module is opened once per isReady set, and only when the view is not
            // "TREEVIEW"; clearing isReady stops repeats on later activations.
            if (!ViewMode.Equals("TREEVIEW") && this.isReady)
            {
                OpenModule("");
                isReady = false;
            }

            try
            {
                // The try guards against basilanbtn being null; "SYNCEXIT" closes the form on
                // activation.
                if(basilanbtn.Trim() == "SYNCEXIT")
                {
                    this.Close();
                }
            }
            catch(Exception) { }
        }

        private void OnNoOp(object sender, System.EventArgs e)
        {

        }

        private void OnTreeNodeAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The selected node's trimmed text is passed to OpenModule as the module name.
            OpenModule(e.Node.Text.Trim());
        }

    }
}
