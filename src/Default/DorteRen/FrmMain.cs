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


        private sValidateRangeIdMessage ValidateRandeIdMessage;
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
            byte[] txdata;
            if (Message[2].Command == "ValidaterangeId")
            {
                string x = "\0" + "\x4" + "Command=ValidateRangeId" + "&" + "RangeType=" + Message[2].RangeType + "&" + "Reference=" + Message[2].Reference + "&" + "Date=" + Message[2].sDate + "&" + "Time=" + Message[2].STime + "&";
                x = "\0" + Convert.ToString(Strings.Chr(x.Length + 2)) + x;
                txdata = StrToByteArray(x);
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
            bool functionReturnValue = false;
            FullPath = dir + "\\GARSATRO" + "\\GARSATRO" + Strings.Format(Microsoft.VisualBasic.DateAndTime.Now, "ddMMyyy") + ".log";
            try
            {
                System.IO.StreamWriter myFile = new System.IO.StreamWriter(FullPath,true);
                myFile.Write(Microsoft.VisualBasic.DateAndTime.Now.ToString()+ "  " + strData + "\r\n");
                myFile.Close();
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
            }

            return functionReturnValue;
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
            char functionReturnValue = '\0';

            int x = 0;

            //step through the bit mask
            do
            {
                if (Unit == Math.Pow(2, x))
                    return Strings.Chr(65 + x);
                x++;
            }
            while (!(x > 25));

            return functionReturnValue;

        }//GetDriveLetterFromMask

        public static int RegisterWindowMessage(string strMessage)
        {
            int functionReturnValue = 0;

            return functionReturnValue;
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
        public void VerifyCard(int MacineId, SparrowComms.sCardData carddata, bool IsVoucher, bool isPin)
        {
            switch (MacineId)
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                    ValidateRandeIdMessage.CardNumber = "NONE";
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
                lblActivity.Text = data.Substring(2);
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
            string ERPLogPath = ModLog.LogFilePath;
            try
            {
                System.IO.StreamWriter myFile = new System.IO.StreamWriter(ERPLogPath, true);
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
            }

        }

        private void txtDeilveries_TextChanged(object sender, EventArgs e)
        {
            if (txtDeilveries.Text == "")
            {
                return ;
            }
            try
            {
                TipTrayAmount = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(txtDeilveries.Text);
                ini.Write("settings", "TipTrayAmount", Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(txtDeilveries.Text));
            }
            catch (Exception ex)
            {
            }

        }
    }
}
