using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Module 23, packaging unload (the caller sets the title): a window with a close button.
    /// </summary>
    public class Form8 : Form
    {
        public Form8()
        {
            this.ClientSize = new Size(240, 294);

            Button closeButton = new Button();
            closeButton.Text = "Kapat";
            closeButton.SetBounds(169, 266, 66, 24);
            closeButton.Click += new EventHandler(this.closeButton_Click);
            this.Controls.Add(closeButton);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
