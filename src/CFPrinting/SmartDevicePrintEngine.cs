using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace CFPrinting {
    /// <summary>
    /// Class :	SmartDevicePrintEngine
    /// This class represents the printring engine to be used with a Pocket PC (Smart Devit=ce for .NET)
    /// The print data generated will be suitable to be used with serial printers using the included
    /// CommDevice.cs class.
    /// It can also not print to a printer but to the screen with the included preview function
    /// </summary>

    public class SmartDevicePrintEngine {
        private int iPageWidth;            // Width of the "virtual logical page"
        private int iPageHeight;           // Height of the "virtual logical page"
        private int iMaxPageUsed;          // Max page height that has actually Page data
        private int iPreviewCounter;       // Counter for the preview

        private string lpLine;             // Temporary string buffer
        private char[,] ppPage;            // Two dimensional array used buffer the logical page layout

        private CommDevice cmdDevice;      // Class for the serial / infrared communication
        private ArrayList arrPreview;      // ArrayList to hold page(s) for preview
        private StringBuilder strPreview;  // StringBuilder used to buffer a single page

        // Controls needed for the print preview function
        private Form frmPreview;
		private TextBox txtPreview;
		private Label lblPreviewCounter;
		private Button cmdOK;
		private Button cmdNextPage;
		private Button cmdPreviousPage;

		/// <summary>
		/// Constructor
		/// </summary>
		public SmartDevicePrintEngine() {
			cmdDevice = new CommDevice();
			arrPreview = new ArrayList();
        }

		/// <summary>
		/// CreatePage creates a two dimensional virtual logical page of chars
		/// </summary>
		/// <param name="Width">Width of the page</param>
		/// <param name="Height">Height of the page</param>
		/// <returns>true on success, false on fail</returns>

		public bool CreatePage(int Width, int Height) {
			try {
				// Allocate space for the logical page
                ppPage = new char[Height, Width];

                iPageWidth = Width;
				iPageHeight = Height;
				iMaxPageUsed = 0;

				return true;
			} catch (Exception e) {
				throw new MobilePrintEngineException("CreatePage failed with " + e.ToString());
			}
		}

        /// <summary>
		/// WriteToLogicalPage writes a string to the logical page using the 
		//  same method as Win32
        /// </summary>
		/// <param name="x">x-Position where the input should start</param>
		/// <param name="y">Row (z-Axis) where the input should start</param>
		/// <param name="Value">String to write to the logical page</param>

		public void WriteToLogicalPage(int x, int y, string Value) {
			// Decrease the coordinates by one, since
			// the logical page starts at 1,1
			x -= 1;
			y -= 1;

			// Check to see if the start position of the input
			// falls within the page coordinates and that the
			// length of the input value does not go beyond the
			// page width
			if ((x + Value.Length > iPageWidth) || x < 0 || y >= iPageHeight || y < 0)
				throw new MobilePrintEngineException("WriteToLogicalPage Run-Time Error M1 - x,y Out of Range");
			else {
				// Convert the String to a char array and place it
				// on the logical page
				for (int iCounter = 0; iCounter != Value.Length; iCounter++)
					ppPage[y, x + iCounter] = System.Convert.ToChar(Value.Substring(iCounter, 1));

				// Counter for checking the maximum lines used on page (not in
				// the same way as Win32 based)
				if (iMaxPageUsed < y)
					iMaxPageUsed = y;

			}

		}

        /// <summary>
		/// WriteToLogicalPage writes a string to the logical page using the 
		//  same method as Win32
        /// </summary>
		/// <param name="x">x-Position where the input should start</param>
		/// <param name="y">Row (z-Axis) where the input should start</param>
        /// <param name="Length">Maximum length of the logical field that the Value will be placed into</param>
        /// <param name="Alignment">Alignment in the logical field - 0 = left alignment / 1 = right alignment</param>
		/// <param name="Value">String to write to the logical page</param>
        public void WriteToLogicalPage(int x, int y, int Length, int Alignment, string Value) {
            try {
                // Make sure that we do not write outside the bounds of the logical field
                Value = Value.Substring(0, Length);
            } catch (Exception) {
                // Do nothing here - the value to print is not as long as the logical field
                // but thats OK - continue operations
            }

            // Decrease the coordinates by one, since
            // the logical page starts at 1,1
            x -= 1;
            y -= 1;

            int iCounter,
                iMax;
            switch (Alignment) {
                case 0: // If default alignment left then nothing to do - just place string onto page
                    // Convert the String to a char array and place it
                    // on the logical page
                    if (Length > Value.Length)
                        iMax = Value.Length;
                    else
                        iMax = Value.Length;

                    for (iCounter = 0; iCounter != iMax; iCounter++)
                        ppPage[y, x + iCounter] = System.Convert.ToChar(Value.Substring(iCounter, 1));

                    break;
                case 1: // Right alignment 
                    // Here we need to shift the values to the right
                    if (Length > Value.Length) {
                        // For example, Length 8 and Value "42" give 6 leading spaces and place '4'
                        // and '2' in columns 7 and 8 of the field.
                        iMax = Length - Value.Length;

                        // Insert all the spaces
                        for (iCounter = 0; iCounter != iMax; iCounter++) {
                            ppPage[y, x + iCounter] = ' ';
                        }
                    } else
                        iMax = 0;

                    // Then place the actual string in the right position
                    for (iCounter = iMax; iCounter != Length; iCounter++)
                        ppPage[y, x + iCounter] = System.Convert.ToChar(Value.Substring(iCounter - iMax, 1));

                    break;
                default:
                    throw new MobilePrintEngineException("WritetoLogicalPage Run-Time Error M2 - Invalid Alignment");

            }

            // Counter for checking the maximum lines used on page (not in
            // the same way as Win32 based)
            if (iMaxPageUsed < y)
                iMaxPageUsed = y;
        }

        /// <summary>
		/// Performe an action equal to the FormFeed enscape function (ascii 12)
		/// </summary>
		public void FormFeed() {
			// Just send an instruction to feed the paper one form
			cmdDevice.Send((byte)12);
		}

        /// <summary>
		/// XTractString returns a single line of the logical page
		/// </summary>
		/// <param name="iRow">The line to print</param>
		/// <returns>A string buffer containing the line</returns>
        private string XTractString(int iRow) {
			for (int iCounter = 0; iCounter != iPageWidth; iCounter++) {
                // Cells never written hold '\0' and show as spaces, the same way Send prints them.
                if (ppPage[iRow, iCounter] == '\0')
                    lpLine += " ";
                else
                    lpLine += System.Convert.ToString(ppPage[iRow, iCounter]);
			}
            // String.Trim returns a new string and its result is not kept, so the line keeps its
            // full page width.
            lpLine.Trim();
			return lpLine;
		}

        /// <summary>
		/// Dispose : frees up memory when leaving
		/// </summary>
		public void Dispose() {
            strPreview = null;
            ppPage = null;
			arrPreview = null;
			lpLine = null;
		}

        /// <summary>
		/// NewPage creates a new page object and is used for printers which support
		/// bi-directional printing. In the thermo printers the same page may be used
		/// for every page - thus we need to create a new one to start of with a blank
		/// page
		/// </summary>
        public void NewPage() {
            // CreatePage is rebuilt with the last width and height, so NewPage needs CreatePage to
            // have run at least once.
            ppPage = null;
			CreatePage(iPageWidth, iPageHeight);
		}

        /// <summary>
        /// Print prints the logical page output to the serial / infrared port
        /// </summary>
        public void Print() {
			// Each Print opens the port, sends the whole grid, feeds the form and closes the port,
			// so Port must be set before calling it.
			cmdDevice.Init();
            cmdDevice.Send(ppPage);
            // Perform a form feed which cuts the paper on the
            // printer
			FormFeed();
            // Close the serial/infared port
			cmdDevice.ClosePort();
		}

        /// <summary>
		/// AddToPreview
		/// This function is only added to be able to test the print performance
		/// before actual is send to the printer
        /// </summary>
		public void AddToPreview() {
			int iCounter = 0;

            strPreview = new StringBuilder();

			// Writes the logical page to the string builer
            for (iCounter = 0; iCounter != iMaxPageUsed + 1; iCounter++) {
                strPreview.Append(XTractString(iCounter));
                strPreview.Append("\r\n");
                lpLine = "";
            }

            // Each call adds a new page, and pages stay in the list until OK is pressed in the
            // preview.
            arrPreview.Add(strPreview);
		}

		/// <summary>
		/// Preview
		/// This function is only added to be able to test the print performance
		/// before actual is send to the printer
		/// </summary>
		public void Preview() {
			frmPreview = new Form();
			txtPreview = new TextBox();
			lblPreviewCounter = new Label();
			cmdOK = new Button();
			cmdNextPage = new Button();
			cmdPreviousPage = new Button();

			frmPreview.Controls.Add(txtPreview);
			frmPreview.Controls.Add(cmdOK);
			frmPreview.Controls.Add(cmdPreviousPage);
			frmPreview.Controls.Add(cmdNextPage);
			frmPreview.Controls.Add(lblPreviewCounter);

			// Blank the border of the form
			frmPreview.ControlBox = false;

			// Set up the controls
			txtPreview.Top = 0;
			txtPreview.Left = 0;
			txtPreview.Width = Screen.PrimaryScreen.Bounds.Width;
			txtPreview.Height = Screen.PrimaryScreen.Bounds.Height - 70;
			txtPreview.Multiline = true;
			txtPreview.WordWrap = false;
			txtPreview.ReadOnly = true;
			txtPreview.ScrollBars = ScrollBars.Both;
			txtPreview.Font = new System.Drawing.Font("Courier New",
				8.25F, System.Drawing.FontStyle.Regular);

			// Set up the buttons
			cmdPreviousPage.Top = Screen.PrimaryScreen.Bounds.Height - 60;
			cmdPreviousPage.Width = 50;
			cmdPreviousPage.Height = 25;
			cmdPreviousPage.Left = Screen.PrimaryScreen.Bounds.Width - 115;
			cmdPreviousPage.Text = "< Prev";
			cmdPreviousPage.Click += new EventHandler(cmdPreviousPage_Click);

			cmdOK.Top = Screen.PrimaryScreen.Bounds.Height - 60;
			cmdOK.Width = 50;
			cmdOK.Height = 25;
			cmdOK.Left = 5;
			cmdOK.Text = "OK";
			cmdOK.Click += new EventHandler(cmdOK_Click);

			cmdNextPage.Top = Screen.PrimaryScreen.Bounds.Height - 60;
			cmdNextPage.Width = 50;
			cmdNextPage.Height = 25;
			cmdNextPage.Left = Screen.PrimaryScreen.Bounds.Width - 55;
			cmdNextPage.Text = "Next >";
			cmdNextPage.Click += new EventHandler(cmdNextPage_Click);

			// Show the page counter
			lblPreviewCounter.Font = new System.Drawing.Font("Arial",
				8.25F, System.Drawing.FontStyle.Bold);
			lblPreviewCounter.Top = Screen.PrimaryScreen.Bounds.Height - 55;
			lblPreviewCounter.Width = 90;
			lblPreviewCounter.Height = 20;
			lblPreviewCounter.Left = 70;

			// Initialize page counter variables
			iPreviewCounter = 0;
			lblPreviewCounter.Text = "Page " + (iPreviewCounter+1);
			// Preview needs at least one page added by AddToPreview, or indexing arrPreview[0]
			// throws.
			txtPreview.Text = ((StringBuilder)arrPreview[iPreviewCounter]).ToString();
			
			frmPreview.Show();
        }

        /// <summary>
		/// cmdOK_Click
		/// </summary>
        private void cmdOK_Click(object sender, EventArgs e) {
			// Closing clears all stored pages, so a later Preview needs new AddToPreview calls.
			arrPreview.Clear();
            strPreview = null;
			lblPreviewCounter.Dispose();
			frmPreview.Dispose();
			txtPreview.Dispose();
			cmdNextPage.Dispose();
			cmdPreviousPage.Dispose();
		}

        /// <summary>
		/// cmdNextPage_Click
		/// </summary>
        private void cmdNextPage_Click(object sender, EventArgs e) {
			// Paging stops at the last page and, in the handler below, at the first, so the index
			// always stays within the list.
			if (iPreviewCounter != arrPreview.Count - 1)
				iPreviewCounter++;

			lblPreviewCounter.Text = "Page " + (iPreviewCounter + 1);
			txtPreview.Text = ((StringBuilder)arrPreview[iPreviewCounter]).ToString();
        }

        /// <summary>
		/// cmdPreviousPage_Click
		/// </summary>
        private void cmdPreviousPage_Click(object sender, EventArgs e) {
			if (iPreviewCounter != 0)
				iPreviewCounter--;

			lblPreviewCounter.Text = "Page " + (iPreviewCounter + 1);
			txtPreview.Text = ((StringBuilder)arrPreview[iPreviewCounter]).ToString();
        }

		#region public properties

        public int PageWidth { get {
                return iPageWidth;
            }
        }

        public int PageHeight { get {
                return iPageHeight;
            } 
        }

        public string Port { get {
                return cmdDevice.Port;
            }
            set {
                cmdDevice.Port = value;
            }
        }

        public short TurkishFont { get {
                return cmdDevice.TurkishFont;
            }
            set {
                cmdDevice.TurkishFont = value;
            }
        }
		#endregion

    }

    /// <summary>
    /// MobilePrintEngineException
    /// Exception class that handles exceptions (odd thing hu?)
    /// </summary>
    public class MobilePrintEngineException : Exception {
		public MobilePrintEngineException(string sException) {
			// The message box is shown as soon as the exception is built, before anything catches
			// it, and the text is not passed on to the base Exception.
			MessageBox.Show("PrintEngine error - " + sException, "Garnovex PrintEngine");
		}
	}
}
