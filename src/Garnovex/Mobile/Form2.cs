using System;
using System.Drawing;
using System.Windows.Forms;
using PocketRegistry;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Activation. Shows this device's address and takes the activation code issued for it. A
    /// code is accepted only when it decrypts, with the program's key pair, to the device address;
    /// it is then stored for the next start and activasyonOk is set.
    /// </summary>
    public class Form2 : Form
    {
        public bool activasyonOk;
        private TextBox codeTextBox;

        public Form2()
        {
            this.Text = "Aktivasyon";
            this.ClientSize = new Size(240, 294);

            Label macLabel = new Label();
            macLabel.Text = "Cihaz: " + Form1.AppMac;
            macLabel.SetBounds(5, 10, 230, 20);

            Label codeLabel = new Label();
            codeLabel.Text = "Aktivasyon kodu:";
            codeLabel.SetBounds(5, 40, 230, 20);

            codeTextBox = new TextBox();
            codeTextBox.SetBounds(5, 62, 230, 22);

            Button activateButton = new Button();
            activateButton.Text = "Aktive Et";
            activateButton.SetBounds(169, 242, 66, 24);
            activateButton.Click += new EventHandler(this.activateButton_Click);

            Button closeButton = new Button();
            closeButton.Text = "Kapat";
            closeButton.SetBounds(5, 242, 66, 24);
            closeButton.Click += new EventHandler(this.closeButton_Click);

            this.Controls.AddRange(new Control[] { macLabel, codeLabel, codeTextBox, activateButton, closeButton });
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            string code = codeTextBox.Text.Trim();
            // The key pair is chosen by program name, as at start-up.
            string key = Form1.desKey;
            string iv = Form1.desIv;
            if (Form1.AppName == "POSALIS.exe")
            {
                key = Form1.desKeyPos;
                iv = Form1.desIvPos;
            }
            else if (Form1.AppName == "SHOPALIS.exe")
            {
                key = Form1.desKeyShop;
                iv = Form1.desIvShop;
            }

            try
            {
                if (code.Length != 0 && Form1.Database.Decrypt(code, key, iv) == Form1.AppMac)
                {
                    CERegister.RegSetStringValue(RegRoot.CurrentUser, @"SOFTWARE\garnovex\sales", "activasyonalfa", code);
                    activasyonOk = true;
                    this.Close();
                    return;
                }
            }
            catch (Exception)
            {
            }
            MessageBox.Show("Aktivasyon kodu geçersiz.");
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
