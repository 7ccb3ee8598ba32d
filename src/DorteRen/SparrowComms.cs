using System;
using System.Globalization;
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
            public bool GARSATROIsEnabled;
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
        private readonly object RXLock = new object();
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
            for (int i = 0; i < ModLog.DataQueue.Length; i++)
                ModLog.DataQueue[i] = new System.Collections.Queue();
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
                if (Type.GetType("Mono.Runtime") == null) SP1.ReceivedBytesThreshold = 1; // Mono does not implement it; 1 is the default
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

        public bool SendAcknowledgeGate(int ControllerId, bool Unlock)
        {
            string message = "0000";
            if (Unlock)
                message = "0001";

            ModLog.DataQueue[ControllerId].Enqueue(new ModLog.sMessage { Code = (int)eMessageContent.AcknowledeCardKeypad, message = message });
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

        public void Stop()
        {
            CommTimer.Enabled = false;
            SP1.Close();
        }

        // Every message to and from a dispenser has one framing:
        //   STX, node address (2 decimal digits, 01-08), message code (2 hex digits, eMessageContent),
        //   data (printable text), ETX, block check (2 hex digits: the XOR of every character
        //   from the node address up to and including the ETX).
        // A status reply's data: EPROM version (4 characters), type and mode, currency mode, node id and
        // status (2 hex digits each; the status is a signed byte, 0 when the dispenser has no fault), then,
        // when a player has presented something, its kind (C card, P PIN, V voucher, B barcode), the button
        // chosen (1 digit) and the card number. A ReadActivityLog request's data is the record number wanted
        // (4 digits, 0000 for none); its reply's data is the dispenser's record count (4 digits), then that record.
        internal static string Frame(int ControllerAddress, int MessageCode, string data)
        {
            string body = ControllerAddress.ToString("00") + MessageCode.ToString("X2") + data + "\x03";
            return "\x02" + body + BlockCheck(body);
        }

        private static string BlockCheck(string body)
        {
            int bcc = 0;
            foreach (char c in body)
                bcc ^= c;
            return bcc.ToString("X2");
        }

        // Each tick: take in the replies that have come, note a dispenser that did not answer its last
        // request, then send the next enabled dispenser its queued message or a status request.
        private void Comms()
        {
            ReadWaiting();
            string frame;
            while ((frame = NextFrame()) != null)
                HandleReply(frame);

            int n = GARSATROMachineCounter;
            if (n > 0 && ModLog.GARSATROMachine[n].SentRequest)
            {
                ModLog.GARSATROMachine[n].SentRequest = false;
                ModLog.GARSATROMachine[n].GARSATROIsConnected = false;
                RxData?.Invoke(n, ModLog.GARSATROMachine[n].Status, null);
            }
            for (int i = 1; i <= 8; i++)
            {
                n = n % 8 + 1;
                if (ModLog.GARSATROMachine[n].GARSATROIsEnabled)
                {
                    ModLog.sMessage message = new ModLog.sMessage { Code = (int)eMessageContent.StatusRequest, message = "" };
                    if (ModLog.DataQueue[n].Count > 0)
                        message = (ModLog.sMessage)ModLog.DataQueue[n].Dequeue();
                    frame = Frame(n, message.Code, message.message);
                    SP1.Write(frame);
                    GARSATROMachineCounter = n;
                    ModLog.GARSATROMachine[n].SentRequest = true;
                    UpdateComms?.Invoke("OUTTX " + n);
                    Writelog?.Invoke("OUT " + frame);
                    return;
                }
            }
        }

        private void SP1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            ReadWaiting();
        }

        // Mono never raises DataReceived, so the timer gathers what waits on the port as well.
        private void ReadWaiting()
        {
            lock (RXLock)
            {
                if (SP1.IsOpen && SP1.BytesToRead > 0)
                    RXBuffer += SP1.ReadExisting();
            }
        }

        // Takes the next whole frame out of RXBuffer, or null while none has fully come.
        private string NextFrame()
        {
            lock (RXLock)
            {
                int start = RXBuffer.IndexOf('\x02');
                int end = start < 0 ? -1 : RXBuffer.IndexOf('\x03', start);
                if (end < 0 || RXBuffer.Length < end + 3)
                {
                    RXBuffer = start < 0 ? "" : RXBuffer.Substring(start);
                    return null;
                }
                string frame = RXBuffer.Substring(start, end + 3 - start);
                RXBuffer = RXBuffer.Substring(end + 3);
                return frame;
            }
        }

        private void HandleReply(string frame)
        {
            object ExtraData = null;
            try
            {
                string body = frame.Substring(1, frame.Length - 3);
                TempMessage.BCC = frame.Substring(frame.Length - 2);
                TempMessage.ControllerAddress = int.Parse(body.Substring(0, 2));
                TempMessage.MessageCode = int.Parse(body.Substring(2, 2), NumberStyles.HexNumber);
                TempMessage.data = body.Substring(4, body.Length - 5);
                if (TempMessage.BCC != BlockCheck(body) || TempMessage.ControllerAddress < 1 || TempMessage.ControllerAddress > 8)
                    throw new FormatException();
                if (TempMessage.MessageCode == (int)eMessageContent.ReadActivityLog)
                    ExtraData = TempMessage.data;
                else
                {
                    StatusResponse.EPROMVers = TempMessage.data.Substring(0, 4);
                    StatusResponse.TypeAndMode = short.Parse(TempMessage.data.Substring(4, 2), NumberStyles.HexNumber);
                    StatusResponse.CurrencyMode = short.Parse(TempMessage.data.Substring(6, 2), NumberStyles.HexNumber);
                    StatusResponse.NodeId = short.Parse(TempMessage.data.Substring(8, 2), NumberStyles.HexNumber);
                    StatusResponse.Status = (sbyte)byte.Parse(TempMessage.data.Substring(10, 2), NumberStyles.HexNumber);
                    if (TempMessage.data.Length > 12)
                    {
                        Cdata = new sCardData();
                        Cdata.StatusFlags = TempMessage.data.Substring(12, 1);
                        Cdata.IsBarcode = Cdata.StatusFlags == "B";
                        Cdata.BasketSize = int.Parse(TempMessage.data.Substring(13, 1));
                        Cdata.CardNumber = TempMessage.data.Substring(14);
                        ExtraData = Cdata;
                    }
                    ModLog.GARSATROMachine[TempMessage.ControllerAddress].Status = StatusResponse;
                }
            }
            catch (Exception)
            {
                Writelog?.Invoke("Bad reply dropped " + frame);
                return;
            }
            int n = TempMessage.ControllerAddress;
            ModLog.GARSATROMachine[n].SentRequest = false;
            ModLog.GARSATROMachine[n].GARSATROIsConnected = true;
            ModLog.GARSATROMachine[n].GARSATRORxdata = TempMessage.data;
            UpdateComms?.Invoke("INRX " + n);
            Writelog?.Invoke("IN " + frame);
            RxData?.Invoke(n, ModLog.GARSATROMachine[n].Status, ExtraData);
        }
    }
}
