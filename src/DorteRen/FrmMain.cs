using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using DorteRen.INIreader;

namespace DorteRen
{
    public partial class FrmMain : Form
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVTYP_VOLUME = 0x2;

        private struct DEV_BROADCAST_HDR
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
        } ;

        private struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
            public short dbcv_flags;
        } ;

        public struct SDriveInfo
        {
            public string DriveLetter;
            public int Freespace;
            public string VolumeLabel;
        } ;

        public SDriveInfo DriveInfo = new SDriveInfo();

        private sStatusReply StatusResponse;

        private enum eMessageContent
        {
            StatusRequest = 0x1,
            AcknowledeCardKeypad = 0x2,
            SetNotInUseStatus = 0x3,
            ReadCalendar = 0x4,
            SetCalendar = 0x5,
            SetDispenserRateControl = 0x6,
            ReadActivityLog = 0x7,
            ReadDispenserCashRates = 0x8,
            SetDispenserCashRates = 0x9,
            DisplayTextMessage = 0xA,
            Print = 0xB,
            SlaveMode = 0xC
        } 

        private struct sRXMessage
        {
            public int ControllerAddress;
            public int MessageCode;
            public string data;
            public string BCC;
        } 

        private sRXMessage TempMessage;

        public struct sCardData
        {
            public int BasketSize;
            public string CostOfSelected;
            public int DeliveryCycles;
            public string CashCredit;
            public string StatusFlags;
            public int Reserved;
            public string CardNumber;
            public bool IsBarcode;
        } 

        private sCardData Cdata;



        //RANGE BALL CARD MEMBERS
        public struct sIssueGroup
        {
            public string price;
            public int NumberofBalls;
        } ;

        public struct sValidateRangeIdMessage
        {
            public int length;
            public int MessageNumber;
            public bool Rangeok;
            public string ErrorDescription;
            public string CardBalance;
            public string CustomerName;
            public string CardNumber;
            public sIssueGroup[] issueGroup;
        } 

        public struct sStatusReply
        {
            public string EPROMVers;
            public short TypeAndMode;
            public short CurrencyMode;
            public short NodeId;
            public short Status;
        } 


        private struct sMessageStatus
        {
            public string Version;
            public byte ControllerType;
            public byte CurrencyMode;
            public byte NodeId;
            public byte Reserved;
            public byte Datatype;
            public string Data;
        } 

        // Message structure used to send/receive information from node devices
        private sMessageString[] Message;


        private sValidateRangeIdMessage ValidateRangeIdMessage;
        private int GARSATROMachineCounter;
        private string ReturnData;
        private string RXBuffer;
        private string Pin;
        private bool IPConnected;
        private string ReturnMessage;
        private string FullPath;
        private bool AllowDebug;
        private bool BarcodeIsPin;
        private int TipTrayAmount;
        public string[] GetLogdataCommand = new string[9];
        private bool[] LastCommandWasLog = new bool[9];
        private string LastlogPath = "";

        private struct sMessageString
        {
            public string Command;
            public string RangeType;
            public string Reference;
            public string sDate;
            public string STime;
            public string IssueGroup;
            public int SelectedButtonNumber;
            public bool isVoucher;
            public bool IsPin;
        } 

        //GLOBAL VARIABLE FOR MESSAGE EXCHANGE

        string ErrorCode = "";
        string dir;
        INIreader.IniReader ini;
        public FrmMain()
        {
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            ReturnData = "";
            RXBuffer = "";
            Message = new sMessageString[9];
            AllowDebug = false;
            BarcodeIsPin = false;
            ini = new IniReader(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GARSATRO\\RangeBall.ini");
            Sp_com = new SparrowComms();
            InitializeComponent();
        }

        //-----------------PROTECTED OVERIDE FUNCTIONS----------------------//
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE && (int)m.WParam == DBT_DEVICEARRIVAL)
            {
                DEV_BROADCAST_HDR hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

                if (hdr.dbch_devicetype == DBT_DEVTYP_VOLUME)
                {
                    DEV_BROADCAST_VOLUME v = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                    DriveInfo.DriveLetter = GetDriveLetterFromMask(ref v.dbcv_unitmask).ToString() + ":\\";

                    DriveInfo.VolumeLabel = Microsoft.VisualBasic.FileSystem.Dir(DriveInfo.DriveLetter, Microsoft.VisualBasic.FileAttribute.Volume);
                    if (DriveInfo.VolumeLabel == "")
                        DriveInfo.VolumeLabel = "No Label";

                    System.IO.DriveInfo di = new System.IO.DriveInfo(DriveInfo.DriveLetter);
                    DriveInfo.Freespace = (int)Math.Min(di.TotalFreeSpace, int.MaxValue);

                    this.Enabled = false;
                    DorteRen.My.MyProject.Forms.FrmLog.Show();

                }
            }

            base.WndProc(ref m);
        }
        //-----------------EVENT PROCEDURES----------------------//
        private void WskESP2_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e)
        {
            IPConnected = true;
            Sp_com.StartPoll = true;
            DG.Rows[1].Cells[4].Value = IPConnected.ToString();
            if (Message[2].Command == "ValidaterangeId")
            {
                string x = "\0" + "\x4" + "Command=ValidateRangeId" + "&" + "RangeType=" + Message[2].RangeType + "&" + "Reference=" + Message[2].Reference + "&" + "Date=" + Message[2].sDate + "&" + "Time=" + Message[2].STime + "&";
                x = "\0" + Convert.ToString(Strings.Chr(x.Length + 2)) + x;
                WriteLogFile("Sent to  E-S-P machine " + Convert.ToString(GARSATROMachineCounter) + " " + x);
                WskESP2.Send(x);
            }
            if (Message[2].Command == "SetRangeUsage")
            {
                string x = "\0" + "\x4" + "Command=SetRangeUsage" + "&" + "RangeType=" + Message[2].RangeType + "&" + "Reference=" + Message[2].Reference + "&" + "IssueGroup=" + Message[2].IssueGroup + "&";
                x = "\0" + Convert.ToString(Strings.Chr(x.Length + 2)) + x;
                WriteLogFile("Sent to  E-S-P machine " + Convert.ToString(GARSATROMachineCounter) + " " + x);
                WskESP2.Send(x);
            }
        }

        public bool WriteLogFile(string strData)
        {
            FullPath = dir + "\\GARSATRO" + "\\GARSATRO" + Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "ddMMyyy") + ".log";
            try
            {
                System.IO.StreamWriter myFile = new System.IO.StreamWriter(FullPath,true);
                myFile.Write(Microsoft.VisualBasic.DateAndTime.Now.ToString()+ "  " + strData + "\r\n");
                myFile.Close();
                return true;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        private void RBBarcodeIsCard_CheckedChanged(object sender, EventArgs e)
        {
            BarcodeIsPin = !RBBarcodeIsCard.Checked;
            ini.Write("settings", "BarcodeIsPin", BarcodeIsPin);
        }

        private void RBBarcodeIsPIN_CheckedChanged(object sender, EventArgs e)
        {
            BarcodeIsPin = RBBarcodeIsPIN.Checked;
            ini.Write("settings", "BarcodeIsPin", BarcodeIsPin);
        }

        private char GetDriveLetterFromMask(ref int Unit)
        {
            int x = 0;

            //step through the bit mask
            do
            {
                if (Unit == Math.Pow(2, x))
                    return Strings.Chr(65 + x);
                x++;
            }
            while (!(x > 25));

            return '\0';

        }//GetDriveLetterFromMask

        public static int RegisterWindowMessage(string strMessage)
        {
            return 0;
        }//RegisterWindowMessage


        //checks to see if another instance of the program is already running then closes the second one
        public void CheckForExistingInstance()
        {
            //find out how many processes/instances of this program are running
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                MessageBox.Show("Programme is already running", "GARSATRO to E-S-P Communicator", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                Application.Exit();
            }
        }

        private void TmrIP_Tick(object sender, EventArgs e)
        {
        }
        public void VerifyCard(int MachineId, SparrowComms.sCardData carddata, bool IsVoucher, bool isPin)
        {
            switch (MachineId)
            {
                case 1:
                    //GARSATRO 1
                    Message[1].Command = "ValidaterangeId";
                    if (IsVoucher == true)
                    {
                        Message[1].RangeType = "P";
                        Message[1].IssueGroup = "1";
                    }
                    else
                    {
                        Message[1].RangeType = "C";
                        Message[1].IssueGroup = carddata.BasketSize.ToString();
                    }
                    Message[1].IsPin = isPin;
                    Message[1].isVoucher = IsVoucher;
                    Message[1].SelectedButtonNumber = carddata.BasketSize;
                    Message[1].Reference = carddata.CardNumber;
                    Message[1].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[1].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP1.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP1.Close();
                    WskESP1.Connect();
                    break;
                case 2:
                    Message[2].Command = "ValidaterangeId";
                    if (IsVoucher == true)
                    {
                        Message[2].RangeType = "P";
                        Message[2].IssueGroup = "1";
                    }
                    else
                    {
                        Message[2].RangeType = "C";
                        Message[2].IssueGroup = carddata.BasketSize.ToString();
                    }
                    Message[2].IsPin = isPin;
                    Message[2].isVoucher = IsVoucher;
                    Message[2].SelectedButtonNumber = carddata.BasketSize;
                    Message[2].Reference = carddata.CardNumber;
                    Message[2].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[2].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP2.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP2.Close();
                    WskESP2.Connect();
                    break;
                case 3:
                    //GARSATRO 3
                    Message[3].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[3].RangeType = "P";
                            Message[3].IssueGroup = "1";
                        }
                        else
                        {
                            Message[3].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[3].RangeType = "C";
                    }
                    Message[3].IsPin = isPin;
                    Message[3].isVoucher = IsVoucher;
                    Message[3].SelectedButtonNumber = carddata.BasketSize;
                    Message[3].Reference = carddata.CardNumber;
                    Message[3].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[3].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP3.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP3.Close();
                    WskESP3.Connect();
                    break;
                case 4:

                    Message[4].IsPin = isPin;
                    Message[4].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[4].RangeType = "P";
                            Message[4].IssueGroup = "1";
                        }
                        else
                        {
                            Message[4].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[4].RangeType = "C";
                    }
                    Message[4].isVoucher = IsVoucher;
                    Message[4].SelectedButtonNumber = carddata.BasketSize;
                    Message[4].Reference = carddata.CardNumber;
                    Message[4].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[4].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP4.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP4.Close();
                    WskESP4.Connect();
                    break;
                    case 5:

                    Message[5].IsPin = isPin;
                    Message[5].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[5].RangeType = "P";
                            Message[5].IssueGroup = "1";
                        }
                        else
                        {
                            Message[5].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[5].RangeType = "C";
                    }
                    Message[5].isVoucher = IsVoucher;
                    Message[5].SelectedButtonNumber = carddata.BasketSize;
                    Message[5].Reference = carddata.CardNumber;
                    Message[5].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[5].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP5.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP5.Close();
                    WskESP5.Connect();
                    break;
                case 6:

                    Message[6].IsPin = isPin;
                    Message[6].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[6].RangeType = "P";
                            Message[6].IssueGroup = "1";
                        }
                        else
                        {
                            Message[6].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[6].RangeType = "C";
                    }
                    Message[6].isVoucher = IsVoucher;
                    Message[6].SelectedButtonNumber = carddata.BasketSize;
                    Message[6].Reference = carddata.CardNumber;
                    Message[6].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[6].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP6.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP6.Close();
                    WskESP6.Connect();
                    break;
                case 7:

                    Message[7].IsPin = isPin;
                    Message[7].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[7].RangeType = "P";
                            Message[7].IssueGroup = "1";
                        }
                        else
                        {
                            Message[7].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[7].RangeType = "C";
                    }
                    Message[7].isVoucher = IsVoucher;
                    Message[7].SelectedButtonNumber = carddata.BasketSize;
                    Message[7].Reference = carddata.CardNumber;
                    Message[7].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[7].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP7.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP7.Close();
                    WskESP7.Connect();
                    break;
                case 8:

                    Message[8].IsPin = isPin;
                    Message[8].Command = "ValidaterangeId";
                    //Is this card a barcode if so treat as either card or pin depending on . Otherwise it will be treated as a card
                    if (carddata.IsBarcode == true)
                    {
                        if (BarcodeIsPin == true)
                        {
                            Message[8].RangeType = "P";
                            Message[8].IssueGroup = "1";
                        }
                        else
                        {
                            Message[8].RangeType = "C";
                        }
                    }
                    else
                    {
                        Message[8].RangeType = "C";
                    }
                    Message[8].isVoucher = IsVoucher;
                    Message[8].SelectedButtonNumber = carddata.BasketSize;
                    Message[8].Reference = carddata.CardNumber;
                    Message[8].sDate = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "dd/MM/yyyy");
                    Message[8].STime = Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "HH:mm");
                    ValidateRangeIdMessage.CardNumber = "NONE";
                    if (WskESP8.State != Winsock_Orcas.WinsockStates.Closed)
                        WskESP8.Close();
                    WskESP8.Connect();
                    break;

            }
        }

        private void Sp_com_UpdateComms(string data)
        {
            if (data.Substring(0, 2) == "IN")
            {
                lblActivity.Text = data.Substring(2);
                lblActivity.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                lblActivity.Text = data.Substring(3);
                lblActivity.BackColor = System.Drawing.Color.Red;
            }
        }
        
        private void Sp_com_Writelog(string Logdata)
        {
                if (ModLog.FullDebug)
                    WriteLogFile(Logdata);
            
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
         MsgBoxResult result = Interaction.MsgBox("Do you wish to set Full Debug on?",MsgBoxStyle.YesNo,"Communicator");
         if (result == MsgBoxResult.Yes)
         {
             ModLog.FullDebug = true;
         }

         if (result == MsgBoxResult.No)
         {
             ModLog.FullDebug = false;
         }
         {
         if (ModLog.FullDebug == true) 
         {
             this.Text = "GARSATRO to E-S-P Communicator - Version: " + DorteRen.My.MyProject.Application.Info.Version.ToString()+ " - FULL DEBUG MODE";
         }
         else
         {
             this.Text = "GARSATRO to E-S-P Communicator - Version: " + DorteRen.My.MyProject.Application.Info.Version.ToString();
         }
         }
        }

        public void StartLogging(string strData)
        {
            try
            {
                System.IO.StreamWriter myFile = new System.IO.StreamWriter(ModLog.LogFilePath, true);
                myFile.Write(strData + "\r\n");
                myFile.Close();
                ModLog.logcounter++;
                if (ModLog.totallogcount > 0)
                {
                    lblLogs.Text = "Loading Logs please wait" + "\r\n" + ModLog.logcounter.ToString() + " of " + ModLog.totallogcount.ToString();
                }
                if (ModLog.totallogcount == ModLog.logcounter)
                {
                    pnlLog.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogNotWritten(ex);
            }

        }

        private void txtDeliveries_TextChanged(object sender, EventArgs e)
        {
            if (txtDeliveries.Text == "")
            {
                return ;
            }
            try
            {
                TipTrayAmount = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(txtDeliveries.Text);
                ini.Write("settings", "TipTrayAmount", TipTrayAmount);
            }
            catch (Exception ex)
            {
            }

        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            CheckForExistingInstance();
            if (IsDisposed)
                return;
            dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            System.IO.Directory.CreateDirectory(dir + "\\GARSATRO");
            if (ini.ReadString("settings", "Licence", "") == "")
            {
                licence LicenceForm = new licence();
                if (LicenceForm.ShowDialog() != DialogResult.Yes || LicenceForm.Licence == "")
                {
                    Close();
                    return;
                }
                ini.Write("settings", "Licence", LicenceForm.Licence);
            }
            this.Text = "GARSATRO to E-S-P Communicator - Version: " + DorteRen.My.MyProject.Application.Info.Version.ToString();
            for (int n = 1; n <= 8; n++)
            {
                ModLog.GARSATROMachine[n].GARSATROIsEnabled = ini.ReadBoolean("settings", "Enabled" + n, false);
                DG.Rows.Add(ModLog.GARSATROMachine[n].GARSATROIsEnabled, n.ToString());
            }
            txtipaddress.Text = ini.ReadString("settings", "IPAddress", "");
            TxtPort.Text = ini.ReadString("settings", "IPPort", "");
            txtDeliveries.Text = ini.ReadString("settings", "TipTrayAmount", "");
            BarcodeIsPin = ini.ReadBoolean("settings", "BarcodeIsPin", false);
            RBBarcodeIsPIN.Checked = BarcodeIsPin;
            RBBarcodeIsCard.Checked = !BarcodeIsPin;
            CmbPort.Items.AddRange(Sp_com.GetPorts());
            CmbPort.Text = ini.ReadString("settings", "CommPort", "");
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
                this.Hide();
        }

        // Under Mono the window is still minimised while it is shown again, and must not be hidden then.
        private void NotifyIcon1_Click(object sender, EventArgs e)
        {
            this.Resize -= new System.EventHandler(this.FrmMain_Resize);
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Sp_com.Stop();
            foreach (Winsock_Orcas.Winsock Wsk in ESPSockets)
                Wsk.Close();
            NotifyIcon1.Visible = false;
        }

        private Winsock_Orcas.Winsock[] ESPSockets
        {
            get { return new Winsock_Orcas.Winsock[] { WskESP1, WskESP2, WskESP3, WskESP4, WskESP5, WskESP6, WskESP7, WskESP8 }; }
        }

        private void txtipaddress_TextChanged(object sender, EventArgs e)
        {
            ini.Write("settings", "IPAddress", txtipaddress.Text);
            foreach (Winsock_Orcas.Winsock Wsk in ESPSockets)
                Wsk.RemoteHost = txtipaddress.Text;
        }

        private void TxtPort_TextChanged(object sender, EventArgs e)
        {
            if (TxtPort.Text == "")
            {
                return;
            }
            try
            {
                int Port = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(TxtPort.Text);
                ini.Write("settings", "IPPort", Port);
                foreach (Winsock_Orcas.Winsock Wsk in ESPSockets)
                    Wsk.RemotePort = Port;
            }
            catch (Exception ex)
            {
            }
        }

        // The link is reopened only on a port that is listed, not on each keystroke of a half-typed name.
        private void CmbPort_TextChanged(object sender, EventArgs e)
        {
            if (Array.IndexOf(Sp_com.GetPorts(), CmbPort.Text) < 0)
                return;
            ini.Write("settings", "CommPort", CmbPort.Text);
            Sp_com.Start(CmbPort.Text);
        }

        private void DG_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0)
                return;
            bool Enabled = !Convert.ToBoolean(DG.Rows[e.RowIndex].Cells[0].Value);
            DG.Rows[e.RowIndex].Cells[0].Value = Enabled;
            ModLog.GARSATROMachine[e.RowIndex + 1].GARSATROIsEnabled = Enabled;
            ini.Write("settings", "Enabled" + (e.RowIndex + 1), Enabled);
        }

        private void Sp_com_RxData(int machineId, SparrowComms.sStatusReply Status, object ExtraData)
        {
            DataGridViewRow Row = DG.Rows[machineId - 1];
            if (!ModLog.GARSATROMachine[machineId].GARSATROIsConnected)
            {
                Row.Cells[2].Value = "Not Responding";
                return;
            }
            Row.Cells[2].Value = Status.Status == 0 ? "Mode " + Status.TypeAndMode : Sp_com.GetErrorString(Status.Status);
            Row.Cells[3].Value = ModLog.GARSATROMachine[machineId].GARSATRORxdata;
            if (ExtraData is SparrowComms.sCardData)
            {
                SparrowComms.sCardData Card = (SparrowComms.sCardData)ExtraData;
                VerifyCard(machineId, Card, Card.StatusFlags == "V", Card.StatusFlags == "P");
            }
            if (ExtraData is string)
                ReadLogData(machineId, (string)ExtraData);
        }

        private void WskESP1_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(1, WskESP1); }
        private void WskESP3_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(3, WskESP3); }
        private void WskESP4_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(4, WskESP4); }
        private void WskESP5_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(5, WskESP5); }
        private void WskESP6_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(6, WskESP6); }
        private void WskESP7_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(7, WskESP7); }
        private void WskESP8_Connected(object sender, Winsock_Orcas.WinsockConnectedEventArgs e) { SendToESP(8, WskESP8); }

        private void WskESP1_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(1, WskESP1); }
        private void WskESP2_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(2, WskESP2); }
        private void WskESP3_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(3, WskESP3); }
        private void WskESP4_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(4, WskESP4); }
        private void WskESP5_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(5, WskESP5); }
        private void WskESP6_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(6, WskESP6); }
        private void WskESP7_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(7, WskESP7); }
        private void WskESP8_DataArrival(object sender, Winsock_Orcas.WinsockDataArrivalEventArgs e) { ESPDataArrival(8, WskESP8); }

        private void WskESP1_Disconnected(object sender, EventArgs e) { ESPClosed(1, "False"); }
        private void WskESP2_Disconnected(object sender, EventArgs e) { ESPClosed(2, "False"); }
        private void WskESP3_Disconnected(object sender, EventArgs e) { ESPClosed(3, "False"); }
        private void WskESP4_Disconnected(object sender, EventArgs e) { ESPClosed(4, "False"); }
        private void WskESP5_Disconnected(object sender, EventArgs e) { ESPClosed(5, "False"); }
        private void WskESP6_Disconnected(object sender, EventArgs e) { ESPClosed(6, "False"); }
        private void WskESP7_Disconnected(object sender, EventArgs e) { ESPClosed(7, "False"); }
        private void WskESP8_Disconnected(object sender, EventArgs e) { ESPClosed(8, "False"); }

        private void WskESP1_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(1, e.Message); }
        private void WskESP2_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(2, e.Message); }
        private void WskESP3_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(3, e.Message); }
        private void WskESP4_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(4, e.Message); }
        private void WskESP5_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(5, e.Message); }
        private void WskESP6_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(6, e.Message); }
        private void WskESP7_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(7, e.Message); }
        private void WskESP8_ErrorReceived(object sender, Winsock_Orcas.WinsockErrorReceivedEventArgs e) { ESPClosed(8, e.Message); }

        // Sends machine n's request to the E-S-P server, as WskESP2_Connected does for machine 2.
        private void SendToESP(int n, Winsock_Orcas.Winsock Wsk)
        {
            IPConnected = true;
            Sp_com.StartPoll = true;
            DG.Rows[n - 1].Cells[4].Value = IPConnected.ToString();
            string x = null;
            if (Message[n].Command == "ValidaterangeId")
                x = "\0" + "\x4" + "Command=ValidateRangeId" + "&" + "RangeType=" + Message[n].RangeType + "&" + "Reference=" + Message[n].Reference + "&" + "Date=" + Message[n].sDate + "&" + "Time=" + Message[n].STime + "&";
            if (Message[n].Command == "SetRangeUsage")
                x = "\0" + "\x4" + "Command=SetRangeUsage" + "&" + "RangeType=" + Message[n].RangeType + "&" + "Reference=" + Message[n].Reference + "&" + "IssueGroup=" + Message[n].IssueGroup + "&";
            if (x == null)
                return;
            x = "\0" + Convert.ToString(Strings.Chr(x.Length + 2)) + x;
            WriteLogFile("Sent to  E-S-P machine " + Convert.ToString(n) + " " + x);
            Wsk.Send(x);
        }

        // The E-S-P server's answer for machine n, which may come in more than one piece.
        // A good validation is followed by SetRangeUsage; once the use is recorded the dispenser delivers.
        private void ESPDataArrival(int n, Winsock_Orcas.Winsock Wsk)
        {
            ReturnData = Wsk.Peek();
            if (ReturnData.Length < 4 || ReturnData.Length < ReturnData[0] * 256 + ReturnData[1])
                return;
            ReturnData = Wsk.Get();
            WriteLogFile("Received from E-S-P machine " + Convert.ToString(n) + " " + ReturnData);
            ValidateRangeIdMessage = ReadValidateRangeIdMessage(ReturnData);
            if (!ValidateRangeIdMessage.Rangeok)
            {
                WriteLogFile("Card " + Message[n].Reference + " refused at machine " + Convert.ToString(n) + ": " + ValidateRangeIdMessage.ErrorDescription);
                EndCard(n, Wsk, false);
            }
            else if (Message[n].Command == "SetRangeUsage")
            {
                WriteLogFile("Card " + ValidateRangeIdMessage.CardNumber + " (" + ValidateRangeIdMessage.CustomerName + ") used at machine " + Convert.ToString(n) + ", balance " + ValidateRangeIdMessage.CardBalance);
                EndCard(n, Wsk, true);
            }
            else
            {
                Message[n].Command = "SetRangeUsage";
                if (Message[n].RangeType == "C")
                    Message[n].IssueGroup = Message[n].SelectedButtonNumber.ToString();
                Wsk.Close();
                Wsk.Connect();
            }
        }

        private void EndCard(int n, Winsock_Orcas.Winsock Wsk, bool Deliver)
        {
            Message[n].Command = "";
            Wsk.Close();
            Sp_com.SendAcknowledgeGate(n, Deliver);
        }

        // A two-byte length, the two-byte message number, then Name=value& fields (IssueGroup=price,balls once a group).
        private sValidateRangeIdMessage ReadValidateRangeIdMessage(string x)
        {
            sValidateRangeIdMessage Answer = new sValidateRangeIdMessage();
            System.Collections.Generic.List<sIssueGroup> Groups = new System.Collections.Generic.List<sIssueGroup>();
            Answer.length = x[0] * 256 + x[1];
            Answer.MessageNumber = x[2] * 256 + x[3];
            foreach (string Field in x.Substring(4, Answer.length - 4).Split('&'))
            {
                string Value = Field.Substring(Field.IndexOf('=') + 1);
                switch (Field.Split('=')[0])
                {
                    case "Rangeok":
                        Answer.Rangeok = Value == "True";
                        break;
                    case "ErrorDescription":
                        Answer.ErrorDescription = Value;
                        break;
                    case "CardBalance":
                        Answer.CardBalance = Value;
                        break;
                    case "CustomerName":
                        Answer.CustomerName = Value;
                        break;
                    case "CardNumber":
                        Answer.CardNumber = Value;
                        break;
                    case "IssueGroup":
                        Groups.Add(new sIssueGroup { price = Value.Split(',')[0], NumberofBalls = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Value.Split(',')[1]) });
                        break;
                }
            }
            Answer.issueGroup = Groups.ToArray();
            return Answer;
        }

        // The connection for machine n has ended or failed: a card still waiting on it is refused at its dispenser.
        private void ESPClosed(int n, string Reason)
        {
            IPConnected = false;
            DG.Rows[n - 1].Cells[4].Value = Reason;
            WriteLogFile("E-S-P connection for machine " + Convert.ToString(n) + " closed: " + Reason);
            if (!string.IsNullOrEmpty(Message[n].Command))
            {
                WriteLogFile("Card " + Message[n].Reference + " refused at machine " + Convert.ToString(n) + ": no answer from E-S-P");
                EndCard(n, ESPSockets[n - 1], false);
            }
        }

        private void btngetLogs_Click(object sender, EventArgs e)
        {
            if (FolderBrowser.ShowDialog() != DialogResult.OK)
                return;
            GetLogs(FolderBrowser.SelectedPath);
        }

        // Asks each enabled dispenser that answers for its activity log, record by record, into a file in Folder.
        public void GetLogs(string Folder)
        {
            ModLog.LogFilePath = System.IO.Path.Combine(Folder, "GARSATRO" + Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "ddMMyyyyHHmmss") + ".log");
            ModLog.logcounter = 0;
            ModLog.totallogcount = 0;
            for (int n = 1; n <= 8; n++)
            {
                LastCommandWasLog[n] = ModLog.GARSATROMachine[n].GARSATROIsEnabled && ModLog.GARSATROMachine[n].GARSATROIsConnected;
                if (LastCommandWasLog[n])
                    RequestLogRecord(n, 0);
            }
            lblLogs.Text = "Loading Logs please wait";
            pnlLog.Visible = true;
            TmrLog.Enabled = true;
            EndLogRead();
        }

        private void RequestLogRecord(int n, int Record)
        {
            GetLogdataCommand[n] = Record.ToString("0000");
            ModLog.DataQueue[n].Enqueue(new ModLog.sMessage { Code = (int)eMessageContent.ReadActivityLog, message = GetLogdataCommand[n] });
        }

        // A log reply: the dispenser's record count, then the record asked for (none for record 0000).
        private void ReadLogData(int n, string Data)
        {
            if (!LastCommandWasLog[n])
                return;
            int Count = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Data.Substring(0, 4));
            int Record = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(GetLogdataCommand[n]);
            if (Record == 0)
            {
                ModLog.totallogcount += Count;
                try
                {
                    ModLog.OpenFile();
                    ModLog.objWriter.WriteLine("Dispenser " + Convert.ToString(n) + ": " + Convert.ToString(Count) + " records");
                    ModLog.CloseFile();
                }
                catch (Exception ex)
                {
                    LogNotWritten(ex);
                }
            }
            else
                StartLogging("Dispenser " + Convert.ToString(n) + ": " + Data.Substring(4));
            if (Record < Count)
                RequestLogRecord(n, Record + 1);
            else
            {
                LastCommandWasLog[n] = false;
                EndLogRead();
            }
        }

        // A dispenser that has stopped answering ends its part of the log retrieval.
        private void TmrLog_Tick(object sender, EventArgs e)
        {
            for (int n = 1; n <= 8; n++)
            {
                if (LastCommandWasLog[n] && !ModLog.GARSATROMachine[n].GARSATROIsConnected)
                {
                    LastCommandWasLog[n] = false;
                    WriteLogFile("Log read from dispenser " + Convert.ToString(n) + " stopped: the dispenser does not answer");
                }
            }
            EndLogRead();
        }

        private void EndLogRead()
        {
            if (Array.IndexOf(LastCommandWasLog, true) >= 0)
                return;
            TmrLog.Enabled = false;
            pnlLog.Visible = false;
        }

        // A log file that cannot be written ends the log read, and says why.
        private void LogNotWritten(Exception ex)
        {
            Array.Clear(LastCommandWasLog, 0, LastCommandWasLog.Length);
            EndLogRead();
            Interaction.MsgBox("The logs could not be written to " + ModLog.LogFilePath + "\r\n" + ex.Message, MsgBoxStyle.OkOnly, "Communicator");
        }
    }
}
