using System;
using System.Windows.Forms;
using RFID_UHF_Net;

namespace Garnovex.Mobile
{
    /// <summary>
    /// Reads RFID tags into listView_Result; OK hands the list to the caller.
    /// </summary>
    public class FormRFID : Form
    {
        public ListView listView_Result;
        private Button readButton;
        private Button okButton;
        private Button cancelButton;
        /// <summary>
        /// The reader lives with the form: it is opened on Load and closed on Closed.
        /// </summary>
        private UhfReader reader = new UhfReader();

        public FormRFID()
        {
            listView_Result = new ListView();
            listView_Result.View = View.Details;
            listView_Result.Columns.Add("RFID", 220, HorizontalAlignment.Left);
            listView_Result.Dock = DockStyle.Fill;
            // DialogResult.None keeps Read from closing the dialog, while OK and Cancel close it.
            readButton = NewButton("Read", DialogResult.None);
            readButton.Click += new EventHandler(ReadButton_Click);
            okButton = NewButton("OK", DialogResult.OK);
            cancelButton = NewButton("Cancel", DialogResult.Cancel);
            Controls.Add(listView_Result);
            Controls.Add(readButton);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Text = "RFID";
            Load += new EventHandler(FormRFID_Load);
            Closed += new EventHandler(FormRFID_Closed);
        }

        private Button NewButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.Dock = DockStyle.Bottom;
            return button;
        }

        private void FormRFID_Load(object sender, EventArgs e)
        {
            try
            {
                reader.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Adds each tag read once; a tag already in the list is not added again.
        private void ReadButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (string tag in reader.Inventory())
                {
                    bool listed = false;
                    foreach (ListViewItem item in listView_Result.Items)
                    {
                        // The check covers items already listed, so a tag repeated within one
                        // inventory is also added only once.
                        listed = listed || item.Text == tag;
                    }
                    if (!listed)
                    {
                        listView_Result.Items.Add(new ListViewItem(tag));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FormRFID_Closed(object sender, EventArgs e)
        {
            // Closed fires however the dialog ends, so the reader is closed after OK and Cancel
            // alike.
            reader.Close();
        }
    }
}
