/*
 * A price-inquiry screen: the user enters a code in poStockCode and presses Enter or the search
 * button, and the form looks it up through Form1.Database to fill the name, price, price-type, VAT
 * and unit controls. The constructor picks one of two lookup paths for the life of the form. If an
 * XML file beside the executable has first entry text containing a given marker, pocPriceInquiry
 * runs one query by stock code; otherwise barcodeInquiry resolves the barcode, item, units and
 * price in stages. Form4_Load reads the branch code that barcodeInquiry compares against the
 * barcode prefix. barcodeInquiry stores the price converted to the main unit in priceInfo, and
 * comboBox1_SelectedIndexChanged converts it back for the chosen unit once priceLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Strings;

namespace Garnovex.Mobile
{
    public class Form4 : Form
    {
        private IContainer components;
        private TextBox poStockCode;
        private Button closeButton;
        private Label stockNameLabel;
        private Label priceLabel;
        private Button searchButton;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label unitLabel;
        private Label vatLabel;
        private ComboBox comboBox3;
        private Button keyboardButton;
        private Label infoLabel1;
        private Label infoLabel2;
        private TextBox infoTextBox1;
        private TextBox infoTextBox2;
        private Label stockCodeLabel;
        private TextBox input_stockCode;
        private Label priceTypeLabel;
        /// <summary>
        /// Gates the unit combo handler: cleared at the start of every barcode lookup and set only
        /// after a price row was read and converted, so unit changes before that leave the price
        /// label alone.
        /// </summary>
        private bool priceLoaded;
        /// <summary>
        /// Replaced on each barcode lookup; its Price holds the value in the main unit, not the
        /// unit shown on screen.
        /// </summary>
        private PriceInfo priceInfo;
        /// <summary>
        /// Fixed once in the constructor, so both the Enter key and the search button follow the
        /// same lookup path until the form is recreated.
        /// </summary>
        private bool pocMode;
        private bool isPageLoad;
        /// <summary>
        /// Empty until Form4_Load reads it; if that read fails it stays empty for the form's
        /// lifetime.
        /// </summary>
        private string branchCode;
        private string priorytyCode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.poStockCode = new TextBox();
            this.closeButton = new Button();
            this.stockNameLabel = new Label();
            this.priceLabel = new Label();
            this.searchButton = new Button();
            this.comboBox1 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.unitLabel = new Label();
            this.vatLabel = new Label();
            this.comboBox3 = new ComboBox();
            this.keyboardButton = new Button();
            this.infoLabel1 = new Label();
            this.infoLabel2 = new Label();
            this.infoTextBox1 = new TextBox();
            this.infoTextBox2 = new TextBox();
            this.stockCodeLabel = new Label();
            this.input_stockCode = new TextBox();
            this.priceTypeLabel = new Label();
            this.SuspendLayout();
            // 
            // poStockCode
            // 
            this.poStockCode.Location = new Point(3, 3);
            this.poStockCode.Name = ResourceDecryptor.DecryptResourceString(25916);
            this.poStockCode.Size = new Size(200, 21);
            this.poStockCode.TabIndex = 9;
            this.poStockCode.TabStop = false;
            this.poStockCode.GotFocus += new EventHandler(this.poStockCode_GotFocus);
            this.poStockCode.KeyPress += new KeyPressEventHandler(this.poStockCode_KeyPress);
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(171, 271);
            this.closeButton.Name = ResourceDecryptor.DecryptResourceString(25936);
            this.closeButton.Size = new Size(66, 23);
            this.closeButton.TabIndex = 11;
            this.closeButton.Text = ResourceDecryptor.DecryptResourceString(25954);
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // stockNameLabel
            // 
            this.stockNameLabel.BackColor = SystemColors.InactiveCaption;
            this.stockNameLabel.Font = new Font(ResourceDecryptor.DecryptResourceString(25968), 14f, FontStyle.Bold);
            this.stockNameLabel.ForeColor = Color.White;
            this.stockNameLabel.Location = new Point(3, 27);
            this.stockNameLabel.Name = ResourceDecryptor.DecryptResourceString(25994);
            this.stockNameLabel.Size = new Size(234, 63);
            // 
            // priceLabel
            // 
            this.priceLabel.BackColor = Color.Red;
            this.priceLabel.Font = new Font(ResourceDecryptor.DecryptResourceString(26010), 26f, FontStyle.Bold);
            this.priceLabel.ForeColor = Color.White;
            this.priceLabel.Location = new Point(3, 99);
            this.priceLabel.Name = ResourceDecryptor.DecryptResourceString(26036);
            this.priceLabel.Size = new Size(195, 35);
            this.priceLabel.Text = ResourceDecryptor.DecryptResourceString(26052);
            this.priceLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // searchButton
            // 
            this.searchButton.Location = new Point(204, 3);
            this.searchButton.Name = ResourceDecryptor.DecryptResourceString(26058);
            this.searchButton.Size = new Size(33, 21);
            this.searchButton.TabIndex = 12;
            this.searchButton.Text = ResourceDecryptor.DecryptResourceString(26076);
            this.searchButton.Click += new EventHandler(this.searchButton_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new Point(139, 191);
            this.comboBox1.Name = ResourceDecryptor.DecryptResourceString(26086);
            this.comboBox1.Size = new Size(98, 22);
            this.comboBox1.TabIndex = 25;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.Items.Add(ResourceDecryptor.DecryptResourceString(26108));
            this.comboBox2.Items.Add(ResourceDecryptor.DecryptResourceString(26122));
            this.comboBox2.Location = new Point(139, 219);
            this.comboBox2.Name = ResourceDecryptor.DecryptResourceString(26136);
            this.comboBox2.Size = new Size(98, 22);
            this.comboBox2.TabIndex = 24;
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new Point(3, 193);
            this.unitLabel.Name = ResourceDecryptor.DecryptResourceString(26158);
            this.unitLabel.Size = new Size(34, 20);
            this.unitLabel.Text = ResourceDecryptor.DecryptResourceString(26174);
            // 
            // vatLabel
            // 
            this.vatLabel.Location = new Point(3, 219);
            this.vatLabel.Name = ResourceDecryptor.DecryptResourceString(26188);
            this.vatLabel.Size = new Size(106, 20);
            this.vatLabel.Text = ResourceDecryptor.DecryptResourceString(26204);
            // 
            // comboBox3
            // 
            this.comboBox3.Location = new Point(74, 188);
            this.comboBox3.Name = ResourceDecryptor.DecryptResourceString(26242);
            this.comboBox3.Size = new Size(50, 22);
            this.comboBox3.TabIndex = 39;
            this.comboBox3.Visible = false;
            // 
            // keyboardButton
            // 
            this.keyboardButton.Location = new Point(3, 273);
            this.keyboardButton.Name = ResourceDecryptor.DecryptResourceString(26264);
            this.keyboardButton.Size = new Size(33, 21);
            this.keyboardButton.TabIndex = 45;
            this.keyboardButton.Text = ResourceDecryptor.DecryptResourceString(26282);
            this.keyboardButton.Click += new EventHandler(this.keyboardButton_Click);
            // 
            // infoLabel1
            // 
            this.infoLabel1.Location = new Point(3, 138);
            this.infoLabel1.Name = ResourceDecryptor.DecryptResourceString(26292);
            this.infoLabel1.Size = new Size(87, 20);
            this.infoLabel1.Text = ResourceDecryptor.DecryptResourceString(26308);
            // 
            // infoLabel2
            // 
            this.infoLabel2.Location = new Point(3, 165);
            this.infoLabel2.Name = ResourceDecryptor.DecryptResourceString(26328);
            this.infoLabel2.Size = new Size(87, 20);
            this.infoLabel2.Text = ResourceDecryptor.DecryptResourceString(26344);
            // 
            // infoTextBox1
            // 
            this.infoTextBox1.Location = new Point(139, 137);
            this.infoTextBox1.Name = ResourceDecryptor.DecryptResourceString(26366);
            this.infoTextBox1.Size = new Size(98, 21);
            this.infoTextBox1.TabIndex = 53;
            this.infoTextBox1.TabStop = false;
            // 
            // infoTextBox2
            // 
            this.infoTextBox2.Location = new Point(139, 164);
            this.infoTextBox2.Name = ResourceDecryptor.DecryptResourceString(26386);
            this.infoTextBox2.Size = new Size(98, 21);
            this.infoTextBox2.TabIndex = 54;
            this.infoTextBox2.TabStop = false;
            // 
            // stockCodeLabel
            // 
            this.stockCodeLabel.Location = new Point(3, 248);
            this.stockCodeLabel.Name = ResourceDecryptor.DecryptResourceString(26406);
            this.stockCodeLabel.Size = new Size(106, 20);
            this.stockCodeLabel.Text = ResourceDecryptor.DecryptResourceString(26422);
            // 
            // input_stockCode
            // 
            this.input_stockCode.Location = new Point(139, 247);
            this.input_stockCode.Name = ResourceDecryptor.DecryptResourceString(26446);
            this.input_stockCode.Size = new Size(98, 21);
            this.input_stockCode.TabIndex = 63;
            this.input_stockCode.TabStop = false;
            // 
            // priceTypeLabel
            // 
            this.priceTypeLabel.BackColor = Color.DodgerBlue;
            this.priceTypeLabel.Font = new Font(ResourceDecryptor.DecryptResourceString(26466), 26f, FontStyle.Bold);
            this.priceTypeLabel.ForeColor = Color.White;
            this.priceTypeLabel.Location = new Point(204, 99);
            this.priceTypeLabel.Name = ResourceDecryptor.DecryptResourceString(26492);
            this.priceTypeLabel.Size = new Size(33, 35);
            // 
            // Form4
            // 
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.priceTypeLabel);
            this.Controls.Add(this.input_stockCode);
            this.Controls.Add(this.stockCodeLabel);
            this.Controls.Add(this.infoTextBox2);
            this.Controls.Add(this.infoTextBox1);
            this.Controls.Add(this.infoLabel2);
            this.Controls.Add(this.infoLabel1);
            this.Controls.Add(this.keyboardButton);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.vatLabel);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.priceLabel);
            this.Controls.Add(this.stockNameLabel);
            this.Controls.Add(this.poStockCode);
            this.Controls.Add(this.closeButton);
            this.Name = ResourceDecryptor.DecryptResourceString(26508);
            this.Text = ResourceDecryptor.DecryptResourceString(26522);
            this.TopMost = true;
            this.Load += new EventHandler(this.Form4_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// HaveRfidDevice only reads a file, so its place after InitializeComponent is not needed
        /// for the controls; pocMode is just settled before any key or click handler can run.
        /// </summary>
        public Form4()
        {
            Bootstrap.Startup.Initialize();
            isPageLoad = true;
            branchCode = String.Empty;
            priorytyCode = String.Empty;
            InitializeComponent();
            pocMode = HaveRfidDevice();
        }
        /// <summary>
        /// Maps three codes, 1, 20 (0x14) and 160 (0xa0), to their own label text; every other
        /// code, including 0, gets the default text.
        /// </summary>
        private void ShowPriceType(short priceType)
        {
            switch (priceType)
            {
                case 0x01: priceTypeLabel.Text = ResourceDecryptor.DecryptResourceString(26550); break;
                case 0x14: priceTypeLabel.Text = ResourceDecryptor.DecryptResourceString(26556); break;
                case 0xa0: priceTypeLabel.Text = ResourceDecryptor.DecryptResourceString(26544); break;
                default: priceTypeLabel.Text = ResourceDecryptor.DecryptResourceString(26562); break;
            }
        }
        /// <summary>
        /// The path is the directory of the assembly's CodeBase plus a file name. Any failure gives
        /// false: a missing file, bad XML, or no matching element, since FirstOrDefault then yields
        /// null and the Text access throws inside the try. Only the first matching element is
        /// checked, upper-cased, for the marker.
        /// </summary>
        private bool HaveRfidDevice()
        {
            bool pocModeStatus = false;
            try
            {
                string pathXmlVendfile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + ResourceDecryptor.DecryptResourceString(26568);
                if (File.Exists(pathXmlVendfile))
                {
                    IEnumerable<XElement> vendItems = XDocument.Load(pathXmlVendfile).Descendants(ResourceDecryptor.DecryptResourceString(26594));
                    IEnumerable<ValueBox<string>> datas = from item in vendItems
                                                          select (new ValueBox<string>(item.Element(ResourceDecryptor.DecryptResourceString(28240)).Value));
                    pocModeStatus = datas.FirstOrDefault().Text.ToUpper().Contains(ResourceDecryptor.DecryptResourceString(26618));
                }

            }
            catch (Exception)
            {
            }
            return pocModeStatus;
        }

        /// <summary>
        /// Clears every display field first, so a failed lookup never leaves the previous item's
        /// data on screen, then reads only the first row of a single query built from the code and
        /// Form1's priority and order values.
        /// </summary>
        private void pocPriceInquiry(string stockCode)
        {
            stockNameLabel.Text = "";
            priceLabel.Text = ResourceDecryptor.DecryptResourceString(26630);
            priceTypeLabel.Text = "";
            infoTextBox1.Text = string.Empty;
            infoTextBox2.Text = string.Empty;
            input_stockCode.Text = string.Empty;

            Cursor.Current = Cursors.WaitCursor;
            // Doubling single quotes stops an apostrophe in the code from ending the SQL string
            // literal; for example AB'C becomes AB''C. A null code passes through unchanged.
            string safeStockCode = stockCode == null ? stockCode : stockCode.Replace("'", "''");
            DataTable priceTable = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(26636) + safeStockCode + ResourceDecryptor.DecryptResourceString(26936) + Form1.salesprcpriorytnr + ResourceDecryptor.DecryptResourceString(27086) + Form1.salesprcordernr + ResourceDecryptor.DecryptResourceString(27116));
            Cursor.Current = Cursors.Default;
            if (priceTable != null && priceTable.Rows.Count > 0)
            {
                stockNameLabel.Text = (string)priceTable.Rows[0][ResourceDecryptor.DecryptResourceString(27250)] + ResourceDecryptor.DecryptResourceString(27262) + (string)priceTable.Rows[0][ResourceDecryptor.DecryptResourceString(27270)];
                // The price is rounded with RoundToNearest at 5, the same call barcodeInquiry and
                // the unit handler use, so both paths show prices the same way.
                priceLabel.Text = Form1.Database.RoundToNearest((double)priceTable.Rows[0][ResourceDecryptor.DecryptResourceString(27282)], 5).ToString();
                input_stockCode.Text = priceTable.Rows[0][ResourceDecryptor.DecryptResourceString(27296)].ToString();

                // comboBox2 holds exactly the two items added in InitializeComponent, so index 1
                // is chosen when the flag column equals 1 and index 0 for any other value.
                if ((short)priceTable.Rows[0][ResourceDecryptor.DecryptResourceString(27312)] == 1)
                {
                    comboBox2.SelectedIndex = 1;
                }
                else
                {
                    comboBox2.SelectedIndex = 0;
                }
                // 160 is 0xa0, one of the price-type cases in ShowPriceType.
                ShowPriceType(160);
                comboBox1.Text = ResourceDecryptor.DecryptResourceString(27328);
            }
            else
            {
                MessageBox.Show(ResourceDecryptor.DecryptResourceString(27340), ResourceDecryptor.DecryptResourceString(27388), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            // Runs whether or not a row was found, so the scanner field is always emptied and
            // refocused for the next code.
            poStockCode.Text = "";
            poStockCode.Focus();
        }

        /// <summary>
        /// Runs in nested stages, each with its own catch: barcode row, item info, unit list,
        /// price, then stock code. A failure in a later stage keeps whatever the earlier stages
        /// already put on screen.
        /// </summary>
        private void barcodeInquiry(string inputBarcode)
        {
            priceLoaded = false;
            priceInfo = new PriceInfo();
            stockNameLabel.Text = "";
            priceLabel.Text = ResourceDecryptor.DecryptResourceString(27404);
            priceTypeLabel.Text = "";
            infoTextBox1.Text = string.Empty;
            infoTextBox2.Text = string.Empty;
            input_stockCode.Text = string.Empty;
            bool barcodeFound = false;
            bool ofset_stauts = false;

            string lookupCode = inputBarcode;
            priorytyCode = string.Empty;

            int? unitRef = null;
            Cursor.Current = Cursors.WaitCursor;
            // A barcode whose first two characters match the trimmed branch code is looked up by
            // its first seven characters with the offset flag set. For example, branch "12" and
            // input "1234567890123" give lookup "1234567" and ofset_stauts true; any other input
            // is used whole with the flag false.
            if (Form1.ExtSubstring.SafeSubstring(inputBarcode, 0, 2).Trim() == this.branchCode.Trim())
            {
                lookupCode = Form1.ExtSubstring.SafeSubstring(inputBarcode, 0, 7).Trim();
                ofset_stauts = true;
            }
            try
            {
                // Rows[0] throws when BarcodeControl returns no rows, so control jumps to the
                // outer catch with barcodeFound still false, which later shows the not-found
                // message.
                DataRow barcodeRow = Form1.Database.BarcodeControl(lookupCode, ofset_stauts).Rows[0];

                // barcodeFound is set as soon as the barcode row is found. Any later failure stays
                // silent and shows no "not found" message.
                barcodeFound = true;
                try
                {
                    DataRow itemRow = Form1.Database.ItemInfo(Form1.CyphCodeSelect(1), string.Empty, string.Empty, ResourceDecryptor.DecryptResourceString(27410), new SqlCeParameter[] { new SqlCeParameter(ResourceDecryptor.DecryptResourceString(27458), barcodeRow[ResourceDecryptor.DecryptResourceString(27468)]) }).Rows[0];
                    stockNameLabel.Text = (string)itemRow[ResourceDecryptor.DecryptResourceString(27486)] + ResourceDecryptor.DecryptResourceString(27498) + (string)itemRow[ResourceDecryptor.DecryptResourceString(27506)];
                    infoTextBox1.Text = (string)itemRow[ResourceDecryptor.DecryptResourceString(27518)];
                    infoTextBox2.Text = (string)itemRow[ResourceDecryptor.DecryptResourceString(27536)];
                    // The unit taken from the barcode row is only the first-pass unit for the
                    // price lookup below; the loop may later replace it with null.
                    unitRef = (int)barcodeRow[ResourceDecryptor.DecryptResourceString(27558)];
                    // A failure loading the unit list is ignored so the price can still load;
                    // comboBox1 then keeps its previous data source.
                    try
                    {
                        comboBox1.DataSource = Form1.Database.UnitSelect((int)itemRow[ResourceDecryptor.DecryptResourceString(27584)]);
                        comboBox1.DisplayMember = ResourceDecryptor.DecryptResourceString(27608);
                        comboBox1.ValueMember = ResourceDecryptor.DecryptResourceString(27620);
                    }
                    catch (Exception)
                    {
                    }
                    DataRow priceRow;
                    try
                    {
                        priceRow = null;
                        // Two passes at most: the first uses the unit from the barcode row, and
                        // the second retries with unitRef set to null. A zero or missing price on the
                        // first pass leads to the retry, and a non-zero price on the first pass
                        // stops the loop early.
                        for (int i = 0; i < 2; i++)
                        {
                            string priceR = "";
                            string orderCode = "";
                            priceR = Form1.salesprcpriorytnr;
                            orderCode = Form1.salesprcordernr;
                            DataTable dtp = Form1.Database.PriceSelect((int)barcodeRow[ResourceDecryptor.DecryptResourceString(27644)], unitRef, 2, 0, string.Empty, priceR, orderCode, Form1.CyphCodeSelect(124), String.Empty);
                            // priceRow is not reset between passes, so when the second pass
                            // returns no rows, the zero-price row from the first pass is still
                            // used below.
                            if (dtp != null && dtp.Rows.Count != 0)
                            {
                                priceRow = dtp.Rows[0];
                            }
                            if (i == 0 && priceRow != null && (double)priceRow[ResourceDecryptor.DecryptResourceString(27662)] != 0)
                            {
                                break;
                            }
                            unitRef = null;
                        }
                        // If neither pass found a row, priceRow is null here and the empty catch below
                        // leaves the price label showing its reset text.
                        priceInfo.Price = (double)priceRow[ResourceDecryptor.DecryptResourceString(27676)];
                        priceInfo.UnitId = (int)priceRow[ResourceDecryptor.DecryptResourceString(27690)];
                        priceInfo.ProductId = (int)barcodeRow[ResourceDecryptor.DecryptResourceString(27706)];
                        // Dividing by the unit's conversion factor stores the price per main unit,
                        // so the unit handler can multiply it back for any unit the user picks.
                        priceInfo.Price = new PriceConverter(priceInfo.ProductId, priceInfo.UnitId, priceInfo.Price, ConversionDirection.ToMainUnit).GetConvertedPrice();
                        priceLoaded = true;
                        // priceLoaded is already true here, so setting SelectedValue can fire
                        // comboBox1_SelectedIndexChanged and redraw the price. The assignment to
                        // priceLabel below then overwrites that with the row's own rounded price,
                        // so this order decides what is shown.
                        comboBox1.SelectedValue = priceInfo.UnitId;
                        ShowPriceType((short)priceRow[ResourceDecryptor.DecryptResourceString(27724)]);
                        if ((short)priceRow[ResourceDecryptor.DecryptResourceString(27744)] == 1)
                        {
                            comboBox2.SelectedIndex = 1;
                        }
                        else
                        {
                            comboBox2.SelectedIndex = 0;
                        }
                        priceLabel.Text = Form1.Database.RoundToNearest((double)priceRow[ResourceDecryptor.DecryptResourceString(27760)], 5).ToString();
                    }
                    catch
                    {
                    }

                    // Only SqlCeException is caught for this query; any other exception from it
                    // goes to the enclosing catch, which also ends silently.
                    string stockCodeQuery = string.Concat(ResourceDecryptor.DecryptResourceString(27774), barcodeRow[ResourceDecryptor.DecryptResourceString(27864)], ResourceDecryptor.DecryptResourceString(27882));
                    try
                    {
                        input_stockCode.Text = Form1.Database.GetDataTable(stockCodeQuery).Rows[0][ResourceDecryptor.DecryptResourceString(27922)].ToString();
                    }
                    catch (SqlCeException)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            // The message appears only when the barcode row itself was missing; failures after
            // that point show no message.
            if (barcodeFound == false)
            {
                MessageBox.Show(ResourceDecryptor.DecryptResourceString(27938), ResourceDecryptor.DecryptResourceString(27986), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            poStockCode.Text = string.Empty;
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Converts the stored main-unit price into the newly selected unit and rounds it at 5. For
        /// example, a stored price of 2.0 with a conversion factor of 12 for the chosen unit shows
        /// 24. It does nothing when the price, unit or product is zero, which is how a fresh
        /// PriceInfo looks.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (priceLoaded)
            {
                int unitId = (int)this.comboBox1.SelectedValue;
                if (priceInfo.Price != 0d && (unitId != 0) && priceInfo.ProductId != 0)
                {
                    priceLabel.Text = Form1.Database.RoundToNearest(new PriceConverter(priceInfo.ProductId, unitId, priceInfo.Price, ConversionDirection.FromMainUnit).GetConvertedPrice(), 5).ToString();
                }
            }
        }
        /// <summary>
        /// The input panel is a shared field on Form1, so it is disabled here before closing.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
            base.Close();
        }
        /// <summary>
        /// Reads the branch code from the first row of a query; an empty result or an error leaves
        /// branchCode empty and the form still opens.
        /// </summary>
        private void Form4_Load(object sender, EventArgs e)
        {
            try
            {
                DataRow branchRow = Form1.Database.GetDataTable(ResourceDecryptor.DecryptResourceString(28002)).Rows[0];
                branchCode = branchRow[ResourceDecryptor.DecryptResourceString(28164)].ToString();
            }
            catch (Exception)
            {
            }
            poStockCode.Text = "";
            poStockCode.Focus();
            Cursor.Current = Cursors.Default;
        }
        private void poStockCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Unlike searchButton_Click, this path runs the lookup even
            // when poStockCode is empty.
            if (e.KeyChar == 13)
            {
                if (pocMode == false)
                    barcodeInquiry(poStockCode.Text);
                else
                    pocPriceInquiry(poStockCode.Text);
                poStockCode.Focus();
            }
        }
        private void poStockCode_GotFocus(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Requires non-empty text before any lookup and shows a message otherwise; either path
        /// then refocuses the entry field.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {

            if (poStockCode.TextLength != 0)
            {
                if (pocMode == false)
                    barcodeInquiry(poStockCode.Text);
                else
                    pocPriceInquiry(poStockCode.Text);
                poStockCode.Focus();
                return;
            }
            MessageBox.Show(ResourceDecryptor.DecryptResourceString(28186));
        }
        /// <summary>
        /// Toggles the shared Form1 input panel: enabled when off, disabled when on.
        /// </summary>
        private void keyboardButton_Click(object sender, EventArgs e)
        {

            if (!Form1.ınputPanel1.Enabled)
            {
                Form1.ınputPanel1.Enabled = true;
                return;
            }
            Form1.ınputPanel1.Enabled = false;
        }

        /// <summary>
        /// ToMainUnit divides a unit price by the conversion factor, and FromMainUnit multiplies by
        /// it.
        /// </summary>
        private enum ConversionDirection
        {
            ToMainUnit = 0,
            FromMainUnit = 1
        }

        /// <summary>
        /// All three fields start at zero, and comboBox1_SelectedIndexChanged treats any zero as no
        /// usable price.
        /// </summary>
        private class PriceInfo
        {
            public double Price;
            public int UnitId;
            public int ProductId;
            public PriceInfo()
            {
                Bootstrap.Startup.Initialize();
                Price = 0;
                UnitId = 0;
                ProductId = 0;
            }
        }

        /// <summary>
        /// The constructor does all the work: it queries the unit row for the product and unit, and
        /// GetConvertedPrice only returns the stored result. Rows[0] throws when no row matches,
        /// and that exception goes to the caller.
        /// </summary>
        private class PriceConverter
        {
            private double convertedPrice;
            public double GetConvertedPrice()
            {
                return convertedPrice;
            }

            public PriceConverter(int productId, int unitId, double price, ConversionDirection direction)
            {
                Bootstrap.Startup.Initialize();
                convertedPrice = 0;
                string unitQuery = string.Concat(new object[] { ResourceDecryptor.DecryptResourceString(28280), productId, ResourceDecryptor.DecryptResourceString(28426), unitId, ResourceDecryptor.DecryptResourceString(28468) });
                DataRow unitRow = (Form1.Database.GetDataTable(unitQuery)).Rows[0];
                if (unitRow != null)
                {
                    // A zero input price leaves convertedPrice at 0, so no conversion factor is
                    // computed.
                    if (price != 0d)
                    {
                        if (direction == ConversionDirection.ToMainUnit)
                        {
                            convertedPrice = price / Form1.Database.Lg_Convfact((double)unitRow[ResourceDecryptor.DecryptResourceString(28474)], (double)unitRow[ResourceDecryptor.DecryptResourceString(28496)]);
                        }
                        else
                        {
                            convertedPrice = price * Form1.Database.Lg_Convfact((double)unitRow[ResourceDecryptor.DecryptResourceString(28518)], (double)unitRow[ResourceDecryptor.DecryptResourceString(28540)]);
                        }
                    }
                    unitRow = null;
                }
            }

        }
    }
}
