using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using EX_ValensDoctor.Properties;

namespace EX_ValensDoctor
{
    partial class ValensDoctor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EX_ValensDoctor.ValensDoctor));
            this.TextTitle = new System.Windows.Forms.Label();
            this.Text_TX_Version = new System.Windows.Forms.Label();
            this.Text_RX_Version = new System.Windows.Forms.Label();
            this.Text_LINK = new System.Windows.Forms.Label();
            this.Text_HDMI_5V = new System.Windows.Forms.Label();
            this.Text_HPD = new System.Windows.Forms.Label();
            this.Text_TMDS_Clock = new System.Windows.Forms.Label();
            this.Text_Cable_Length = new System.Windows.Forms.Label();
            this.Text_Video_Quality = new System.Windows.Forms.Label();
            this.Text_Cable_PairA = new System.Windows.Forms.Label();
            this.Text_Cable_PairB = new System.Windows.Forms.Label();
            this.Text_Cable_PairC = new System.Windows.Forms.Label();
            this.Text_Cable_PairD = new System.Windows.Forms.Label();
            this.TEST_BUTTON = new System.Windows.Forms.Button();
            this.MyserialPort = new System.IO.Ports.SerialPort(this.components);
            this.ComPortDetect = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ComSel = new System.Windows.Forms.ToolStripComboBox();
            this.BN_DeviceInfo = new System.Windows.Forms.ToolStripButton();
            this.TX_Version = new System.Windows.Forms.Label();
            this.RX_Version = new System.Windows.Forms.Label();
            this.LINK = new System.Windows.Forms.Label();
            this.HDMI_5V = new System.Windows.Forms.Label();
            this.HPD = new System.Windows.Forms.Label();
            this.TMDS_Clock = new System.Windows.Forms.Label();
            this.Cable_Length = new System.Windows.Forms.Label();
            this.VQ_10 = new System.Windows.Forms.Label();
            this.VQ_BER = new System.Windows.Forms.Label();
            this.PairA = new System.Windows.Forms.Label();
            this.PairB = new System.Windows.Forms.Label();
            this.PairC = new System.Windows.Forms.Label();
            this.PairD = new System.Windows.Forms.Label();
            this.thread_Test = new System.Windows.Forms.Timer(this.components);
            this.BW_Test = new System.ComponentModel.BackgroundWorker();
            this.Panel_Insturctions = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Text_HDBaseT = new System.Windows.Forms.Label();
            this.TextInsturctions4 = new System.Windows.Forms.Label();
            this.TextInsturctions3 = new System.Windows.Forms.Label();
            this.TextInsturctions2 = new System.Windows.Forms.Label();
            this.TextInsturctions1 = new System.Windows.Forms.Label();
            this.TextInsturctions = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Panel_CableQuality = new System.Windows.Forms.Panel();
            this.Debug_Text = new System.Windows.Forms.RichTextBox();
            this.openLogFile = new System.Windows.Forms.SaveFileDialog();
            this.BN_LogOn = new System.Windows.Forms.Button();
            this.BN_Clear = new System.Windows.Forms.Button();
            this.BN_Save_Log = new System.Windows.Forms.Button();
            this.UpdateDebugInfo = new System.Windows.Forms.Timer(this.components);
            this.Panel_Debug = new System.Windows.Forms.Panel();
            this.Text_SignalQuality = new System.Windows.Forms.Label();
            this.RJ45Pair = new System.Windows.Forms.PictureBox();
            this.Text_Firmware = new System.Windows.Forms.Label();
            this.Text_Test = new System.Windows.Forms.Label();
            this.TXHDBT_Version = new System.Windows.Forms.Label();
            this.Text_TXHDBT_Version = new System.Windows.Forms.Label();
            this.RXHDBT_Version = new System.Windows.Forms.Label();
            this.Text_RXHDBT_Version = new System.Windows.Forms.Label();
            this.DropFilePanel = new System.Windows.Forms.Panel();
            this.UpdateType = new System.Windows.Forms.Label();
            this.Text_UpdateType = new System.Windows.Forms.Label();
            this.StatusInfo = new System.Windows.Forms.Label();
            this.Status = new System.Windows.Forms.Label();
            this.Start = new System.Windows.Forms.Button();
            this.BN_Loadfile = new System.Windows.Forms.Button();
            this.PassRollbackMode = new System.Windows.Forms.CheckBox();
            this.Abort = new System.Windows.Forms.Button();
            this.FilePath_L = new System.Windows.Forms.TextBox();
            this.OpenFWFile = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.Panel_Insturctions.SuspendLayout();
            this.Panel_CableQuality.SuspendLayout();
            this.Panel_Debug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RJ45Pair)).BeginInit();
            this.DropFilePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextTitle
            // 
            this.TextTitle.AutoSize = true;
            this.TextTitle.BackColor = System.Drawing.Color.Black;
            this.TextTitle.Font = new System.Drawing.Font("Segoe UI Symbol", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextTitle.ForeColor = System.Drawing.Color.White;
            this.TextTitle.Location = new System.Drawing.Point(10, 37);
            this.TextTitle.Name = "TextTitle";
            this.TextTitle.Size = new System.Drawing.Size(352, 30);
            this.TextTitle.TabIndex = 0;
            this.TextTitle.Text = "Signal Information                            ";
            // 
            // Text_TX_Version
            // 
            this.Text_TX_Version.AutoSize = true;
            this.Text_TX_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_TX_Version.Location = new System.Drawing.Point(31, 429);
            this.Text_TX_Version.Name = "Text_TX_Version";
            this.Text_TX_Version.Size = new System.Drawing.Size(117, 21);
            this.Text_TX_Version.TabIndex = 6;
            this.Text_TX_Version.Text = "TX Unit Version";
            // 
            // Text_RX_Version
            // 
            this.Text_RX_Version.AutoSize = true;
            this.Text_RX_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_RX_Version.Location = new System.Drawing.Point(31, 460);
            this.Text_RX_Version.Name = "Text_RX_Version";
            this.Text_RX_Version.Size = new System.Drawing.Size(119, 21);
            this.Text_RX_Version.TabIndex = 7;
            this.Text_RX_Version.Text = "RX Unit Version";
            // 
            // Text_LINK
            // 
            this.Text_LINK.AutoSize = true;
            this.Text_LINK.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_LINK.Location = new System.Drawing.Point(33, 86);
            this.Text_LINK.Name = "Text_LINK";
            this.Text_LINK.Size = new System.Drawing.Size(112, 21);
            this.Text_LINK.TabIndex = 8;
            this.Text_LINK.Text = "HDBaseT Link :";
            // 
            // Text_HDMI_5V
            // 
            this.Text_HDMI_5V.AutoSize = true;
            this.Text_HDMI_5V.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_HDMI_5V.Location = new System.Drawing.Point(33, 119);
            this.Text_HDMI_5V.Name = "Text_HDMI_5V";
            this.Text_HDMI_5V.Size = new System.Drawing.Size(80, 21);
            this.Text_HDMI_5V.TabIndex = 9;
            this.Text_HDMI_5V.Text = "HDMI 5V :";
            // 
            // Text_HPD
            // 
            this.Text_HPD.AutoSize = true;
            this.Text_HPD.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_HPD.Location = new System.Drawing.Point(33, 152);
            this.Text_HPD.Name = "Text_HPD";
            this.Text_HPD.Size = new System.Drawing.Size(48, 21);
            this.Text_HPD.TabIndex = 10;
            this.Text_HPD.Text = "HPD :";
            // 
            // Text_TMDS_Clock
            // 
            this.Text_TMDS_Clock.AutoSize = true;
            this.Text_TMDS_Clock.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_TMDS_Clock.Location = new System.Drawing.Point(31, 183);
            this.Text_TMDS_Clock.Name = "Text_TMDS_Clock";
            this.Text_TMDS_Clock.Size = new System.Drawing.Size(101, 21);
            this.Text_TMDS_Clock.TabIndex = 12;
            this.Text_TMDS_Clock.Text = "TMDS Clock :";
            // 
            // Text_Cable_Length
            // 
            this.Text_Cable_Length.AutoSize = true;
            this.Text_Cable_Length.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Cable_Length.Location = new System.Drawing.Point(31, 217);
            this.Text_Cable_Length.Name = "Text_Cable_Length";
            this.Text_Cable_Length.Size = new System.Drawing.Size(182, 21);
            this.Text_Cable_Length.TabIndex = 13;
            this.Text_Cable_Length.Text = "Cable length(Estimated) :";
            // 
            // Text_Video_Quality
            // 
            this.Text_Video_Quality.AutoSize = true;
            this.Text_Video_Quality.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Video_Quality.Location = new System.Drawing.Point(31, 251);
            this.Text_Video_Quality.Name = "Text_Video_Quality";
            this.Text_Video_Quality.Size = new System.Drawing.Size(190, 21);
            this.Text_Video_Quality.TabIndex = 14;
            this.Text_Video_Quality.Text = "Video Quality(video BER) :";
            // 
            // Text_Cable_PairA
            // 
            this.Text_Cable_PairA.AutoSize = true;
            this.Text_Cable_PairA.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Cable_PairA.Location = new System.Drawing.Point(12, 13);
            this.Text_Cable_PairA.Name = "Text_Cable_PairA";
            this.Text_Cable_PairA.Size = new System.Drawing.Size(155, 21);
            this.Text_Cable_PairA.TabIndex = 16;
            this.Text_Cable_PairA.Text = "Cable Quality Pair A :";
            // 
            // Text_Cable_PairB
            // 
            this.Text_Cable_PairB.AutoSize = true;
            this.Text_Cable_PairB.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Cable_PairB.Location = new System.Drawing.Point(12, 42);
            this.Text_Cable_PairB.Name = "Text_Cable_PairB";
            this.Text_Cable_PairB.Size = new System.Drawing.Size(154, 21);
            this.Text_Cable_PairB.TabIndex = 17;
            this.Text_Cable_PairB.Text = "Cable Quality Pair B :";
            // 
            // Text_Cable_PairC
            // 
            this.Text_Cable_PairC.AutoSize = true;
            this.Text_Cable_PairC.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Cable_PairC.Location = new System.Drawing.Point(12, 71);
            this.Text_Cable_PairC.Name = "Text_Cable_PairC";
            this.Text_Cable_PairC.Size = new System.Drawing.Size(155, 21);
            this.Text_Cable_PairC.TabIndex = 18;
            this.Text_Cable_PairC.Text = "Cable Quality Pair C :";
            // 
            // Text_Cable_PairD
            // 
            this.Text_Cable_PairD.AutoSize = true;
            this.Text_Cable_PairD.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Cable_PairD.Location = new System.Drawing.Point(12, 100);
            this.Text_Cable_PairD.Name = "Text_Cable_PairD";
            this.Text_Cable_PairD.Size = new System.Drawing.Size(156, 21);
            this.Text_Cable_PairD.TabIndex = 19;
            this.Text_Cable_PairD.Text = "Cable Quality Pair D :";
            // 
            // TEST_BUTTON
            // 
            this.TEST_BUTTON.BackColor = System.Drawing.Color.OrangeRed;
            this.TEST_BUTTON.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TEST_BUTTON.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TEST_BUTTON.ForeColor = System.Drawing.Color.White;
            this.TEST_BUTTON.Location = new System.Drawing.Point(365, 606);
            this.TEST_BUTTON.Name = "TEST_BUTTON";
            this.TEST_BUTTON.Size = new System.Drawing.Size(83, 34);
            this.TEST_BUTTON.TabIndex = 20;
            this.TEST_BUTTON.Text = "Start";
            this.TEST_BUTTON.UseVisualStyleBackColor = false;
            this.TEST_BUTTON.Click += new System.EventHandler(this.TEST_BUTTON_Click);
            // 
            // MyserialPort
            // 
            this.MyserialPort.BaudRate = 57600;
            this.MyserialPort.ReadTimeout = 500;
            this.MyserialPort.WriteBufferSize = 4096;
            this.MyserialPort.WriteTimeout = 500;
            this.MyserialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.MyserialPort_DataReceived);
            // 
            // ComPortDetect
            // 
            this.ComPortDetect.Interval = 3000;
            this.ComPortDetect.Tick += new System.EventHandler(this.ComPortDetect_Tick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.ComSel,
            this.BN_DeviceInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(797, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 22);
            this.toolStripLabel1.Text = "Port";
            // 
            // ComSel
            // 
            this.ComSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComSel.Name = "ComSel";
            this.ComSel.Size = new System.Drawing.Size(121, 25);
            this.ComSel.DropDownClosed += new System.EventHandler(this.ComSel_DropDownClosed);
            // 
            // BN_DeviceInfo
            // 
            this.BN_DeviceInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BN_DeviceInfo.Name = "BN_DeviceInfo";
            this.BN_DeviceInfo.Size = new System.Drawing.Size(114, 22);
            this.BN_DeviceInfo.Text = "Device information";
            this.BN_DeviceInfo.Click += new System.EventHandler(this.BN_DeviceInfo_Click);
            // 
            // TX_Version
            // 
            this.TX_Version.AutoSize = true;
            this.TX_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TX_Version.Location = new System.Drawing.Point(265, 429);
            this.TX_Version.Name = "TX_Version";
            this.TX_Version.Size = new System.Drawing.Size(16, 21);
            this.TX_Version.TabIndex = 31;
            this.TX_Version.Text = "-";
            // 
            // RX_Version
            // 
            this.RX_Version.AutoSize = true;
            this.RX_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RX_Version.Location = new System.Drawing.Point(265, 460);
            this.RX_Version.Name = "RX_Version";
            this.RX_Version.Size = new System.Drawing.Size(16, 21);
            this.RX_Version.TabIndex = 32;
            this.RX_Version.Text = "-";
            // 
            // LINK
            // 
            this.LINK.AutoSize = true;
            this.LINK.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LINK.Location = new System.Drawing.Point(267, 86);
            this.LINK.Name = "LINK";
            this.LINK.Size = new System.Drawing.Size(16, 21);
            this.LINK.TabIndex = 33;
            this.LINK.Text = "-";
            // 
            // HDMI_5V
            // 
            this.HDMI_5V.AutoSize = true;
            this.HDMI_5V.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HDMI_5V.Location = new System.Drawing.Point(267, 119);
            this.HDMI_5V.Name = "HDMI_5V";
            this.HDMI_5V.Size = new System.Drawing.Size(16, 21);
            this.HDMI_5V.TabIndex = 34;
            this.HDMI_5V.Text = "-";
            // 
            // HPD
            // 
            this.HPD.AutoSize = true;
            this.HPD.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HPD.Location = new System.Drawing.Point(267, 152);
            this.HPD.Name = "HPD";
            this.HPD.Size = new System.Drawing.Size(16, 21);
            this.HPD.TabIndex = 35;
            this.HPD.Text = "-";
            // 
            // TMDS_Clock
            // 
            this.TMDS_Clock.AutoSize = true;
            this.TMDS_Clock.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TMDS_Clock.Location = new System.Drawing.Point(267, 183);
            this.TMDS_Clock.Name = "TMDS_Clock";
            this.TMDS_Clock.Size = new System.Drawing.Size(16, 21);
            this.TMDS_Clock.TabIndex = 36;
            this.TMDS_Clock.Text = "-";
            // 
            // Cable_Length
            // 
            this.Cable_Length.AutoSize = true;
            this.Cable_Length.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cable_Length.Location = new System.Drawing.Point(267, 217);
            this.Cable_Length.Name = "Cable_Length";
            this.Cable_Length.Size = new System.Drawing.Size(16, 21);
            this.Cable_Length.TabIndex = 37;
            this.Cable_Length.Text = "-";
            // 
            // VQ_10
            // 
            this.VQ_10.AutoSize = true;
            this.VQ_10.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VQ_10.Location = new System.Drawing.Point(267, 251);
            this.VQ_10.Name = "VQ_10";
            this.VQ_10.Size = new System.Drawing.Size(16, 21);
            this.VQ_10.TabIndex = 38;
            this.VQ_10.Text = "-";
            // 
            // VQ_BER
            // 
            this.VQ_BER.AutoSize = true;
            this.VQ_BER.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VQ_BER.Location = new System.Drawing.Point(292, 246);
            this.VQ_BER.Name = "VQ_BER";
            this.VQ_BER.Size = new System.Drawing.Size(13, 17);
            this.VQ_BER.TabIndex = 39;
            this.VQ_BER.Text = "-";
            this.VQ_BER.Visible = false;
            // 
            // PairA
            // 
            this.PairA.AutoSize = true;
            this.PairA.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PairA.Location = new System.Drawing.Point(248, 13);
            this.PairA.Name = "PairA";
            this.PairA.Size = new System.Drawing.Size(16, 21);
            this.PairA.TabIndex = 40;
            this.PairA.Text = "-";
            // 
            // PairB
            // 
            this.PairB.AutoSize = true;
            this.PairB.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PairB.Location = new System.Drawing.Point(248, 42);
            this.PairB.Name = "PairB";
            this.PairB.Size = new System.Drawing.Size(16, 21);
            this.PairB.TabIndex = 41;
            this.PairB.Text = "-";
            // 
            // PairC
            // 
            this.PairC.AutoSize = true;
            this.PairC.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PairC.Location = new System.Drawing.Point(248, 71);
            this.PairC.Name = "PairC";
            this.PairC.Size = new System.Drawing.Size(16, 21);
            this.PairC.TabIndex = 42;
            this.PairC.Text = "-";
            // 
            // PairD
            // 
            this.PairD.AutoSize = true;
            this.PairD.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PairD.Location = new System.Drawing.Point(248, 100);
            this.PairD.Name = "PairD";
            this.PairD.Size = new System.Drawing.Size(16, 21);
            this.PairD.TabIndex = 43;
            this.PairD.Text = "-";
            // 
            // thread_Test
            // 
            this.thread_Test.Interval = 2000;
            this.thread_Test.Tick += new System.EventHandler(this.thread_Test_Tick);
            // 
            // BW_Test
            // 
            this.BW_Test.WorkerReportsProgress = true;
            this.BW_Test.WorkerSupportsCancellation = true;
            this.BW_Test.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BW_Test_DoWork);
            this.BW_Test.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BW_Test_ProgressChanged);
            this.BW_Test.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BW_Test_RunWorkerCompleted);
            // 
            // Panel_Insturctions
            // 
            this.Panel_Insturctions.Controls.Add(this.label7);
            this.Panel_Insturctions.Controls.Add(this.label6);
            this.Panel_Insturctions.Controls.Add(this.label5);
            this.Panel_Insturctions.Controls.Add(this.label4);
            this.Panel_Insturctions.Controls.Add(this.label3);
            this.Panel_Insturctions.Controls.Add(this.label2);
            this.Panel_Insturctions.Controls.Add(this.label1);
            this.Panel_Insturctions.Controls.Add(this.Text_HDBaseT);
            this.Panel_Insturctions.Controls.Add(this.TextInsturctions4);
            this.Panel_Insturctions.Controls.Add(this.TextInsturctions3);
            this.Panel_Insturctions.Controls.Add(this.TextInsturctions2);
            this.Panel_Insturctions.Controls.Add(this.TextInsturctions1);
            this.Panel_Insturctions.Controls.Add(this.TextInsturctions);
            this.Panel_Insturctions.Location = new System.Drawing.Point(22, 611);
            this.Panel_Insturctions.Name = "Panel_Insturctions";
            this.Panel_Insturctions.Size = new System.Drawing.Size(330, 252);
            this.Panel_Insturctions.TabIndex = 71;
            this.Panel_Insturctions.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Insturctions_Paint);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(74, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 17);
            this.label7.TabIndex = 16;
            this.label7.Text = "HDBaseT.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 17);
            this.label6.TabIndex = 15;
            this.label6.Text = "back to";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(12, 174);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(252, 17);
            this.label5.TabIndex = 14;
            this.label5.Text = "8. After the test is done, set the dip switch";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(122, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 17);
            this.label4.TabIndex = 13;
            this.label4.Text = "button.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(84, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Start";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "7. Press the ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(281, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "6. Connect a PC to the USB FW port of the unit.";
            // 
            // Text_HDBaseT
            // 
            this.Text_HDBaseT.AutoSize = true;
            this.Text_HDBaseT.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_HDBaseT.Location = new System.Drawing.Point(174, 33);
            this.Text_HDBaseT.Name = "Text_HDBaseT";
            this.Text_HDBaseT.Size = new System.Drawing.Size(71, 17);
            this.Text_HDBaseT.TabIndex = 9;
            this.Text_HDBaseT.Text = "HDBaseT.";
            // 
            // TextInsturctions4
            // 
            this.TextInsturctions4.AutoSize = true;
            this.TextInsturctions4.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextInsturctions4.Location = new System.Drawing.Point(148, 120);
            this.TextInsturctions4.Name = "TextInsturctions4";
            this.TextInsturctions4.Size = new System.Drawing.Size(45, 17);
            this.TextInsturctions4.TabIndex = 8;
            this.TextInsturctions4.Text = "UNIT.";
            // 
            // TextInsturctions3
            // 
            this.TextInsturctions3.AutoSize = true;
            this.TextInsturctions3.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextInsturctions3.Location = new System.Drawing.Point(12, 120);
            this.TextInsturctions3.Name = "TextInsturctions3";
            this.TextInsturctions3.Size = new System.Drawing.Size(144, 17);
            this.TextInsturctions3.TabIndex = 7;
            this.TextInsturctions3.Text = "5. Set the dip switch to ";
            // 
            // TextInsturctions2
            // 
            this.TextInsturctions2.AutoSize = true;
            this.TextInsturctions2.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextInsturctions2.Location = new System.Drawing.Point(12, 51);
            this.TextInsturctions2.Name = "TextInsturctions2";
            this.TextInsturctions2.Size = new System.Drawing.Size(18, 17);
            this.TextInsturctions2.TabIndex = 6;
            this.TextInsturctions2.Text = "2.";
            // 
            // TextInsturctions1
            // 
            this.TextInsturctions1.AutoSize = true;
            this.TextInsturctions1.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextInsturctions1.Location = new System.Drawing.Point(26, 33);
            this.TextInsturctions1.Name = "TextInsturctions1";
            this.TextInsturctions1.Size = new System.Drawing.Size(152, 17);
            this.TextInsturctions1.TabIndex = 5;
            this.TextInsturctions1.Text = "the bottom of the unit to";
            // 
            // TextInsturctions
            // 
            this.TextInsturctions.AutoSize = true;
            this.TextInsturctions.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextInsturctions.Location = new System.Drawing.Point(12, 15);
            this.TextInsturctions.Name = "TextInsturctions";
            this.TextInsturctions.Size = new System.Drawing.Size(277, 17);
            this.TextInsturctions.TabIndex = 4;
            this.TextInsturctions.Text = "1. While the units are off, set the dip switch on";
            // 
            // Panel_CableQuality
            // 
            this.Panel_CableQuality.Controls.Add(this.Text_Cable_PairA);
            this.Panel_CableQuality.Controls.Add(this.Text_Cable_PairB);
            this.Panel_CableQuality.Controls.Add(this.Text_Cable_PairC);
            this.Panel_CableQuality.Controls.Add(this.Text_Cable_PairD);
            this.Panel_CableQuality.Controls.Add(this.PairA);
            this.Panel_CableQuality.Controls.Add(this.PairB);
            this.Panel_CableQuality.Controls.Add(this.PairC);
            this.Panel_CableQuality.Controls.Add(this.PairD);
            this.Panel_CableQuality.Location = new System.Drawing.Point(391, 89);
            this.Panel_CableQuality.Name = "Panel_CableQuality";
            this.Panel_CableQuality.Size = new System.Drawing.Size(367, 131);
            this.Panel_CableQuality.TabIndex = 72;
            // 
            // Debug_Text
            // 
            this.Debug_Text.Location = new System.Drawing.Point(364, 645);
            this.Debug_Text.Name = "Debug_Text";
            this.Debug_Text.Size = new System.Drawing.Size(419, 218);
            this.Debug_Text.TabIndex = 73;
            this.Debug_Text.Text = "";
            this.Debug_Text.TextChanged += new System.EventHandler(this.Debug_Text_TextChanged);
            // 
            // BN_LogOn
            // 
            this.BN_LogOn.BackColor = System.Drawing.Color.OrangeRed;
            this.BN_LogOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BN_LogOn.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BN_LogOn.ForeColor = System.Drawing.Color.White;
            this.BN_LogOn.Location = new System.Drawing.Point(3, 1);
            this.BN_LogOn.Name = "BN_LogOn";
            this.BN_LogOn.Size = new System.Drawing.Size(95, 34);
            this.BN_LogOn.TabIndex = 75;
            this.BN_LogOn.Text = "Debug";
            this.BN_LogOn.UseVisualStyleBackColor = false;
            this.BN_LogOn.Click += new System.EventHandler(this.BN_LogOn_Click);
            // 
            // BN_Clear
            // 
            this.BN_Clear.BackColor = System.Drawing.Color.OrangeRed;
            this.BN_Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BN_Clear.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BN_Clear.ForeColor = System.Drawing.Color.White;
            this.BN_Clear.Location = new System.Drawing.Point(104, 1);
            this.BN_Clear.Name = "BN_Clear";
            this.BN_Clear.Size = new System.Drawing.Size(95, 34);
            this.BN_Clear.TabIndex = 76;
            this.BN_Clear.Text = "Clear";
            this.BN_Clear.UseVisualStyleBackColor = false;
            this.BN_Clear.Click += new System.EventHandler(this.BN_Clear_Click);
            // 
            // BN_Save_Log
            // 
            this.BN_Save_Log.BackColor = System.Drawing.Color.OrangeRed;
            this.BN_Save_Log.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BN_Save_Log.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BN_Save_Log.ForeColor = System.Drawing.Color.White;
            this.BN_Save_Log.Location = new System.Drawing.Point(205, 1);
            this.BN_Save_Log.Name = "BN_Save_Log";
            this.BN_Save_Log.Size = new System.Drawing.Size(95, 34);
            this.BN_Save_Log.TabIndex = 77;
            this.BN_Save_Log.Text = "Save Log";
            this.BN_Save_Log.UseVisualStyleBackColor = false;
            this.BN_Save_Log.Click += new System.EventHandler(this.BN_Save_Log_Click);
            // 
            // UpdateDebugInfo
            // 
            this.UpdateDebugInfo.Interval = 20;
            this.UpdateDebugInfo.Tick += new System.EventHandler(this.UpdateDebugInfo_Tick);
            // 
            // Panel_Debug
            // 
            this.Panel_Debug.Controls.Add(this.BN_LogOn);
            this.Panel_Debug.Controls.Add(this.BN_Save_Log);
            this.Panel_Debug.Controls.Add(this.BN_Clear);
            this.Panel_Debug.Location = new System.Drawing.Point(451, 605);
            this.Panel_Debug.Name = "Panel_Debug";
            this.Panel_Debug.Size = new System.Drawing.Size(307, 38);
            this.Panel_Debug.TabIndex = 78;
            // 
            // Text_SignalQuality
            // 
            this.Text_SignalQuality.AutoSize = true;
            this.Text_SignalQuality.BackColor = System.Drawing.Color.Black;
            this.Text_SignalQuality.Font = new System.Drawing.Font("Segoe UI Symbol", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_SignalQuality.ForeColor = System.Drawing.Color.White;
            this.Text_SignalQuality.Location = new System.Drawing.Point(376, 37);
            this.Text_SignalQuality.Name = "Text_SignalQuality";
            this.Text_SignalQuality.Size = new System.Drawing.Size(407, 30);
            this.Text_SignalQuality.TabIndex = 80;
            this.Text_SignalQuality.Text = "Signal Quality                                    ";
            // 
            // RJ45Pair
            // 
            this.RJ45Pair.Cursor = System.Windows.Forms.Cursors.Default;
            this.RJ45Pair.Image = global::EX_ValensDoctor.Properties.Resources.T568B;
            this.RJ45Pair.Location = new System.Drawing.Point(476, 227);
            this.RJ45Pair.Name = "RJ45Pair";
            this.RJ45Pair.Size = new System.Drawing.Size(282, 135);
            this.RJ45Pair.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.RJ45Pair.TabIndex = 45;
            this.RJ45Pair.TabStop = false;
            // 
            // Text_Firmware
            // 
            this.Text_Firmware.AutoSize = true;
            this.Text_Firmware.BackColor = System.Drawing.Color.Black;
            this.Text_Firmware.Font = new System.Drawing.Font("Segoe UI Symbol", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Firmware.ForeColor = System.Drawing.Color.White;
            this.Text_Firmware.Location = new System.Drawing.Point(17, 382);
            this.Text_Firmware.Name = "Text_Firmware";
            this.Text_Firmware.Size = new System.Drawing.Size(770, 30);
            this.Text_Firmware.TabIndex = 84;
            this.Text_Firmware.Text = "Firmware                                                                                               ";
            // 
            // Text_Test
            // 
            this.Text_Test.AutoSize = true;
            this.Text_Test.BackColor = System.Drawing.Color.Black;
            this.Text_Test.Font = new System.Drawing.Font("Segoe UI Symbol", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_Test.ForeColor = System.Drawing.Color.White;
            this.Text_Test.Location = new System.Drawing.Point(17, 564);
            this.Text_Test.Name = "Text_Test";
            this.Text_Test.Size = new System.Drawing.Size(770, 30);
            this.Text_Test.TabIndex = 85;
            this.Text_Test.Text = "Test Instructions                                                                                    ";
            // 
            // TXHDBT_Version
            // 
            this.TXHDBT_Version.AutoSize = true;
            this.TXHDBT_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXHDBT_Version.Location = new System.Drawing.Point(265, 491);
            this.TXHDBT_Version.Name = "TXHDBT_Version";
            this.TXHDBT_Version.Size = new System.Drawing.Size(16, 21);
            this.TXHDBT_Version.TabIndex = 87;
            this.TXHDBT_Version.Text = "-";
            // 
            // Text_TXHDBT_Version
            // 
            this.Text_TXHDBT_Version.AutoSize = true;
            this.Text_TXHDBT_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_TXHDBT_Version.Location = new System.Drawing.Point(31, 491);
            this.Text_TXHDBT_Version.Name = "Text_TXHDBT_Version";
            this.Text_TXHDBT_Version.Size = new System.Drawing.Size(150, 21);
            this.Text_TXHDBT_Version.TabIndex = 86;
            this.Text_TXHDBT_Version.Text = "TX HDBaseT Version";
            // 
            // RXHDBT_Version
            // 
            this.RXHDBT_Version.AutoSize = true;
            this.RXHDBT_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RXHDBT_Version.Location = new System.Drawing.Point(265, 522);
            this.RXHDBT_Version.Name = "RXHDBT_Version";
            this.RXHDBT_Version.Size = new System.Drawing.Size(16, 21);
            this.RXHDBT_Version.TabIndex = 89;
            this.RXHDBT_Version.Text = "-";
            // 
            // Text_RXHDBT_Version
            // 
            this.Text_RXHDBT_Version.AutoSize = true;
            this.Text_RXHDBT_Version.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_RXHDBT_Version.Location = new System.Drawing.Point(31, 522);
            this.Text_RXHDBT_Version.Name = "Text_RXHDBT_Version";
            this.Text_RXHDBT_Version.Size = new System.Drawing.Size(152, 21);
            this.Text_RXHDBT_Version.TabIndex = 88;
            this.Text_RXHDBT_Version.Text = "RX HDBaseT Version";
            // 
            // DropFilePanel
            // 
            this.DropFilePanel.AllowDrop = true;
            this.DropFilePanel.BackColor = System.Drawing.SystemColors.Control;
            this.DropFilePanel.Controls.Add(this.UpdateType);
            this.DropFilePanel.Controls.Add(this.Text_UpdateType);
            this.DropFilePanel.Controls.Add(this.StatusInfo);
            this.DropFilePanel.Controls.Add(this.Status);
            this.DropFilePanel.Controls.Add(this.Start);
            this.DropFilePanel.Controls.Add(this.BN_Loadfile);
            this.DropFilePanel.Controls.Add(this.PassRollbackMode);
            this.DropFilePanel.Controls.Add(this.Abort);
            this.DropFilePanel.Controls.Add(this.FilePath_L);
            this.DropFilePanel.Location = new System.Drawing.Point(377, 416);
            this.DropFilePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DropFilePanel.Name = "DropFilePanel";
            this.DropFilePanel.Size = new System.Drawing.Size(399, 144);
            this.DropFilePanel.TabIndex = 18;
            this.DropFilePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.DropFilePanel_DragDrop);
            this.DropFilePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.DropFilePanel_DragEnter);
            // 
            // UpdateType
            // 
            this.UpdateType.AutoSize = true;
            this.UpdateType.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateType.ForeColor = System.Drawing.Color.OrangeRed;
            this.UpdateType.Location = new System.Drawing.Point(66, 13);
            this.UpdateType.Name = "UpdateType";
            this.UpdateType.Size = new System.Drawing.Size(69, 19);
            this.UpdateType.TabIndex = 95;
            this.UpdateType.Text = "Unknown";
            // 
            // Text_UpdateType
            // 
            this.Text_UpdateType.AutoSize = true;
            this.Text_UpdateType.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_UpdateType.ForeColor = System.Drawing.Color.Black;
            this.Text_UpdateType.Location = new System.Drawing.Point(4, 13);
            this.Text_UpdateType.Name = "Text_UpdateType";
            this.Text_UpdateType.Size = new System.Drawing.Size(56, 19);
            this.Text_UpdateType.TabIndex = 94;
            this.Text_UpdateType.Text = "Update";
            // 
            // StatusInfo
            // 
            this.StatusInfo.AutoSize = true;
            this.StatusInfo.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusInfo.ForeColor = System.Drawing.Color.Black;
            this.StatusInfo.Location = new System.Drawing.Point(74, 85);
            this.StatusInfo.Name = "StatusInfo";
            this.StatusInfo.Size = new System.Drawing.Size(0, 19);
            this.StatusInfo.TabIndex = 93;
            // 
            // Status
            // 
            this.Status.AutoSize = true;
            this.Status.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status.ForeColor = System.Drawing.Color.Black;
            this.Status.Location = new System.Drawing.Point(11, 84);
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(57, 19);
            this.Status.TabIndex = 92;
            this.Status.Text = "Status :";
            // 
            // Start
            // 
            this.Start.BackColor = System.Drawing.Color.OrangeRed;
            this.Start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Start.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Start.ForeColor = System.Drawing.Color.White;
            this.Start.Location = new System.Drawing.Point(319, 38);
            this.Start.Name = "Start";
            this.Start.Size = new System.Drawing.Size(75, 32);
            this.Start.TabIndex = 91;
            this.Start.Text = "Load";
            this.Start.UseVisualStyleBackColor = false;
            this.Start.Click += new System.EventHandler(this.Start_Click);
            // 
            // BN_Loadfile
            // 
            this.BN_Loadfile.BackColor = System.Drawing.Color.OrangeRed;
            this.BN_Loadfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BN_Loadfile.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BN_Loadfile.ForeColor = System.Drawing.Color.White;
            this.BN_Loadfile.Location = new System.Drawing.Point(238, 38);
            this.BN_Loadfile.Name = "BN_Loadfile";
            this.BN_Loadfile.Size = new System.Drawing.Size(75, 32);
            this.BN_Loadfile.TabIndex = 90;
            this.BN_Loadfile.Text = "Browse";
            this.BN_Loadfile.UseVisualStyleBackColor = false;
            this.BN_Loadfile.Click += new System.EventHandler(this.BN_Loadfile_Click);
            // 
            // PassRollbackMode
            // 
            this.PassRollbackMode.AutoSize = true;
            this.PassRollbackMode.Location = new System.Drawing.Point(259, 11);
            this.PassRollbackMode.Name = "PassRollbackMode";
            this.PassRollbackMode.Size = new System.Drawing.Size(131, 19);
            this.PassRollbackMode.TabIndex = 25;
            this.PassRollbackMode.Text = "Pass Rollback Mode";
            this.PassRollbackMode.UseVisualStyleBackColor = true;
            this.PassRollbackMode.Visible = false;
            // 
            // Abort
            // 
            this.Abort.Location = new System.Drawing.Point(8, 110);
            this.Abort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Abort.Name = "Abort";
            this.Abort.Size = new System.Drawing.Size(75, 27);
            this.Abort.TabIndex = 9;
            this.Abort.Text = "Abort";
            this.Abort.UseVisualStyleBackColor = true;
            this.Abort.Visible = false;
            this.Abort.Click += new System.EventHandler(this.Abort_Click);
            // 
            // FilePath_L
            // 
            this.FilePath_L.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilePath_L.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.FilePath_L.Enabled = false;
            this.FilePath_L.ForeColor = System.Drawing.Color.Black;
            this.FilePath_L.Location = new System.Drawing.Point(8, 44);
            this.FilePath_L.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FilePath_L.Name = "FilePath_L";
            this.FilePath_L.ReadOnly = true;
            this.FilePath_L.Size = new System.Drawing.Size(193, 23);
            this.FilePath_L.TabIndex = 3;
            // 
            // ValensDoctor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(797, 872);
            this.Controls.Add(this.DropFilePanel);
            this.Controls.Add(this.RXHDBT_Version);
            this.Controls.Add(this.Text_RXHDBT_Version);
            this.Controls.Add(this.TXHDBT_Version);
            this.Controls.Add(this.Text_TXHDBT_Version);
            this.Controls.Add(this.Text_Test);
            this.Controls.Add(this.Text_Firmware);
            this.Controls.Add(this.Text_SignalQuality);
            this.Controls.Add(this.Panel_Debug);
            this.Controls.Add(this.Debug_Text);
            this.Controls.Add(this.Panel_CableQuality);
            this.Controls.Add(this.Panel_Insturctions);
            this.Controls.Add(this.RJ45Pair);
            this.Controls.Add(this.VQ_BER);
            this.Controls.Add(this.VQ_10);
            this.Controls.Add(this.Cable_Length);
            this.Controls.Add(this.TMDS_Clock);
            this.Controls.Add(this.HPD);
            this.Controls.Add(this.HDMI_5V);
            this.Controls.Add(this.LINK);
            this.Controls.Add(this.RX_Version);
            this.Controls.Add(this.TX_Version);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.TEST_BUTTON);
            this.Controls.Add(this.Text_Video_Quality);
            this.Controls.Add(this.Text_Cable_Length);
            this.Controls.Add(this.Text_TMDS_Clock);
            this.Controls.Add(this.Text_HPD);
            this.Controls.Add(this.Text_HDMI_5V);
            this.Controls.Add(this.Text_LINK);
            this.Controls.Add(this.Text_RX_Version);
            this.Controls.Add(this.Text_TX_Version);
            this.Controls.Add(this.TextTitle);
            this.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "ValensDoctor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AT-HDR-EX-2PS Analyzer 2.6";
            this.Load += new System.EventHandler(this.ValensDoctor_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValensDoctor_KeyPress);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Panel_Insturctions.ResumeLayout(false);
            this.Panel_Insturctions.PerformLayout();
            this.Panel_CableQuality.ResumeLayout(false);
            this.Panel_CableQuality.PerformLayout();
            this.Panel_Debug.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RJ45Pair)).EndInit();
            this.DropFilePanel.ResumeLayout(false);
            this.DropFilePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Label TextTitle;
        private Label Text_TX_Version;
        private Label Text_RX_Version;
        private Label Text_LINK;
        private Label Text_HDMI_5V;
        private Label Text_HPD;
        private Label Text_TMDS_Clock;
        private Label Text_Cable_Length;
        private Label Text_Video_Quality;
        private Label Text_Cable_PairA;
        private Label Text_Cable_PairB;
        private Label Text_Cable_PairC;
        private Label Text_Cable_PairD;
        private Button TEST_BUTTON;
        private System.IO.Ports.SerialPort MyserialPort;
        private Timer ComPortDetect;
        private ToolStrip toolStrip1;
        private ToolStripComboBox ComSel;
        private ToolStripButton BN_DeviceInfo;
        private ToolStripSeparator toolStripSeparator1;
        private Label TX_Version;
        private Label RX_Version;
        private Label LINK;
        private Label HDMI_5V;
        private Label HPD;
        private Label TMDS_Clock;
        private Label Cable_Length;
        private Label VQ_10;
        private Label VQ_BER;
        private Label PairA;
        private Label PairB;
        private Label PairC;
        private Label PairD;
        private Timer thread_Test;
        private System.ComponentModel.BackgroundWorker BW_Test;
        private PictureBox RJ45Pair;
        private Panel Panel_Insturctions;
        private Label TextInsturctions;
        private ToolTip toolTip;
        private Panel Panel_CableQuality;
        private RichTextBox Debug_Text;
        private SaveFileDialog openLogFile;
        private Button BN_LogOn;
        private Button BN_Clear;
        private Button BN_Save_Log;
        private Timer UpdateDebugInfo;
        private Panel Panel_Debug;
        private Label Text_SignalQuality;
        private Label Text_Firmware;
        private Label Text_Test;
        private Label TXHDBT_Version;
        private Label Text_TXHDBT_Version;
        private Label RXHDBT_Version;
        private Label Text_RXHDBT_Version;
        private Panel DropFilePanel;
        private CheckBox PassRollbackMode;
        private Button Abort;
        private TextBox FilePath_L;
        private Button Start;
        private Button BN_Loadfile;
        private OpenFileDialog OpenFWFile;
        private ToolStripLabel toolStripLabel1;
        private Label StatusInfo;
        private Label Status;
        private Label UpdateType;
        private Label Text_UpdateType;
        private Label TextInsturctions4;
        private Label TextInsturctions3;
        private Label TextInsturctions2;
        private Label TextInsturctions1;
        private Label Text_HDBaseT;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label7;
        private Label label6;
    }
}
