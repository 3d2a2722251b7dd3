/*
 * Opens a serial port for writing through the Windows CE coredll native calls and streams a
 * character page or single command bytes to it. Port must be set before Init, because OpenCommPort
 * reads the name's length. Init opens the handle, sizes the queue, applies the DCB defaults set in
 * the constructor (9600 baud, 8 data bits), fills the timeout block and starts a worker thread.
 * Send(char[,]) turns each row into single bytes followed by CR LF and writes them in chunks.
 * ClosePort ends the session, and hPort is shared by every native call.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace CFPrinting {
    public partial class CommDevice {
        #region Comm constants
        #region function dwDesiredAccess 
        /// <summary>
        /// The port is opened with write access only, so this class only sends data.
        /// </summary>
        const uint GENERIC_WRITE = 0x40000000;
        #endregion

        #region dwCreationDisposition
        /// <summary>
        /// With OPEN_EXISTING, CreateFileW fails instead of creating anything when the named port
        /// does not exist.
        /// </summary>
        const int OPEN_EXISTING = 3;
        #endregion

        #region hFile
        /// <summary>
        /// ClosePort stores this in hPort after a successful close.
        /// </summary>
        const int INVALID_HANDLE_VALUE = -1;
        #endregion

        #region Buffer size
        /// <summary>
        /// The same size is used for the queue passed to SetupComm, the read buffer and the chunk
        /// size in Send(char[,]).
        /// </summary>
        const int BUFFER_SIZE = 1024;
        #endregion

        #region CreateFile WinAPI function
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the native failure code after any of
        /// these calls.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern IntPtr CreateFileW(
            string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition,
            uint dwFlagsAndAttributes, IntPtr hTemplateFile);
        #endregion

        #region SetupComm WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int SetupComm(IntPtr hFile, uint dwInQueue, uint dwOutQueue);
        #endregion

        #region WriteFile WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int WriteFile(
            IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite,
            ref int lpNumberOfBytesWritten, IntPtr lpOverlapped);
        #endregion

        #region SetCommMask WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int SetCommMask(IntPtr hPort, EventMasks dwMask);
        #endregion

        #region SetCommState WinAPI function
        /// <summary>
        /// DeviceControlBlock is a class, so it is marshalled by reference, which matches the
        /// pointer the native function expects.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int SetCommState(IntPtr hPort, DeviceControlBlock pDcb);
        #endregion

        #region SetCommTimeouts WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int SetCommTimeouts(IntPtr hFile, CommTimeouts lpCommTimeouts);
        #endregion

        #region WaitCommEvent WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int WaitCommEvent(IntPtr hPort, ref EventMasks lpEvtMask,
          IntPtr lpOverlapped);
        #endregion

        #region GetCommModemStatus WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int GetCommModemStatus(IntPtr hPort, ref uint lpModemStat);
        #endregion

        #region CloseHandle WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int CloseHandle(IntPtr hObject);
        #endregion

        #region WaitForSingleObject WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        static extern int WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);
        #endregion

        #region EventModify WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int EventModify(IntPtr hEvent, uint dwFunc);
        #endregion

        #region CreateEvent WinAPI function
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes,
          int bManualReset, int bInitialState, string lpName);
        #endregion

        #region ClosePort internal constants
        /// <summary>
        /// This is a named event, so any process that creates or opens the same name gets the same
        /// kernel event.
        /// </summary>
        private const string TEST_PORT_EVENT = "ClosePort";
        #endregion
        #endregion

        #region Class variables
        /// <summary>
        /// If this is empty, OpenCommPort sets hPort to IntPtr.Zero without calling CreateFileW.
        /// </summary>
        private string portName;
        private IntPtr hPort; // Com port handle
        private uint desiredAccess;
        private uint readBufSize;
        private byte[] readBuf;
        private IntPtr hPortEvent; // TEST_PORT_EVENT handle
        /// <summary>
        /// It starts unsignalled, and StartTxEmptyThread blocks on it.
        /// </summary>
        private ManualResetEvent txEmptyEvent;
        private CommTimeouts ct;
        /// <summary>
        /// SetComStatus passes it to SetCommState, so its defaults must be set before Init.
        /// </summary>
        private DeviceControlBlock dcb;
        /// <summary>
        /// The character mapping in Send(char[,]) runs only when this is exactly 1.
        /// </summary>
        private short turkishFont;
        #endregion

        #region Class constructor
        public CommDevice() {
            txEmptyEvent = new ManualResetEvent(false);
            readBufSize = BUFFER_SIZE;
            dcb = new DeviceControlBlock();
            dcb.BaudRate = 9600;
            dcb.DataBits = 8;
            // In the Win32 DCB, a Parity of 0 means no parity and a StopBits of 0 means one stop
            // bit.
            dcb.Parity = 0;
            dcb.StopBits = 0;
            desiredAccess = GENERIC_WRITE;
            hPortEvent = IntPtr.Zero;
            readBuf = new byte[readBufSize];
            // The event is created manual-reset and initially unsignalled.
            hPortEvent = CreateEvent(IntPtr.Zero, Convert.ToInt32(true),
                Convert.ToInt32(false), TEST_PORT_EVENT);
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Init stores the returned handle in hPort as well, so both paths leave the field set.
        /// </summary>
        private IntPtr OpenCommPort() {
            if (portName.Length != 0)
                hPort = CreateFileW(portName, desiredAccess, 0, IntPtr.Zero,
                    OPEN_EXISTING, 0, IntPtr.Zero);
            else
                hPort = IntPtr.Zero;
            return hPort;
        }

        private void SetupCommPort() {
            // This passes 0 as the input queue size and readBufSize (1024) as the output queue
            // size.
            SetupComm(hPort, 0, readBufSize);
        }

        private void SetCommTimeOuts() {
            ct = new CommTimeouts();
            // In COMMTIMEOUTS, a ReadIntervalTimeout of 0xFFFFFFFF with zero read multiplier and
            // constant makes reads return at once with whatever is buffered. The write limit is a
            // flat 5 ms.
            ct.ReadIntervalTimeout = 0xFFFFFFFF;
            ct.ReadTotalTimeoutMultiplier = 0;
            ct.ReadTotalTimeoutConstant = 0;
            ct.WriteTotalTimeoutMultiplier = 0;
            ct.WriteTotalTimeoutConstant = 5;
        }

        private void SetComStatus() {
            SetCommState(hPort, dcb); // Set port to said state
        }

        private void StartTxEmptyThread() {
            System.Threading.Thread txEmptyThread = new System.Threading.Thread(new ThreadStart(Run));
            // The thread runs Run at AboveNormal priority and is started before the wait below, so
            // Run is what must signal the event.
            txEmptyThread.Priority = ThreadPriority.AboveNormal;
            txEmptyThread.Start();
            // Init blocks here until txEmptyEvent is signalled, and it starts out unsignalled in the
            // constructor.
            txEmptyEvent.WaitOne();
        }
        #endregion

        #region Public functions
        /// <summary>
        /// The order matters: hPort must exist before SetupComm and SetCommState use it. Init
        /// returns only after txEmptyEvent is signalled.
        /// </summary>
        public void Init() {
            hPort = OpenCommPort();
            SetupCommPort();
            SetComStatus();
            SetCommTimeOuts();
            StartTxEmptyThread();
        }

        // Special send function for eliminating 0 bytes in the print 
        // string and getting rid of speical characters for turkish fonts
        public void Send(char[,] Data) {
            int i = 0, j = 0, max_i = 0, max_j = 0, k = 0,
                index = 0, written = 0;
            int bufferfull = BUFFER_SIZE;
            byte[] buffer = new byte[BUFFER_SIZE];
            // Dimension 0 is rows and dimension 1 is columns, which matches the char[Height,
            // Width] page built by CreatePage.
            max_i = Data.GetUpperBound(0) + 1;
            max_j = Data.GetUpperBound(1) + 1;
            j = 0;
            // Go trough the rows
            for (i = 0; i != max_i; i++) {
                // Go trough all the columns
                for (k = 0; k != max_j; k++) {
                    if (turkishFont == 1) {
                        // Map the Turkish characters onto the printer's code page
                        byte converted = 0;
                        // Any character not in this table leaves converted at 0 and falls through
                        // to the plain byte cast.
                        switch (Data[i, k]) {
                            case '\u011E': converted = 166; break;
                            case '\u011F': converted = 167; break;
                            case '\u00DC': converted = 154; break;
                            case '\u00FC': converted = 129; break;
                            case '\u015E': converted = 158; break;
                            case '\u015F': converted = 159; break;
                            case '\u0130': converted = 152; break;
                            case '\u0131': converted = 141; break;
                            case '\u00D6': converted = 153; break;
                            case '\u00F6': converted = 148; break;
                            case '\u00C7': converted = 128; break;
                            case '\u00E7': converted = 135; break;
                        }
                        if (converted != 0) {
                            buffer[index] = converted;
                        } else {
                            // A zero char is sent as a blank space
                            if ((byte)Data[i, k] != 0)
                                buffer[index] = (byte)Data[i, k];
                            else
                                buffer[index] = 32;
                        }
                    } else {
                        // A zero char is sent as a blank space
                        if ((byte)Data[i, k] != 0)
                            buffer[index] = (byte) Data[i, k];
                        else
                            buffer[index] = 32;
                    }
                    
                    index++;
                    j++;
                    // If the buffer is full, short of room for the row's CR LF, then send it
                    if (index >= bufferfull - 2) {
                        WriteFile(hPort, buffer, (uint)index, ref written,
                   IntPtr.Zero);
                        index = 0;
                        // The buffer is cleared after each chunk, though only the first index
                        // bytes are ever written.
                        for (int m = 0; m != BUFFER_SIZE; m++)
                            buffer[m] = 0;

                    }
                }
                // After each line add a CR
                buffer[index] = 13;
                // If a row ends with index at 1021, CR goes to 1021 and LF to 1022. The next
                // character then reaches the flush check at 1024.
                index++;
                buffer[index] = 10;
                index++;
            }
            // Send what is left, the last row's CR LF included
            WriteFile(hPort, buffer, (uint)index, ref written, IntPtr.Zero);
            buffer = null;
        }

        // Send a special command
        public void Send(byte Data) {
            // FormFeed uses this to send byte 12 on its own.
            byte[] cBuff = new byte[1];
            int wrote = 0;
            cBuff[0] = Data;
            WriteFile(hPort, cBuff, 1, ref wrote, IntPtr.Zero);
            cBuff = null;
        }

        public void ClosePort() {
            // CloseHandle returns nonzero on success. Only then are hPort replaced and the event
            // touched, so a failed close leaves both as they were.
            if (Convert.ToBoolean(CloseHandle(hPort))) {
                hPort = (IntPtr)INVALID_HANDLE_VALUE;
                EventModify(hPortEvent, 3);
            }
        }

        /// <summary>
        /// This only drops references and makes no native call. The port handle is released only by
        /// ClosePort.
        /// </summary>
        public void Dispose() {
            readBuf = null;
            ct = null;
            txEmptyEvent = null;
        }
        #endregion

        #region Accessor functions
        /// <summary>
        /// The setter accepts any value. It takes effect at the next Init, when OpenCommPort reads
        /// it.
        /// </summary>
        public string Port {
            get { return portName; }
            set { portName = value; }
        }

        /// <summary>
        /// This is read-only because the DCB values are fixed by the constructor.
        /// </summary>
        public uint BaudRate {
            get { return dcb.BaudRate; }
        }

        public int Parity {
            get { return dcb.Parity; }
        }

        public short TurkishFont {
            get { return turkishFont; }
            set { turkishFont = value; }
        }
        #endregion

        #region Win CE structures
        // The native DCB, field for field (28 bytes); Flags holds its bit fields.
        [StructLayout(LayoutKind.Sequential)]
        private class DeviceControlBlock {
            /// <summary>
            /// The fields follow the native DCB order under sequential layout. Reordering or
            /// resizing any of them shifts every later field that SetCommState reads.
            /// </summary>
            public uint DCBlength;
            public uint BaudRate;
            public uint Flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte DataBits;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;

            public DeviceControlBlock() {
                // The length is computed from the managed layout, so it tracks any change to the
                // fields above.
                DCBlength = (uint)Marshal.SizeOf(typeof(DeviceControlBlock));
                Flags = 1; // fBinary, which the native call requires
            }
        }

        /// <summary>
        /// Five uint fields in sequential layout match the order of the native COMMTIMEOUTS
        /// structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class CommTimeouts {
            public uint ReadIntervalTimeout;
            public uint ReadTotalTimeoutMultiplier;
            public uint ReadTotalTimeoutConstant;
            public uint WriteTotalTimeoutMultiplier;
            public uint WriteTotalTimeoutConstant;

            public CommTimeouts() { }
        }
        #endregion
    }
}
