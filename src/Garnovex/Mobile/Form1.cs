/*
 * Main window of a Windows Mobile app, plus a store of static fields that any code can read as
 * app-wide state: user, locale formats, keys, module numbers, the database handle and helper
 * objects. The constructor calls Bootstrap.Startup.Initialize before any resource string is read,
 * then InitializeComponent builds the icon list, tree and icon menus, hidden info and loading
 * panels, status bar and a toolbar whose drop-down button opens the context menu. Static helpers
 * scale layout sizes, map application numbers to module numbers, format a GPS fix and price an
 * item unit from database conversion factors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using Garnovex.Assembly;
using Bornander.IconMenu;
using RFID_UHF_Net;
using Char = System.Char;
using Data = System.Data.SqlServerCe;
using Exception = System.Exception;
using Form = System.Windows.Forms.Form;
using Type = System.Type;

namespace Garnovex.Mobile
{
    public partial class Form1 : Form
    {
        public const string beginDateTime = "11/16/1968 00:00:00";
        /// <summary>
        /// Reference client size for _Width and _Height; the designer also uses FormBaseHeight as
        /// the client height, while its widths are 240, not 238.
        /// </summary>
        private const int FormBaseWidth = 238;
        private const int FormBaseHeight = 294;
        private IContainer components;
        private ImageList iconImages;
        private TreeView MenuTree;
        private Panel loadingPanel;
        private Label StatusLabel;
        private Label titleLabel;
        private Label InfoLabel;
        private Label countLabel;
        private TextBox ValueTextBox;
        private Bornander.IconMenu.IconMenu IconMenuView;
        private ContextMenu toolbarMenu;
        private MenuItem firstMenuItem;
        private MenuItem secondMenuItem;
        private MenuItem thirdMenuItem;
        private MenuItem fourthMenuItem;
        private Panel infoPanel;
        private Button closeInfoPanelButton;
        private StatusBar InfoStatusBar;
        private ToolBarButton FirstToolBarButton;
        private ToolBarButton secondToolButton;
        private ToolBarButton thirdToolButton;
        private ToolBarButton fourthToolButton;
        private ToolBarButton sixthToolButton;
        private ToolBarButton seventhToolButton;
        private ToolBarButton eighthToolButton;
        private ToolBarButton fifthToolButton;
        private ToolBarButton ninthToolButton;
        private ToolBarButton tenthToolButton;
        private MenuItem fifthMenuItem;
        private MenuItem sixthMenuItem;
        private MenuItem seventhMenuItem;
        private ToolBar mainToolBar;
        private MenuItem ninthMenuItem;
        private MenuItem sendInfoMenuItem;
        private MenuItem receiveInfoMenuItem;
        private MenuItem eighthMenuItem;
        // Shared objects given an initialiser here are created once, when the program first uses Form1.
        public static Global globalVal = new Global();
        /// <summary>
        /// Backs globalUsrIden, so replacing this object changes the identity every caller sees.
        /// </summary>
        public static UserInfo userInfo = new UserInfo();
        /// <summary>
        /// Identity of the signed-in user as text (USERS.ID).
        /// </summary>
        public static string globalUsrIden
        {
            get { return userInfo.Id.ToString(); }
        }
        public static string machineId;
        public static string date_format_long = "dd/MM/yyyy HH:mm:ss";
        public static string date_format_short = "dd/MM/yyyy";
        public static Microsoft.WindowsCE.Forms.InputPanel ınputPanel1;
        private bool isReady;
        public static string RemoteServerIp;
        public static string CariSort;
        public static string StokSort;
        private string pendingSearchText;
        public static string CariLocate = string.Empty;
        public static string StokLocate = string.Empty;
        public static short Warehouse;
        public static int WareBranch;
        public static byte YeniVeyaEskiBelge;
        public static string decimalsymbol;
        public static string Language_id = string.Empty;
        public static string LangFieldname;
        public static double MaxTotalValue;
        public static string salesprcpriorytnr;
        public static string salesprcordernr;
        public static bool OfforOnSum;
        public static string receipprcpriorytnr;
        public static string receipprcordernr;
        public static bool GpsValid;
        public static int callref;
        public static int callClcardRef;
        public static int RouteFormClientref;
        public static bool belgeacik;
        public static byte callModul;
        public static bool satCarBaglanti;
        public static byte AppAuthority;
        public static byte AppModule;
        public static byte Dociden;
        public static string DocGuid;
        public static string AppName;
        public static string AppMac;
        public static bool Paket1Aktif;
        public static string desKey;
        public static string desIv;
        public static string desKeyPos;
        public static string desIvPos;
        public static string desKeyShop;
        public static string desIvShop;
        public static string desKeyPaket1;
        public static string desIvPaket1;
        public static string basilanbtn;
        public static string BilgiGonderimSekli;
        public static string BilgiAlimSekli;
        private bool downloadEnabled;
        private bool uploadEnabled;
        public static List<string> ReturnValue = new List<string>();
        public static List<string> ReturnRouteValue = new List<string>();
        public static bool UserloginStatus;
        public static bool GonderCekBeklemeyeAl;
        private bool dataLoaded;
        private int retryCount;
        private string ViewMode;
        private Bornander.IconMenu.Icon CurrentIcon;
        public static DataTable tmpDataTable;
        public static DataTable CyphCodeTable;
        private bool isConnected;
        private bool syncLoopRunning;
        public bool ReceivingOrSend;
        private string defaultLanguageText;
        public static string SqlRemoteServerConn;
        public static string BRANCHS;
        public static string DEPARTS;
        public static string WHOUSES;
        public static byte FormModule;
        public static byte FormDociden;
        public static vadeKontrol vadekontrol;
        /// <summary>
        /// Shared by every caller; itmunita reads it, and if it is null there, both of its try
        /// blocks catch the failure.
        /// </summary>
        public static DBClass Database;
        public static Objects.GeneralFunc GenelFunc = new Objects.GeneralFunc();
        public static Objects.Calculator Calculator;
        private static Objects.DeviceSleep DeviceSleeper = new Objects.DeviceSleep();
        public static Objects.Extends ExtSubstring = new Objects.Extends();
        /// <summary>
        /// Created once with the type; GpsGetValues only reads from it while its Opened property is
        /// true.
        /// </summary>
        private static Microsoft.WindowsMobile.Samples.Location.Gps gpsDevice = new Microsoft.WindowsMobile.Samples.Location.Gps();
        private static Func<string, string> archiveNameMapper;
        private static Func<string, string> tableNameMapper;
        private static Func<string, bool, string> enumNameFormatter;
        private static Func<string, string> firstValueQuery;
        private static Func<DataRow, DataColumn, object> cellValueReader;
        /// <summary>
        /// Field defaults are set before InitializeComponent wires the Load, Activated, Closing and
        /// Closed handlers, so those handlers see them.
        /// </summary>
        public Form1(){
        	Bootstrap.Startup.Initialize();
            isReady = true;
            ViewMode = string.Empty;
            syncLoopRunning = true;
            defaultLanguageText = ResourceDecryptor.DecryptResourceString(5924);
            InitializeComponent();
            // The panel is stored in a static field, so each new Form1 replaces the instance every
            // other reader shares.
            ınputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
        }
        /// <summary>
        /// iconImages feeds both MenuTree and mainToolBar, so each ImageIndex refers to the order
        /// of the Add calls below; reordering them changes every button and tree icon. Both panels
        /// start hidden, and only the fifth toolbar button carries the drop-down menu.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.iconImages = new System.Windows.Forms.ImageList();
            this.MenuTree = new System.Windows.Forms.TreeView();
            this.loadingPanel = new System.Windows.Forms.Panel();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.countLabel = new System.Windows.Forms.Label();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.toolbarMenu = new System.Windows.Forms.ContextMenu();
            this.firstMenuItem = new System.Windows.Forms.MenuItem();
            this.secondMenuItem = new System.Windows.Forms.MenuItem();
            this.thirdMenuItem = new System.Windows.Forms.MenuItem();
            this.fourthMenuItem = new System.Windows.Forms.MenuItem();
            this.fifthMenuItem = new System.Windows.Forms.MenuItem();
            this.sixthMenuItem = new System.Windows.Forms.MenuItem();
            this.seventhMenuItem = new System.Windows.Forms.MenuItem();
            this.ninthMenuItem = new System.Windows.Forms.MenuItem();
            this.sendInfoMenuItem = new System.Windows.Forms.MenuItem();
            this.receiveInfoMenuItem = new System.Windows.Forms.MenuItem();
            this.eighthMenuItem = new System.Windows.Forms.MenuItem();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.closeInfoPanelButton = new System.Windows.Forms.Button();
            this.IconMenuView = new Bornander.IconMenu.IconMenu();
            this.InfoStatusBar = new System.Windows.Forms.StatusBar();
            this.mainToolBar = new System.Windows.Forms.ToolBar();
            this.FirstToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.secondToolButton = new System.Windows.Forms.ToolBarButton();
            this.thirdToolButton = new System.Windows.Forms.ToolBarButton();
            this.fourthToolButton = new System.Windows.Forms.ToolBarButton();
            this.fifthToolButton = new System.Windows.Forms.ToolBarButton();
            this.sixthToolButton = new System.Windows.Forms.ToolBarButton();
            this.seventhToolButton = new System.Windows.Forms.ToolBarButton();
            this.eighthToolButton = new System.Windows.Forms.ToolBarButton();
            this.ninthToolButton = new System.Windows.Forms.ToolBarButton();
            this.tenthToolButton = new System.Windows.Forms.ToolBarButton();
            this.loadingPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconImages
            // 
            this.iconImages.Images.Clear();
            this.iconImages.Images.Add(((System.Drawing.Icon)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5048)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5068)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5090)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5112)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5134)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5156)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5178)))));
            this.iconImages.Images.Add(((System.Drawing.Image)(resources.GetObject(ResourceDecryptor.DecryptResourceString(5200)))));
            // 
            // MenuTree
            // 
            this.MenuTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MenuTree.ImageIndex = 0;
            this.MenuTree.ImageList = this.iconImages;
            this.MenuTree.Location = new System.Drawing.Point(0, 0);
            this.MenuTree.Name = "TreeView1";
            this.MenuTree.SelectedImageIndex = 0;
            this.MenuTree.Size = new System.Drawing.Size(240, FormBaseHeight);
            this.MenuTree.TabIndex = 6;
            this.MenuTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeAfterSelect);
            // 
            // loadingPanel
            // 
            this.loadingPanel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.loadingPanel.Controls.Add(this.StatusLabel);
            this.loadingPanel.Controls.Add(this.titleLabel);
            this.loadingPanel.Location = new System.Drawing.Point(11, 116);
            this.loadingPanel.Name = "Panel1";
            this.loadingPanel.Size = new System.Drawing.Size(217, 46);
            this.loadingPanel.Visible = false;
            // 
            // StatusLabel
            // 
            this.StatusLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.StatusLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.StatusLabel.Location = new System.Drawing.Point(3, 22);
            this.StatusLabel.Name = "Label3";
            this.StatusLabel.Size = new System.Drawing.Size(212, 20);
            this.StatusLabel.Text = "Label3";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.titleLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.titleLabel.Location = new System.Drawing.Point(3, 1);
            this.titleLabel.Name = "Label2";
            this.titleLabel.Size = new System.Drawing.Size(212, 20);
            this.titleLabel.Text = "Home";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // InfoLabel
            // 
            this.InfoLabel.BackColor = System.Drawing.Color.SteelBlue;
            this.InfoLabel.Font = new System.Drawing.Font(ResourceDecryptor.DecryptResourceString(5348), 9F, System.Drawing.FontStyle.Bold);
            this.InfoLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.InfoLabel.Location = new System.Drawing.Point(3, 4);
            this.InfoLabel.Name = "Label1";
            this.InfoLabel.Size = new System.Drawing.Size(90, 20);
            this.InfoLabel.Text = "Home";
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.InfoLabel.Visible = false;
            // 
            // countLabel
            // 
            this.countLabel.BackColor = System.Drawing.Color.DarkGray;
            this.countLabel.Font = new System.Drawing.Font(ResourceDecryptor.DecryptResourceString(5410), 9F, System.Drawing.FontStyle.Bold);
            this.countLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.countLabel.Location = new System.Drawing.Point(3, 27);
            this.countLabel.Name = "Label1A";
            this.countLabel.Size = new System.Drawing.Size(90, 20);
            this.countLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.countLabel.Visible = false;
            // 
            // ValueTextBox
            // 
            this.ValueTextBox.Location = new System.Drawing.Point(14, 52);
            this.ValueTextBox.Name = "txtCarString";
            this.ValueTextBox.Size = new System.Drawing.Size(75, 21);
            this.ValueTextBox.TabIndex = 31;
            this.ValueTextBox.Visible = false;
            // 
            // toolbarMenu
            // 
            this.toolbarMenu.MenuItems.Add(this.firstMenuItem);
            this.toolbarMenu.MenuItems.Add(this.secondMenuItem);
            this.toolbarMenu.MenuItems.Add(this.thirdMenuItem);
            this.toolbarMenu.MenuItems.Add(this.fourthMenuItem);
            this.toolbarMenu.MenuItems.Add(this.fifthMenuItem);
            this.toolbarMenu.MenuItems.Add(this.sixthMenuItem);
            this.toolbarMenu.MenuItems.Add(this.seventhMenuItem);
            this.toolbarMenu.MenuItems.Add(this.eighthMenuItem);
            this.toolbarMenu.MenuItems.Add(this.ninthMenuItem);
            // 
            // firstMenuItem
            // 
            this.firstMenuItem.Text = "Home";
            this.firstMenuItem.Click += new System.EventHandler(this.OnFirstMenuItemClick);
            // 
            // secondMenuItem
            // 
            this.secondMenuItem.Text = "Parser";
            this.secondMenuItem.Click += new System.EventHandler(this.OnSecondMenuItemClick);
            // 
            // thirdMenuItem
            // 
            this.thirdMenuItem.Text = "Refresh";
            this.thirdMenuItem.Click += new System.EventHandler(this.OnThirdMenuItemClick);
            // 
            // fourthMenuItem
            // 
            this.fourthMenuItem.Text = "Save Form";
            this.fourthMenuItem.Click += new System.EventHandler(this.OnFourthMenuItemClick);
            // 
            // fifthMenuItem
            // 
            this.fifthMenuItem.Text = "Synchronise";
            this.fifthMenuItem.Click += new System.EventHandler(this.OnFifthMenuItemClick);
            // 
            // sixthMenuItem
            // 
            this.sixthMenuItem.Text = "Print Receiving List";
            this.sixthMenuItem.Click += new System.EventHandler(this.OnSixthMenuItemClick);
            // 
            // seventhMenuItem
            // 
            this.seventhMenuItem.Text = "Picture Upload";
            this.seventhMenuItem.Click += new System.EventHandler(this.OnSeventhMenuItemClick);
            // 
            // ninthMenuItem
            // 
            this.ninthMenuItem.MenuItems.Add(this.sendInfoMenuItem);
            this.ninthMenuItem.MenuItems.Add(this.receiveInfoMenuItem);
            this.ninthMenuItem.Text = "Information";
            // 
            // sendInfoMenuItem
            // 
            this.sendInfoMenuItem.Text = "Register";
            this.sendInfoMenuItem.Click += new System.EventHandler(this.OnSendInfoMenuItemClick);
            // 
            // receiveInfoMenuItem
            // 
            this.receiveInfoMenuItem.Text = "About";
            this.receiveInfoMenuItem.Click += new System.EventHandler(this.OnReceiveInfoMenuItemClick);
            // 
            // eighthMenuItem
            // 
            this.eighthMenuItem.Text = "End Application";
            this.eighthMenuItem.Click += new System.EventHandler(this.OnEighthMenuItemClick);
            // 
            // infoPanel
            // 
            this.infoPanel.BackColor = System.Drawing.SystemColors.Info;
            this.infoPanel.Controls.Add(this.closeInfoPanelButton);
            this.infoPanel.Controls.Add(this.InfoLabel);
            this.infoPanel.Controls.Add(this.countLabel);
            this.infoPanel.Location = new System.Drawing.Point(11, 49);
            this.infoPanel.Name = "Panel2";
            this.infoPanel.Size = new System.Drawing.Size(217, 50);
            this.infoPanel.Visible = false;
            // 
            // closeInfoPanelButton
            // 
            this.closeInfoPanelButton.Location = new System.Drawing.Point(197, 4);
            this.closeInfoPanelButton.Name = "btnClosePanelRC";
            this.closeInfoPanelButton.Size = new System.Drawing.Size(17, 20);
            this.closeInfoPanelButton.TabIndex = 34;
            this.closeInfoPanelButton.Text = "X";
            this.closeInfoPanelButton.Click += new System.EventHandler(this.OnCloseInfoPanelClick);
            // 
            // IconMenuView
            // 
            this.IconMenuView.AutoScroll = true;
            this.IconMenuView.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.IconMenuView.BackColor = System.Drawing.Color.Black;
            this.IconMenuView.DeleteMarker = null;
            this.IconMenuView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IconMenuView.Location = new System.Drawing.Point(0, 0);
            this.IconMenuView.Name = ResourceDecryptor.DecryptResourceString(5840);
            this.IconMenuView.Size = new System.Drawing.Size(240, FormBaseHeight);
            this.IconMenuView.SlotHeight = 75;
            this.IconMenuView.SlotWidth = 75;
            this.IconMenuView.TabIndex = 0;
            this.IconMenuView.Tag = "";
            // 
            // InfoStatusBar
            // 
            this.InfoStatusBar.Location = new System.Drawing.Point(0, 272);
            this.InfoStatusBar.Name = "StatusBar1";
            this.InfoStatusBar.Size = new System.Drawing.Size(240, 22);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Buttons.Add(this.FirstToolBarButton);
            this.mainToolBar.Buttons.Add(this.secondToolButton);
            this.mainToolBar.Buttons.Add(this.thirdToolButton);
            this.mainToolBar.Buttons.Add(this.fourthToolButton);
            this.mainToolBar.Buttons.Add(this.fifthToolButton);
            this.mainToolBar.Buttons.Add(this.sixthToolButton);
            this.mainToolBar.Buttons.Add(this.seventhToolButton);
            this.mainToolBar.Buttons.Add(this.eighthToolButton);
            this.mainToolBar.Buttons.Add(this.ninthToolButton);
            this.mainToolBar.Buttons.Add(this.tenthToolButton);
            this.mainToolBar.ImageList = this.iconImages;
            this.mainToolBar.Name = "ToolBar1";
            this.mainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolBarButtonClick);
            // 
            // FirstToolBarButton
            // 
            this.FirstToolBarButton.ImageIndex = 4;
            // 
            // secondToolButton
            // 
            this.secondToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // thirdToolButton
            // 
            this.thirdToolButton.ImageIndex = 1;
            // 
            // fourthToolButton
            // 
            this.fourthToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // fifthToolButton
            // 
            this.fifthToolButton.DropDownMenu = this.toolbarMenu;
            this.fifthToolButton.ImageIndex = 5;
            this.fifthToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            // 
            // sixthToolButton
            // 
            this.sixthToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // seventhToolButton
            // 
            this.seventhToolButton.ImageIndex = 7;
            this.seventhToolButton.Tag = "";
            // 
            // eighthToolButton
            // 
            this.eighthToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // ninthToolButton
            // 
            this.ninthToolButton.ImageIndex = 2;
            // 
            // tenthToolButton
            // 
            this.tenthToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, FormBaseHeight);
            this.ControlBox = false;
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.InfoStatusBar);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.ValueTextBox);
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.MenuTree);
            this.Controls.Add(this.IconMenuView);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "Garnovex Mobile ";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Closed += new System.EventHandler(this.OnFormClosed);
            this.Activated += new System.EventHandler(this.OnFormActivated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
            this.loadingPanel.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            // Releases the component container only on an explicit dispose, then lets the base
            // form free its controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Scales a width given for a 238-pixel form to the actual form width with integer math,
        /// truncating. Example: FormWidth 476, UseWidth 100 gives 476*100/238 = 200; at exactly 238
        /// the value is returned unchanged.
        /// </summary>
        public static int _Width(int FormWidth, int UseWidth) {
            if (FormWidth != FormBaseWidth) {
                return (FormWidth*UseWidth)/FormBaseWidth;
            }
            return UseWidth;
        }
        /// <summary>
        /// Same proportional scaling against a 294-pixel height. Example: FormHeight 320, UseHeight
        /// 20 gives 6400/294 = 21.77, truncated to 21.
        /// </summary>
        public static int _Height(int FormHeight, int UseHeight)
        {
            if (FormHeight != FormBaseHeight)
            {
                return (FormHeight*UseHeight)/FormBaseHeight;
            }
            return UseHeight;
        }
        /// <summary>
        /// Each input value matches at most one branch, so branch order does not matter. Example:
        /// 12 gives 4, 18 gives 10, and any value not listed, such as 1, stays 0.
        /// </summary>
        public static short ReturnLogoModuleNr(short UygulamaNr) {
            short moduleNr = 0;
            if (UygulamaNr == 15 || UygulamaNr == 16) {
                moduleNr = 3;
            }
            if (UygulamaNr == 2 || UygulamaNr == 3) {
                moduleNr = 2;
            }
            if (UygulamaNr ==11 || UygulamaNr == 12)
            {
                moduleNr = 4;
            }
            if (UygulamaNr == 18) {
                moduleNr = 10;
            }
            if (UygulamaNr == 19) {
                moduleNr = 5;
            }
            if (UygulamaNr ==20) {
                moduleNr = 6;
            }
            return moduleNr;
        }
        /// <summary>
        /// Any failure, including a malformed URL, a timeout or an error status, counts as
        /// unreachable; closing the response releases its connection.
        /// </summary>
        private bool CanReachUrl(string url) {
            try {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                System.Net.WebResponse response = request.GetResponse();
                response.Close();
            } catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns an empty string unless GpsValid is set, the device is open and both coordinates
        /// are valid and non-zero, so a fix exactly on the equator or prime meridian also gives
        /// empty. Exceptions are swallowed and give empty too.
        /// </summary>
        public static string GpsGetValues() {
            double latitude = 0d;
            double longitude = 0d;
            string result = string.Empty;
            if (GpsValid) {
                try {
                    if (gpsDevice.Opened) {
                        Microsoft.WindowsMobile.Samples.Location.GpsPosition position = gpsDevice.GetPosition();
                        if (position.LatitudeValid) {
                            latitude = position.Latitude;
                        }
                        if (position.LongitudeValid) {
                            longitude = position.Longitude;
                        }
                        if (latitude != 0d && longitude != 0d) {
                            // Both coordinates are multiplied by 1e10 and joined by a resource
                            // separator. Example: latitude 41.5 becomes 415000000000; ToString
                            // uses the current culture.
                            double scaledLatitude = latitude * 1e+10;
                            result = scaledLatitude.ToString() + ResourceDecryptor.DecryptResourceString(5936) + (longitude * 1e+10).ToString();
                        }
                    }
                } catch (Exception) {
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the item unit's two conversion factors, then scales the price by
        /// Database.Lg_Convfact of them and returns the product as text. Both out values are always
        /// assigned, and the result is empty when the price cannot be converted.
        /// </summary>
        public static string itmunita(int itmItemref, int itmUnitlineref, string itmPrice, out double Convfact1, out double Convfact2) {
            string result = string.Empty;
            try {
                // The item and unit line references are placed directly into the query text,
                // around resource fragments and a table name from Database.tableName.
                string query = string.Concat(new object[] {
                    ResourceDecryptor.DecryptResourceString(5942),
                    Database.tableName(ResourceDecryptor.DecryptResourceString(6012), false),
                    ResourceDecryptor.DecryptResourceString(6032),
                    itmItemref,
                    ResourceDecryptor.DecryptResourceString(6068),
                    itmUnitlineref,
                    ResourceDecryptor.DecryptResourceString(6110)
                });
                // Rows[0] throws when no row matches; that exception, like a failed double cast,
                // lands in the catch below.
                DataRow row = Database.GetDataTable(query).Rows[0];
                Convfact1 = (double)row[ResourceDecryptor.DecryptResourceString(6116)];
                Convfact2 = (double)row[ResourceDecryptor.DecryptResourceString(6138)];
            } catch (Exception) {
                // On any lookup failure both factors fall back to 1, so pricing still goes ahead
                // with neutral factors.
                Convfact1 = 1d;
                Convfact2 = 1d;
            }
            try {
                result = (Database.Lg_Convfact(Convfact1, Convfact2) * Convert.ToDouble(itmPrice)).ToString();
            } catch (Exception) {
            }
            return result;
        }
    }
}
