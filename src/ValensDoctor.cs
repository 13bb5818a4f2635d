/*
 * Runs an analyzer form that talks to a TX/RX unit pair over one serial port in three modes: a
 * polling test, a raw debug log and a firmware upload. In test mode a 2-second timer restarts a
 * BackgroundWorker. The worker sends a two-byte query, decodes the 37-byte reply into the two
 * ValensInfo slots, and reports progress so the UI thread can paint the status labels. In debug
 * mode the DataReceived handler appends incoming text to Info under a lock, and a 20 ms timer
 * copies it into the log box. The upload path reads a HEX or BIN file, checks a 19-character model
 * header, builds a 0xFF-padded image in m_pBuf_Analysis and runs an ISPUpdate thread; all modes
 * share m_Port, so starting an upload ends any test or debug session first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using ConnectorTool;

namespace EX_ValensDoctor
{
    public partial class ValensDoctor : Form
    {
        /// <summary>
        /// Tick counter for UpdateDebugInfo_Tick; once it is above 50, each tick probes the port,
        /// and only a failed probe sets it back to 0.
        /// </summary>
        public uint CheckCOM = 0;
        /// <summary>
        /// Receives the byte count read by that probe; only whether the call succeeds matters.
        /// </summary>
        public int CheckCOMExist = 0;

        /// <summary>
        /// Set from reply byte 33 in BW_Test_DoWork: the value 1 gives TX, anything else gives RX.
        /// </summary>
        public bool m_DeviceType = true; // TX is true RX is false.
        /// <summary>
        /// Built from reply bytes 34 to 36, each an ASCII digit less 0x30; the digits '2', '6', '5'
        /// give "2.6.05".
        /// </summary>
        public string m_DeviceVersion = "";
        /// <summary>
        /// Decoded status for one side of the link; Valensinfo[0] is filled from reply bytes 2 to
        /// 16 and Valensinfo[1] from bytes 18 to 32, in the same field order.
        /// </summary>
        public struct ValensInfo
        {
            public byte Ver;
            public bool Link;
            public bool HPD;
            public bool HPD_5V;
            /// <summary>
            /// Whole-number value built big-endian from two reply bytes and shown with a " Mhz"
            /// suffix.
            /// </summary>
            public double TMDS;
            /// <summary>
            /// Raw reply byte; 0 and 255 are shown as the texts "&lt;20 meters" and "&gt;110
            /// meters" instead of a number.
            /// </summary>
            public uint CableLength;
            /// <summary>
            /// Raw byte n, read as an exponent: below 6 it shows 10 with -n in red, below 8 in
            /// orange, and 8 or more shows Pass.
            /// </summary>
            public uint BER;
            /// <summary>
            /// Negated reply byte, so a byte of 20 becomes -20; any value above MSE_LIMIT_VALUE is
            /// reported as a failing pair.
            /// </summary>
            public double CableQualityA;
            public double CableQualityB;
            public double CableQualityC;
            public double CableQualityD;
            public string FirmwareVersion;
        };
        /// <summary>
        /// Debug log text shared by the serial receive thread and the UI handlers; writers lock on
        /// the form.
        /// </summary>
        public string Info = "";
        /// <summary>
        /// Both headers are 19 characters long, matching the 19-byte HeaderBytes buffers they are
        /// compared with.
        /// </summary>
        public string HEADER_TX = "AT-HDR-EX-70-2PS-TX";
        public string HEADER_RX = "AT-HDR-EX-70-2PS-RX";
        /// <summary>
        /// Lookup strings and the pass/fail threshold for the status display; Status[0] is shown
        /// for false flags and Status[1] for true ones.
        /// </summary>
        public class ValensDataTable
        {
            public ValensDataTable()
            { }
            public static string[] Version = new string[] { "", "VS100", "VS010", "VS020" };
            public static string[] OpMode = new string[] { "BYPASS", "FB", "Reserved", "Reserved", "LPPF1", "LPPF2", "LR", "HDBT", "Disconnect", "Reserved" };
            public static string[] Status = new string[] { "Off", "On" };
            /// <summary>
            /// MSE limit in dB: a pair fails when its negated reply byte is above -15, so -12 fails
            /// and -20 passes.
            /// </summary>
            public static int MSE_LIMIT_VALUE = -15;
        };

        /// <summary>
        /// Two slots written on the worker thread and read on the UI thread from ProgressChanged;
        /// ReportProgress(1) is called only after every field has been written.
        /// </summary>
        public ValensInfo[] Valensinfo;
        /// <summary>
        /// Raised by SendCommand when a serial call throws; ProgressChanged then ends the test and
        /// reports the lost connection.
        /// </summary>
        public bool IsCOMError = false;
        public bool IsUpdateBusy = false;
        /// <summary>
        /// The designer's SerialPort, kept so Start_Click can bind it to m_Port again when checking
        /// the port state throws.
        /// </summary>
        public SerialPort m_Port_Copy;

        public bool ROLLBACK_Flag = false; // Mark for fw when have on board rollback ver. 
        /// <summary>
        /// Wrapper used for sending, reading, opening and closing the port; the constructor binds
        /// it to MyserialPort.
        /// </summary>
        public SerialConnector m_Port;
        /// <summary>
        /// Port name chosen for the last test or debug session; SerialComDetect and
        /// ComSel_DropDownClosed compare against it to reset the shown device type.
        /// </summary>
        public string SelectedCOM;
        /// <summary>
        /// Last port list seen; SerialComDetect compares only its length with a fresh list.
        /// </summary>
        public object[] Group_Port;
        public string[] ALL_ComPort;
        /// <summary>
        /// True during a test session; DataReceived ignores input while it is set, which is why the
        /// close paths raise it briefly.
        /// </summary>
        public bool TestFlag = false;
        public bool DebugFlag = false;
        /// <summary>
        /// Set when the poll timer starts a worker run, and cleared in RunWorkerCompleted or on a
        /// COM error.
        /// </summary>
        public volatile bool Isbusy = false;
        public bool m_bStop = false;
        /// <summary>
        /// Raw bytes of the firmware file; after hexTobin it holds the converted binary instead.
        /// </summary>
        public byte[] m_pBuf = null;
        /// <summary>
        /// Length of m_pBuf, then the padded image size once Start_Click or
        /// RollbackFirmwarefileLoadIn has finished.
        /// </summary>
        public long m_Len = 0;
        /// <summary>
        /// Padded firmware image built from m_pBuf before an update thread is started.
        /// </summary>
        public byte[] m_pBuf_Analysis;
        /// <summary>
        /// Checked by the wait loop in Start_Click before a rollback, and cleared before each
        /// update thread starts.
        /// </summary>
        public bool AbortFlag = false;
        public string PortName;
        /// <summary>
        /// Reset to 0 before the update thread starts; afterwards 2 leads to the rollback offer and
        /// 1 to a rollback-file error message.
        /// </summary>
        public int ErrorOccur_Index = 0;
        /// <summary>
        /// Copy of the hidden PassRollbackMode checkbox, taken when an upload starts.
        /// </summary>
        public bool PassRollbackModeFlag = false;
        public byte[] RollbackFirmwareBuffer;
        public bool GetRollbackIsDone = false;
        /// <summary>
        /// True for a TX header and false for an RX header; it also picks which rollback file is
        /// loaded.
        /// </summary>
        public bool FirmwareFIleType = true;
        public int RollbackFileLength = 0;
        /// <summary>
        /// Full path of the chosen firmware file; FilePath_L shows only its file name.
        /// </summary>
        public string FW_FilePath = "";
        /// <summary>
        /// Replaced by a name that starts with a backslash before it is appended to the current
        /// directory.
        /// </summary>
        public string Rollback_FileName = "Rollback_TX.bin";


        public bool TYPE_568 = true;
        
        /// <summary>
        /// Binds the wrapper to the designer's port before anything opens it, allocates both info
        /// slots, and fills the instruction text and the cable-quality tooltip.
        /// </summary>
        public ValensDoctor()
        {
            InitializeComponent();
            m_Port = new SerialConnector();

            // Kept separately so Start_Click can bind m_Port to this port again later.
            m_Port_Copy = this.MyserialPort;
            m_Port.SetSerialItem(this.MyserialPort);

            Valensinfo = new ValensInfo[2];

            // Steps 2 to 4 go into one multi-line label, replacing the "2." text set by the
            // designer.
            string Instructions = "";
            Instructions += "2. Plug the power supplies of both units in.\r\n";
            Instructions += "3. Connect an HDMI source to the transmitter\r\n   and an HDMI display to the receiver.\r\n";
            Instructions += "4. Verify that video is passing.\r\n";
            this.TextInsturctions2.Text = Instructions;
            toolTip.SetToolTip(this.Panel_CableQuality, "Values mean MSE(mean square error)\r\nIf MSE values over -15dB show failed.");
        }
          
        /// <summary>
        /// Draws a dashed border just inside the panel; the right and bottom edges use Width - 1
        /// and Height - 1 because those are the last visible pixel column and row.
        /// </summary>
        private void Panel_Insturctions_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = (Panel)sender;//Get sender panel object
            Pen pen = new Pen(System.Drawing.SystemColors.ControlDark);//Set pen.
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;//The way of the line dotted  ( - - - - - - - - 
            e.Graphics.DrawLine(pen, 0, 0, 0, panel.Height);//Top left corner to the lower left side
            e.Graphics.DrawLine(pen, 0, 0, panel.Width, 0);//Top left to the upper right corner
            e.Graphics.DrawLine(pen, panel.Width - 1, panel.Height - 1, 0, panel.Height - 1);// Left to the right side at the bottom 
            e.Graphics.DrawLine(pen, panel.Width - 1, panel.Height - 1, panel.Width - 1, 0);// Top to bottom of the right 
        }

        /// <summary>
        /// Converts Intel HEX text in Data into a binary image in the same array, placing each data
        /// record at BaseAddr plus its own address. DataLength goes in as the text length and comes
        /// out as one past the highest byte written. Returns true on an end-of-file record and
        /// false if the text runs out first. Data must already be long enough for the highest
        /// address, or the write throws.
        /// </summary>
        public bool hexTobin(ref byte[] Data , ref long DataLength)
        {
            int BaseAddr = 0;
            int ByteCount = 0;
            int p = 0;

            // Holds one record; pch[0] is set to ':' so the indices match the record layout: 1 to
            // 2 are the count, 3 to 6 the address, 7 to 8 the type, and data starts at 9.
            char[] pch = new char[255];
            char[] pHex = null;
            long MemLen = 0;

            string str;
            int q = 1;
            int i;
            // Working copy of the text, one char longer to hold the '\0' sentinel set below.
            pHex = new char[DataLength + 1];
            MemLen =  DataLength; // Save the data length, for the limit of array.
            System.Array.Copy(Data, pHex, DataLength);

            //Clear the buf.
            for (int ii = 0; ii < m_Len; ii++)
            {
                // When called from Start_Click, DataLength refers to m_Len, so this loop covers
                // the whole file. It runs before DataLength is zeroed, which also zeroes m_Len.
                // Bytes that no record fills stay 0xFF.
                Data[ii] = 0xff;
            }

            // Sentinel that keeps the pHex[q] read in the inner loop in range when q reaches
            // MemLen.
            pHex[DataLength] = '\0';
            DataLength = 0;

            // q starts at 1 to skip the first ':'; each pass collects one record up to the next
            // ':', including its line ending.
            while (q < MemLen) // Erase ':'and '/n'.
            {
                pch[0] = ':';
                i = 1;
                str = "";
                while (pHex[q] != ':' && q < MemLen) // Just read data to be useful
                {
                    pch[i++] = pHex[q++];
                }

                // Steps over the ':' that ended the record, so the next pass starts at its count
                // digits.
                q++;

                // Data record. For example ":10010000..." gives count 0x10 and address 0x0100, and
                // its 16 bytes land at BaseAddr + 0x0100.
                if (pch[8] == '0') // TT = '00' 
                {
                    str = str + pch[3];
                    str = str + pch[4];
                    str = str + pch[5];
                    str = str + pch[6];
                    p = Convert.ToInt32(str, 16);
                    // Records whose address matches these masks are left out of the image; all
                    // others are copied.
                    if ((p & 0xFFF8) != 0xFFF8 &&
                        (p & 0xFFFA) != 0xFFFA &&
                        (p & 0xFFFD) != 0xFFFB)
                    {
                        // Cuts off the last four collected characters, which in a CRLF file are
                        // the two checksum digits and the line ending.
                        pch[i - 4] = '\0';
                        str = "";
                        str += pch[1];
                        str += pch[2];

                        ByteCount = Convert.ToInt32(str, 16);
                        int a = 0;
                        int b = 0;
                        // Reads two hex digits per byte from pch[9] on, so a ByteCount of 0x10
                        // reads 32 digits.
                        for (; b < ByteCount; b++)
                        {
                            str = "";
                            str += pch[9 + a++];
                            str += pch[9 + a++];
                            Data[p + BaseAddr + b] = Convert.ToByte(Convert.ToInt32(str, 16));
                        }

                        // Keeps the running maximum end address; 0x10 bytes at 0x0100 with base 0
                        // give 0x0110.
                        if (p + BaseAddr + b > DataLength)
                            DataLength = p + BaseAddr + b;
                    }
                }
                else if (pch[8] == '4') // TT = '04' 
                {
                    str = str + pch[9];
                    str = str + pch[10];
                    str = str + pch[11];
                    str = str + pch[12];
                    // Extended linear address: ":020000040800F2" gives 0x0800 << 16 = 0x08000000
                    // for the records that follow.
                    BaseAddr = Convert.ToInt32(str, 16) << 16;
                }
                else if (pch[8] == '2') // TT = '02'  
                {
                    str = str + pch[9];
                    str = str + pch[10];
                    str = str + pch[11];
                    str = str + pch[12];
                    // Extended segment address: the value is shifted left by 4, so 0x1000 gives
                    // 0x10000.
                    BaseAddr = Convert.ToInt32(str, 16) << 4;
                }
                else if (pch[8] == '1') // TT = '01'  End of file
                {
                    return true; // Finish the analysis of file.  
                }
            }
            // No end-of-file record was found before the text ran out.
            return false;
        }

        /// <summary>
        /// Lookup table for GetCRC, indexed by one input byte combined with the high byte of the
        /// running CRC.
        /// </summary>
        ulong[] table = new ulong[256] 
		{
		    0x0000,0x1021,0x2042,0x3063,0x4084,0x50a5,0x60c6,0x70e7, 
		    0x8108,0x9129,0xa14a,0xb16b,0xc18c,0xd1ad,0xe1ce,0xf1ef, 
		    0x1231,0x0210,0x3273,0x2252,0x52b5,0x4294,0x72f7,0x62d6, 
		    0x9339,0x8318,0xb37b,0xa35a,0xd3bd,0xc39c,0xf3ff,0xe3de, 
		    0x2462,0x3443,0x0420,0x1401,0x64e6,0x74c7,0x44a4,0x5485, 
		    0xa56a,0xb54b,0x8528,0x9509,0xe5ee,0xf5cf,0xc5ac,0xd58d, 
		    0x3653,0x2672,0x1611,0x0630,0x76d7,0x66f6,0x5695,0x46b4, 
		    0xb75b,0xa77a,0x9719,0x8738,0xf7df,0xe7fe,0xd79d,0xc7bc, 
		    0x48c4,0x58e5,0x6886,0x78a7,0x0840,0x1861,0x2802,0x3823, 
		    0xc9cc,0xd9ed,0xe98e,0xf9af,0x8948,0x9969,0xa90a,0xb92b, 
		    0x5af5,0x4ad4,0x7ab7,0x6a96,0x1a71,0x0a50,0x3a33,0x2a12, 
		    0xdbfd,0xcbdc,0xfbbf,0xeb9e,0x9b79,0x8b58,0xbb3b,0xab1a, 
		    0x6ca6,0x7c87,0x4ce4,0x5cc5,0x2c22,0x3c03,0x0c60,0x1c41, 
		    0xedae,0xfd8f,0xcdec,0xddcd,0xad2a,0xbd0b,0x8d68,0x9d49, 
		    0x7e97,0x6eb6,0x5ed5,0x4ef4,0x3e13,0x2e32,0x1e51,0x0e70, 
		    0xff9f,0xefbe,0xdfdd,0xcffc,0xbf1b,0xaf3a,0x9f59,0x8f78, 
		    0x9188,0x81a9,0xb1ca,0xa1eb,0xd10c,0xc12d,0xf14e,0xe16f, 
		    0x1080,0x00a1,0x30c2,0x20e3,0x5004,0x4025,0x7046,0x6067, 
		    0x83b9,0x9398,0xa3fb,0xb3da,0xc33d,0xd31c,0xe37f,0xf35e, 
		    0x02b1,0x1290,0x22f3,0x32d2,0x4235,0x5214,0x6277,0x7256, 
		    0xb5ea,0xa5cb,0x95a8,0x8589,0xf56e,0xe54f,0xd52c,0xc50d, 
		    0x34e2,0x24c3,0x14a0,0x0481,0x7466,0x6447,0x5424,0x4405, 
		    0xa7db,0xb7fa,0x8799,0x97b8,0xe75f,0xf77e,0xc71d,0xd73c, 
		    0x26d3,0x36f2,0x0691,0x16b0,0x6657,0x7676,0x4615,0x5634, 
		    0xd94c,0xc96d,0xf90e,0xe92f,0x99c8,0x89e9,0xb98a,0xa9ab, 
		    0x5844,0x4865,0x7806,0x6827,0x18c0,0x08e1,0x3882,0x28a3, 
		    0xcb7d,0xdb5c,0xeb3f,0xfb1e,0x8bf9,0x9bd8,0xabbb,0xbb9a, 
		    0x4a75,0x5a54,0x6a37,0x7a16,0x0af1,0x1ad0,0x2ab3,0x3a92, 
		    0xfd2e,0xed0f,0xdd6c,0xcd4d,0xbdaa,0xad8b,0x9de8,0x8dc9, 
		    0x7c26,0x6c07,0x5c64,0x4c45,0x3ca2,0x2c83,0x1ce0,0x0cc1, 
		    0xef1f,0xff3e,0xcf5d,0xdf7c,0xaf9b,0xbfba,0x8fd9,0x9ff8, 
		    0x6e17,0x7e36,0x4e55,0x5e74,0x2e93,0x3eb2,0x0ed1,0x1ef0
		};

        /// <summary>
        /// Table-driven 16-bit CRC over the first len bytes, starting from 0. Each byte is XORed
        /// with the CRC's high byte to pick a table entry, which is then XORed with the CRC shifted
        /// left by 8 and masked to 16 bits. For the single byte 0x01 the index is 1, so the result
        /// is table[1], 0x1021.
        /// </summary>
        public ulong GetCRC(byte[] Byte, ulong len)
        {
            uint loop;
            ulong CRC = 0x00000000;
            for (loop = 0; loop < len; loop++)
            {
                CRC = (table[(CRC >> 8 ^ Byte[loop])&0xFF] ^ (CRC << 8)) & 0xFFFF;
            }
            return CRC;
        }

        /// <summary>
        /// Escapes 0x0F, 0x04 and 0x05 by putting 0x05 in front of each, adds a closing 0x04,
        /// writes the result back over In and returns its length. For example, {0x01, 0x04} becomes
        /// {0x01, 0x05, 0x04, 0x04} and returns 4. In must have room for up to 2 * len + 1 bytes,
        /// or the copy back throws.
        /// </summary>
        public int appendEscaped(byte[] In, uint len) 
        { 
            int p;
            int pOut;
            byte[] temp = new byte[len*2 + 1];
             
            p = 0;
            pOut = 0;
            for (; p < len; p++)
            {
                if ((In[p] == 0x0F) || (In[p] == 0x04) || (In[p] == 0x05))
                    temp[pOut++] = 0x05;
                temp[pOut++] = In[p];
            }
            temp[pOut++] = 0x04;
            System.Array.Copy(temp, In, pOut);
            return pOut;
        }

        /// <summary>
        /// Loads the rollback image for the device type of the last upload from the working
        /// directory. It uses the same 19-byte header check and size rule as a BIN file in
        /// Start_Click and leaves the padded image in m_pBuf_Analysis. Any exception, including a
        /// file shorter than the header, shows the missing-file message and returns false.
        /// </summary>
        private bool RollbackFirmwarefileLoadIn()
        {
            long ImageLen = 0;
            byte[] HeaderBytes = new byte[19];
             
             if (FirmwareFIleType)
                 Rollback_FileName = @"\Rollback_TX.bin";
             else
                 Rollback_FileName = @"\Rollback_RX.bin";
             
            string FilePath = System.Environment.CurrentDirectory;
            FilePath += Rollback_FileName;
            try
            {
                using (FileStream Stream = new FileStream(FilePath, FileMode.Open))
                {
                    m_Len = Stream.Length;
                    if (m_pBuf != null)
                        m_pBuf = null;

                    BinaryReader br = new BinaryReader(Stream);
                    m_pBuf = br.ReadBytes((int)m_Len);
                    Stream.Close();
                }

                for (int s = 0; s < 19; s++)
                {
                    HeaderBytes[s] = m_pBuf[s];
                }
                string Header = Encoding.Default.GetString(HeaderBytes);
                if (!(Header == HEADER_TX || Header == HEADER_RX))
                {
                    m_pBuf = null;
                    SetStatusInfo("Firmware file not correct!!!");
                    return false;
                }

                ROLLBACK_Flag = true;
                if (m_pBuf_Analysis != null)
                    m_pBuf_Analysis = null;

                ImageLen = m_Len - 19;
                // The file must be the 19-byte header plus a multiple of 512 bytes: a 1043-byte
                // file gives 1043 + 493 = 1536, which holds a 1024-byte image followed by 512
                // bytes of 0xFF.
                m_Len += 493;
                if (m_Len % 512 != 0)
                {
                    MessageBox.Show("Firmware file not correct.");
                    return false;
                }
                m_pBuf_Analysis = new byte[m_Len];
                int g;
                for (g = 0; g < m_Len; g++)
                {
                    m_pBuf_Analysis[g] = 0xFF;
                }
                System.Array.Copy(m_pBuf, 19, m_pBuf_Analysis, 0, ImageLen);
                return true;
            }
            catch
            {
                MessageBox.Show("Rollback firmwre file not exist");
                return false;
            }
        }

        public delegate void SetButtonEnable(bool Enable);
        /// <summary>
        /// Sets the log box text from any thread; off the UI thread it posts itself with
        /// BeginInvoke and returns before the text changes.
        /// </summary>
        public void SetDebugText(string text)
        {
            if (Debug_Text.InvokeRequired)
            {
                SetText setTextCallback = new SetText(SetDebugText);
                BeginInvoke(setTextCallback, new object[] { text });
            }
            else
            {
                Debug_Text.Text = text;
            }
        }

        public delegate void SetText(string s);
        /// <summary>
        /// Sets the status label directly on the UI thread, or through BeginInvoke when called from
        /// the update thread.
        /// </summary>
        public void SetStatusInfo(string text)
        {
            if (StatusInfo.InvokeRequired)
            {
                SetText setTextCallback = new SetText(SetStatusInfo);
                BeginInvoke(setTextCallback, new object[] { text });
            }
            else
            {
                StatusInfo.Text = text;
            }
        }

        /// <summary>
        /// Enables or disables the Load button, posting to the UI thread when needed.
        /// </summary>
        public void SetStartBn(Boolean Enable)
        {
            if (Start.InvokeRequired)
            {
                SetButtonEnable ButtonCallback = new SetButtonEnable(SetStartBn);
                BeginInvoke(ButtonCallback, new object[] { Enable });
            }
            else
            {
                Start.Enabled = Enable;
            }
        }

        public delegate void SetProgressBarMax(int Max);

        /// <summary>
        /// Fills the port list, selects the first port if there is one, and starts the 3-second
        /// port watcher; Group_Port must be set here before SerialComDetect reads its length.
        /// </summary>
        private void ValensDoctor_Load(object sender, EventArgs e)
        {
            this.SelectedCOM = "";
            this.Group_Port = SerialPort.GetPortNames();
            this.ComSel.Items.AddRange(this.Group_Port);
            if (this.ComSel.Items.Count != 0)
            {
                this.ComSel.SelectedIndex = 0;

                // Snapshot of the port names as strings.
                ALL_ComPort = new string[ComSel.Items.Count];

                for (int i = 0; i < ComSel.Items.Count; i++)
                    ALL_ComPort[i] = ComSel.Items[i].ToString();
            }
            else
            {
                this.ComSel.SelectedIndex = -1;
            }
            //ComPortDetect
            ComPortDetect.Enabled = true;
        }

        /// <summary>
        /// Toggles test mode. Starting opens the chosen port, clears the log and the labels,
        /// enables the 2-second poll timer and starts the first poll at once. Stopping calls
        /// CancelAsync, but DoWork never checks CancellationPending, so a poll that is already
        /// running is not cut short.
        /// </summary>
        private void TEST_BUTTON_Click(object sender, EventArgs e)
        {
            if (!TestFlag)
            {
                if (String.IsNullOrEmpty(ComSel.Text))
                {
                    MessageBox.Show("No active COM port detected.");
                    return;
                }
                this.SelectedCOM = ComSel.Text;// Save the selected port name.
                m_Port.PortName = ComSel.Text;
                if (!m_Port.OpenPort())
                {
                    MessageBox.Show("Failed  to open COM port.");
                    return;
                }
                IsCOMError = false;
                // The debug buttons stay disabled for the whole test because both modes use the
                // same port.
                this.Panel_Debug.Enabled = false;
                this.Debug_Text.Text = "";
                this.Info = "";
                TEST_BUTTON.Text = "Stop";
                TestFlag = true;
               
                ResetGUI();
                
                thread_Test.Enabled = true;
                BW_Test.RunWorkerAsync();
            }
            else
            {
                BW_Test.CancelAsync();
                thread_Test.Enabled = false;
                this.Panel_Debug.Enabled = true;
                TEST_BUTTON.Text = "Start";
                TestFlag = false;
                m_Port.ClosePort();
            }
        }
        
        /// <summary>
        /// Starts another poll only when the previous one has finished, so polls never overlap.
        /// </summary>
        private void thread_Test_Tick(object sender, EventArgs e)
        {
            if (!BW_Test.IsBusy)
            {
                this.Isbusy = true;
                BW_Test.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Sends the two-byte query and expects a 37-byte reply starting with 0xAA; any failure
        /// reports progress 0. Otherwise it decodes both halves of the reply into Valensinfo, plus
        /// the device type and version, and reports progress 1 so the UI thread repaints.
        /// </summary>
        private void BW_Test_DoWork(object sender, DoWorkEventArgs e)
        {
            byte[] Cmd;
            byte[] FeedBack;
            byte[] DeviceVersion;
            byte[] HDBTVersion;

            
            // Valens info command
            Cmd = new byte[] { 0x56, 0x53 };
            // One byte larger than the 37 bytes that are read.
            FeedBack = new byte[38];
            DeviceVersion = new byte[4];
            HDBTVersion = new byte[4];
            // 150 tries of 10 ms give the reply about 1.5 seconds to arrive.
            if (!SendCommand(Cmd, ref FeedBack, 37, 150))
            {
                BW_Test.ReportProgress(0);
                return;
            }

            if (FeedBack[0] != 0xAA)
            {
                BW_Test.ReportProgress(0);
                return;
            }
            
            Valensinfo[0].Ver = FeedBack[2];
            DeviceVersion[0] = (byte)((FeedBack[3] & 0xF0) >> 4);
            DeviceVersion[1] = (byte)(((FeedBack[3] & 0x0F) << 4) + ((FeedBack[4] & 0xF0) >> 4));
            DeviceVersion[2] = (byte)(((FeedBack[4] & 0x0F) << 4) + ((FeedBack[5] & 0xF0) >> 4));
            DeviceVersion[3] = (byte)(FeedBack[5] & 0x0F);
            Valensinfo[0].FirmwareVersion = Convert.ToString(DeviceVersion[0], 16) + "."
                                          + Convert.ToString(DeviceVersion[1], 16) + "."
                                          + Convert.ToString(DeviceVersion[2], 16) + "."
                                          + Convert.ToString(DeviceVersion[3], 16);
                    
            if (FeedBack[6] != 0)
                Valensinfo[0].Link = true;
            else
                Valensinfo[0].Link = false;

            if (FeedBack[7] != 0)
                Valensinfo[0].HPD_5V = true;
            else
                Valensinfo[0].HPD_5V = false;

            if (FeedBack[8] != 0)
                Valensinfo[0].HPD = true;
            else
                Valensinfo[0].HPD = false;

            // Big-endian, with byte 9 as the high byte, so 0x01 and 0x2C give 300.
            Valensinfo[0].TMDS = FeedBack[10] + (FeedBack[9] << 8);
            Valensinfo[0].CableLength = FeedBack[11];
            Valensinfo[0].BER = FeedBack[12];
            // Stored negated, so a reply byte of 20 becomes -20 dB for the comparison with
            // MSE_LIMIT_VALUE.
            Valensinfo[0].CableQualityA = -FeedBack[13];
            Valensinfo[0].CableQualityB = -FeedBack[14];
            Valensinfo[0].CableQualityC = -FeedBack[15];
            Valensinfo[0].CableQualityD = -FeedBack[16];
           
            // The second block starts at byte 18 and repeats the first block's layout 16 bytes
            // later.
            Valensinfo[1].Ver = FeedBack[18];
            HDBTVersion[0] = (byte)((FeedBack[19] & 0xF0) >> 4);
            HDBTVersion[1] = (byte)(((FeedBack[19] & 0x0F) << 4) + ((FeedBack[20] & 0xF0) >> 4));
            HDBTVersion[2] = (byte)(((FeedBack[20] & 0x0F) << 4) + ((FeedBack[21] & 0xF0) >> 4));
            HDBTVersion[3] = (byte)(FeedBack[21] & 0x0F);
            Valensinfo[1].FirmwareVersion = Convert.ToString(HDBTVersion[0], 16) + "."
                                          + Convert.ToString(HDBTVersion[1], 16) + "."
                                          + Convert.ToString(HDBTVersion[2], 16) + "."
                                          + Convert.ToString(HDBTVersion[3], 16);
            if (FeedBack[22] != 0)
                Valensinfo[1].Link = true;
            else
                Valensinfo[1].Link = false;

            if (FeedBack[23] != 0)
                Valensinfo[1].HPD_5V = true;
            else
                Valensinfo[1].HPD_5V = false;

            if (FeedBack[24] != 0)
                Valensinfo[1].HPD = true;
            else
                Valensinfo[1].HPD = false;

            Valensinfo[1].TMDS = FeedBack[26] + (FeedBack[25] << 8);
            Valensinfo[1].CableLength = FeedBack[27];
            Valensinfo[1].BER = FeedBack[28];
            Valensinfo[1].CableQualityA = -FeedBack[29];
            Valensinfo[1].CableQualityB = -FeedBack[30];
            Valensinfo[1].CableQualityC = -FeedBack[31];
            Valensinfo[1].CableQualityD = -FeedBack[32];
                        
            if (FeedBack[33] == 1)
                m_DeviceType = true;
            else
                m_DeviceType = false;

            // Each byte is an ASCII digit; the third part is padded to two places, so '2', '6',
            // '5' give "2.6.05".
            m_DeviceVersion = Convert.ToString(FeedBack[34] - 0x30, 10) + "." +
                              Convert.ToString(FeedBack[35] - 0x30, 10) + "." +
                              String.Format("{0:00}",FeedBack[36] - 0x30);
             BW_Test.ReportProgress(1);
        }

        /// <summary>
        /// Runs on the UI thread. Progress 1 repaints from Valensinfo. Progress 0 is a failed poll,
        /// which ends the session only when SendCommand has flagged a COM error; otherwise the next
        /// tick simply tries again.
        /// </summary>
        private void BW_Test_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                analysisValensInfo();
                return;
            }
            else 
            { 
                if (IsCOMError)
                {
                    this.Panel_Debug.Enabled = true;
                    TEST_BUTTON.Text = "Start";
                    TestFlag = false;
                    MessageBox.Show("Loss of COM port connection");
                    this.Isbusy = false;
                }
                return;
            }
        }

        /// <summary>
        /// Clears Isbusy after each worker run, whether the poll succeeded or not.
        /// </summary>
        private void BW_Test_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Isbusy = false;
        }

        /// <summary>
        /// Paints the labels from the latest reply. Link, 5V, HPD, clock and cable length come from
        /// Valensinfo[0], while the video BER and the four pair results come from Valensinfo[1].
        /// With no link, only the link-dependent fields are cleared.
        /// </summary>
        private void analysisValensInfo()
        {
            // Only the version label of the reported side changes; the other label keeps its last
            // value.
            if (m_DeviceType)
            {
                this.UpdateType.Text = "TX";
                this.TX_Version.Text = this.m_DeviceVersion;
            }
            else
            {
                this.UpdateType.Text = "RX";
                this.RX_Version.Text = this.m_DeviceVersion;
            }
            this.TXHDBT_Version.Text = this.Valensinfo[0].FirmwareVersion;
            this.RXHDBT_Version.Text = this.Valensinfo[1].FirmwareVersion;
                        
            if (Valensinfo[0].HPD_5V)
            {
                HDMI_5V.Text = ValensDataTable.Status[1];
                HDMI_5V.ForeColor = Color.Green;
            }
            else
            {
                HDMI_5V.Text = ValensDataTable.Status[0];
                HDMI_5V.ForeColor = Color.Red;
            }

            if (Valensinfo[0].HPD)
            {
                HPD.Text = ValensDataTable.Status[1];
                HPD.ForeColor = Color.Green;
            }
            else
            {
                HPD.Text = ValensDataTable.Status[0];
                HPD.ForeColor = Color.Red;
            }

            if (this.Valensinfo[0].Link)
            {
                LINK.Text = ValensDataTable.Status[1];
                LINK.ForeColor = Color.Green;
                TMDS_Clock.Text = Valensinfo[0].TMDS.ToString() + " Mhz";
                if (Valensinfo[0].CableLength == 0)
                    Cable_Length.Text = "<20 meters";
                else if (Valensinfo[0].CableLength == 255)
                    Cable_Length.Text = ">110 meters";
                else
                    Cable_Length.Text = this.Valensinfo[0].CableLength.ToString() + " meters";

                // VQ_BER sits above and to the right of VQ_10 in a smaller font, so together they
                // read as 10 to the minus BER. A BER of 5 shows 10 and -5 in red; a BER of 7 shows
                // them in orange.
                VQ_BER.Text = "-" + Valensinfo[1].BER.ToString();
                if (Valensinfo[1].BER < 6)
                {
                    VQ_BER.Visible = true;
                    VQ_10.Text = "10";
                    VQ_10.ForeColor = Color.Red;
                    VQ_BER.ForeColor = Color.Red;
                }
                else if (Valensinfo[1].BER < 8)
                {
                    VQ_BER.Visible = true;
                    VQ_10.Text = "10";
                    VQ_10.ForeColor = Color.Orange;
                    VQ_BER.ForeColor = Color.Orange;
                }
                else
                {
                    VQ_BER.Visible = false;
                    VQ_10.Text = "Pass";
                    VQ_10.ForeColor = Color.Green;
                    VQ_BER.ForeColor = Color.Green;
                }
                    

                // Fails when the value is above -15 dB: -12 shows "Fail(-12.0dB)" and -20 shows
                // Pass.
                if (Valensinfo[1].CableQualityA > ValensDataTable.MSE_LIMIT_VALUE)
                {
                    PairA.Text = "Fail" + "(" + string.Format("{0:0.0}", Valensinfo[1].CableQualityA) + "dB)";
                    PairA.ForeColor = Color.Red;
                }
                else
                {
                    PairA.Text = "Pass";
                    PairA.ForeColor = Color.Green;
                }

                if (Valensinfo[1].CableQualityB > ValensDataTable.MSE_LIMIT_VALUE)
                {
                    PairB.Text = "Fail" + "(" + string.Format("{0:0.0}", Valensinfo[1].CableQualityB) + "dB)";
                    PairB.ForeColor = Color.Red;
                }
                else
                {
                    PairB.Text = "Pass";
                    PairB.ForeColor = Color.Green;
                }

                if (Valensinfo[1].CableQualityC > ValensDataTable.MSE_LIMIT_VALUE)
                {
                    PairC.Text = "Fail" + "(" + string.Format("{0:0.0}", Valensinfo[1].CableQualityC) + "dB)";
                    PairC.ForeColor = Color.Red;
                }
                else
                {
                    PairC.Text = "Pass";
                    PairC.ForeColor = Color.Green;
                }

                if (Valensinfo[1].CableQualityD > ValensDataTable.MSE_LIMIT_VALUE)
                {
                    PairD.Text = "Fail" + "(" + string.Format("{0:0.0}", Valensinfo[1].CableQualityD) + "dB)";
                    PairD.ForeColor = Color.Red;
                }
                else
                {
                    PairD.Text = "Pass";
                    PairD.ForeColor = Color.Green;
                }
                return;
            }
            else
            {
                LINK.Text = ValensDataTable.Status[0];
                LINK.ForeColor = Color.Red;
                DefaultGUI();
                return;
            }
        }

        /// <summary>
        /// Clears only the link-dependent fields; the versions, 5V and HPD keep the values just
        /// set.
        /// </summary>
        private void DefaultGUI()
        {
            this.TMDS_Clock.Text = "-";
            this.Cable_Length.Text = "-";
            this.VQ_10.Text = "-";
            this.VQ_BER.Text = "-";
            this.VQ_BER.ForeColor = Color.Black;
            this.VQ_BER.Visible = false;
            this.VQ_BER.Text = "-";
          
            this.PairA.ForeColor = Color.Black;
            this.PairA.Text = "-";

            this.PairB.ForeColor = Color.Black;
            this.PairB.Text = "-";

            this.PairC.ForeColor = Color.Black;
            this.PairC.Text = "-";

            this.PairD.ForeColor = Color.Black;
            this.PairD.Text = "-";
        }

        /// <summary>
        /// Clears every status field and the device type at the start of a test.
        /// </summary>
        private void ResetGUI()
        {
            TX_Version.Text = "-";
            RX_Version.Text = "-";
            TXHDBT_Version.Text = "-";
            RXHDBT_Version.Text = "-";
            UpdateType.Text = "Unknown";

            
            LINK.Text = "-";
            HDMI_5V.Text = "-";
            HPD.Text = "-";           
            TMDS_Clock.Text = "-";
            Cable_Length.Text = "-";
            VQ_10.Text = "-";
            VQ_BER.Text = "-";
            VQ_BER.ForeColor = Color.Black;
            this.VQ_BER.Visible = false;
            VQ_BER.Text = "-";
            
            
            PairA.ForeColor = Color.Black;
            PairA.Text = "-";

            PairB.ForeColor = Color.Black;
            PairB.Text = "-";

            PairC.ForeColor = Color.Black;
            PairC.Text = "-";

            PairD.ForeColor = Color.Black;
            PairD.Text = "-";
        }

        /// <summary>
        /// Clears the input buffer and sends cmd. It then polls every 10 ms for up to TryCount
        /// tries until exactly Length bytes are buffered, and returns true only if a read of Length
        /// bytes returns Length. If an exception is thrown during a test, it stops polling, sets
        /// IsCOMError, and closes and disposes the port. If the poll timer is already off, it just
        /// returns false.
        /// </summary>
        public bool SendCommand(byte[] cmd, ref byte[] Feedback, int Length, uint TryCount)
        {
            try
            {
                m_Port.ClearReadBuf();
                m_Port.SendData(cmd, 0, cmd.Length);
                for (uint i = 0; i < TryCount; i++)
                {
                    // The wait stops only on an exact count; with more bytes buffered it runs
                    // through all tries before reading.
                    if (m_Port.GetReadBufferNum == Length)
                        break;
                    Thread.Sleep(10);
                }
                if (m_Port.ReadData(Feedback, 0, Length) == Length)
                    return true;
                else
                    return false;
            }
            catch
            {
                // A failure after polling has already stopped skips the teardown below.
                if (!thread_Test.Enabled)
                    return false;
                thread_Test.Enabled = false;
                IsCOMError = true;

                try
                {
                    System.Windows.Forms.Application.DoEvents();
                    MyserialPort.DiscardInBuffer();
                    MyserialPort.DiscardOutBuffer();
                    MyserialPort.Close();
                    MyserialPort.Dispose();
                }
                catch (System.Exception)
                {
                }
                return false;
            }
        }

        private void ComPortDetect_Tick(object sender, EventArgs e)
        {
            SerialComDetect();
        }
        /// <summary>
        /// Rebuilds the port list only when the number of ports has changed, then selects the first
        /// entry. If the remembered port is no longer listed, the shown device type goes back to
        /// Unknown.
        /// </summary>
        private void SerialComDetect()//Auto detect com port 
        {
            bool SelectedCOMGone = true;
            object[] New_Group_Port = SerialPort.GetPortNames();
            if (Group_Port.Length == New_Group_Port.Length)
                return;
            ComSel.Items.Clear();


            if (!String.IsNullOrEmpty(SelectedCOM))
            {
                for (int i = 0; i < New_Group_Port.Length; i++)
                {
                    if (SelectedCOM == (string)New_Group_Port[i])
                        SelectedCOMGone = false;
                }
                if (SelectedCOMGone)
                    UpdateType.Text = "Unknown";

            }

            // With no ports left, the list is emptied and nothing is selected.
            if (New_Group_Port.Length == 0)
            {
                Group_Port = New_Group_Port;
                ComSel.Text = "";
                ComSel.SelectedIndex = -1;
                return;
            }
            ComSel.Items.AddRange(New_Group_Port);
            Group_Port = New_Group_Port;
            if (ComSel.Items.Count != 0)
            {
                this.ComSel.SelectedIndex = 0;
            }
            else
            {
                this.ComSel.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Runs on the serial port's event thread and collects data only in debug mode. After a 3
        /// ms pause it reads everything buffered and scans for runs of equal bytes, skipping '-'.
        /// Nine equal bytes in a row stop the scan, and a chunk is kept only if the run count ends
        /// below 8. Kept chunks are decoded with Encoding.Default and appended to Info under the
        /// lock.
        /// </summary>
        private void MyserialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (TestFlag)
                return;
            if (!DebugFlag)
                return;
            string Str = "";
            byte RunByte = 0;
            int same = 0;
            // Gives the rest of a burst time to arrive so it is read in one piece.
            Thread.Sleep(3);
            byte[] RecvData;
            int Num;
            try
            {
                Num = this.m_Port.GetReadBufferNum;
                RecvData = new byte[Num];
                this.m_Port.ReadData(RecvData, 0, Num);
            }
            catch
            {
                return;
            }

            for (int i = 0; i < Num; i++)
            {
                if (same == 0)
                {
                    RunByte = RecvData[i];
                    same++;
                }
                else
                {
                    if (RecvData[i] == '-')
                        continue;

                    if (RunByte == RecvData[i])
                        same++;
                    else
                        same = 0;
                }
                if (same > 8)
                    break;
            }
            if (same < 8)
            {
                Str = Encoding.Default.GetString(RecvData);
                // Same lock as BN_Clear_Click, which empties Info from the UI thread.
                lock (this)
                {
                    Info += Str;
                }
            }
        }

        /// <summary>
        /// Toggles debug mode. Starting opens the port, disables the test button and starts the 20
        /// ms log refresh. Stopping closes the port and restores the test button.
        /// </summary>
        private void BN_LogOn_Click(object sender, EventArgs e)
        {
            if (!DebugFlag)
            {
                if (String.IsNullOrEmpty(ComSel.Text))
                {
                    MessageBox.Show("No active COM port.detected");
                    return;
                }
                this.SelectedCOM = ComSel.Text;// Save the selected port name.
                m_Port.PortName = ComSel.Text;
                if (!m_Port.OpenPort())
                {
                    MessageBox.Show("Failed  to open COM port.");
                    return;
                }
                IsCOMError = false;
                this.TEST_BUTTON.Enabled = false;
                this.Debug_Text.Text = "";
                this.Info = "";
                BN_LogOn.Text = "Stop";
                DebugFlag = true;
                UpdateDebugInfo.Enabled = true;
            }
            else
            {
                // TestFlag is raised around ClosePort so a DataReceived call arriving meanwhile
                // returns at its first check.
                TestFlag = true;
                m_Port.ClosePort();
                BN_LogOn.Text = "Debug";
                DebugFlag = false;
                TestFlag = false;
                UpdateDebugInfo.Enabled = false;
                this.TEST_BUTTON.Enabled = true;
            }
        }

        private void Debug_Text_TextChanged(object sender, EventArgs e)
        {
            // Keeps the newest log text in view by moving the caret to the end after each update.
            this.Debug_Text.SelectionStart = this.Debug_Text.Text.Length;
            this.Debug_Text.ScrollToCaret();
        }

        private void BN_Clear_Click(object sender, EventArgs e)
        {
            this.Debug_Text.Text = "";
            lock (this)
            {
                this.Info = "";
            }
        }

        private void BN_Save_Log_Click(object sender, EventArgs e)
        {
            openLogFile.Filter = "Text File | *.txt";
            openLogFile.Title = "Save an valens log file";
            if (openLogFile.ShowDialog() == DialogResult.OK && openLogFile.FileName != "")
            {
                StreamWriter sw = new StreamWriter(openLogFile.OpenFile());
                // Normalises line endings: every "\r\n" first becomes "\n", then every "\n"
                // becomes "\r\n", so "a\nb\r\nc" is written as "a\r\nb\r\nc".
                sw.Write(Info.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                sw.Close();
            }
        }

        /// <summary>
        /// Runs every 20 ms in debug mode. From the 52nd tick on it probes the port on each tick,
        /// because a successful probe leaves the counter above 50. A probe that throws ends debug
        /// mode and releases the port. The handler then copies Info into the log box if the two
        /// differ.
        /// </summary>
        private void UpdateDebugInfo_Tick(object sender, EventArgs e)
        {
            if (CheckCOM > 50)
            {
                try
                {
                    CheckCOMExist = m_Port.GetReadBufferNum;
                }
                catch
                {
                    CheckCOM = 0;

                    TestFlag = true;
                    BN_LogOn.Text = "Debug";
                    DebugFlag = false;
                    TestFlag = false;
                    UpdateDebugInfo.Enabled = false;
                    this.TEST_BUTTON.Enabled = true;

                    try
                    {
                        System.Windows.Forms.Application.DoEvents();
                        m_Port.ClearSerialItem();
                    }
                    catch
                    {
                        MessageBox.Show("Loss of COM port connection");
                    }
                }
            }
            else
            {
                CheckCOM++;
            }

            // Skipping equal text avoids resetting the box, and with it the scroll position, 50
            // times a second.
            if (Debug_Text.Text == Info)
                return;
            Debug_Text.Text = Info;
        }

        /// <summary>
        /// Lets the user pick a .hex or .bin file and remembers its path; Start_Click reads the
        /// content later.
        /// </summary>
        private void BN_Loadfile_Click(object sender, EventArgs e)
        {
            OpenFWFile.Filter = "Hex File(*.hex)|*.hex|BIN (*.bin)|*.bin|All Files (*.*)|*.*";
            OpenFWFile.CheckFileExists = true;
            OpenFWFile.CheckPathExists = false;
            DialogResult dr = this.OpenFWFile.ShowDialog();
            if (dr == DialogResult.OK)
            {
                using (FileStream Stream = new FileStream(this.OpenFWFile.FileName, FileMode.Open))
                {
                    this.FW_FilePath = this.OpenFWFile.FileName;
                    FilePath_L.Text = Path.GetFileName(FW_FilePath);
                    Stream.Close();
                }
            }

        }

        /// <summary>
        /// Uploads the chosen firmware. It reads the file, checks the 19-character model header,
        /// converts HEX to binary and builds a 0xFF-padded image in m_pBuf_Analysis; BIN files
        /// count as rollback images and need confirmation. It then ends any test or debug session
        /// and runs ISPUpdate.Excute on a worker thread. On error code 2 it offers a rollback once
        /// the port reappears.
        /// </summary>
        private void Start_Click(object sender, EventArgs e)
        {
            long ImageLen = 0;
            byte[] HeaderBytes = new byte[19];
            
            if (String.IsNullOrEmpty(FilePath_L.Text))
            {
                MessageBox.Show("Load firmware file.");
                return;
            }

            using (FileStream Stream = new FileStream(FW_FilePath, FileMode.Open))
            {
                m_Len = Stream.Length;
                if (m_pBuf != null)
                    m_pBuf = null;

                BinaryReader br = new BinaryReader(Stream);
                m_pBuf = br.ReadBytes((int)m_Len);
                Stream.Close();
            }

            if (m_Len <= 0)
            {
                MessageBox.Show("Firmware file invalid .");
                return;
            }

            // Intel HEX text starts with ':'; the header is read from characters 9 to 27, the data
            // field of the first record.
            if (m_pBuf[0] == ':')// Hex file has :
            {
                for (int s = 0; s < 19 && s + 9 < m_Len; s++)
                {
                    HeaderBytes[s] = m_pBuf[s + 9];
                }
                string Header = Encoding.Default.GetString(HeaderBytes);
                if (!(Header == HEADER_TX || Header == HEADER_RX))
                {
                    m_pBuf = null;
                    SetStatusInfo("Firmware file not correct!!!");
                    return;
                }
                else
                {
                    if (Header == HEADER_TX)
                        FirmwareFIleType = true;
                    else
                        FirmwareFIleType = false;

                }

                if (!hexTobin(ref m_pBuf, ref m_Len))
                {
                    m_pBuf = null;
                    SetStatusInfo("Fail to convert the input from hex to bin!");
                    return;
                }
                // HEX files are treated as normal upgrades and BIN files as rollback images.
                ROLLBACK_Flag = false;
            }
            else
            {
                for (int s = 0; s < 19 && s < m_Len; s++)
                {
                    HeaderBytes[s] = m_pBuf[s];
                }
                string Header = Encoding.Default.GetString(HeaderBytes);
                if (!(Header == HEADER_TX || Header == HEADER_RX))
                {
                    m_pBuf = null;
                    SetStatusInfo("Firmware file not correct!!!");
                    return;
                }
                else
                {
                    if (Header == HEADER_TX)
                        FirmwareFIleType = true;
                    else
                        FirmwareFIleType = false;

                }
                ROLLBACK_Flag = true;
            }

            if (m_pBuf_Analysis != null)
                m_pBuf_Analysis = null;

            if (!ROLLBACK_Flag)
            {
                ImageLen = m_Len;
                // HEX images get at least 512 bytes of 0xFF padding and are rounded up to a
                // multiple of 512: 1000 bytes give 1512, which is rounded to 1536.
                m_Len += 512;
                if (m_Len % 512 != 0)
                    m_Len = (m_Len / 512 + 1) * 512;
                m_pBuf_Analysis = new byte[m_Len];
                for (int i = 0; i < m_Len; i++)
                {
                    m_pBuf_Analysis[i] = 0xFF;
                }
                System.Array.Copy(m_pBuf, m_pBuf_Analysis, ImageLen);
            }
            else
            {
                // Same size rule as RollbackFirmwarefileLoadIn: the header plus a multiple of 512
                // bytes, with 512 bytes of 0xFF added after the image.
                ImageLen = m_Len - 19;
                m_Len += 493;
                if (m_Len % 512 != 0)
                {
                    MessageBox.Show("Firmware file not correct.");
                    return;
                }
                m_pBuf_Analysis = new byte[m_Len];
                for (int i = 0; i < m_Len; i++)
                {
                    m_pBuf_Analysis[i] = 0xFF;
                }
                System.Array.Copy(m_pBuf, 19, m_pBuf_Analysis, 0, ImageLen);
            }
            if (ROLLBACK_Flag)
            {
                if (MessageBox.Show("The firmware file you upload is previous version.\r\n" +
                                    " Are you sure roll back firmware to previous version?",
                                     "Warning",
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Warning) == DialogResult.OK)
                    SetStatusInfo("Firmware upgrade start...");
                else
                    return;
            }

            // The checkbox stays hidden unless the space key has toggled it into view.
            if (this.PassRollbackMode.Checked)
            {
                this.PassRollbackModeFlag = true;
            }
            else
            {
                this.PassRollbackModeFlag = false;
            }

            // Both other modes use m_Port, so any running test or debug session is ended before
            // the update takes the port.
            if (TestFlag)
            {
                TestFlag = false;
                m_Port.ClosePort();
                TEST_BUTTON.Text = "Start";
                this.thread_Test.Enabled = false;
            }

            if (DebugFlag)
            {
                TestFlag = true;
                m_Port.ClosePort();
                BN_LogOn.Text = "Debug";
                DebugFlag = false;
                TestFlag = false;
                UpdateDebugInfo.Enabled = false;
            }
            
            if (String.IsNullOrEmpty(ComSel.Text))
            {
                MessageBox.Show("No active COM port.");
                return;
            }
            // Let's make sure these port closed!
            try
            {
                // If checking the port state throws, m_Port is bound to the designer's port again.
                if (m_Port.IsOpen())
                {
                    m_Port.ClosePort();
                }
            }
            catch
            {
                m_Port.SetSerialItem(this.m_Port_Copy);
            }

            PortName = ComSel.Text;
            m_Port.PortName = PortName;
            TestFlag = false;
            this.TEST_BUTTON.Enabled = true;
            this.Panel_Debug.Enabled = true;
            SetStatusInfo("Firmware upgrade start...");
            SetStartBn(false);
            this.Panel_Debug.Enabled = false;
            this.TEST_BUTTON.Enabled = false;
            // These flags are reset before each update so values from an earlier run do not carry
            // over.
            AbortFlag = false;
            ErrorOccur_Index = 0;
            GetRollbackIsDone = false;
            ISPUpdate Updater = new ISPUpdate();
            Updater.p = this;
            // The updater runs on its own thread while this handler spins on DoEvents, so the
            // window keeps repainting, but this handler does not return until that thread ends.
            Thread thread = new Thread(Updater.Excute);
            thread.Start();

            while (thread.IsAlive)
            {
                Application.DoEvents();
            }
                
            // Error code 2 offers a rollback to the previous firmware.
            if (this.ErrorOccur_Index == 2)
            {
                if (MessageBox.Show("An error occurred during the update processing!\r\n" +
                                    " Are you sure roll back firmware to previous version?",
                                    "Warning",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    object[] Port;
                    bool Detect_Port = false;
                    SetStatusInfo("Wait for COM port connection!");
                    // Waits, pumping messages every 10 ms, until the saved port name is listed
                    // again or AbortFlag is set.
                    while (true)
                    {
                        Application.DoEvents();
                        Port = SerialPort.GetPortNames();
                        for (int i = 0; i < Port.Length; i++)
                        {
                            if (PortName == (string)Port[i])
                                Detect_Port = true;
                        }
                        if (Detect_Port)
                        {
                            SetStatusInfo("COM port detected");
                            break;
                        }
                        if (AbortFlag)
                        {
                            SetStatusInfo("Firmware upgrade stop");
                            break;
                        }
                        Thread.Sleep(10);
                    }
                    if (Detect_Port)
                    {
                        // Loads the rollback file that matches FirmwareFIleType into
                        // m_pBuf_Analysis, replacing the image built above.
                        if (!RollbackFirmwarefileLoadIn())// To rollback.
                        {
                            SetStatusInfo("Rollback firmware file load in failed");
                            this.Panel_Debug.Enabled = true;
                            this.TEST_BUTTON.Enabled = true;
                            return;
                        }
                        SetStartBn(false);
                        AbortFlag = false;
                        GetRollbackIsDone = false;
                        Thread.Sleep(1000);
                        ISPUpdate RollbackUpdater = new ISPUpdate();
                        RollbackUpdater.p = this;
                        Thread RollbackThread = new Thread(RollbackUpdater.Rollback);
                        RollbackThread.Start();
                        while (RollbackThread.IsAlive)
                        {
                            Application.DoEvents();
                        }
            
                        this.Panel_Debug.Enabled = true;
                        this.TEST_BUTTON.Enabled = true;
                        return;
                    }
                    this.Panel_Debug.Enabled = true;
                    this.TEST_BUTTON.Enabled = true;
                }
                else
                {
                    this.Panel_Debug.Enabled = true;
                    this.TEST_BUTTON.Enabled = true;
                    return;
                }
            }
            else if (this.ErrorOccur_Index == 1)
            {
                SetStatusInfo("Read Rollback firmware file failed");
                this.Panel_Debug.Enabled = true;
                this.TEST_BUTTON.Enabled = true;
                return;
            }
            else
            {
                this.TEST_BUTTON.Enabled = true;
                this.Panel_Debug.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the dropped files and keeps the last one whose extension is exactly .hex, .HEX,
        /// .bin or .BIN; mixed case such as .Hex is ignored.
        /// </summary>
        private void DropFilePanel_DragDrop(object sender, DragEventArgs e)
        {
            string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
            string FileName;
            string extension;
            foreach (string s in Files)
            {
                extension = Path.GetExtension(s);
                FileName = Path.GetFileName(s);
                if (extension == ".hex" || extension == ".HEX" || extension == ".bin" || extension == ".BIN")
                {
                    using (FileStream Stream = new FileStream(s, FileMode.Open))
                    {
                        this.FW_FilePath = s;
                        FilePath_L.Text = FileName;
                        Stream.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Accepts only file drops; other data keeps the default no-drop effect.
        /// </summary>
        private void DropFilePanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls do; the space key shows or
        /// hides the PassRollbackMode checkbox.
        /// </summary>
        private void ValensDoctor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 32)
            {
                if (this.PassRollbackMode.Visible)
                {
                    this.PassRollbackMode.Visible = false;
                }
                else
                {
                    this.PassRollbackMode.Visible = true;
                }
                this.FilePath_L.Focus();
            }
        }

        /// <summary>
        /// Choosing a different port resets the shown device type, because the last reply came from
        /// the old port.
        /// </summary>
        private void ComSel_DropDownClosed(object sender, EventArgs e)
        {
            if (this.SelectedCOM != this.ComSel.Text)
            {
                this.SelectedCOM = this.ComSel.Text;
                this.UpdateType.Text = "Unknown";
            }

        }
        
        /// <summary>
        /// Shows the last decoded device type and versions in a modal dialog, which is disposed
        /// when it closes.
        /// </summary>
        private void BN_DeviceInfo_Click(object sender, EventArgs e)
        {
            using (Insturction Info = new Insturction("Device Type:" + this.UpdateType.Text, this.m_DeviceVersion,
                                                      this.Valensinfo[0].FirmwareVersion, this.Valensinfo[1].FirmwareVersion))
            {
                Info.ShowDialog(this);
            }
        }

        private void Abort_Click(object sender, EventArgs e)
        {
            byte a = 1;
            string Str_A = String.Format("{0:00}",a);
            MessageBox.Show(Str_A);
        }

        /// <summary>
        /// Disposes the designer's components, which hold the serial port, the three timers and the
        /// tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
