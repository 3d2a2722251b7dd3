/*
 * Edits zone layout groups kept in a SQL Server CE database. Picking a group in cbZoneSelect loads
 * its zon_selection rows into the grid and its number and name into two text boxes.
 * Double-clicking a grid row opens an overlay panel. The panel's OK button changes only the
 * in-memory DataTable, and tbLayoutSave_Click later writes the rows and the group fields to the
 * database and closes the form. Two more buttons export the group and its zones to an XML file in
 * a Layout folder beside the executable, and import that file back inside one transaction. Every
 * query is keyed on cbZoneSelect.SelectedValue, and the grid's DataSource table is the shared
 * working copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace Garnovex.Mobile
{
	/// <summary>
	/// Summary description for FormDesign.
	/// </summary>
	public class FormDesign : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabZonDB505;
		private System.Windows.Forms.TabPage tabZonData;
		private System.Windows.Forms.StatusBar sbKunye;
		private System.Windows.Forms.DataGrid dgZonTasnif;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbZoneSelect;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox tbStartY;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox tbStartX;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button btnOKZon;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox tbStopX;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cbZonFisXY;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbZonBindDirection;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbZoneNo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnKeyboard;
		private System.Windows.Forms.TabPage tabPrnSet;
		private System.Windows.Forms.TextBox tbZonName;
		private System.Windows.Forms.TextBox tbLayNo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button tbLayoutSave;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.Button btnSavetoFile;

		/// <summary>
		/// Only builds the controls; groups and zones are loaded later by FormDesign_Load and the
		/// combo box handler.
		/// </summary>
		public FormDesign()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Loads the selected group's zones into the grid, ordered by colpos and then rowpos. It
		/// shows six styled columns: five 50 pixels wide and the "Zone" alias column 85 pixels
		/// wide. It also refreshes the group number and name boxes.
		/// </summary>
		private void SelectorFill()
		{
			DataGridTableStyle dgts = new DataGridTableStyle();
			DataGridTextBoxColumn dgTextBoxCol = new DataGridTextBoxColumn();
			try
			{
				// The "Zone" alias repeats zon_name under a separate column, and the grid's last
				// column shows it; the real zone column stays in the table for the row edits and
				// the save.
				DataTable dt = Form1.Database.GetDataTable("SELECT *, zon_name as \"Zone\" FROM zon_selection WHERE LayoutGrupID=" +cbZoneSelect.SelectedValue+"  ORDER BY colpos, rowpos;");
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=50;
				dgTextBoxCol.MappingName="startx";
				dgTextBoxCol.HeaderText="Baþx";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=50;
				dgTextBoxCol.MappingName="starty";
				dgTextBoxCol.HeaderText="Baþy";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=50;
				dgTextBoxCol.MappingName="stopx";
				dgTextBoxCol.HeaderText="Bitx";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=50;
				dgTextBoxCol.MappingName="stopy";
				dgTextBoxCol.HeaderText="Bity";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=50;
				dgTextBoxCol.MappingName="startUnder";
				dgTextBoxCol.HeaderText="Alt";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				dgTextBoxCol = new DataGridTextBoxColumn();
				dgTextBoxCol.Width=85;
				dgTextBoxCol.MappingName="Zone";
				dgTextBoxCol.HeaderText="Bölge";
				dgts.GridColumnStyles.Add(dgTextBoxCol);
				// Clearing ReadOnly lets the grid and btnOKZon_Click write these columns in the
				// in-memory table.
				dt.Columns["startx"].ReadOnly=false;
				dt.Columns["starty"].ReadOnly=false;
				dt.Columns["stopx"].ReadOnly=false;
				dt.Columns["stopy"].ReadOnly=false;
				dt.Columns["startUnder"].ReadOnly=false;
				dt.Columns["Zone"].ReadOnly=false;
				// Styles are cleared first because this runs on every group change. The style only
				// applies once its MappingName equals the bound table's name.
				dgZonTasnif.TableStyles.Clear();
				dgZonTasnif.TableStyles.Add(dgts);
				dgts.MappingName=dt.TableName;
				dgZonTasnif.DataSource=	dt;

			}
			catch(Exception exp)
			{
				return;
			}
			finally
			{
				// The finally block runs even when the grid load fails, so the group fields are
				// still refreshed. Rows[0] expects exactly one zon_selectiongroup row for the
				// selected ID.
				DataRow dr = Form1.Database.GetDataTable("SELECT * FROM zon_selectiongroup WHERE LayoutGrupID = " +cbZoneSelect.SelectedValue).Rows[0];
				tbLayNo.Text=dr["layoutGrupNo"].ToString().Trim();
				tbZonName.Text=dr["layoutGrupName"].ToString().Trim();
			}

			
		}

		/// <summary>
		/// Prepares the form with no group chosen: edit panels hidden, the two edit combo boxes
		/// filled, and the save, export and import buttons disabled.
		/// </summary>
		private void FormDesign_Load(object sender, System.EventArgs e)
		{
			panel2.Visible=false;
			panel1.Visible=false;
			// These item texts are what btnOKZon_Click stores in the type column, so changing them
			// changes stored values.
			cbZonFisXY.Items.Add("Fiziksel Koordinat");
			cbZonFisXY.Items.Add("Logic Koordinat");

            // These texts are stored in the startUnder column by btnOKZon_Click, as they appear.
            cbZonBindDirection.Items.Add("Sol -> SaÄŸ");
            cbZonBindDirection.Items.Add("Alt");
            cbZonBindDirection.Items.Add("SaÄŸ -> Sol");
            cbZonBindDirection.Items.Add("Alt");
            cbZonBindDirection.Items.Add("DolgulanmamÄ±ÅŸ");

			// These stay disabled until cbZoneSelect_SelectedIndexChanged sees a nonzero group ID.
			tbLayoutSave.Enabled=false;
			btnSavetoFile.Enabled=false;
			btnFind.Enabled=false;

			sbKunye.Text="ÐDARÝ HAFTADAN ÇIKIŞ  "; 

			// Groups are listed by Orderint, then LayoutGrupNo, then LayoutGrupName. Each item
			// shows layoutGrupName and carries LayoutGrupID as its value.
			cbZoneSelect.DataSource=Form1.Database.GetDataTable("SELECT * FROM zon_selectiongroup ORDER BY Orderint, LayoutGrupNo, LayoutGrupName");
			cbZoneSelect.DisplayMember="layoutGrupName";
			cbZoneSelect.ValueMember="LayoutGrupID";
			// Leaves no group selected after binding, so the grid stays empty until the user picks
			// one.
			cbZoneSelect.SelectedIndex=-1;
			
		}

		/// <summary>
		/// Copies the current grid row into the overlay panel and shows it. An empty table returns
		/// early. stopy is not copied, so it can only be changed directly in the grid.
		/// </summary>
		private void dgZonTasnif_DoubleClick(object sender, System.EventArgs e)
		{
			if (((DataTable)dgZonTasnif.DataSource).Rows.Count==0) return;
			// The row is taken by the grid's current row number as an index into the table's Rows.
			DataRow pRow =((DataTable)dgZonTasnif.DataSource).Rows[dgZonTasnif.CurrentCell.RowNumber];
			tbStartX.Text=pRow["startx"].ToString().Trim();
			tbStartY.Text=pRow["starty"].ToString().Trim();
			tbStopX.Text=pRow["stopx"].ToString().Trim();
			cbZonFisXY.Text=pRow["type"].ToString().Trim();
			cbZonBindDirection.Text=pRow["startUnder"].ToString().Trim();
			tbZoneNo.Text=pRow["zone"].ToString().Trim();
			// panel2 contains panel1, so both must be shown for the editor to appear.
			panel1.Visible=true;
			panel2.Visible=true;
		}

		/// <summary>
		/// Hides the editor without touching the row, which discards whatever was typed in the
		/// panel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			panel1.Visible=false;
			panel2.Visible=false;
		}

		/// <summary>
		/// Writes the panel back into the same table row that dgZonTasnif_DoubleClick read. Nothing
		/// reaches the database until tbLayoutSave_Click runs.
		/// </summary>
		private void btnOKZon_Click(object sender, System.EventArgs e)
		{
			DataRow pRow =((DataTable)dgZonTasnif.DataSource).Rows[dgZonTasnif.CurrentCell.RowNumber];
			pRow["startx"]=tbStartX.Text.Trim();
			pRow["starty"]=tbStartY.Text.Trim();
			pRow["stopx"]=tbStopX.Text.Trim();
			pRow["type"]=cbZonFisXY.Text.Trim();
			pRow["startUnder"]=cbZonBindDirection.Text.Trim();
			pRow["zone"]=tbZoneNo.Text.Trim();
			panel1.Visible=false;
			panel2.Visible=false;
		}

		private void tbStartX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only characters for which char.IsNumber is true, plus backspace (8), reach the box;
			// every other key is marked handled and dropped. The same filter guards tbStartY,
			// tbStopX and tbLayNo.
			if (!char.IsNumber(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled=true;
			}
		}

		private void tbStartY_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled=true;
			}
		}

		private void tbStopX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled=true;
			}
		}

		/// <summary>
		/// Sets Form1.ınputPanel1.Enabled to true; FormDesign_Closed sets it back to false.
		/// </summary>
		private void btnKeyboard_Click(object sender, System.EventArgs e)
		{
			Form1.ınputPanel1.Enabled=true;
		}

		private void tbLayNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar!=8)
			{
				e.Handled=true;
			}
		}

		/// <summary>
		/// The group name takes letters, digits and spaces.
		/// </summary>
		private void tbZonName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Backspace (8) is also let through. char.IsLetterOrDigit accepts non-ASCII letters as
			// well.
			if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar!=' ' && e.KeyChar!=8)
			{
				e.Handled=true;
			}
		}

		/// <summary>
		/// Writes every grid row's coordinates and startUnder to zon_selection, then the group
		/// number and name to zon_selectiongroup, and closes the form. For a table of 3 rows, k
		/// takes 0, 1 and 2. For an empty table, Count-1 is -1 and the loop does not run.
		/// </summary>
		private void tbLayoutSave_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			for (byte k=0;k<=((DataTable)dgZonTasnif.DataSource).Rows.Count-1;k++)
			{

				DataRow dr = ((DataTable)dgZonTasnif.DataSource).Rows[k];
					// The first five values are read from grid cells by column index, so they
					// follow the style order set in SelectorFill: startx, starty, stopx, stopy,
					// startUnder. Reordering those styles changes what is saved where. The zone
					// key comes from the DataRow instead.
					SqlCeParameter[] zoneParams =
						new SqlCeParameter []
						{
							new SqlCeParameter("@startx", dgZonTasnif[k,0]),
							new SqlCeParameter("@starty", dgZonTasnif[k,1]),
							new SqlCeParameter("@stopx", dgZonTasnif[k,2]),
							new SqlCeParameter("@stopy", dgZonTasnif[k,3]),
							new SqlCeParameter("@startUnder", dgZonTasnif[k,4]),
							new SqlCeParameter("@zone", dr["zone"]),
							new SqlCeParameter("@layoutGrupID", cbZoneSelect.SelectedValue),
						};
					// Rows are matched on the zone within this group, so a zone value shared with
					// another group leaves that group's row as it is.
					Form1.Database.PutDataTable("UPDATE zon_selection SET startx=@startx, starty =@starty, stopx=@stopx, stopy=@stopy, startUnder = @startUnder WHERE Zone = @zone AND LayoutGrupID = @layoutGrupID", zoneParams);

			}
			Cursor.Current=Cursors.Default;
			SqlCeParameter[] groupParams =
				new SqlCeParameter []
				{
					new SqlCeParameter("@layoutGrupNo", tbLayNo.Text.Trim()),
					new SqlCeParameter("@layoutGrupName", tbZonName.Text.Trim()),
					new SqlCeParameter("@layoutGrupID", cbZoneSelect.SelectedValue),
				};
			Form1.Database.PutDataTable("UPDATE zon_selectiongroup SET layoutGrupNo=@layoutGrupNo, layoutGrupName=@layoutGrupName WHERE LayoutGrupID=@layoutGrupID", groupParams);
			// Closing raises FormDesign_Closed, which disables Form1.ınputPanel1.
			Close();


		}

		private void FormDesign_Closed(object sender, System.EventArgs e)
		{
			Form1.ınputPanel1.Enabled=false;
		}

		/// <summary>
		/// Exports the selected group as a DataSet XML file. The file is named after the combo box
		/// text and placed in a Layout folder next to the executing assembly; the folder is created
		/// when absent.
		/// </summary>
		private void btnSavetoFile_Click(object sender, System.EventArgs e)
		{
			string str = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			str = Path.Combine(str, "Layout");
			if (! Directory.Exists(str))
			{
				DirectoryInfo sdir = Directory.CreateDirectory(str);
				sdir.Create();
			}

			try 
			{
				DataSet ds = new DataSet ("ZoneLayout");
				// The group row gets three extra columns. Style 104 gives dd.mm.yyyy (10 chars),
				// then a space, then style 108 hh:mi:ss (8 chars), for 19 chars; LEFT(...,16)
				// keeps "dd.mm.yyyy hh:mi". Yuzde is rowpos/colpos*100 rounded, so rowpos 3 and
				// colpos 4 gives 75.
				ds.Tables.Add (Form1.Database.GetDataTable("SELECT *, LEFT(CONVERT(VARCHAR, select_begindate, 104)+' '+ CONVERT(VARCHAR, select_begintime, 108) ,16) AS Bastarih,LEFT(CONVERT(VARCHAR, select_enddate, 104)+' '+ CONVERT(VARCHAR, select_endTime, 108) ,16) AS Bittarih, cast(Round(rowpos /1.0 /colpos * 100,0) as char) Yuzde from zon_selectiongroup WHERE  LayoutGrupID="+cbZoneSelect.SelectedValue));
				ds.Tables.Add (Form1.Database.GetDataTable("SELECT * from zon_selection WHERE  LayoutGrupID="+cbZoneSelect.SelectedValue));
				// btnFind_Click looks the two tables up by these exact names.
				ds.Tables[0].TableName = "Table";
				ds.Tables[1].TableName = "Table1";
				ds.WriteXml (Path.Combine(str, cbZoneSelect.Text.Trim()+".xml"));          
				ds.Dispose();
				MessageBox.Show ("Zone layout saved","Information",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
			catch(Exception exp)
			{
				return;
			}


		}

		/// <summary>
		/// Reads the XML file written by btnSavetoFile_Click for the selected group. It deletes the
		/// group and its zones and inserts the file's rows, all in one transaction, then reloads
		/// the grid.
		/// </summary>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;

            string str = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            // The path is built exactly as in btnSavetoFile_Click, so a file is found only under
            // the group's current display name.
            str = Path.Combine(str, "Layout", cbZoneSelect.Text.Trim() + ".xml");
            SqlCeConnection conn = Form1.Database.GetConnection();
            SqlCeTransaction tr = null;

            try
            {
                DataSet ds = new DataSet("ZoneLayout");
                ds.ReadXml(str);
                DataTable pTab = ds.Tables["Table"];
                DataTable uTab = ds.Tables["Table1"];

                // The stored group and its zones are deleted before the file contents are
                // inserted, so a restore replaces the layout rather than merging into it. All of it
                // is one transaction: a file that does not fit rolls the deletes back.
                tr = conn.BeginTransaction();
                new SqlCeCommand("DELETE FROM  zon_selectiongroup WHERE layoutGrupID=" + cbZoneSelect.SelectedValue, conn, tr).ExecuteNonQuery();
                new SqlCeCommand("DELETE FROM  zon_selection WHERE layoutGrupID=" + cbZoneSelect.SelectedValue, conn, tr).ExecuteNonQuery();
                SqlCeParameter[] groupParams =
							new SqlCeParameter []
							{
								new SqlCeParameter("@layoutGrupID",System.Data.SqlDbType.Int){Value = cbZoneSelect.SelectedValue},
								new SqlCeParameter("@select_begindate",System.Data.SqlDbType.NChar){Value =pTab.Rows[0]["select_begindate"]},
								new SqlCeParameter("@select_begintime",System.Data.SqlDbType.NChar){Value =pTab.Rows[0]["select_begintime"]},
								new SqlCeParameter("@select_enddate",System.Data.SqlDbType.NChar){Value =pTab.Rows[0]["select_enddate"]},
								new SqlCeParameter("@select_endTime",System.Data.SqlDbType.NChar){Value =pTab.Rows[0]["select_endTime"]},
								new SqlCeParameter("@Orderint",System.Data.SqlDbType.SmallInt){Value =pTab.Rows[0]["Orderint"]},
								new SqlCeParameter("@layoutGrupNo",System.Data.SqlDbType.NVarChar){Value =pTab.Rows[0]["layoutGrupNo"]},
								new SqlCeParameter("@layoutGrupName",System.Data.SqlDbType.NVarChar){Value =pTab.Rows[0]["layoutGrupName"]},
								new SqlCeParameter("@rowpos",System.Data.SqlDbType.SmallInt){Value =pTab.Rows[0]["rowpos"]},
								new SqlCeParameter("@colpos",System.Data.SqlDbType.SmallInt){Value =pTab.Rows[0]["colpos"]},
							};


                // Only the first row of "Table" is used. The Bastarih, Bittarih and Yuzde columns
                // added at export are not inserted.
                SqlCeCommand insert = new SqlCeCommand("INSERT INTO zon_selectiongroup (layoutGrupID,select_begindate,select_begintime,select_enddate,select_endTime,Orderint,layoutGrupNo,layoutGrupName,rowpos,colpos) VALUES (@layoutGrupID,@select_begindate,@select_begintime,@select_enddate,@select_endTime,@Orderint,@layoutGrupNo,@layoutGrupName,@rowpos,@colpos)", conn, tr);
                insert.Parameters.AddRange(groupParams);
                insert.ExecuteNonQuery();
                // Each zone gets its own command on the same connection and transaction.
                // layoutGrupID comes from the current selection, not from the file, so the
                // restored rows keep the selected group's ID.
                foreach (DataRow zoneRow in uTab.Rows)
                {
                    SqlCeParameter[] zoneParams =
						new SqlCeParameter []
						{
							new SqlCeParameter("@layoutGrupID",System.Data.SqlDbType.SmallInt){Value = cbZoneSelect.SelectedValue},
							new SqlCeParameter("@zone",System.Data.SqlDbType.NChar){Value = zoneRow["zone"].ToString().Trim()},
							new SqlCeParameter("@type",System.Data.SqlDbType.NChar){Value = zoneRow["type"].ToString().Trim()},
							new SqlCeParameter("@startUnder",System.Data.SqlDbType.NChar){Value = zoneRow["startUnder"].ToString().Trim()},
							new SqlCeParameter("@startx",System.Data.SqlDbType.SmallInt){Value = zoneRow["startx"]},
							new SqlCeParameter("@starty",System.Data.SqlDbType.SmallInt){Value = zoneRow["starty"]},
							new SqlCeParameter("@stopx",System.Data.SqlDbType.SmallInt){Value = zoneRow["stopx"]},
							new SqlCeParameter("@stopy",System.Data.SqlDbType.NChar){Value = zoneRow["stopy"].ToString().Trim()},
							new SqlCeParameter("@zon_name",System.Data.SqlDbType.NChar){Value = zoneRow["zon_name"].ToString().Trim()},
							new SqlCeParameter("@zon_enName",System.Data.SqlDbType.NChar){Value = zoneRow["zon_enName"].ToString().Trim()},
							new SqlCeParameter("@colpos",System.Data.SqlDbType.SmallInt){Value = zoneRow["colpos"]},
							new SqlCeParameter("@rowpos",System.Data.SqlDbType.SmallInt){Value = zoneRow["rowpos"]},
						};
     
                    insert = new SqlCeCommand(@"INSERT INTO zon_selection (layoutGrupID,zone,type,startUnder,startx,starty,stopx,stopy,zon_name,zon_enName,colpos,rowpos) VALUES (@layoutGrupID,@zone,@type,@startUnder,@startx,@starty,@stopx,@stopy,@zon_name,@zon_enName,@colpos,@rowpos)", conn, tr);
                    insert.Parameters.AddRange(zoneParams);
                    insert.ExecuteNonQuery();
                }
                // The commit comes only after every insert, so any exception before this point
                // rolls back the deletes as well.
                tr.Commit();

                pTab.Dispose();
                uTab.Dispose();
                ds.Dispose();
                MessageBox.Show("Zone layout loaded", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                // tr is still null when the failure came before BeginTransaction, for example when
                // ReadXml cannot read the file, so there is nothing to roll back.
                if (tr != null)
                    tr.Rollback();
                MessageBox.Show("Missing Zone Layout File?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on success and failure alike, so the grid and group fields always show what
                // the database now holds.
                SelectorFill();
            }
            Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// A nonzero group ID enables save, export and import and loads the grid. An ID of 0 leaves
		/// the buttons as they were. If SelectedValue is not an int, such as null while nothing is
		/// selected, the cast throws and the catch returns without loading.
		/// </summary>
		private void cbZoneSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ((int)cbZoneSelect.SelectedValue!=0)
				{
					tbLayoutSave.Enabled=true;
					btnSavetoFile.Enabled=true;
					btnFind.Enabled=true;
					SelectorFill();
				}
			}
			catch(Exception exp)
			{
				return;
			}
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose, not from the finalizer;
		/// the base form then releases its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabZonDB505 = new System.Windows.Forms.TabPage();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnSavetoFile = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbZoneSelect = new System.Windows.Forms.ComboBox();
            this.tabZonData = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyboard = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbZoneNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbZonBindDirection = new System.Windows.Forms.ComboBox();
            this.cbZonFisXY = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tbStopX = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tbStartY = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tbStartX = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btnOKZon = new System.Windows.Forms.Button();
            this.tbLayoutSave = new System.Windows.Forms.Button();
            this.dgZonTasnif = new System.Windows.Forms.DataGrid();
            this.tabPrnSet = new System.Windows.Forms.TabPage();
            this.tbZonName = new System.Windows.Forms.TextBox();
            this.tbLayNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.sbKunye = new System.Windows.Forms.StatusBar();
            this.tabControl1.SuspendLayout();
            this.tabZonDB505.SuspendLayout();
            this.tabZonData.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPrnSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabZonDB505);
            this.tabControl1.Controls.Add(this.tabZonData);
            this.tabControl1.Controls.Add(this.tabPrnSet);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 266);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabZonDB505
            // 
            this.tabZonDB505.Controls.Add(this.btnFind);
            this.tabZonDB505.Controls.Add(this.btnSavetoFile);
            this.tabZonDB505.Controls.Add(this.label7);
            this.tabZonDB505.Controls.Add(this.cbZoneSelect);
            this.tabZonDB505.Location = new System.Drawing.Point(0, 0);
            this.tabZonDB505.Name = "tabZonDB505";
            this.tabZonDB505.Size = new System.Drawing.Size(240, 243);
            this.tabZonDB505.Text = "Bölge Düzeni";
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(132, 210);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(101, 20);
            this.btnFind.TabIndex = 22;
            this.btnFind.Text = "LAYOUT YÜKLE";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnSavetoFile
            // 
            this.btnSavetoFile.Location = new System.Drawing.Point(7, 210);
            this.btnSavetoFile.Name = "btnSavetoFile";
            this.btnSavetoFile.Size = new System.Drawing.Size(101, 20);
            this.btnSavetoFile.TabIndex = 21;
            this.btnSavetoFile.Text = "LAYOUT KAYDET";
            this.btnSavetoFile.Click += new System.EventHandler(this.btnSavetoFile_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 20);
            this.label7.Text = "";
            // 
            // cbZoneSelect
            // 
            this.cbZoneSelect.Items.Add("GELELE      ");
            this.cbZoneSelect.Location = new System.Drawing.Point(69, 23);
            this.cbZoneSelect.Name = "cbZoneSelect";
            this.cbZoneSelect.Size = new System.Drawing.Size(164, 22);
            this.cbZoneSelect.TabIndex = 19;
            this.cbZoneSelect.SelectedIndexChanged += new System.EventHandler(this.cbZoneSelect_SelectedIndexChanged);
            // 
            // tabZonData
            // 
            this.tabZonData.Controls.Add(this.panel2);
            this.tabZonData.Controls.Add(this.tbLayoutSave);
            this.tabZonData.Controls.Add(this.dgZonTasnif);
            this.tabZonData.Location = new System.Drawing.Point(0, 0);
            this.tabZonData.Name = "tabZonData";
            this.tabZonData.Size = new System.Drawing.Size(232, 240);
            this.tabZonData.Text = "Detaylar";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.MenuText;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(3, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(230, 152);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnKeyboard);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.tbZoneNo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cbZonBindDirection);
            this.panel1.Controls.Add(this.cbZonFisXY);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label53);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.tbStopX);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.tbStartY);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.tbStartX);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.btnOKZon);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 144);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Location = new System.Drawing.Point(4, 113);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(30, 22);
            this.btnKeyboard.TabIndex = 74;
            this.btnKeyboard.Text = "";
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(77, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 22);
            this.btnCancel.TabIndex = 73;
            this.btnCancel.Text = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(53, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 20);
            this.label3.Text = "";
            // 
            // tbZoneNo
            // 
            this.tbZoneNo.Location = new System.Drawing.Point(65, 8);
            this.tbZoneNo.Name = "tbZoneNo";
            this.tbZoneNo.ReadOnly = true;
            this.tbZoneNo.Size = new System.Drawing.Size(155, 21);
            this.tbZoneNo.TabIndex = 70;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 20);
            this.label6.Text = "No:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 20);
            this.label5.Text = "Kalkýþ Alt:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(53, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 20);
            this.label4.Text = "-";
            // 
            // cbZonBindDirection
            // 
            this.cbZonBindDirection.Location = new System.Drawing.Point(65, 79);
            this.cbZonBindDirection.Name = "cbZonBindDirection";
            this.cbZonBindDirection.Size = new System.Drawing.Size(42, 22);
            this.cbZonBindDirection.TabIndex = 67;
            // 
            // cbZonFisXY
            // 
            this.cbZonFisXY.Location = new System.Drawing.Point(178, 56);
            this.cbZonFisXY.Name = "cbZonFisXY";
            this.cbZonFisXY.Size = new System.Drawing.Size(42, 22);
            this.cbZonFisXY.TabIndex = 61;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(162, 33);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(10, 20);
            this.label21.Text = "/";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(113, 58);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(51, 20);
            this.label53.Text = "Son Kat";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(53, 56);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(10, 20);
            this.label20.Text = "-";
            // 
            // tbStopX
            // 
            this.tbStopX.Location = new System.Drawing.Point(65, 55);
            this.tbStopX.Name = "tbStopX";
            this.tbStopX.Size = new System.Drawing.Size(42, 21);
            this.tbStopX.TabIndex = 55;
            this.tbStopX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbStopX_KeyPress);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 56);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 20);
            this.label18.Text = "Durum :";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(162, 58);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(10, 20);
            this.label25.Text = "/";
            // 
            // tbStartY
            // 
            this.tbStartY.Location = new System.Drawing.Point(178, 32);
            this.tbStartY.Name = "tbStartY";
            this.tbStartY.Size = new System.Drawing.Size(42, 21);
            this.tbStartY.TabIndex = 49;
            this.tbStartY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbStartY_KeyPress);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(3, 32);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 20);
            this.label24.Text = "S.Yeri:";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(53, 32);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(10, 20);
            this.label23.Text = "-";
            // 
            // tbStartX
            // 
            this.tbStartX.Location = new System.Drawing.Point(65, 31);
            this.tbStartX.Name = "tbStartX";
            this.tbStartX.Size = new System.Drawing.Size(42, 21);
            this.tbStartX.TabIndex = 44;
            this.tbStartX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbStartX_KeyPress);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(113, 33);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(40, 20);
            this.label22.Text = "Baþlangýç K.";
            // 
            // btnOKZon
            // 
            this.btnOKZon.Location = new System.Drawing.Point(154, 113);
            this.btnOKZon.Name = "btnOKZon";
            this.btnOKZon.Size = new System.Drawing.Size(66, 22);
            this.btnOKZon.TabIndex = 41;
            this.btnOKZon.Text = "";
            this.btnOKZon.Click += new System.EventHandler(this.btnOKZon_Click);
            // 
            // tbLayoutSave
            // 
            this.tbLayoutSave.Location = new System.Drawing.Point(161, 216);
            this.tbLayoutSave.Name = "tbLayoutSave";
            this.tbLayoutSave.Size = new System.Drawing.Size(72, 20);
            this.tbLayoutSave.TabIndex = 18;
            this.tbLayoutSave.Text = "TAMAMLA";
            this.tbLayoutSave.Click += new System.EventHandler(this.tbLayoutSave_Click);
            // 
            // dgZonTasnif
            // 
            this.dgZonTasnif.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgZonTasnif.Location = new System.Drawing.Point(3, 5);
            this.dgZonTasnif.Name = "dgZonTasnif";
            this.dgZonTasnif.Size = new System.Drawing.Size(230, 205);
            this.dgZonTasnif.TabIndex = 17;
            this.dgZonTasnif.DoubleClick += new System.EventHandler(this.dgZonTasnif_DoubleClick);
            // 
            // tabPrnSet
            // 
            this.tabPrnSet.Controls.Add(this.tbZonName);
            this.tabPrnSet.Controls.Add(this.tbLayNo);
            this.tabPrnSet.Controls.Add(this.label1);
            this.tabPrnSet.Controls.Add(this.label2);
            this.tabPrnSet.Controls.Add(this.label8);
            this.tabPrnSet.Controls.Add(this.label10);
            this.tabPrnSet.Controls.Add(this.label11);
            this.tabPrnSet.Location = new System.Drawing.Point(0, 0);
            this.tabPrnSet.Name = "tabPrnSet";
            this.tabPrnSet.Size = new System.Drawing.Size(232, 240);
            this.tabPrnSet.Text = "";
            // 
            // tbZonName
            // 
            this.tbZonName.Location = new System.Drawing.Point(74, 64);
            this.tbZonName.Name = "tbZonName";
            this.tbZonName.Size = new System.Drawing.Size(58, 21);
            this.tbZonName.TabIndex = 91;
            this.tbZonName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbZonName_KeyPress);
            // 
            // tbLayNo
            // 
            this.tbLayNo.Location = new System.Drawing.Point(74, 38);
            this.tbLayNo.Name = "tbLayNo";
            this.tbLayNo.Size = new System.Drawing.Size(58, 21);
            this.tbLayNo.TabIndex = 90;
            this.tbLayNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLayNo_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 20);
            this.label1.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(61, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 20);
            this.label2.Text = "";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(7, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(159, 20);
            this.label8.Text = "";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 39);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 20);
            this.label10.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(61, 39);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(10, 20);
            this.label11.Text = "";
            // 
            // sbKunye
            // 
            this.sbKunye.Location = new System.Drawing.Point(0, 272);
            this.sbKunye.Name = "sbKunye";
            this.sbKunye.Size = new System.Drawing.Size(240, 22);
            // 
            // FormDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.sbKunye);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormDesign";
            this.Text = "Bölge Düzeni Ayarý";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormDesign_Load);
            this.Closed += new System.EventHandler(this.FormDesign_Closed);
            this.tabControl1.ResumeLayout(false);
            this.tabZonDB505.ResumeLayout(false);
            this.tabZonData.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPrnSet.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
	}
}
