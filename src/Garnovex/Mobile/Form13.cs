using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Modules 18 (company exit), 19 (Z report) and 20 (service order), chosen by Form1.AppModule.
    /// Save closes with OK, cancel with Cancel.
    /// </summary>
    public class Form13 : Form
    {
        public Form13()
        {
            this.Text = Form1.AppModule == 19 ? "Z Raporu" : (Form1.AppModule == 20 ? "Servis Emri" : "Firma Çıkış");
            this.ClientSize = new Size(240, 294);

            Label infoLabel = new Label();
            infoLabel.Text = this.Text + " (" + Form1.AppModule + "/" + Form1.Dociden + ")";
            infoLabel.SetBounds(5, 10, 230, 20);

            Button saveButton = new Button();
            saveButton.Text = "Kaydet";
            saveButton.DialogResult = DialogResult.OK;
            saveButton.SetBounds(169, 266, 66, 24);

            Button cancelButton = new Button();
            cancelButton.Text = "İptal";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(5, 266, 66, 24);

            this.Controls.AddRange(new Control[] { infoLabel, saveButton, cancelButton });
        }
    }
}
