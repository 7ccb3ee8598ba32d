using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Runtime.CompilerServices;
using Winsock_Orcas;
using System.IO.Ports;
using DorteRen.My.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using DorteRen.My;


namespace DorteRen
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmMain : System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            WskESP1 = new Winsock_Orcas.Winsock();
            DG = new System.Windows.Forms.DataGridView();
            isEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            BoxId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Mode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            RXdata = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ESPConnected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SP1 = new System.IO.Ports.SerialPort(this.components);
            CmbPort = new System.Windows.Forms.ComboBox();
            lblCommPort = new System.Windows.Forms.Label();
            TxtPort = new System.Windows.Forms.TextBox();
            txtipaddress = new System.Windows.Forms.TextBox();
            LblPortnumber = new System.Windows.Forms.Label();
            LblIpaddress = new System.Windows.Forms.Label();
            NotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            RBBarcodeIsCard = new System.Windows.Forms.RadioButton();
            RBBarcodeIsPIN = new System.Windows.Forms.RadioButton();
            btngetLogs = new System.Windows.Forms.Button();
            FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            TmrIP = new System.Windows.Forms.Timer(this.components);
            LblBarcode = new System.Windows.Forms.Label();
            WskESP2 = new Winsock_Orcas.Winsock();
            WskESP3 = new Winsock_Orcas.Winsock();
            WskESP4 = new Winsock_Orcas.Winsock();
            WskESP5 = new Winsock_Orcas.Winsock();
            WskESP6 = new Winsock_Orcas.Winsock();
            WskESP7 = new Winsock_Orcas.Winsock();
            WskESP8 = new Winsock_Orcas.Winsock();
            TmrLog = new System.Windows.Forms.Timer(this.components);
            lblPulse = new System.Windows.Forms.Label();
            pnlLog = new System.Windows.Forms.Panel();
            lblLogs = new System.Windows.Forms.Label();
            PictureBox1 = new System.Windows.Forms.PictureBox();
            lblActivity = new System.Windows.Forms.Label();
            txtDeliveries = new System.Windows.Forms.TextBox();
            lblBalldelivery = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(_DG)).BeginInit();
            _pnlLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_PictureBox1)).BeginInit();
            SuspendLayout();
            //
            //WskESP1
            //
            WskESP1.BufferSize = 8192;
            WskESP1.LegacySupport = true;
            WskESP1.LocalPort = 8080;
            WskESP1.MaxPendingConnections = 1;
            WskESP1.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP1.RemoteHost = "localhost";
            WskESP1.RemotePort = 8080;
            //

            //DG
            //
            DG.AllowUserToAddRows = false;
            DG.AllowUserToDeleteRows = false;
            DG.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            DG.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { isEnabled, BoxId, Mode, RXdata, ESPConnected });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            DG.DefaultCellStyle = dataGridViewCellStyle2;
            DG.Location = new System.Drawing.Point(4, 90);
            DG.Name = "DG";
            DG.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            DG.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            DG.RowHeadersVisible = false;
            DG.Size = new System.Drawing.Size(753, 201);
            DG.TabIndex = 12;
            //
            //isEnabled
            //
            isEnabled.HeaderText = "Enabled";
            isEnabled.Name = "isEnabled";
            isEnabled.ReadOnly = true;
            //
            //BoxId
            //
            BoxId.HeaderText = "Dispenser Number";
            BoxId.Name = "BoxId";
            BoxId.ReadOnly = true;
            BoxId.Width = 150;
            //
            //Mode
            //
            Mode.HeaderText = "Mode";
            Mode.Name = "Mode";
            Mode.ReadOnly = true;
            //
            //RXdata
            //
            RXdata.HeaderText = "Received Data";
            RXdata.Name = "RXdata";
            RXdata.ReadOnly = true;
            RXdata.Width = 250;
            //
            //ESPConnected
            //
            ESPConnected.HeaderText = "ESP Connected";
            ESPConnected.Name = "ESPConnected";
            ESPConnected.ReadOnly = true;
            ESPConnected.Width = 150;
            //
            //CmbPort
            //

            CmbPort.FormattingEnabled = true;
            CmbPort.Location = new System.Drawing.Point(90, 65);
            CmbPort.Name = "CmbPort";
            CmbPort.Size = new System.Drawing.Size(141, 21);
            CmbPort.TabIndex = 18;
            //
            //lblCommPort
            //
            lblCommPort.BackColor = System.Drawing.Color.White;
            lblCommPort.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            lblCommPort.ForeColor = System.Drawing.Color.Black;
            lblCommPort.Location = new System.Drawing.Point(4, 65);
            lblCommPort.Name = "lblCommPort";
            lblCommPort.Size = new System.Drawing.Size(87, 16);
            lblCommPort.TabIndex = 17;
            lblCommPort.Text = "GARSATRO Comm Port";
            //
            //TxtPort
            //
            TxtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            TxtPort.Location = new System.Drawing.Point(90, 39);
            TxtPort.Name = "TxtPort";
            TxtPort.Size = new System.Drawing.Size(141, 20);
            TxtPort.TabIndex = 16;
            //
            //txtipaddress
            //
            txtipaddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtipaddress.Location = new System.Drawing.Point(90, 12);
            txtipaddress.Name = "txtipaddress";
            txtipaddress.Size = new System.Drawing.Size(141, 20);
            txtipaddress.TabIndex = 15;
            //
            //LblPortnumber
            //
            LblPortnumber.BackColor = System.Drawing.Color.White;
            LblPortnumber.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            LblPortnumber.ForeColor = System.Drawing.Color.Black;
            LblPortnumber.Location = new System.Drawing.Point(4, 39);
            LblPortnumber.Name = "LblPortnumber";
            LblPortnumber.Size = new System.Drawing.Size(87, 16);
            LblPortnumber.TabIndex = 14;
            LblPortnumber.Text = "E-S-P IP Port";
            //
            //LblIpaddress
            //
            LblIpaddress.BackColor = System.Drawing.Color.White;
            LblIpaddress.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            LblIpaddress.ForeColor = System.Drawing.Color.Black;
            LblIpaddress.Location = new System.Drawing.Point(4, 12);
            LblIpaddress.Name = "LblIpaddress";
            LblIpaddress.Size = new System.Drawing.Size(87, 16);
            LblIpaddress.TabIndex = 13;
            LblIpaddress.Text = "E-S-P IP Address";
           
            //
            //NotifyIcon1
            //
            NotifyIcon1.Icon = (Icon)resources.GetObject("NotifyIcon1.Icon");
            NotifyIcon1.Visible = true;
            //
            //RBBarcodeIsCard
            //
            RBBarcodeIsCard.AutoSize = true;
            RBBarcodeIsCard.Font = new System.Drawing.Font("Trebuchet MS", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            RBBarcodeIsCard.ForeColor = System.Drawing.Color.Black;
            RBBarcodeIsCard.Location = new System.Drawing.Point(4, 320);
            RBBarcodeIsCard.Name = "RBBarcodeIsCard";
            RBBarcodeIsCard.Size = new System.Drawing.Size(150, 20);
            RBBarcodeIsCard.TabIndex = 20;
            RBBarcodeIsCard.TabStop = true;
            RBBarcodeIsCard.Text = "Barcode treated as Card";
            RBBarcodeIsCard.UseVisualStyleBackColor = true;
            //
            //RBBarcodeIsPIN
            //
            RBBarcodeIsPIN.AutoSize = true;
            RBBarcodeIsPIN.Font = new System.Drawing.Font("Trebuchet MS", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            RBBarcodeIsPIN.ForeColor = System.Drawing.Color.Black;
            RBBarcodeIsPIN.Location = new System.Drawing.Point(4, 294);
            RBBarcodeIsPIN.Name = "RBBarcodeIsPIN";
            RBBarcodeIsPIN.Size = new System.Drawing.Size(143, 20);
            RBBarcodeIsPIN.TabIndex = 21;
            RBBarcodeIsPIN.TabStop = true;
            RBBarcodeIsPIN.Text = "Barcode treated as PIN";
            RBBarcodeIsPIN.UseVisualStyleBackColor = true;
            //
            //btngetLogs
            //
            btngetLogs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btngetLogs.Location = new System.Drawing.Point(616, 297);
            btngetLogs.Name = "btngetLogs";
            btngetLogs.Size = new System.Drawing.Size(141, 47);
            btngetLogs.TabIndex = 22;
            btngetLogs.Text = "Get Logs";
            btngetLogs.UseVisualStyleBackColor = true;

            //
            //TmrIP
            //
            TmrIP.Interval = 4000;
            //
            //LblBarcode
            //
            LblBarcode.AutoSize = true;
            LblBarcode.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            LblBarcode.ForeColor = System.Drawing.Color.White;
            LblBarcode.Location = new System.Drawing.Point(9, 307);
            LblBarcode.Name = "LblBarcode";
            LblBarcode.Size = new System.Drawing.Size(0, 18);
            LblBarcode.TabIndex = 23;
            LblBarcode.Visible = false;
            //
            //WskESP2
            //
            WskESP2.BufferSize = 8192;
            WskESP2.LegacySupport = true;
            WskESP2.LocalPort = 8080;
            WskESP2.MaxPendingConnections = 1;
            WskESP2.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP2.RemoteHost = "localhost";
            WskESP2.RemotePort = 8080;
            //
            //WskESP3
            //
            WskESP3.BufferSize = 8192;
            WskESP3.LegacySupport = true;
            WskESP3.LocalPort = 8080;
            WskESP3.MaxPendingConnections = 1;
            WskESP3.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP3.RemoteHost = "localhost";
            WskESP3.RemotePort = 8080;
            //
            //WskESP4
            //
            WskESP4.BufferSize = 8192;
            WskESP4.LegacySupport = true;
            WskESP4.LocalPort = 8080;
            WskESP4.MaxPendingConnections = 1;
            WskESP4.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP4.RemoteHost = "localhost";
            WskESP4.RemotePort = 8080;
            //
            //WskESP5
            //
            WskESP5.BufferSize = 8192;
            WskESP5.LegacySupport = true;
            WskESP5.LocalPort = 8080;
            WskESP5.MaxPendingConnections = 1;
            WskESP5.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP5.RemoteHost = "localhost";
            WskESP5.RemotePort = 8080;
            //
          
            //WskESP6
            //
            WskESP6.BufferSize = 8192;
            WskESP6.LegacySupport = true;
            WskESP6.LocalPort = 8080;
            WskESP6.MaxPendingConnections = 1;
            WskESP6.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP6.RemoteHost = "localhost";
            WskESP6.RemotePort = 8080;
            //
            //WskESP7
            //
            WskESP7.BufferSize = 8192;
            WskESP7.LegacySupport = true;
            WskESP7.LocalPort = 8080;
            WskESP7.MaxPendingConnections = 1;
            WskESP7.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP7.RemoteHost = "localhost";
            WskESP7.RemotePort = 8080;
            //
            //WskESP8
            //
            WskESP8.BufferSize = 8192;
            WskESP8.LegacySupport = true;
            WskESP8.LocalPort = 8080;
            WskESP8.MaxPendingConnections = 1;
            WskESP8.Protocol = Winsock_Orcas.WinsockProtocol.Tcp;
            WskESP8.RemoteHost = "localhost";
            WskESP8.RemotePort = 8080;
            //
            //TmrLog
            //
            TmrLog.Interval = 5000;
            //
            //lblPulse
            //
            lblPulse.BackColor = System.Drawing.Color.LimeGreen;
            lblPulse.Location = new System.Drawing.Point(90, 1);
            lblPulse.Name = "lblPulse";
            lblPulse.Size = new System.Drawing.Size(141, 6);
            lblPulse.TabIndex = 24;
            //
            //pnlLog
            //
            pnlLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlLog.Controls.Add(lblLogs);
            pnlLog.Location = new System.Drawing.Point(77, 124);
            pnlLog.Name = "pnlLog";
            pnlLog.Size = new System.Drawing.Size(621, 151);
            pnlLog.TabIndex = 26;
            pnlLog.Visible = false;
            //
            //lblLogs
            //
            lblLogs.Font = new System.Drawing.Font("Trebuchet MS", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            lblLogs.ForeColor = System.Drawing.Color.Black;
            lblLogs.Location = new System.Drawing.Point(51, 36);
            lblLogs.Name = "lblLogs";
            lblLogs.Size = new System.Drawing.Size(522, 76);
            lblLogs.TabIndex = 0;
            lblLogs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //PictureBox1
            //
            PictureBox1.Image = My.Resources.Resources.garsatro_logo;
            PictureBox1.Location = new System.Drawing.Point(507, 3);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new System.Drawing.Size(292, 84);
            PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            PictureBox1.TabIndex = 19;
            PictureBox1.TabStop = false;
            //
            //lblActivity
            //
            lblActivity.BackColor = System.Drawing.Color.LimeGreen;
            lblActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            lblActivity.ForeColor = System.Drawing.Color.White;
            lblActivity.Location = new System.Drawing.Point(363, 63);
            lblActivity.Name = "lblActivity";
            lblActivity.Size = new System.Drawing.Size(96, 20);
            lblActivity.TabIndex = 27;
            lblActivity.Text = "test";
            lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //txtDeliveries
            //
            _txtDeliveries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtDeliveries.Location = new System.Drawing.Point(363, 13);
            _txtDeliveries.Name = "txtDeliveries";
            _txtDeliveries.Size = new System.Drawing.Size(96, 20);
            _txtDeliveries.TabIndex = 29;
            //
            //lblBalldelivery
            //
            lblBalldelivery.BackColor = System.Drawing.Color.White;
            lblBalldelivery.Font = new System.Drawing.Font("Trebuchet MS", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            lblBalldelivery.ForeColor = System.Drawing.Color.Black;
            lblBalldelivery.Location = new System.Drawing.Point(237, 12);
            lblBalldelivery.Name = "lblBalldelivery";
            lblBalldelivery.Size = new System.Drawing.Size(120, 16);
            lblBalldelivery.TabIndex = 28;
            lblBalldelivery.Text = "# of balls/delivery";
            //
            //FrmMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(760, 347);
            this.Controls.Add(_txtDeliveries);
            this.Controls.Add(lblBalldelivery);
            this.Controls.Add(lblActivity);
            this.Controls.Add(pnlLog);
            this.Controls.Add(lblPulse);
            this.Controls.Add(LblBarcode);
            this.Controls.Add(btngetLogs);
            this.Controls.Add(RBBarcodeIsPIN);
            this.Controls.Add(RBBarcodeIsCard);
            this.Controls.Add(PictureBox1);
            this.Controls.Add(CmbPort);
            this.Controls.Add(lblCommPort);
            this.Controls.Add(TxtPort);
            this.Controls.Add(txtipaddress);
            this.Controls.Add(LblPortnumber);
            this.Controls.Add(LblIpaddress);
            this.Controls.Add(DG);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.Text = "GARSATRO to E-S-P Communicator";
            ((System.ComponentModel.ISupportInitialize)(_DG)).EndInit();
            _pnlLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_PictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        private Winsock_Orcas.Winsock _WskESP1;

        internal virtual Winsock_Orcas.Winsock WskESP1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP1_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP1_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP1_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP1_Connected;
                if (_WskESP1 != null)
                {
                    _WskESP1.ErrorReceived -= EventHandler;
                    _WskESP1.Disconnected -= EventHandler1;
                    _WskESP1.DataArrival -= EventHandler2;
                    _WskESP1.Connected -= EventHandler3;
                }
                _WskESP1 = value;
                if (_WskESP1 != null)
                {
                    _WskESP1.ErrorReceived += EventHandler;
                    _WskESP1.Disconnected += EventHandler1;
                    _WskESP1.DataArrival += EventHandler2;
                    _WskESP1.Connected += EventHandler3;
                }
            }
        }
        private System.Windows.Forms.DataGridView _DG;

        internal virtual System.Windows.Forms.DataGridView DG
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _DG;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.DataGridViewCellEventHandler EventHandler = DG_CellContentClick;
                if (_DG != null)
                {
                    _DG.CellContentClick -= EventHandler;
                }
                _DG = value;
                if (_DG != null)
                {
                    _DG.CellContentClick += EventHandler;
                }
            }
        }

        private System.IO.Ports.SerialPort _SP1;

        internal virtual System.IO.Ports.SerialPort SP1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SP1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SP1 = value;
            }
        }

        private System.Windows.Forms.ComboBox _CmbPort;

        internal virtual System.Windows.Forms.ComboBox CmbPort
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CmbPort;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = CmbPort_TextChanged;
                if (_CmbPort != null)
                {
                    _CmbPort.TextChanged -= EventHandler;
                }
                _CmbPort = value;
                if (_CmbPort != null)
                {
                    _CmbPort.TextChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _lblCommPort;

        internal virtual System.Windows.Forms.Label lblCommPort
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblCommPort;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCommPort = value;
            }
        }

        private System.Windows.Forms.TextBox _TxtPort;

        internal virtual System.Windows.Forms.TextBox TxtPort
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TxtPort;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = TxtPort_TextChanged;
                if (_TxtPort != null)
                {
                    _TxtPort.TextChanged -= EventHandler;
                }
                _TxtPort = value;
                if (_TxtPort != null)
                {
                    _TxtPort.TextChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.TextBox _txtipaddress;

        internal virtual System.Windows.Forms.TextBox txtipaddress
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtipaddress;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = txtipaddress_TextChanged;
                if (_txtipaddress != null)
                {
                    _txtipaddress.TextChanged -= EventHandler;
                }
                _txtipaddress = value;
                if (_txtipaddress != null)
                {
                    _txtipaddress.TextChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _LblPortnumber;

        internal virtual System.Windows.Forms.Label LblPortnumber
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LblPortnumber;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LblPortnumber = value;
            }
        }

        private System.Windows.Forms.Label _LblIpaddress;

        internal virtual System.Windows.Forms.Label LblIpaddress
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LblIpaddress;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LblIpaddress = value;
            }
        }

        private System.Windows.Forms.PictureBox _PictureBox1;

        internal virtual System.Windows.Forms.PictureBox PictureBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PictureBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = PictureBox1_Click;
                if (_PictureBox1 != null)
                {
                    _PictureBox1.Click -= EventHandler;
                }
                _PictureBox1 = value;
                if (_PictureBox1 != null)
                {
                    _PictureBox1.Click += EventHandler;
                }
            }
        }

        private System.Windows.Forms.NotifyIcon _NotifyIcon1;

        internal virtual System.Windows.Forms.NotifyIcon NotifyIcon1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _NotifyIcon1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = NotifyIcon1_Click;
                if (_NotifyIcon1 != null)
                {
                    _NotifyIcon1.Click -= EventHandler;
                }
                _NotifyIcon1 = value;
                if (_NotifyIcon1 != null)
                {
                    _NotifyIcon1.Click += EventHandler;
                }
            }
        }

        private System.Windows.Forms.RadioButton _RBBarcodeIsCard;

        internal virtual System.Windows.Forms.RadioButton RBBarcodeIsCard
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RBBarcodeIsCard;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = RBBarcodeIsCard_CheckedChanged;
                if (_RBBarcodeIsCard != null)
                {
                    _RBBarcodeIsCard.CheckedChanged -= EventHandler;
                }
                _RBBarcodeIsCard = value;
                if (_RBBarcodeIsCard != null)
                {
                    _RBBarcodeIsCard.CheckedChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.RadioButton _RBBarcodeIsPIN;

        internal virtual System.Windows.Forms.RadioButton RBBarcodeIsPIN
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RBBarcodeIsPIN;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = RBBarcodeIsPIN_CheckedChanged;
                if (_RBBarcodeIsPIN != null)
                {
                    _RBBarcodeIsPIN.CheckedChanged -= EventHandler;
                }
                _RBBarcodeIsPIN = value;
                if (_RBBarcodeIsPIN != null)
                {
                    _RBBarcodeIsPIN.CheckedChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.DataGridViewCheckBoxColumn _isEnabled;

        internal virtual System.Windows.Forms.DataGridViewCheckBoxColumn isEnabled
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _isEnabled;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _isEnabled = value;
            }
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn _BoxId;

        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn BoxId
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BoxId;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BoxId = value;
            }
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn _Mode;

        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Mode
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Mode;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Mode = value;
            }
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn _RXdata;

        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn RXdata
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RXdata;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _RXdata = value;
            }
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn _ESPConnected;

        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ESPConnected
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ESPConnected;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ESPConnected = value;
            }
        }

        private System.Windows.Forms.Button _btngetLogs;

        internal virtual System.Windows.Forms.Button btngetLogs
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btngetLogs;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = btngetLogs_Click;
                if (_btngetLogs != null)
                {
                    _btngetLogs.Click -= EventHandler;
                }
                _btngetLogs = value;
                if (_btngetLogs != null)
                {
                    _btngetLogs.Click += EventHandler;
                }
            }
        }

        private System.Windows.Forms.FolderBrowserDialog _FolderBrowser;

        internal virtual System.Windows.Forms.FolderBrowserDialog FolderBrowser
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FolderBrowser;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _FolderBrowser = value;
            }
        }

        private System.Windows.Forms.Timer _TmrIP;

        internal virtual System.Windows.Forms.Timer TmrIP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TmrIP;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = TmrIP_Tick;
                if (_TmrIP != null)
                {
                    _TmrIP.Tick -= EventHandler;
                }
                _TmrIP = value;
                if (_TmrIP != null)
                {
                    _TmrIP.Tick += EventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _LblBarcode;

        internal virtual System.Windows.Forms.Label LblBarcode
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LblBarcode;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LblBarcode = value;
            }
        }

        private Winsock_Orcas.Winsock _WskESP2;

        internal virtual Winsock_Orcas.Winsock WskESP2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP2_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP2_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP2_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP2_Connected;
                if (_WskESP2 != null)
                {
                    _WskESP2.ErrorReceived -= EventHandler;
                    _WskESP2.Disconnected -= EventHandler1;
                    _WskESP2.DataArrival -= EventHandler2;
                    _WskESP2.Connected -= EventHandler3;
                }
                _WskESP2 = value;
                if (_WskESP2 != null)
                {
                    _WskESP2.ErrorReceived += EventHandler;
                    _WskESP2.Disconnected += EventHandler1;
                    _WskESP2.DataArrival += EventHandler2;
                    _WskESP2.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP3;

        internal virtual Winsock_Orcas.Winsock WskESP3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP3_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP3_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP3_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP3_Connected;
                if (_WskESP3 != null)
                {
                    _WskESP3.ErrorReceived -= EventHandler;
                    _WskESP3.Disconnected -= EventHandler1;
                    _WskESP3.DataArrival -= EventHandler2;
                    _WskESP3.Connected -= EventHandler3;
                }
                _WskESP3 = value;
                if (_WskESP3 != null)
                {
                    _WskESP3.ErrorReceived += EventHandler;
                    _WskESP3.Disconnected += EventHandler1;
                    _WskESP3.DataArrival += EventHandler2;
                    _WskESP3.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP4;

        internal virtual Winsock_Orcas.Winsock WskESP4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP4_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP4_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP4_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP4_Connected;
                if (_WskESP4 != null)
                {
                    _WskESP4.ErrorReceived -= EventHandler;
                    _WskESP4.Disconnected -= EventHandler1;
                    _WskESP4.DataArrival -= EventHandler2;
                    _WskESP4.Connected -= EventHandler3;
                }
                _WskESP4 = value;
                if (_WskESP4 != null)
                {
                    _WskESP4.ErrorReceived += EventHandler;
                    _WskESP4.Disconnected += EventHandler1;
                    _WskESP4.DataArrival += EventHandler2;
                    _WskESP4.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP5;

        internal virtual Winsock_Orcas.Winsock WskESP5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP5_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP5_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP5_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP5_Connected;
                if (_WskESP5 != null)
                {
                    _WskESP5.ErrorReceived -= EventHandler;
                    _WskESP5.Disconnected -= EventHandler1;
                    _WskESP5.DataArrival -= EventHandler2;
                    _WskESP5.Connected -= EventHandler3;
                }
                _WskESP5 = value;
                if (_WskESP5 != null)
                {
                    _WskESP5.ErrorReceived += EventHandler;
                    _WskESP5.Disconnected += EventHandler1;
                    _WskESP5.DataArrival += EventHandler2;
                    _WskESP5.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP6;

        internal virtual Winsock_Orcas.Winsock WskESP6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP6_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP6_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP6_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP6_Connected;
                if (_WskESP6 != null)
                {
                    _WskESP6.ErrorReceived -= EventHandler;
                    _WskESP6.Disconnected -= EventHandler1;
                    _WskESP6.DataArrival -= EventHandler2;
                    _WskESP6.Connected -= EventHandler3;
                }
                _WskESP6 = value;
                if (_WskESP6 != null)
                {
                    _WskESP6.ErrorReceived += EventHandler;
                    _WskESP6.Disconnected += EventHandler1;
                    _WskESP6.DataArrival += EventHandler2;
                    _WskESP6.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP7;

        internal virtual Winsock_Orcas.Winsock WskESP7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP7;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP7_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP7_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP7_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP7_Connected;
                if (_WskESP7 != null)
                {
                    _WskESP7.ErrorReceived -= EventHandler;
                    _WskESP7.Disconnected -= EventHandler1;
                    _WskESP7.DataArrival -= EventHandler2;
                    _WskESP7.Connected -= EventHandler3;
                }
                _WskESP7 = value;
                if (_WskESP7 != null)
                {
                    _WskESP7.ErrorReceived += EventHandler;
                    _WskESP7.Disconnected += EventHandler1;
                    _WskESP7.DataArrival += EventHandler2;
                    _WskESP7.Connected += EventHandler3;
                }
            }
        }

        private Winsock_Orcas.Winsock _WskESP8;

        internal virtual Winsock_Orcas.Winsock WskESP8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WskESP8;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Winsock_Orcas.IWinsock.ErrorReceivedEventHandler EventHandler = WskESP8_ErrorReceived;
                Winsock_Orcas.IWinsock.DisconnectedEventHandler EventHandler1 = WskESP8_Disconnected;
                Winsock_Orcas.IWinsock.DataArrivalEventHandler EventHandler2 = WskESP8_DataArrival;
                Winsock_Orcas.IWinsock.ConnectedEventHandler EventHandler3 = WskESP8_Connected;
                if (_WskESP8 != null)
                {
                    _WskESP8.ErrorReceived -= EventHandler;
                    _WskESP8.Disconnected -= EventHandler1;
                    _WskESP8.DataArrival -= EventHandler2;
                    _WskESP8.Connected -= EventHandler3;
                }
                _WskESP8 = value;
                if (_WskESP8 != null)
                {
                    _WskESP8.ErrorReceived += EventHandler;
                    _WskESP8.Disconnected += EventHandler1;
                    _WskESP8.DataArrival += EventHandler2;
                    _WskESP8.Connected += EventHandler3;
                }
            }
        }

        private System.Windows.Forms.Timer _TmrLog;

        internal virtual System.Windows.Forms.Timer TmrLog
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TmrLog;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = TmrLog_Tick;
                if (_TmrLog != null)
                {
                    _TmrLog.Tick -= EventHandler;
                }
                _TmrLog = value;
                if (_TmrLog != null)
                {
                    _TmrLog.Tick += EventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _lblPulse;

        internal virtual System.Windows.Forms.Label lblPulse
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblPulse;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPulse = value;
            }
        }

        private System.Windows.Forms.Panel _pnlLog;

        internal virtual System.Windows.Forms.Panel pnlLog
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _pnlLog;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pnlLog = value;
            }
        }

        private System.Windows.Forms.Label _lblLogs;

        internal virtual System.Windows.Forms.Label lblLogs
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblLogs;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLogs = value;
            }
        }

        private System.Windows.Forms.Label _lblActivity;

        internal virtual System.Windows.Forms.Label lblActivity
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblActivity;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblActivity = value;
            }
        }

        private System.Windows.Forms.TextBox _txtDeliveries;

        internal virtual System.Windows.Forms.TextBox txtDeliveries
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtDeliveries;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler EventHandler = txtDeliveries_TextChanged;
                if (_txtDeliveries != null)
                {
                    _txtDeliveries.TextChanged -= EventHandler;
                }
                _txtDeliveries = value;
                if (_txtDeliveries != null)
                {
                    _txtDeliveries.TextChanged += EventHandler;
                }
            }
        }

        private System.Windows.Forms.Label _lblBalldelivery;

        internal virtual System.Windows.Forms.Label lblBalldelivery
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblBalldelivery;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblBalldelivery = value;
            }
        }

        private SparrowComms _Sp_com;

        public virtual SparrowComms Sp_com
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Sp_com;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                SparrowComms.RxDataEventHandler EventHandler = Sp_com_RxData;
                SparrowComms.WritelogEventHandler EventHandler1 = Sp_com_Writelog;
                SparrowComms.UpdateCommsEventHandler EventHandler2 = Sp_com_UpdateComms;
                if (_Sp_com != null)
                {
                    _Sp_com.RxData -= EventHandler;
                    _Sp_com.Writelog -= EventHandler1;
                    _Sp_com.UpdateComms -= EventHandler2;
                }
                _Sp_com = value;
                if (_Sp_com != null)
                {
                    _Sp_com.RxData += EventHandler;
                    _Sp_com.Writelog += EventHandler1;
                    _Sp_com.UpdateComms += EventHandler2;
                }
            }
        }
    }

}
