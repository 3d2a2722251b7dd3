/*
 * Login form for the mobile client. On load it clears the fields, shows the assembly version,
 * fills captions from LANGUAGES_S in the current language column, starts the logo animation scaled
 * to the form, and prefills the user name saved in the registry. Enter, whether from the button or
 * the Return key in either text box, checks the name and password against active USERS rows in the
 * group read from BT_PDA. A match saves the name, fills Form1.userInfo, sets Form1.satCarBaglanti
 * from a rights check and closes the form. Closing turns off Form1.ınputPanel1 and stops the
 * animation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using RFID_UHF_Net;
using PocketRegistry;

namespace Garnovex.Mobile
{
    public class Form10 : Form
    {
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; Form10_Load starts and
        /// resizes it, and Form10_Closed stops it.
        /// </summary>
        private AnimateCtl logoAnimation;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label lbl_Program;
        private System.Windows.Forms.TextBox txt_UPass;
        private System.Windows.Forms.Button btn_Enter;
        private System.Windows.Forms.Label lbl_Kurban;
        private System.Windows.Forms.TextBox txt_UName;
        private System.Windows.Forms.Label lbl_Sebeke;
        private System.Windows.Forms.Button btn_Screen;
        private System.Windows.Forms.Label lbl_Info;
        private System.Windows.Forms.Label lbl_Version;
        private System.Windows.Forms.TextBox txt_Address;

        public Form10()
        {
            InitializeComponent();

            // Loads the logo bitmap by key from the assembly's Resources. The point (10, 50) holds
            // only until Form10_Load moves it.
            ResourceManager resourceManager = new ResourceManager("Garnovex.Mobile.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            this.logoAnimation = new AnimateCtl();
            this.logoAnimation.Bitmap = ((global::System.Drawing.Bitmap)(resourceManager.GetObject("scb_AgustosLogo")));
            this.logoAnimation.Location = new System.Drawing.Point(10, 50);

            this.Controls.Add(this.logoAnimation);
        }

        private void btn_Enter_Click(object sender, EventArgs e)
        {
            bool signedIn = false;
            // Stays 0 when the BT_PDA query throws, for example when there are no rows or the
            // value is not a boxed short, and the user query then filters on USER_GROUP = 0.
            short Temsilci_id = 0;

            try
            {
                Temsilci_id = (short)Form1.Database.GetDataTable("SELECT TOP 1 ID FROM BT_PDA ORDER BY ID DESC").Rows[0][0];
            }
            catch (Exception)
            {
            }

            // Doubling single quotes keeps input such as O'Neil inside the SQL literal as O''Neil.
            DataTable dt = Form1.Database.GetDataTable("SELECT USER_NAME, USER_PASS, S_REC_ID FROM USERS WHERE " +
                "USER_STATUS = 1 AND USER_GROUP = " + Temsilci_id + " AND USER_NAME = '" + txt_UName.Text.Replace("'", "''") + "' AND USER_PASS = '" + txt_UPass.Text.Replace("'", "''") + "'");

            // With no rows, only the second message appears. A row with an empty USER_NAME shows
            // the KURULUM message, then the second one, because signedIn stays false.
            if (dt.Rows.Count != 0)
            {
                if (dt.Rows[0]["USER_NAME"].ToString().Length != 0)
                {
                    // Writes the trimmed name to the value "ip" under HKCU Comm\Garnovex, which
                    // Form10_Load reads back.
                    CERegister.RegSetStringValue(RegRoot.HKEY_CURRENT_USER, "Comm\\Garnovex", "ip", txt_UName.Text.Trim());
                    signedIn = true;
                }
                else
                    MessageBox.Show("Kullanıcı adı veya şifresi hatalı.", "KURULUM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            dt.Dispose();

            if (!signedIn)
            {
                MessageBox.Show("Kullanıcı adı veya şifresi hatalı.", "KULLANICI BİLGİLERİ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            Form1.userInfo.Code = txt_UName.Text.Trim();
            Form1.userInfo.Pass = txt_UPass.Text.Trim();
            try
            {
                // Repeats the same filter to fetch ID and S_REC_ID. Any exception, such as a
                // column type that does not match the int or short cast, leaves Id and userId
                // unchanged.
                DataRow dr = Form1.Database.GetDataTable("SELECT ID, S_REC_ID FROM USERS WHERE " +
                    "USER_STATUS = 1 AND USER_GROUP = " + Temsilci_id + " AND USER_NAME = '" + txt_UName.Text.Replace("'", "''") + "' AND USER_PASS = '" + txt_UPass.Text.Replace("'", "''") + "'").Rows[0];

                Form1.userInfo.Id = (int)dr["ID"];
                Form1.userInfo.userId = (short)dr["S_REC_ID"];
                dr = null;
            }
            catch (Exception)
            {
            }


            try
            {
                // Rights code 35 decides satCarBaglanti. If RIGHTS throws, a warning is shown, the
                // flag keeps its old value and the form still closes.
                if (Form1.Database.RIGHTS(Form1.userInfo.Code, 35, 0))
                    Form1.satCarBaglanti = true;
                else
                    Form1.satCarBaglanti = false;

                Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Satış veri tabanına bağlantı kurulamıyor. Depo ve irsaliye bilgilerine erişemezsiniz.", "ERİŞİM UYARISI", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
            }
        }

        private void Form10_Closed(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
            logoAnimation.StopAnimation();
            Close();
        }

        /// <summary>
        /// Stores the pressed button's caption in Form1.basilanbtn; the Enter path never sets it.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button btn = (System.Windows.Forms.Button)sender;
            Form1.basilanbtn = btn.Text;
            Close();
        }

        private void Form10_Load(object sender, EventArgs e)
        {
            txt_UName.Text = string.Empty;
            txt_UPass.Text = string.Empty;

            string[] Ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');

            lbl_Version.Text = "GARNOVEX v" + Ver[0] + "." + Ver[1] + "." + Ver[2];

            // Language_id picks the caption column; for example, 2 selects L2.
            string DbL = "L" + Form1.Language_id;

            DataTable dtl = Form1.Database.GetDataTable("SELECT PAGE_NAME, " + DbL + " FROM LANGUAGES_S WHERE ( PAGE_NAME = 'GİRİŞ' OR PAGE_NAME = 'KURBAN' OR PAGE_NAME = 'PROGRAM' OR " +
                "PAGE_NAME = 'ŞEBEKE' OR PAGE_NAME = 'KULLANICI ADI' OR PAGE_NAME = 'ŞİFRE' ) ORDER BY RECORD_ID");

            // lbl_Kurban takes both the KURBAN and KULLANICI ADI captions, and lbl_Program takes
            // both PROGRAM and ŞİFRE, so whichever row comes later in RECORD_ID order wins.
            foreach (DataRow dr in dtl.Rows)
            {
                if (dr["PAGE_NAME"].ToString() == "GİRİŞ")
                    this.Text = dr[DbL].ToString().Trim();

                if (dr["PAGE_NAME"].ToString() == "KURBAN")
                    lbl_Kurban.Text = dr[DbL].ToString().Trim();

                if (dr["PAGE_NAME"].ToString() == "PROGRAM")
                    lbl_Program.Text = dr[DbL].ToString().Trim();

                if (dr["PAGE_NAME"].ToString() == "KULLANICI ADI")
                    lbl_Kurban.Text = dr[DbL].ToString().Trim();

                if (dr["PAGE_NAME"].ToString() == "ŞİFRE")
                    lbl_Program.Text = dr[DbL].ToString().Trim();
            }

            dtl.Dispose();

            logoAnimation.StartAnimation(92, 600, 500);
            // Position and size come from Form1._Width and _Height applied to the form's current
            // size, so the logo follows the screen dimensions.
            logoAnimation.Location = new System.Drawing.Point(Form1._Width(this.Width, 14), Form1._Height(this.Height, 86));
            logoAnimation.Size = new System.Drawing.Size(Form1._Width(this.Width, 92), Form1._Height(this.Height, 105));


            try
            {
                // Any registry read error is swallowed and both boxes stay empty. Otherwise the
                // saved name fills both txt_Address and txt_UName.
                txt_Address.Text = CERegister.RegGetStringValue(RegRoot.HKEY_CURRENT_USER, "Comm\\Garnovex", "ip");
                txt_UName.Text = txt_Address.Text.Trim();
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Character 13 (Return) submits exactly as the Enter button does.
        /// </summary>
        private void txt_UName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                btn_Enter_Click(sender, e);
            }
        }

        private void txt_UPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                btn_Enter_Click(sender, e);
            }
        }


        /// <summary>
        /// Each press flips Form1.ınputPanel1.Enabled between true and false.
        /// </summary>
        private void btn_Screen_Click(object sender, EventArgs e)
        {
            if (Form1.ınputPanel1.Enabled == false)
            {
                Form1.ınputPanel1.Enabled = true;
            }
            else
            {
                Form1.ınputPanel1.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes control text and placement from Form10's resources, keeps the form TopMost without
        /// a control box, and wires the Load and Closed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form10));
            this.btn_Close = new System.Windows.Forms.Button();
            this.lbl_Program = new System.Windows.Forms.Label();
            this.txt_UPass = new System.Windows.Forms.TextBox();
            this.btn_Enter = new System.Windows.Forms.Button();
            this.lbl_Kurban = new System.Windows.Forms.Label();
            this.txt_UName = new System.Windows.Forms.TextBox();
            this.lbl_Sebeke = new System.Windows.Forms.Label();
            this.btn_Screen = new System.Windows.Forms.Button();
            this.lbl_Info = new System.Windows.Forms.Label();
            this.lbl_Version = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btn_Close
            // 
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // lbl_Program
            // 
            resources.ApplyResources(this.lbl_Program, "lbl_Program");
            this.lbl_Program.Name = "lbl_Program";
            // 
            // txt_UPass
            // 
            resources.ApplyResources(this.txt_UPass, "txt_UPass");
            this.txt_UPass.Name = "txt_UPass";
            this.txt_UPass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_UPass_KeyPress);
            // 
            // btn_Enter
            // 
            resources.ApplyResources(this.btn_Enter, "btn_Enter");
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
            // 
            // lbl_Kurban
            // 
            resources.ApplyResources(this.lbl_Kurban, "lbl_Kurban");
            this.lbl_Kurban.Name = "lbl_Kurban";
            // 
            // txt_UName
            // 
            resources.ApplyResources(this.txt_UName, "txt_UName");
            this.txt_UName.Name = "txt_UName";
            this.txt_UName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_UName_KeyPress);
            // 
            // lbl_Sebeke
            // 
            resources.ApplyResources(this.lbl_Sebeke, "lbl_Sebeke");
            this.lbl_Sebeke.Name = "lbl_Sebeke";
            // 
            // btn_Screen
            // 
            resources.ApplyResources(this.btn_Screen, "btn_Screen");
            this.btn_Screen.Name = "btn_Screen";
            this.btn_Screen.Click += new System.EventHandler(this.btn_Screen_Click);
            // 
            // lbl_Info
            // 
            resources.ApplyResources(this.lbl_Info, "lbl_Info");
            this.lbl_Info.Name = "lbl_Info";
            // 
            // lbl_Version
            // 
            resources.ApplyResources(this.lbl_Version, "lbl_Version");
            this.lbl_Version.Name = "lbl_Version";
            // 
            // txt_Address
            // 
            resources.ApplyResources(this.txt_Address, "txt_Address");
            this.txt_Address.Name = "txt_Address";
            // 
            // Form10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.txt_Address);
            this.Controls.Add(this.lbl_Version);
            this.Controls.Add(this.lbl_Info);
            this.Controls.Add(this.btn_Screen);
            this.Controls.Add(this.lbl_Sebeke);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.lbl_Program);
            this.Controls.Add(this.txt_UPass);
            this.Controls.Add(this.btn_Enter);
            this.Controls.Add(this.lbl_Kurban);
            this.Controls.Add(this.txt_UName);
            this.Name = "Form10";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form10_Load);
            this.Closed += new System.EventHandler(this.Form10_Closed);
            this.ResumeLayout(false);
        }
    }
}
