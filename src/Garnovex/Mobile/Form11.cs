/*
 * Sets up the form in its constructor. It first calls Bootstrap.Startup.Initialize, then assigns
 * default values to string fields, flag fields and Prefix, and creates seven named DataTables.
 * After InitializeComponent it builds a search panel on AdvancedTab holding a combo box, a label,
 * a grid and four buttons. The grid's DoubleClick and each button's Click are wired to handler
 * methods of this class, so the panel's behaviour lives in those handlers. The panel's children
 * are added and positioned while its layout is suspended.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Garnovex.Mobile {
    public partial class Form11 : System.Windows.Forms.Form {

            /// <summary>
            /// Builds the search panel on the advanced tab and creates the empty working tables.
            /// Field defaults and tables are set before the InitializeComponent call and the control setup,
            /// so both can rely on them being non-null.
            /// </summary>
            public Form11() {
                // Called ahead of every field assignment and of InitializeComponent in this
                // constructor.
                Bootstrap.Startup.Initialize();

				// DecimalPlaces is the only numeric default here and starts at 1; the other fields
				// in this group start as empty strings.
				ClickedColumnHeader = string.Empty;
		 ItemName = "";
		 Caption = "";
		 Subtitle = string.Empty;
		 DecimalPlaces = 1;
		 Description = string.Empty;
		 Keyword = "";
		 Address = string.Empty;
		ModeCode = string.Empty;
		Remarks = string.Empty;

				   // Each of the seven tables gets only a TableName here; no columns or rows are
				   // added in this constructor.
				   ItemsTable = new System.Data.DataTable("tblMobile_Arl");
                CachedTable = new System.Data.DataTable("tblMobile_Brm");
                OrdersTable = new System.Data.DataTable("tblMobile_Ov");
                InvoicesTable = new System.Data.DataTable("tblMobile_Grn");
                ItemTable = new System.Data.DataTable("tblMobile_Gin");
                DetailsTable = new System.Data.DataTable("tblMobile_Viva");
                ArchiveTable = new System.Data.DataTable("tblMobile_Temperature");

				// SelectedFile and FilterText start empty, while IsLoaded and IsModified both
				// start true rather than false.
				SelectedFile = String.Empty;
				FilterText = String.Empty;
				IsLoaded = true;
				IsModified = true;
				Prefix = "BM_G152_AAS";

                // The search controls are created only after this call returns, and AdvancedTab,
                // which receives the panel, is not assigned earlier in this constructor.
                InitializeComponent();

                // The panel and its seven child controls are new instances made here, not in
                // InitializeComponent.
                SearchPanel = new System.Windows.Forms.Panel();
				this.SearchScopeCombo = new System.Windows.Forms.ComboBox();
				this.LoadItemButton = new System.Windows.Forms.Button();
				this.SearchLabel = new System.Windows.Forms.Label();
				this.ClearSearchButton = new System.Windows.Forms.Button();
				this.DeleteItemButton = new System.Windows.Forms.Button();
				this.SearchGrid = new System.Windows.Forms.DataGrid();
				this.AddItemButton = new System.Windows.Forms.Button();  
				// Layout stays suspended while the children are added, placed and sized, so the
				// panel does not re-run layout after each change.
				SearchPanel.SuspendLayout();
				AdvancedTab.Controls.Add(SearchPanel);
                SearchPanel.BackColor = System.Drawing.SystemColors.Info;
                SearchPanel.Controls.Add(SearchScopeCombo);
                SearchPanel.Controls.Add(LoadItemButton);
                SearchPanel.Controls.Add(SearchLabel);
                SearchPanel.Controls.Add(ClearSearchButton);
                SearchPanel.Controls.Add(DeleteItemButton);
                SearchPanel.Controls.Add(SearchGrid);
                SearchPanel.Controls.Add(AddItemButton);				
                // The panel covers x 38 to 235 and y 24 to 237, and every child below fits inside
                // its 197 by 213 size.
                SearchPanel.Location = new System.Drawing.Point(38, 24);
                SearchPanel.Name = "panel1";
                SearchPanel.Size = new System.Drawing.Size(197, 213);
                // Moves the panel to the front of the tab's z-order, so it is drawn over the tab's
                // other controls.
                SearchPanel.BringToFront();
				
                SearchScopeCombo.Location = new System.Drawing.Point(97, 2);
				// This Name is fetched at run time from Strings.ResourceDecryptor, unlike the
				// other controls, which use string literals.
				SearchScopeCombo.Name = Strings.ResourceDecryptor.DecryptResourceString(140332);
				SearchScopeCombo.Size = new System.Drawing.Size(96, 22);
                // Tab order follows TabIndex: AddItemButton (0), the grid (1), then 54, 55, 57 and
                // 59.
                SearchScopeCombo.TabIndex = 59;
        			
			    // The four buttons share one row at y 189 with height 21, ending at y 210: x 4 to
			    // 40, 44 to 80, 82 to 118, and 149 to 193 for the wider OK button.
			    LoadItemButton.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular);
                LoadItemButton.Location = new System.Drawing.Point(4, 189);
                LoadItemButton.Name = "btPesquisar";
                LoadItemButton.Size = new System.Drawing.Size(36, 21);
                LoadItemButton.TabIndex = 57;
                LoadItemButton.Text = "Pq.";
                LoadItemButton.Click += new System.EventHandler(this.CommitCurrentRow);
                            
				SearchLabel.Location = new System.Drawing.Point(4, 4);
				SearchLabel.Name = "label1";
                SearchLabel.Size = new System.Drawing.Size(100, 20);
                SearchLabel.Text = "Informe o motorista:";
								
				ClearSearchButton.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular);
                ClearSearchButton.Location = new System.Drawing.Point(149, 189);
                ClearSearchButton.Name = "btConfirma";
                ClearSearchButton.Size = new System.Drawing.Size(44, 21);
                ClearSearchButton.TabIndex = 55;
                ClearSearchButton.Text = "OK";               
				ClearSearchButton.Click += new System.EventHandler(this.CloseSearchPanel);
                
				DeleteItemButton.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular);
                DeleteItemButton.Location = new System.Drawing.Point(82, 189);
                DeleteItemButton.Name = "btUpload";
                DeleteItemButton.Size = new System.Drawing.Size(36, 21);
                DeleteItemButton.TabIndex = 54;
                DeleteItemButton.Text = "Upload";
                DeleteItemButton.Click += new System.EventHandler(this.DeleteItemRow);

                // The grid gets a mid gray background and spans y 27 to 188, one pixel above the
                // button row.
                SearchGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
                SearchGrid.Location = new System.Drawing.Point(4, 27);
                SearchGrid.Name = "dgDistrib";
                SearchGrid.Size = new System.Drawing.Size(190, 161);
                SearchGrid.TabIndex = 1;
                SearchGrid.DoubleClick += new System.EventHandler(this.OnItemGridClose);

                AddItemButton.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular);
                AddItemButton.Location = new System.Drawing.Point(44, 189);
                AddItemButton.Name = "btSync";
                AddItemButton.Size = new System.Drawing.Size(36, 21);
                AddItemButton.TabIndex = 0;
                AddItemButton.Text = "Dn.";                
			    AddItemButton.Click += new System.EventHandler(this.AddItemRow);

	   // Ends the suspension begun before the children were added; passing false leaves the layout
	   // pass to the next layout event instead of forcing one now.
	   SearchPanel.ResumeLayout(false);
        }
    }
}
