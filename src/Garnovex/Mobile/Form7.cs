/*
 * A settings form for the handheld app. On load it shows Form1.AppMac, reads the stored server
 * address and request method from the registry, and fills read-only fields from the first row of
 * the SisPrmMbl table and from Form1.Database. Save needs an address that passes IsValidIp and a
 * chosen request method. It then updates Form1's server fields, writes the address, the method
 * code and the program folder to the registry, and closes. Focus and keyboard handlers turn on
 * Form1's shared input panel, and closing the form turns it off.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using PocketRegistry;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;

using System.Data.SqlServerCe;
using Strings;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Application Configuration Form
    /// </summary>
    public class Form7 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button btnkeyboard;
        private System.Windows.Forms.TabPage tabmac;
        private System.Windows.Forms.Label lblmac;
        private System.Windows.Forms.TabPage tabinfo;
        private System.Windows.Forms.ListBox lstinfo;
        private System.Windows.Forms.TabPage tabapi;
        private System.Windows.Forms.ComboBox cmbapi;
        private System.Windows.Forms.TextBox txtmobileno;
        private System.Windows.Forms.Label lblapi;
        private System.Windows.Forms.Label lblmobileno;
        private System.Windows.Forms.TabPage tabserver;
        private System.Windows.Forms.TextBox txtserverip;
        private System.Windows.Forms.Label lblserverip;
        private System.Windows.Forms.TabPage tabfirm;
        private System.Windows.Forms.TextBox txtapi;
        private System.Windows.Forms.TextBox txtdisk;
        private System.Windows.Forms.TextBox txtbellek;
        private System.Windows.Forms.Label lbldisk;
        private System.Windows.Forms.Label lblbellek;
        private System.Windows.Forms.TabControl sw1;
        private System.Windows.Forms.TextBox txtmac;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds five tabs inside sw1 plus three buttons below them. Layout is suspended first so
        /// nothing is arranged until every control is added. The hidden txtapi holds the raw API
        /// registry value that Form7_Load turns into a cmbapi choice.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnkeyboard = new System.Windows.Forms.Button();
            this.tabmac = new System.Windows.Forms.TabPage();
            this.txtmac = new System.Windows.Forms.TextBox();
            this.lblmac = new System.Windows.Forms.Label();
            this.tabinfo = new System.Windows.Forms.TabPage();
            this.lstinfo = new System.Windows.Forms.ListBox();
            this.tabapi = new System.Windows.Forms.TabPage();
            this.cmbapi = new System.Windows.Forms.ComboBox();
            this.txtmobileno = new System.Windows.Forms.TextBox();
            this.lblapi = new System.Windows.Forms.Label();
            this.lblmobileno = new System.Windows.Forms.Label();
            this.tabserver = new System.Windows.Forms.TabPage();
            this.txtserverip = new System.Windows.Forms.TextBox();
            this.lblserverip = new System.Windows.Forms.Label();
            this.tabfirm = new System.Windows.Forms.TabPage();
            this.txtapi = new System.Windows.Forms.TextBox();
            this.txtdisk = new System.Windows.Forms.TextBox();
            this.txtbellek = new System.Windows.Forms.TextBox();
            this.lbldisk = new System.Windows.Forms.Label();
            this.lblbellek = new System.Windows.Forms.Label();
            this.sw1 = new System.Windows.Forms.TabControl();
            this.tabmac.SuspendLayout();
            this.tabinfo.SuspendLayout();
            this.tabapi.SuspendLayout();
            this.tabserver.SuspendLayout();
            this.tabfirm.SuspendLayout();
            this.sw1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(83, 271);
            this.btnsave.Name = ResourceDecryptor.DecryptResourceString(2160);
            this.btnsave.Size = new System.Drawing.Size(72, 20);
            this.btnsave.TabIndex = 4;
            this.btnsave.Text = ResourceDecryptor.DecryptResourceString(2178);
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(161, 271);
            this.btncancel.Name = ResourceDecryptor.DecryptResourceString(2194);
            this.btncancel.Size = new System.Drawing.Size(72, 20);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = ResourceDecryptor.DecryptResourceString(2212);
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnkeyboard
            // 
            this.btnkeyboard.Location = new System.Drawing.Point(3, 271);
            this.btnkeyboard.Name = ResourceDecryptor.DecryptResourceString(2228);
            this.btnkeyboard.Size = new System.Drawing.Size(38, 20);
            this.btnkeyboard.TabIndex = 6;
            this.btnkeyboard.Text = ResourceDecryptor.DecryptResourceString(2246);
            this.btnkeyboard.Click += new System.EventHandler(this.btnkeyboard_Click);
            // 
            // tabmac
            // 
            this.tabmac.Controls.Add(this.txtmac);
            this.tabmac.Controls.Add(this.lblmac);
            this.tabmac.Location = new System.Drawing.Point(0, 0);
            this.tabmac.Name = ResourceDecryptor.DecryptResourceString(2256);
            this.tabmac.Size = new System.Drawing.Size(230, 239);
            this.tabmac.Text = ResourceDecryptor.DecryptResourceString(2276);
            // 
            // txtmac
            // 
            this.txtmac.Location = new System.Drawing.Point(7, 35);
            this.txtmac.MaxLength = 3;
            this.txtmac.Name = ResourceDecryptor.DecryptResourceString(2290);
            this.txtmac.Size = new System.Drawing.Size(224, 21);
            this.txtmac.TabIndex = 17;
            // 
            // lblmac
            // 
            this.lblmac.Location = new System.Drawing.Point(7, 13);
            this.lblmac.Name = ResourceDecryptor.DecryptResourceString(2310);
            this.lblmac.Size = new System.Drawing.Size(68, 19);
            this.lblmac.Text = ResourceDecryptor.DecryptResourceString(2328);
            // 
            // tabinfo
            // 
            this.tabinfo.Controls.Add(this.lstinfo);
            this.tabinfo.Location = new System.Drawing.Point(0, 0);
            this.tabinfo.Name = ResourceDecryptor.DecryptResourceString(2354);
            this.tabinfo.Size = new System.Drawing.Size(230, 239);
            this.tabinfo.Text = ResourceDecryptor.DecryptResourceString(2374);
            // 
            // lstinfo
            // 
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2392));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2408));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2442));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2474));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2496));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2526));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2564));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2600));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2618));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2676));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2750));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2816));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2902));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(2974));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3052));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3120));
            this.lstinfo.Items.Add("");
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3188));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3210));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3296));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3348));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3414));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3456));
            this.lstinfo.Items.Add(ResourceDecryptor.DecryptResourceString(3506));
            this.lstinfo.Location = new System.Drawing.Point(7, 7);
            this.lstinfo.Name = ResourceDecryptor.DecryptResourceString(3562);
            this.lstinfo.Size = new System.Drawing.Size(226, 226);
            this.lstinfo.TabIndex = 0;
            // 
            // tabapi
            // 
            this.tabapi.Controls.Add(this.cmbapi);
            this.tabapi.Controls.Add(this.txtmobileno);
            this.tabapi.Controls.Add(this.lblapi);
            this.tabapi.Controls.Add(this.lblmobileno);
            this.tabapi.Location = new System.Drawing.Point(0, 0);
            this.tabapi.Name = ResourceDecryptor.DecryptResourceString(3582);
            this.tabapi.Size = new System.Drawing.Size(230, 239);
            this.tabapi.Text = ResourceDecryptor.DecryptResourceString(3602);
            // 
            // cmbapi
            // 
            this.cmbapi.Items.Add(ResourceDecryptor.DecryptResourceString(3616));
            this.cmbapi.Items.Add(ResourceDecryptor.DecryptResourceString(3634));
            this.cmbapi.Location = new System.Drawing.Point(133, 38);
            this.cmbapi.Name = ResourceDecryptor.DecryptResourceString(3652);
            this.cmbapi.Size = new System.Drawing.Size(100, 22);
            this.cmbapi.TabIndex = 21;
            this.cmbapi.Tag = "";
            // 
            // txtmobileno
            // 
            this.txtmobileno.Location = new System.Drawing.Point(133, 12);
            this.txtmobileno.MaxLength = 3;
            this.txtmobileno.Name = ResourceDecryptor.DecryptResourceString(3674);
            this.txtmobileno.Size = new System.Drawing.Size(100, 21);
            this.txtmobileno.TabIndex = 16;
            // 
            // lblapi
            // 
            this.lblapi.Location = new System.Drawing.Point(7, 40);
            this.lblapi.Name = ResourceDecryptor.DecryptResourceString(3694);
            this.lblapi.Size = new System.Drawing.Size(100, 20);
            this.lblapi.Text = ResourceDecryptor.DecryptResourceString(3710);
            // 
            // lblmobileno
            // 
            this.lblmobileno.Location = new System.Drawing.Point(7, 13);
            this.lblmobileno.Name = ResourceDecryptor.DecryptResourceString(3720);
            this.lblmobileno.Size = new System.Drawing.Size(100, 20);
            this.lblmobileno.Text = ResourceDecryptor.DecryptResourceString(3736);
            // 
            // tabserver
            // 
            this.tabserver.Controls.Add(this.txtserverip);
            this.tabserver.Controls.Add(this.lblserverip);
            this.tabserver.Location = new System.Drawing.Point(0, 0);
            this.tabserver.Name = ResourceDecryptor.DecryptResourceString(3756);
            this.tabserver.Size = new System.Drawing.Size(238, 242);
            this.tabserver.Text = ResourceDecryptor.DecryptResourceString(3776);
            // 
            // txtserverip
            // 
            this.txtserverip.Location = new System.Drawing.Point(7, 23);
            this.txtserverip.Name = ResourceDecryptor.DecryptResourceString(3794);
            this.txtserverip.Size = new System.Drawing.Size(226, 21);
            this.txtserverip.TabIndex = 2;
            this.txtserverip.GotFocus += new System.EventHandler(this.txtserverip_GotFocus);
            // 
            // lblserverip
            // 
            this.lblserverip.Location = new System.Drawing.Point(7, 1);
            this.lblserverip.Name = ResourceDecryptor.DecryptResourceString(3814);
            this.lblserverip.Size = new System.Drawing.Size(100, 20);
            this.lblserverip.Text = ResourceDecryptor.DecryptResourceString(3830);
            // 
            // tabfirm
            // 
            this.tabfirm.Controls.Add(this.txtapi);
            this.tabfirm.Controls.Add(this.txtdisk);
            this.tabfirm.Controls.Add(this.txtbellek);
            this.tabfirm.Controls.Add(this.lbldisk);
            this.tabfirm.Controls.Add(this.lblbellek);
            this.tabfirm.Location = new System.Drawing.Point(0, 0);
            this.tabfirm.Name = ResourceDecryptor.DecryptResourceString(3864);
            this.tabfirm.Size = new System.Drawing.Size(238, 242);
            this.tabfirm.Text = ResourceDecryptor.DecryptResourceString(3884);
            // 
            // txtapi
            // 
            this.txtapi.Location = new System.Drawing.Point(7, 73);
            this.txtapi.MaxLength = 2;
            this.txtapi.Name = ResourceDecryptor.DecryptResourceString(3896);
            this.txtapi.Size = new System.Drawing.Size(100, 21);
            this.txtapi.TabIndex = 19;
            this.txtapi.Visible = false;
            // 
            // txtdisk
            // 
            this.txtdisk.Location = new System.Drawing.Point(133, 30);
            this.txtdisk.MaxLength = 2;
            this.txtdisk.Name = ResourceDecryptor.DecryptResourceString(3920);
            this.txtdisk.Size = new System.Drawing.Size(100, 21);
            this.txtdisk.TabIndex = 16;
            // 
            // txtbellek
            // 
            this.txtbellek.Location = new System.Drawing.Point(133, 3);
            this.txtbellek.MaxLength = 3;
            this.txtbellek.Name = ResourceDecryptor.DecryptResourceString(3940);
            this.txtbellek.Size = new System.Drawing.Size(100, 21);
            this.txtbellek.TabIndex = 14;
            // 
            // lbldisk
            // 
            this.lbldisk.Location = new System.Drawing.Point(7, 31);
            this.lbldisk.Name = ResourceDecryptor.DecryptResourceString(3960);
            this.lbldisk.Size = new System.Drawing.Size(100, 20);
            this.lbldisk.Text = ResourceDecryptor.DecryptResourceString(3976);
            // 
            // lblbellek
            // 
            this.lblbellek.Location = new System.Drawing.Point(7, 4);
            this.lblbellek.Name = ResourceDecryptor.DecryptResourceString(3996);
            this.lblbellek.Size = new System.Drawing.Size(100, 20);
            this.lblbellek.Text = ResourceDecryptor.DecryptResourceString(4012);
            // 
            // sw1
            // 
            this.sw1.Controls.Add(this.tabfirm);
            this.sw1.Controls.Add(this.tabserver);
            this.sw1.Controls.Add(this.tabapi);
            this.sw1.Controls.Add(this.tabinfo);
            this.sw1.Controls.Add(this.tabmac);
            this.sw1.Location = new System.Drawing.Point(0, 0);
            this.sw1.Name = ResourceDecryptor.DecryptResourceString(4032);
            this.sw1.SelectedIndex = 0;
            this.sw1.Size = new System.Drawing.Size(238, 265);
            this.sw1.TabIndex = 3;
            // 
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 294);
            this.Controls.Add(this.btnkeyboard);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.sw1);
            this.MinimizeBox = false;
            this.Name = ResourceDecryptor.DecryptResourceString(4058);
            this.Text = ResourceDecryptor.DecryptResourceString(4072);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form7_Load);
            this.Closed += new System.EventHandler(this.Form7_Closed);
            this.tabmac.ResumeLayout(false);
            this.tabinfo.ResumeLayout(false);
            this.tabapi.ResumeLayout(false);
            this.tabserver.ResumeLayout(false);
            this.tabfirm.ResumeLayout(false);
            this.sw1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public Form7()
        {
            InitializeComponent();
        }


        public static bool IsValidIp(string ipStr)
        {
            string pattern = "^(([0-1]?[0-9]{1,2}\\.)|(2[0-4][0-9]\\.)|(25[0-5]\\.)){3}(([0-1]?[0-9]{1,2})|(2[0-4][0-9])|(25[0-5]))$";
            Regex reg = new Regex(pattern);
            bool result = false;
            if (ipStr == "") result = false;
            else
                result = reg.IsMatch(ipStr);
            return result;
        }
        /// <summary>
        /// The address check and the method check both run, so invalid input can show two messages
        /// in one click. Nothing is written unless both pass.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            bool valid = true;
            // The server address must be an IP address (IsValidIp); empty or malformed text is
            // not saved.
            if (!IsValidIp(txtserverip.Text.Trim()))
            {
                valid = false;
                if (!IsValidIp(txtserverip.Text.Trim()))
                {
                    MessageBox.Show("Ip Adresi Giriniz");
                }
            }

            if (this.cmbapi.Text == "")
            {
                valid = false;
                MessageBox.Show("Api  Adresi Boş Olamaz ");
            }

            if (valid)
            {
                // Both Form1 fields are set before the registry writes, so the running app uses
                // the new address even if a write then fails.
                Form1.globalVal.serverIp = txtserverip.Text.Trim();
                Form1.RemoteServerIp = txtserverip.Text.Trim();

                // Any method text other than "HTTP POST" is stored as 0, the same code as "HTTP
                // GET".
                int connecttype = 0;

                if (this.cmbapi.Text == "HTTP GET")
                {
                    connecttype = 0;
                }
                if (this.cmbapi.Text == "HTTP POST")
                {
                    connecttype = 1;
                }

                // The three registry writes run in sequence with no rollback; a failure after the
                // first leaves the address updated while API and ROOT keep their old values.
                PocketRegistry.CERegister.RegSetStringValue(
                    PocketRegistry.RegRoot.HKCurrentUser,
                    @"SOFTWARE\garnovex\sales",
                    "remoteip",
                    txtserverip.Text.Trim());

                PocketRegistry.CERegister.RegSetStringValue(
                    PocketRegistry.RegRoot.HKCurrentUser,
                    "Software\\GARNOVEX",
                    "API",
                    connecttype.ToString() + "");

                // Stores the folder of the running assembly's CodeBase with a trailing backslash
                // appended.
                PocketRegistry.CERegister.RegSetStringValue(
                    PocketRegistry.RegRoot.HKCurrentUser,
                    "Software\\GARNOVEX",
                    "ROOT",
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\");

                this.Close();
            }


        }

        /// <summary>
        /// The two try blocks are independent, so a registry failure does not stop the database
        /// fields from loading.
        /// </summary>
        private void Form7_Load(object sender, EventArgs e)
        {
            txtmac.ReadOnly = true;
            txtmobileno.ReadOnly = true;

            txtbellek.ReadOnly = true;
            txtdisk.ReadOnly = true;

            txtmac.Text = Form1.AppMac;

            try
            {
                txtserverip.Text =
                    PocketRegistry.CERegister.RegGetStringValue(
                    PocketRegistry.RegRoot.HKCurrentUser,
                    @"SOFTWARE\garnovex\sales",
                    "remoteip");
                txtserverip.Text = txtserverip.Text.Trim();

                txtapi.Text =
                    PocketRegistry.CERegister.RegGetStringValue(
                    PocketRegistry.RegRoot.HKCurrentUser,
                    "Software\\GARNOVEX",
                    "API");

                // A missing or non-numeric API value makes Convert.ToInt16 throw, which skips to
                // the catch. The address already read stays in the box, but cmbapi stays empty.
                if (Convert.ToInt16(txtapi.Text.Trim()) == 0)
                {
                    cmbapi.Text = "HTTP GET";
                }

                // A stored value other than 0 or 1 leaves cmbapi empty too. Save then refuses
                // until a method is picked.
                if (Convert.ToInt16(txtapi.Text.Trim()) == 1)
                {
                    cmbapi.Text = "HTTP POST";
                }


            }
            catch (Exception ex)
            {
                if (txtserverip.TextLength == 0)
                {
                    txtserverip.Text = string.Empty;
                }
            }

            try
            {
                // The fields fill in order from the first row. If the table has no rows, or
                // reading the column fails, every field after that point keeps its earlier text.
                DataRow dr = Form1.Database.GetDataTable("SisPrmMbl").Rows[0];

                txtmobileno.Text = dr[ResourceDecryptor.DecryptResourceString(5028)].ToString().Trim();
                txtbellek.Text = Form1.Database.Firmnr;
                txtdisk.Text = Form1.Database.Firmdnmnr;

            }
            catch (Exception ex)
            {
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtserverip_clicked(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        private void ftpsrvip_GotFocus(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        private void transfertipi_GotFocus(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        private void timersa_GotFocus(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        /// <summary>
        /// This handler and btnkeyboard_Click are the ones wired in InitializeComponent. Both open
        /// the shared input panel so the address can be typed.
        /// </summary>
        private void txtserverip_GotFocus(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        private void firmano_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnkeyboard_Click(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = true;
        }

        /// <summary>
        /// Save and cancel both end in Close, so this turns the shared panel off on either path and
        /// it does not stay open over other forms.
        /// </summary>
        private void Form7_Closed(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
        }


    }
}
