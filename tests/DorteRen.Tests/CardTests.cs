using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace DorteRen.Tests
{
    // Card validation with the E-S-P server through WskESP1..8.
    public class CardTests
    {
        static FrmMain StartWithEsp(int port)
        {
            var ini = Ui.NewSettings();
            ini.Write("settings", "IPAddress", "127.0.0.1");
            ini.Write("settings", "IPPort", port);
            return Ui.Start();
        }

        // What the dispenser is told, once the card has been dealt with.
        static string Acknowledgement(int n)
        {
            Ui.WaitFor(() => ModLog.DataQueue[n].Count > 0);
            ModLog.sMessage message = (ModLog.sMessage)ModLog.DataQueue[n].Dequeue();
            Assert.Equal((int)SparrowComms.eMessageContent.AcknowledeCardKeypad, message.Code);
            return message.message;
        }

        [Fact]
        public void Card_PresentedAtADispenserIsValidatedDeliveredAndCharged()
        {
            int port = Ui.FreePort();
            using (Line line = new Line())
            using (StandIn dispensers = StandIn.Dispensers(line))
            using (StandIn esp = StandIn.Esp(port))
            {
                FrmMain form = Ui.StartOn(line, port, 1);
                try
                {
                    dispensers.Type("card 1 2 1001");
                    dispensers.WaitFor("dispenser 1: gate opened, delivering balls");
                    Assert.True(esp.Printed("Command=ValidateRangeId&RangeType=C&Reference=1001&"));
                    Assert.True(esp.Printed("Command=SetRangeUsage&RangeType=C&Reference=1001&IssueGroup=2&"));
                    Assert.True(esp.Printed("CardBalance=16.00&"));
                    Assert.Equal("True", form.DG.Rows[0].Cells[4].Value);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Card_ShortOfTheChosenGroupsPriceOrUnknownIsRefusedAtItsDispenser()
        {
            int port = Ui.FreePort();
            using (StandIn esp = StandIn.Esp(port))
            {
                FrmMain form = StartWithEsp(port);
                try
                {
                    form.VerifyCard(3, new SparrowComms.sCardData { CardNumber = "1002", BasketSize = 2 }, false, false);
                    Assert.Equal("0000", Acknowledgement(3));
                    Assert.True(esp.Printed("ErrorDescription=Insufficient balance 3.00&"));
                    form.VerifyCard(4, new SparrowComms.sCardData { CardNumber = "9999", BasketSize = 1 }, false, false);
                    Assert.Equal("0000", Acknowledgement(4));
                    Assert.False(esp.Printed("Reference=9999&IssueGroup"));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Card_IsRefusedWhenTheServerCannotBeReached()
        {
            FrmMain form = StartWithEsp(Ui.FreePort());
            try
            {
                form.VerifyCard(5, new SparrowComms.sCardData { CardNumber = "1001", BasketSize = 1 }, false, false);
                Assert.Equal("0000", Acknowledgement(5));
                Assert.Contains("refused", (string)form.DG.Rows[4].Cells[4].Value);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void Card_AnAnswerSplitAcrossTwoArrivalsIsReadWhole()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            FrmMain form = StartWithEsp(((IPEndPoint)server.LocalEndpoint).Port);
            try
            {
                form.VerifyCard(2, new SparrowComms.sCardData { CardNumber = "1001", BasketSize = 1 }, false, false);
                string answer = Frame("Rangeok=True&CardBalance=20.00&CustomerName=A&CardNumber=1001&IssueGroup=2.50,50&");
                using (NetworkStream validate = Accept(server))
                {
                    Assert.Contains("Command=ValidateRangeId&RangeType=C&Reference=1001&", Read(validate));
                    Send(validate, answer.Substring(0, 20));
                    Ui.Run(500);
                    Assert.Empty(ModLog.DataQueue[2]);
                    Send(validate, answer.Substring(20));
                    using (NetworkStream usage = Accept(server))
                    {
                        Assert.Contains("Command=SetRangeUsage&RangeType=C&Reference=1001&IssueGroup=1&", Read(usage));
                        Send(usage, answer);
                        Assert.Equal("0001", Acknowledgement(2));
                    }
                }
            }
            finally
            {
                Ui.Close(form);
                server.Stop();
            }
        }

        static string Frame(string fields)
        {
            string x = "\0\x4" + fields;
            return "\0" + (char)(x.Length + 2) + x;
        }

        static NetworkStream Accept(TcpListener server)
        {
            Ui.WaitFor(() => server.Pending());
            return server.AcceptTcpClient().GetStream();
        }

        static string Read(NetworkStream stream)
        {
            Ui.WaitFor(() => stream.DataAvailable);
            byte[] buffer = new byte[1024];
            int count = stream.Read(buffer, 0, buffer.Length);
            return Encoding.GetEncoding(28591).GetString(buffer, 0, count);
        }

        static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = text.Select(c => (byte)c).ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
