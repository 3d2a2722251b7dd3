/*
 * Shows the messages stored for the current mobile number in a grid and lets the user open, mark
 * as read and delete them. On Load the form builds the columns of its in-memory table.
 * ListMessages then fills that table from the database, newest nr first, and Style attaches the
 * grid style and binds the table. Clicking a row reads that row's nr from the bound table, sets
 * viewed=1 in the database and shows the message text in a panel over the grid. Delete removes
 * that nr and reloads the list; every handler shares the same table, which is set to null when the
 * form closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Garnovex.Mobile
{
    /// <summary>
    /// окно сообщений для всех
    /// </summary>
    public class FormMessage : Form
    {
        /// <summary>
        /// Starts at 0 and is set to 1 by the first Style call; the current-cell handler also reads
        /// it, so it does not reload the list until the grid has been styled and bound.
        /// </summary>
        byte gridStyleAdded = 0;
        /// <summary>
        /// In-memory copy of the messages that is bound to the grid; its table name is also used as
        /// the MappingName of the table style.
        /// </summary>
        DataTable dt;

        public FormMessage()
        {
            // The table is created here, before InitializeComponent, but it only gets its columns
            // in FormMessageLoad.
            this.dt = new DataTable("messages");
            InitializeComponent();
        }
        #region процедуры
        // добавляет стиль таблице дата-грида
        void Style()
        {
            try
            {
                // gridStyleAdded works as a one-time flag: the style is added to the grid only on the
                // first call, and later calls just rebind the DataSource. Adding it again would
                // put a second style with the same MappingName into TableStyles.
                if (gridStyleAdded == 0)
                {
                    gridStyleAdded = 1;
                    // A DataGrid applies a table style only when its MappingName equals the bound
                    // table's name, so both come from dt.TableName.
                    DataGridTableStyle tableStyle = new DataGridTableStyle();
                    tableStyle.MappingName = this.dt.TableName;

                    //
                    // установка стилей колонок
                    //
                    DataGridColumnStyle TextCol = new DataGridTextBoxColumn();
                    // Each width comes from Form1._Width with the form's Width and a figure (50,
                    // 40, 140 and 15 here). Each MappingName must match a column created in
                    // FormMessageLoad; nr gets no column style here.
                    TextCol.Width = Form1._Width(Width, 50); // ширина
                    TextCol.MappingName = "datasql"; // имя связи
                    TextCol.HeaderText = "Дата"; // заголовок столбца
                    tableStyle.GridColumnStyles.Add(TextCol); // добавить стиль

                    TextCol = new DataGridTextBoxColumn();
                    TextCol.Width = Form1._Width(Width, 40); // ширина
                    TextCol.MappingName = "time"; // имя связи
                    TextCol.HeaderText = "Врем"; // заголовок столбца
                    tableStyle.GridColumnStyles.Add(TextCol); // добавить стиль

                    TextCol = new DataGridTextBoxColumn();
                    TextCol.Width = Form1._Width(Width, 140); // ширина
                    TextCol.MappingName = "message"; // имя связи
                    TextCol.HeaderText = "Текст"; // заголовок столбца
                    tableStyle.GridColumnStyles.Add(TextCol); // добавить стиль

                    TextCol = new DataGridTextBoxColumn();
                    TextCol.Width = Form1._Width(Width, 15); // ширина
                    TextCol.MappingName = "viewed"; // имя связи
                    TextCol.HeaderText = "Пр"; // заголовок столбца
                    tableStyle.GridColumnStyles.Add(TextCol); // добавить стиль
                    // это список стилей, к которому мы привязываем  datagrid
                    GridTableStylesCollection GridStyles = this.DataGrid_Messages.TableStyles;
                    GridStyles.Add(tableStyle); // добавляем стиль
                }
                // привязывать это таблица DataTable к dataGrid
                this.DataGrid_Messages.DataSource = this.dt;
            }
            catch (Exception) { }
        }
        // создаение таблицы данных и вывод сообщений
        void ListMessages(int n)
        {
            try
            {
                // Rows are cleared first so that each reload replaces the list instead of adding
                // to it.
                this.dt.Rows.Clear();

                // Only rows for Form1.Database.Mobilenr are read, ordered by nr descending, so the
                // highest nr becomes row 0 of the table.
                foreach (DataRow messageRow in Form1.Database.GetDataTable("SELECT * FROM " + Form1.Database.tableName("@businput", false) + " WHERE mobile=" + Form1.Database.Mobilenr + " ORDER BY nr DESC;").Rows)
                {
                    string viewedMark = String.Empty;
                    // viewed is cast to short, so a stored value of another type throws and ends
                    // up in the message box below; 0 gives an empty cell and any other value gives
                    // "X".
                    if ((short)messageRow["viewed"] == 0)
                    {
                        viewedMark = "";
                    }
                    else
                    {
                        viewedMark = "X";
                    }
                    // Values are added by position, so their order must match the column order set
                    // up in FormMessageLoad: nr, datasql, time, message, viewed. The stored int
                    // time becomes the displayed string through TimeCalc.
                    this.dt.Rows.Add(new object[] { messageRow["nr"], messageRow["datasql"],
                    Form1.Database.TimeCalc((int)messageRow["time"]), messageRow["message"], viewedMark});
                }
                // Runs after the rows are added, on every reload, but adds the grid style only
                // once.
                Style(); // вывести таблицу с датами
            }
            catch (Exception ex)
            {
                // Any failure while reading or filling shows its text to the user; the rows
                // cleared above stay cleared.
                MessageBox.Show(ex.Message, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region Обработчики событий
        // кнопка выхода
        void Button_ExitClick(object sender, EventArgs e)
        {
            this.Close();
        }
        // загрузка формы
        void FormMessageLoad(object sender, EventArgs e)
        {
            //
            // создание таблицы сообщений 
            //
            try
            {
                DataColumn nrColumn = new DataColumn("nr");
                // The order in which columns are added here is the order ListMessages relies on
                // when it adds rows as object arrays.
                nrColumn.DataType = System.Type.GetType("System.Int32");

                this.dt.Columns.Add(nrColumn);

                DataColumn dateColumn = new DataColumn("datasql");
                dateColumn.DataType = System.Type.GetType("System.Int32");

                this.dt.Columns.Add(dateColumn);

                DataColumn timeColumn = new DataColumn("time");
                timeColumn.DataType = System.Type.GetType("System.String");

                this.dt.Columns.Add(timeColumn);

                DataColumn messageColumn = new DataColumn("message");
                messageColumn.DataType = System.Type.GetType("System.String");

                this.dt.Columns.Add(messageColumn);

                DataColumn viewedColumn = new DataColumn("viewed");
                // viewed is a string column because it holds the display mark rather than the
                // stored number.
                viewedColumn.DataType = System.Type.GetType("System.String");

                this.dt.Columns.Add(viewedColumn);
            }
            catch (Exception) { }
            // The message panel sits over the grid. It stays hidden until a message is opened.
            this.Panel_Message.Visible = false;

            // The list is filled only after the columns exist, because rows are added by position
            // into them.
            ListMessages(0);
        }
        // закрытие формы
        void FormMessageClosed(object sender, EventArgs e)
        {
            Form1.ınputPanel1.Enabled = false;
            this.dt = null;
        }
        // выбор сообщения
        void DataGrid_MessagesClick(object sender, EventArgs e)
        {
            try
            {
                // The grid's current row number is used directly as an index into the bound
                // table's rows, and that row's nr identifies the message in the database.
                DataRowCollection dataRowCollection = ((DataTable)this.DataGrid_Messages.DataSource).Rows;
                int rowNumber = this.DataGrid_Messages.CurrentCell.RowNumber;
                DataRow selectedRow = dataRowCollection[rowNumber];
                int messageNr = (int)selectedRow["nr"];
               
                // ставит флаг, что сообщение прочитано
                Form1.Database.PutDataTable("UPDATE " + Form1.Database.tableName("@businput", false) + " SET viewed=1 WHERE nr=" + messageNr);
                // The text is read again from the database, filtered by both mobile number and nr.
                // Rows[0] throws if no such row is found, and that exception goes to the catch
                // below.
                DataRow messageRow = Form1.Database.GetDataTable("SELECT message,nr FROM " + Form1.Database.tableName("@businput", false) + " WHERE mobile=" + Form1.Database.Mobilenr + " AND nr=" + messageNr + ";")
                .Rows[0];
                this.Panel_Message.Visible = true;
                this.TextBox_Message.Text = (string)messageRow["message"];
            }
            catch (Exception)
            {
                MessageBox.Show("Бох консистентности данных нарушен читем баланс!!!", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
        // нажатие выделения сообщения
        void DataGrid_MessagesCurrentCellChanged(object sender, EventArgs e)
        {
            // While the flag is still 0, cell changes during the initial load do not start a
            // reload; after that, every change reloads the list, which also refreshes the viewed
            // marks.
            if (gridStyleAdded == 1)
            {
                this.ListMessages(0);
            }
        }
        // кнопка назад
        void Button_BackClick(object sender, EventArgs e)
        {
            // Only hides the panel; the list is not reloaded here.
            this.Panel_Message.Visible = false;
        }
        // удаление сообщений
        void Button_DeleteClick(object sender, EventArgs e)
        {
            try
            {
                DataRowCollection dataRowCollection = ((DataTable)this.DataGrid_Messages.DataSource).Rows;
                int rowNumber = this.DataGrid_Messages.CurrentCell.RowNumber;
                DataRow selectedRow = dataRowCollection[rowNumber];
                int messageNr = (int)selectedRow["nr"];
                // Deletes by nr only. The panel is then hidden and the list reloaded so the
                // removed row disappears, and any failure is ignored.
                Form1.Database.PutDataTable("DELETE FROM " + Form1.Database.tableName("@businput", false) + " WHERE nr=" + messageNr);
                this.Panel_Message.Visible = false;
                this.ListMessages(0);
            }
            catch (Exception) { }
        }
        #endregion
        #region Компоненты формы
        System.ComponentModel.IContainer components = null;
        Button Button_Exit;
        DataGrid DataGrid_Messages;
        Panel Panel_Message;
        Button Button_Delete;
        Button Button_Back;
        TextBox TextBox_Message;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the Load, Closed, grid Click and button Click handlers;
        /// Panel_Message covers the grid from y=42 to y=188.
        /// </summary>
        void InitializeComponent()
        {
            this.Button_Exit = new Button();
            this.DataGrid_Messages = new DataGrid();
            this.Panel_Message = new Panel();
            this.Button_Delete = new Button();
            this.Button_Back = new Button();
            this.TextBox_Message = new TextBox();
            this.Panel_Message.SuspendLayout();
            this.SuspendLayout();
            //
            // Button_Exit
            //
            this.Button_Exit.Location = new Point(171, 269);
            this.Button_Exit.Name = "Button_Exit";
            this.Button_Exit.Size = new Size(66, 22);
            this.Button_Exit.TabIndex = 13;
            this.Button_Exit.Text = "Выход";
            this.Button_Exit.Click += new EventHandler(this.Button_ExitClick);
            //
            // DataGrid_Messages
            //
            this.DataGrid_Messages.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.DataGrid_Messages.Location = new Point(3, 3);
            this.DataGrid_Messages.Name = "DataGrid_Messages";
            this.DataGrid_Messages.Size = new Size(234, 260);
            this.DataGrid_Messages.TabIndex = 16;
            this.DataGrid_Messages.Click += new EventHandler(this.DataGrid_MessagesClick);
            //
            // Panel_Message
            //
            this.Panel_Message.BackColor = SystemColors.Info;
            this.Panel_Message.Controls.Add(this.Button_Delete);
            this.Panel_Message.Controls.Add(this.Button_Back);
            this.Panel_Message.Controls.Add(this.TextBox_Message);
            this.Panel_Message.Location = new Point(3, 42);
            this.Panel_Message.Name = "Panel_Message";
            this.Panel_Message.Size = new Size(234, 146);
            //
            // Button_Delete
            //
            this.Button_Delete.Location = new Point(141, 121);
            this.Button_Delete.Name = "Button_Delete";
            this.Button_Delete.Size = new Size(42, 22);
            this.Button_Delete.TabIndex = 17;
            this.Button_Delete.Text = "Удал.";
            this.Button_Delete.Click += new EventHandler(this.Button_DeleteClick);
            //
            // Button_Back
            //
            this.Button_Back.Location = new Point(189, 121);
            this.Button_Back.Name = "Button_Back";
            this.Button_Back.Size = new Size(42, 22);
            this.Button_Back.TabIndex = 16;
            this.Button_Back.Text = "Назад";
            this.Button_Back.Click += new EventHandler(this.Button_BackClick);
            //
            // TextBox_Message
            //
            this.TextBox_Message.Location = new Point(3, 7);
            this.TextBox_Message.Multiline = true;
            this.TextBox_Message.Name = "TextBox_Message";
            this.TextBox_Message.Size = new Size(228, 108);
            this.TextBox_Message.TabIndex = 15;
            //
            // FormMessage
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.Panel_Message);
            this.Controls.Add(this.DataGrid_Messages);
            this.Controls.Add(this.Button_Exit);
            this.MinimizeBox = false;
            this.Name = "FormMessage";
            this.Text = "Сообщения";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormMessageLoad);
            this.Closed += new EventHandler(this.FormMessageClosed);
            this.Panel_Message.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
