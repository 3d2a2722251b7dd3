/*
 * Menu items and toolbar buttons turn a click into a text key and pass it to OpenModule.
 * OpenModule first makes sure a user is logged in, then looks the key up in MOD_TEXT for the
 * active language to get a module number and a caption. It maps that number to a module and a
 * rights code, and opens the matching dialog once the user passes a rights check; many modules
 * also refuse the DEMO user. The shared fields AppModule, AppAuthority, userInfo, UserloginStatus,
 * Language_id and the upload and download flags are set and read across these steps, so the
 * branches only work after the lookup and switch have run. The remaining members close the form,
 * read one setting from an XML file beside the assembly, build or run small SQL queries, format
 * date cells and switch status panels and labels.
 */
namespace Garnovex.Mobile
{
    using Garnovex.Assembly;
    using Garnovex.Mobile.Properties;
    using Microsoft.WindowsMobile.Samples.Location;
    using Objects;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Bornander.IconMenu;
    using PocketRegistry;
    using System.Runtime.InteropServices;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Event is a MOD_TEXT caption in the current language. An empty string still runs the
        /// login step, then stops. After the switch, every `if` tests a different set of AppModule
        /// values, so at most one branch applies to a module number. Numbers that no branch lists
        /// open nothing: 0, 5, 10, 14, 17, 21, 29 and 33. A null Event passes the empty-string
        /// test, fails inside the query's try block and leaves moduleNo at 0.
        /// </summary>
        private void OpenModule(string Event)
        {
            // With no user code set, the login dialog is shown modally before anything else
            // happens. This path runs on every call until a code exists, including calls made with
            // an empty key.
            if (userInfo.Code == string.Empty)
            {
                UserloginStatus = true;
                // The main form is moved behind the other windows so that the modal login dialog
                // shows in front of it.
                SendToBack();
                Form10 form = new Form10
                {
                    ControlBox = false
                };
                form.ShowDialog();
                form.Dispose();
                // The three setup calls run only when the dialog left a non-empty user code, and
                // they run in this order. If the login is cancelled, they are skipped and the
                // check below also fails, so no module opens.
                if (userInfo.Code != string.Empty)
                {
                    SQLVersionControl();
                    LoadFinancialPeriod();
                    CyphCodeGet();
                }
                // The decimal symbol is refreshed from the current culture whether or not the
                // login succeeded. For example, a culture whose currency separator is a comma
                // stores ",".
                var objBaseCulture = System.Globalization.CultureInfo.CurrentCulture;
                decimalsymbol = objBaseCulture.NumberFormat.CurrencyDecimalSeparator;
                // UserloginStatus is true only while the login dialog is up. Most module branches
                // below use the same true/false pair around their modal dialog.
                UserloginStatus = false;
            }
            // Both conditions must hold: a module key has to be given and a user has to be logged
            // in.
            if ((Event != string.Empty) && (userInfo.Code != string.Empty))
            {
                // The caption column depends on the language, so a Language_id of 2 queries
                // LANGUAGE_TEXT_ACTIVE_2. The same column name is used in the select list, in the
                // filter and when the caption is read back.
                string captionColumn = "LANGUAGE_TEXT_ACTIVE_" + Language_id;

                // 0 means "no module". It stays 0 when the lookup finds no row or any step inside
                // the try block throws.
                byte moduleNo = 0;
                string caption = string.Empty;
                try
                {
                    // Single quotes in Event are doubled, so a key containing an apostrophe stays
                    // a single string literal in the SQL text. The caption must match exactly, and
                    // only the first returned row is used.
                    DataTable dataTable =
                        Database.GetDataTable("SELECT " + captionColumn + ", MOD_NO,MOD_TEXT_ACTIVE FROM MOD_TEXT WHERE " + captionColumn +
                                              " IS NOT NULL AND " + captionColumn + " = '" + Event.Replace("'", "''") + "'");
                    // MOD_NO is read as a boxed short and narrowed to byte, so the column must
                    // come back as Int16; any other type or a missing row throws, the catch leaves
                    // moduleNo at 0, and no module opens.
                    moduleNo = (byte)((short)dataTable.Rows[0]["MOD_NO"]);
                    // The trimmed caption becomes the title of several dialogs below. If this cast
                    // fails after moduleNo has been set, the module still opens, but with an empty
                    // caption.
                    caption = ((string)dataTable.Rows[0][captionColumn]).Trim();
                    dataTable.Dispose();
                }
                catch (Exception)
                {
                }
                // Module numbers 0 to 32 map to the same rights code. Numbers 33 to 38 map to
                // rights codes 37 to 40 and 42 to 43. Any other value resets both fields to 0. For
                // example, moduleNo 36 gives AppModule 36 and AppAuthority 40, which is the code
                // later passed to RIGHTS.
                switch (moduleNo)
                {
                    // Case 0 covers a failed lookup as well as a real module number 0. No branch
                    // below handles either.
                    case 0:
                        AppModule = 0;
                        AppAuthority = 0;
                        break;

                    case 1:
                        AppModule = 1;
                        AppAuthority = 1;
                        break;

                    case 2:
                        AppModule = 2;
                        AppAuthority = 2;
                        break;

                    case 3:
                        AppModule = 3;
                        AppAuthority = 3;
                        break;

                    case 4:
                        AppModule = 4;
                        AppAuthority = 4;
                        break;

                    case 5:
                        AppModule = 5;
                        AppAuthority = 5;
                        break;

                    case 6:
                        AppModule = 6;
                        AppAuthority = 6;
                        break;

                    case 7:
                        AppModule = 7;
                        AppAuthority = 7;
                        break;

                    case 8:
                        AppModule = 8;
                        AppAuthority = 8;
                        break;

                    case 9:
                        AppModule = 9;
                        AppAuthority = 9;
                        break;

                    case 10:
                        AppModule = 10;
                        AppAuthority = 10;
                        break;

                    case 11:
                        AppModule = 11;
                        AppAuthority = 11;
                        break;

                    case 12:
                        AppModule = 12;
                        AppAuthority = 12;
                        break;

                    case 13:
                        AppModule = 13;
                        AppAuthority = 13;
                        break;

                    case 14:
                        AppModule = 14;
                        AppAuthority = 14;
                        break;

                    case 15:
                        AppModule = 15;
                        AppAuthority = 15;
                        break;

                    case 16:
                        AppModule = 16;
                        AppAuthority = 16;
                        break;

                    case 17:
                        AppModule = 17;
                        AppAuthority = 17;
                        break;

                    case 18:
                        AppModule = 18;
                        AppAuthority = 18;
                        break;

                    case 19:
                        AppModule = 19;
                        AppAuthority = 19;
                        break;

                    case 20:
                        AppModule = 20;
                        AppAuthority = 20;
                        break;

                    case 21:
                        AppModule = 21;
                        AppAuthority = 21;
                        break;

                    case 22:
                        AppModule = 22;
                        AppAuthority = 22;
                        break;

                    case 23:
                        AppModule = 23;
                        AppAuthority = 23;
                        break;

                    case 24:
                        AppModule = 24;
                        AppAuthority = 24;
                        break;

                    case 25:
                        AppModule = 25;
                        AppAuthority = 25;
                        break;

                    case 26:
                        AppModule = 26;
                        AppAuthority = 26;
                        break;

                    case 27:
                        AppModule = 27;
                        AppAuthority = 27;
                        break;

                    case 28:
                        AppModule = 28;
                        AppAuthority = 28;
                        break;

                    case 29:
                        AppModule = 29;
                        AppAuthority = 29;
                        break;

                    case 30:
                        AppModule = 30;
                        AppAuthority = 30;
                        break;

                    case 31:
                        AppModule = 31;
                        AppAuthority = 31;
                        break;

                    case 32:
                        AppModule = 32;
                        AppAuthority = 32;
                        break;

                    // From this case on, the rights code differs from the module number: it is 4
                    // higher for modules 33 to 36 and 5 higher for modules 37 and 38.
                    case 33:
                        AppModule = 33;
                        AppAuthority = 37;
                        break;

                    case 34:
                        AppModule = 34;
                        AppAuthority = 38;
                        break;

                    case 35:
                        AppModule = 35;
                        AppAuthority = 39;
                        break;

                    case 36:
                        AppModule = 36;
                        AppAuthority = 40;
                        break;

                    case 37:
                        AppModule = 37;
                        AppAuthority = 42;
                        break;

                    case 38:
                        AppModule = 38;
                        AppAuthority = 43;
                        break;

                    // Values from 39 to 255 fit in a byte but have no module, so they are treated
                    // like a failed lookup.
                    default:
                        AppModule = 0;
                        AppAuthority = 0;
                        break;
                }
                // Module 1 checks rights with the fixed code 1 before the DEMO test, which is the
                // reverse of the order the other DEMO-guarded branches use. A DEMO user without
                // right 1 therefore sees message 25, not message 24.
                if (AppModule == 1)
                {
                    if (Database.RIGHTS(userInfo.Code, 1, 0))
                    {
                        if (userInfo.Code.ToUpperInvariant() != "DEMO")
                        {
                            // Warehouse is set to -1 every time before Form3 is shown, so the
                            // value left from an earlier opening of this module does not survive
                            // into the next one.
                            Warehouse = -1;
                            UserloginStatus = true;
                            Form3 form = new Form3();
                            form.MaximizeBox = false;
                            form.MinimizeBox = false;
                            form.ShowDialog();
                            form.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            // Message 24 is the reply for the DEMO user. The message text comes
                            // from MessageShow in the user's language, while the titles are fixed
                            // strings.
                            MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Thirteen module numbers share Form6: 2, 3, 4, 6, 7, 8, 11, 12, 15, 16, 18, 19
                // and 20. All of them are 32 or lower, so AppAuthority equals the module number
                // here.
                if ((((AppModule == 2) || (AppModule == 3)) || ((AppModule == 4) || (AppModule == 6))) || ((((AppModule == 7) || (AppModule == 8)) || (AppModule == 11)) || (((AppModule == 12) || (AppModule == 15)) || ((AppModule == 16) || (AppModule == 18)))) || ((AppModule == 19) || (AppModule == 20)))
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            Form6 form = new Form6();

                            // In this branch the caption is the only value set that differs
                            // between the thirteen modules, so it is what tells their dialogs
                            // apart on screen.
                            form.Text = caption;
                            form.ShowDialog();
                            form.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 9 follows the same DEMO-then-rights order as Form6, and first sets the
                // shared WareBranch field to -1.
                if (AppModule == 9)
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            WareBranch = -1;
                            UserloginStatus = true;
                            Form5 form = new Form5();
                            form.ShowDialog();
                            form.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 22 has no DEMO test, so the DEMO user can open Form7 if it holds the
                // right. The dialog is shown without a control box.
                if (AppModule == 22)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        UserloginStatus = true;
                        Form7 form = new Form7();
                        form.Text = caption;
                        form.ControlBox = false;
                        form.MaximizeBox = false;
                        form.MinimizeBox = false;
                        form.ShowDialog();
                        form.Dispose();
                        UserloginStatus = false;
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Modules 23 and 24 do not toggle UserloginStatus, and they set a fixed title
                // rather than the MOD_TEXT caption.
                if (AppModule == 23)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        Form8 form = new Form8();
                        form.ControlBox = true;
                        form.MaximizeBox = false;
                        form.MinimizeBox = false;
                        form.Text = "Ambalaj Boþaltma ";
                        form.ShowDialog();
                        form.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                if (AppModule == 24)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        Form9 form = new Form9();
                        form.ControlBox = false;
                        form.MaximizeBox = false;
                        form.MinimizeBox = false;
                        form.Text = "Ambalaj Yükleme";
                        form.ShowDialog();
                        form.Dispose();
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 13 follows the DEMO-then-rights order and opens Form4 with maximize and
                // minimize turned off.
                if (AppModule == 13)
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            Form4 form = new Form4();
                            form.MaximizeBox = false;
                            form.MinimizeBox = false;
                            form.ShowDialog();
                            form.Dispose();
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 28 reopens the login dialog that the start of this method uses, this time
                // behind a rights check and with no DEMO test.
                if (AppModule == 28)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        UserloginStatus = true;
                        Form10 form = new Form10();
                        form.ControlBox = false;
                        form.MaximizeBox = false;
                        form.MinimizeBox = false;
                        form.ShowDialog();
                        form.Dispose();
                        UserloginStatus = false;
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    // These setup calls sit outside the RIGHTS test, so they run after module 28
                    // whether the dialog was shown or refused.
                    SQLVersionControl();
                    LoadFinancialPeriod();
                    CyphCodeGet();
                }
                // Module 30 sends data. An empty BilgiGonderimSekli shows message 26 and only
                // "TEXT" triggers a send; any other value passes both tests with no message.
                if (AppModule == 30)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        if (BilgiGonderimSekli == "")
                        {
                            MessageBox.Show(Database.MessageShow(26, Language_id), "Ayarlar Dosyasýný kontrol ediniz", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1);
                        }
                        if (BilgiGonderimSekli == "TEXT")
                        {
                            // The wait cursor is shown while PutDataTable runs on the UI thread.
                            Cursor.Current = Cursors.WaitCursor;

                            Database.PutDataTable("FillClosedVisit");
                            Cursor.Current = Cursors.Default;
                            // uploadEnabled is set only after a TEXT send and is not cleared in this
                            // method.
                            uploadEnabled = true;
                            MessageBox.Show(Database.MessageShow(27, Language_id), "Bilgiler Gönderildi", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                if (AppModule == 31)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        // Only RFID mode turns on the download flag; this step shows a notice
                        // and does not load any data itself.
                        if (BilgiAlimSekli == "")
                        {
                            MessageBox.Show(Database.MessageShow(26, Language_id), "Ayarlar Dosyasýný kontrol ediniz", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1);
                        }
                        // A value other than empty or "RFID" passes both tests silently and leaves
                        // downloadEnabled unchanged.
                        if (BilgiAlimSekli == "RFID")
                        {
                            downloadEnabled = true;
                            MessageBox.Show(Database.MessageShow(30, Language_id), "Büyük Dosya Ýçin Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Modules 25, 26 and 27 use a using block, so the dialog is disposed when the
                // block ends. They have no DEMO test and do not toggle UserloginStatus.
                if (AppModule == 25)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        using (var frm = new PrinterDefined())
                        {
                            frm.MaximizeBox = false;
                            frm.MinimizeBox = false;
                            frm.Text = caption;
                            frm.ShowDialog();

                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                if (AppModule == 26)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        using (var frm = new DefaultDesign())
                        {
                            frm.MaximizeBox = false;
                            frm.MinimizeBox = false;
                            frm.Text = caption;
                            frm.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                if (AppModule == 27)
                {
                    if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                    {
                        using (var frm = new FormDesign())
                        {
                            frm.MaximizeBox = false;
                            frm.MinimizeBox = false;
                            frm.Text = caption;
                            frm.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Modules 34, 35 and 36 share FormReport with different captions. Their rights
                // codes are 38, 39 and 40, taken from the switch above.
                if ((AppModule == 34) || (AppModule == 35) || (AppModule == 36))
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            UserloginStatus = true;
                            using (var frm = new FormReport())
                            {
                                frm.Text = caption;
                                frm.ShowDialog();
                            }
                            UserloginStatus = false;
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 37 checks rights code 42 and opens FormRoute under the module's caption.
                if (AppModule == 37)
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            using (var frm = new FormRoute())
                            {

                                frm.MaximizeBox = false;
                                frm.MinimizeBox = false;
                                frm.Text = caption;
                                frm.ShowDialog();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 38 checks rights code 43. Any exception while creating or showing
                // FormMessage is discarded, and the method goes on as if the dialog had closed.
                if (AppModule == 38)
                {
                    if (userInfo.Code.ToUpperInvariant() != "DEMO")
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            try
                            {
                                using (var frm = new FormMessage())
                                {
                                    frm.MaximizeBox = false;
                                    frm.MinimizeBox = false;
                                    frm.Text = caption;
                                    frm.ShowDialog();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Database.MessageShow(24, Language_id), "Kayýt Güncelle Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                // Module 32 asks for confirmation first, with No as the default button. Rights are
                // checked only after a Yes, and there is no DEMO test.
                if (AppModule == 32)
                {
                    if (MessageBox.Show(Database.MessageShow(29, Language_id), "Google Sorgulamak Ýçin", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (Database.RIGHTS(userInfo.Code, AppAuthority, 0))
                        {
                            // The position is read on a background thread, so OpenModule returns
                            // without waiting for the GPS. Because the thread is a background
                            // thread, it does not keep the process alive when the application
                            // exits.
                            new Thread(LocationThreadProsedure) { IsBackground = true }.Start();
                        }
                        else
                        {
                            MessageBox.Show(Database.MessageShow(25, Language_id), "Yetki Hatasý", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Module 32: reads the current position from the GPS and shows it; without a fix the
        /// user is told that no position is available.
        /// </summary>
        private void LocationThreadProsedure()
        {
            string location = GpsGetValues();
            MessageBox.Show(location.Length != 0 ? location : "Konum bilgisi alınamadı.", "Konum");
        }

        /// <summary>
        /// StreamWriter encodes the string with its default encoding. Disposing the writer closes
        /// the MemoryStream, and ToArray still returns the written bytes after the close. An empty
        /// input gives an empty array.
        /// </summary>
        public static byte[] ConvertStringToBytes(string input)
        {
            MemoryStream ms = new MemoryStream();

            using (StreamWriter sw = new StreamWriter(ms))
            {
                sw.Write(input);
                sw.Flush();
            } return ms.ToArray();
        }
        /// <summary>
        /// The method scans every element in the settings file and, when a name matches AValue
        /// after both are trimmed, keeps that element's text. A later match overwrites an earlier
        /// one, so the last matching element wins. For example, AValue " Port " matches an element
        /// named Port. The result is null when nothing matches.
        /// </summary>
        public static string getRfidStartValue(string AValue)
        {
            string tpReader = null;

            // The settings file is looked up next to the running assembly, using its file path.
            string xmlPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "/Yapilandirma.xml";
            // A missing or malformed file is caught here. A value found before the error is still
            // returned, while a failure before any match gives null.
            try
            {


                using (XmlReader reader = XmlReader.Create(xmlPath))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.Name.ToString().Trim() == AValue.Trim())
                            {
                                tpReader = reader.ReadString();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return tpReader;
        }

        private void OnUnusedHandlerOne(object sender, EventArgs e)
        {

        }

        private void OnUnusedHandlerTwo(object sender, EventArgs e)
        {

        }

        private void OnUnusedHandlerThree(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the form is closing. It restores the taskbar on one named host, clears
        /// Database, and closes the GPS device only if it is valid and open.
        /// </summary>
        private void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The taskbar is shown again only when the machine's host name equals the fixed name
            // compared here; on any other host this step is skipped.
            if (Dns.GetHostName().Equals("pda-01.example"))
            {
                Objects.pdaTaskVisibility.ShowTaskbar();
            }

            Database = null;
            // The && operator short-circuits, so gpsDevice.Opened is not read when GpsValid is
            // false.
            if (GpsValid && gpsDevice.Opened)
            {
                gpsDevice.Close();
            }
        }

        /// <summary>
        /// The position of the clicked button in mainToolBar picks the action. Buttons 0, 2, 8 and
        /// 11 pass their Tag as the module key. Button 6 only shows infoPanel. Every other index
        /// leaves the key empty. OpenModule is called in every case, so even an empty key can bring
        /// up the login dialog when no user is logged in.
        /// </summary>
        private void OnToolBarButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            string moduleName = string.Empty;

            switch (mainToolBar.Buttons.IndexOf(e.Button))
            {
                case 0:
                    // Tag is cast to string. A null Tag gives a null key, which OpenModule turns
                    // into "no module" through its caught lookup failure.
                    moduleName = (string)e.Button.Tag;
                    break;

                case 2:
                    moduleName = (string)e.Button.Tag;
                    break;

                case 6:
                    // This case sets no module key, so the following OpenModule call only runs the
                    // login step, if a login is needed.
                    infoPanel.Visible = true;
                    break;

                case 8:
                    moduleName = (string)e.Button.Tag;
                    break;

                case 11:
                    moduleName = (string)e.Button.Tag;
                    break;

                case 1:
                    break;

                case 3:
                    break;

                case 4:
                    break;

                case 5:
                    break;

                case 7:
                    break;
            }
            OpenModule(moduleName);
        }

        private void OnFirstMenuItemClick(object sender, EventArgs e)
        {
            // The trimmed caption of the menu item is the module key, so it must match the caption
            // column in MOD_TEXT.
            OpenModule(firstMenuItem.Text.Trim());
        }

        private void OnSecondMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(secondMenuItem.Text.Trim());
        }

        private void OnThirdMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(thirdMenuItem.Text.Trim());
        }

        private void OnFourthMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(fourthMenuItem.Text.Trim());
        }

        private void OnCloseInfoPanelClick(object sender, EventArgs e)
        {
            infoPanel.Visible = false;
        }

        private void OnFifthMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(fifthMenuItem.Text.Trim());
        }

        private void OnSixthMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(sixthMenuItem.Text.Trim());
        }

        private void OnSeventhMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(seventhMenuItem.Text.Trim());
        }

        private void OnSendInfoMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(sendInfoMenuItem.Text.Trim());
        }

        private void OnReceiveInfoMenuItemClick(object sender, EventArgs e)
        {
            OpenModule(receiveInfoMenuItem.Text.Trim());
        }

        private void OnEighthMenuItemClick(object sender, EventArgs e)
        {
            // "End Application" names no module: closing the main form ends the program.
            Close();
        }




        /// <summary>
        /// Shows the loading panel and writes a fixed text into StatusLabel. HideLoadingPanel hides
        /// only the panel, so the label text stays.
        /// </summary>
        private void ShowLoadingPanel()
        {
            loadingPanel.Visible = true;
            StatusLabel.Text = "LÕ¬œ‘ò»ÕŒ øùü¢’—Ã ¯¡Ð  °û´¶¿öé¡ û± °‹˜ …èî†€»‡’†é˜ òõ’›¦õü †‡«°€«¤ òõ’›¦õü";
        }

        /// <summary>
        /// Blocks the calling thread for about one millisecond and then closes this form.
        /// </summary>
        private void CloseAfterDelay()
        {
            System.Threading.Thread.Sleep(1);
            this.Close();
        }

        /// <summary>
        /// The caller's condition is inserted as-is inside the subquery, so it must be a boolean
        /// expression over VISIT_DET columns. For example, "ITEM_NO = 5" selects the VISIT_NO of
        /// open visits (post_status 0, status 'O') that have at least one VISIT_DET row with
        /// ITEM_NO 5.
        /// </summary>
        private static string WrapValue(string sql)
        {
            return
                "SELECT VISIT_NO from VISIT WHERE post_status = 0 AND status = 'O' AND VISIT_NO IN( SELECT Distinct VISIT_NO" +
                " FROM VISIT_DET WHERE " + sql + " )";
        }


        /// <summary>
        /// Returns LangString unchanged.
        /// </summary>
        private static string Identity(string LangString)
        {
            return LangString;
        }

        /// <summary>
        /// Returns LangString unchanged; the check argument does not affect the result.
        /// </summary>
        private static string PassThrough(string LangString, Boolean check)
        {
            return LangString;
        }

        /// <summary>
        /// Returns the first column of the first row, cast to string and trimmed, so "  ABC "
        /// becomes "ABC". It returns an empty string when there are no rows, when the value is
        /// DBNull or not a string, or when the query fails, so callers cannot tell a real empty
        /// value from a failure.
        /// </summary>
        private static string QueryFirstValue(string sql)
        {
            try
            {
                return ((string)(Database.GetDataTable(sql)).Rows[0][0]).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only non-null cells of DateTime columns are converted: they become text formatted with
        /// date_format_short. DBNull and values of other column types come back as they are, so the
        /// result can be either a string or the original object.
        /// </summary>
        private static object GetFormattedCellValue(DataRow row, DataColumn col)
        {
            object obj = row[col];
            if (col.DataType == typeof(DateTime) && obj != DBNull.Value)
            {
                obj = ((DateTime)obj).ToString(date_format_short);
            }
            return obj;
        }

        private void OnUnusedHandlerFour(object sender, EventArgs e)
        {

        }

        private void OnFormClosed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides the loading panel that ShowLoadingPanel showed.
        /// </summary>
        private void HideLoadingPanel()
        {
            loadingPanel.Visible = false;
        }

        /// <summary>
        /// Marks the GPS as ready with a steel-blue label and toolbar image 6. ShowSyncFailure sets
        /// the same three members, so whichever of the two ran last decides what is shown.
        /// </summary>
        private void ShowSyncSuccess()
        {
            InfoLabel.BackColor = Color.SteelBlue;
            InfoLabel.Text = "GPS Hazýr";
            InfoLabel.Visible = true;
            seventhToolButton.ImageIndex = 6;
        }

        /// <summary>
        /// Marks the failure state with a red label, a fixed text and toolbar image 7 on the same
        /// button.
        /// </summary>
        private void ShowSyncFailure()
        {
            InfoLabel.BackColor = Color.Red;
            InfoLabel.Text = "GPS Fabrikasýnda";
            InfoLabel.Visible = true;
            seventhToolButton.ImageIndex = 7;
        }
    }
}
