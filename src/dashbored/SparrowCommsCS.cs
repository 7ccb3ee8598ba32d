using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DorteRen
{
    public partial class SparrowComms
    {
        public delegate void RxDataEventHandler(int machineId, sStatusReply Status, object ExtraData);
        public delegate void UpdateCommsEventHandler(string data);
        public delegate void WritelogEventHandler(string Logdata);

        public struct sMessageStatus
        {
            public string Version;
            public byte ControllerType;
            public byte CurrencyMode;
            public byte NodeId;
            public byte Reserved;
            public byte Datatype;
            public string Data;
        }

        public struct sSizes
        {
            public double NormalRatePrice;
            public double SpecialRatePrice;
            public int NormalRateCycles;
            public double SpecialRateCycles;
        }

        public struct sCashRates
        {
            public int NumberofSizes;
            public string Reserved;
            public sSizes[] SizeData;
            public int[] Otherrates;
        }

        public struct sRXMessage
        {
            public int ControllerAddress;
            public int MessageCode;
            public string data;
            public string BCC;
        }

        public struct sStatusReply
        {
            public string EPROMVers;
            public short TypeAndMode;
            public short CurrencyMode;
            public short NodeId;
            public short Status;
        }

        public struct sCardData
        {
            public string Message;
            public int BasketSize;
            public string CostOfSelected;
            public int DeliveryCycles;
            public double CashCredit;
            public string StatusFlags;
            public int Reserved;
            public string CardNumber;
            public bool IsBarcode;
            public bool SpecialrateSelected;
        }

        public enum eMessageContent
        {
            StatusRequest = 1,
            AcknowledeCardKeypad,
            SetNotInUseStatus,
            ReadCalendar,
            SetCalendar,
            SetDispenserRateControl,
            ReadActivityLog,
            ReadDispenserCashRates,
            SetDispenserCashRates,
            DisplayTextMessage,
            Print,
            SlaveMode
        }
        public struct sIssueGroup
        {
            public string price;
            public int NumberofBalls;
        }
        public struct sGARSATROMachine
        {
            public bool GARSATROIsConnected;
            public int GarsatroButtonNumber;
            public string GARSATRORxdata;
            public sStatusReply Status;
            public bool SentRequest;
        }
        #region private definitions
        private int GARSATROMachineCounter;
        private string ReturnData;
        private string RXBuffer;
        private sRXMessage TempMessage;
        private sStatusReply StatusResponse;
        private sCardData Cdata;
        private string Pin;
        private bool IPConnected;
        private string ReturnMessage;
        private string FullPath;
        private bool AllowDebug;
        private bool BarcodeIsPin;
        private int TipTrayAmount;
        private bool[] LastCommandWasLog = new bool[9];
        private string LastlogPath;
        private bool ReadyToStart;
        #endregion

        private System.Windows.Forms.Timer _CommTimer;
        private System.Windows.Forms.Timer CommTimer
        {
            get { return _CommTimer; }
            set
            {
                EventHandler handler = CommTimer_Tick;
                if (_CommTimer != null)
                {
                    _CommTimer.Tick -= handler;
                }
                _CommTimer = value;
                if (_CommTimer != null)
                {
                    _CommTimer.Tick += handler;
                }
            }
        }

        private System.Windows.Forms.Timer _ResetTimer;
        private System.Windows.Forms.Timer ResetTimer
        {
            get { return _ResetTimer; }
            set
            {
                EventHandler handler = ResetTimer_Tick;
                if (_ResetTimer != null)
                {
                    _ResetTimer.Tick -= handler;
                }
                _ResetTimer = value;
                if (_ResetTimer != null)
                {
                    _ResetTimer.Tick += handler;
                }
            }
        }

        private System.IO.Ports.SerialPort _SP1;
        private System.IO.Ports.SerialPort SP1
        {
            get { return _SP1; }
            set
            {
                System.IO.Ports.SerialDataReceivedEventHandler handler = SP1_DataReceived;
                if (_SP1 != null)
                {
                    _SP1.DataReceived -= handler;
                }
                _SP1 = value;
                if (_SP1 != null)
                {
                    _SP1.DataReceived += handler;
                }
            }
        }

        public event RxDataEventHandler RxData;
        public event WritelogEventHandler Writelog;
        public event UpdateCommsEventHandler UpdateComms;

        public SparrowComms()
        {
            ReturnData = "";
            RXBuffer = "";
            AllowDebug = false;
            BarcodeIsPin = false;
            LastlogPath = "";
            ReadyToStart = false;

            CommTimer = new System.Windows.Forms.Timer();
            ResetTimer = new System.Windows.Forms.Timer();
            SP1 = new System.IO.Ports.SerialPort();

            CommTimer.Interval = 1000;
            ResetTimer.Interval = 2000;
            ResetTimer.Enabled = true;
        }

        public void Start(string PortName)
        {
            try
            {
                SP1.Close();
                SP1.BaudRate = 1200;
                SP1.PortName = PortName;
                SP1.Handshake = System.IO.Ports.Handshake.None;
                SP1.DataBits = 8;
                SP1.StopBits = System.IO.Ports.StopBits.One;
                SP1.Parity = System.IO.Ports.Parity.None;
                SP1.ReceivedBytesThreshold = 1;
                SP1.Open();
                SP1.RtsEnable = true;

                CommTimer.Enabled = true;
            }
            catch (Exception)
            {
                Interaction.MsgBox("Error in starting");
            }
        }

        public bool StartPoll
        {
            get { return ReadyToStart; }
            set { ReadyToStart = value; }
        }

        public string[] GetPorts()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }

        public string GetErrorString(int iError)
        {
            switch (iError)
            {
                case -9:
                    return "System Component Failure";
                case 0x14:
                    return "Display Fault";
                case -1:
                    return "Clock Fault";
                case 0x21:
                case 0x24:
                case 0x2A:
                    return "Log Fault";
                case 0x32:
                    return "PSU Fault";
                case 0x33:
                    return "Supply Voltage Fault";
                case 0x34:
                    return "Motor-Control Voltage Fault";
                case 0x35:
                    return "Aux Suppy Voltage Fault";
                case 60:
                    return "Change Hopper Overrun Fault";
                case 0x51:
                    return "No Ball Feed";
                case 0x52:
                    return "No Ball Delivery Current";
                case 0x54:
                    return "Ball Delivery Cycle Too brief";
                case 0x56:
                    return "Ball Delivery Cycle Parking fault";
                case 0x58:
                    return "Ball Delivery Motor Current Excessive";
                case 0x59:
                    return "Ball Delivery Blockage";
            }
            return "Unidentified Error";
        }

        public bool SendAcknowledeGate(int ControllerId, bool Unlock)
        {
            string message = "0000";
            if (Unlock)
                message = "0001";

            ModLog.DataQueue[ControllerId].Enqueue(new ModLog.sMessage { Code = Conversions.ToInteger("5"), message = message });
            Application.DoEvents();
            return true;
        }

        public void CommTimer_Tick(object sender, EventArgs e)
        {
            Comms();
        }

        private void ResetTimer_Tick(object sender, EventArgs e)
        {
        }
    }
}
