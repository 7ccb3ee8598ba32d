using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace DorteRen.Tests
{
    // Serial polling of the dispensers through SparrowComms.
    public class PollingTests
    {
        [Fact]
        public void Polling_TheGridShowsEachEnabledDispenserItsFaultAndItsCard_AndAnAcknowledgementReachesIt()
        {
            using (Line line = new Line())
            using (StandIn dispensers = StandIn.Dispensers(line))
            {
                FrmMain form = Ui.StartOn(line, Ui.FreePort(), 1, 2);
                try
                {
                    Ui.WaitFor(() => "Mode 1".Equals(form.DG.Rows[0].Cells[2].Value) && "Mode 1".Equals(form.DG.Rows[1].Cells[2].Value));
                    Assert.Null(form.DG.Rows[2].Cells[2].Value);
                    dispensers.Type("fault 2 51");
                    Ui.WaitFor(() => "No Ball Feed".Equals(form.DG.Rows[1].Cells[2].Value));
                    dispensers.Type("barcode 1 3 778899");
                    Ui.WaitFor(() => "V1.001000100B3778899".Equals(form.DG.Rows[0].Cells[3].Value));
                    form.Sp_com.SendAcknowledgeGate(2, true);
                    dispensers.WaitFor("dispenser 2 <- message 2 0001");
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Polling_ADispenserThatStopsAnsweringIsShownNotResponding()
        {
            using (Line line = new Line())
            {
                FrmMain form;
                using (StandIn dispensers = StandIn.Dispensers(line))
                {
                    form = Ui.StartOn(line, Ui.FreePort(), 3);
                    Ui.WaitFor(() => "Mode 1".Equals(form.DG.Rows[2].Cells[2].Value));
                }
                try
                {
                    Ui.WaitFor(() => "Not Responding".Equals(form.DG.Rows[2].Cells[2].Value));
                    Assert.False(ModLog.GARSATROMachine[3].GARSATROIsConnected);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Replies_OneWithABadCheckIsDroppedAndLogged_OneSplitAcrossReadsIsAssembled()
        {
            using (Line line = new Line())
            using (FileStream device = new FileStream(line.Device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                SparrowComms comms = new SparrowComms();
                List<string> log = new List<string>();
                List<SparrowComms.sStatusReply> replies = new List<SparrowComms.sStatusReply>();
                comms.Writelog += text => log.Add(text);
                comms.RxData += (n, status, extra) => { if (n == 4 && ModLog.GARSATROMachine[4].GARSATROIsConnected) replies.Add(status); };
                for (int n = 1; n <= 8; n++)
                    ModLog.GARSATROMachine[n].GARSATROIsEnabled = n == 4;
                comms.Start(line.Port);
                try
                {
                    string good = SparrowComms.Frame(4, (int)SparrowComms.eMessageContent.StatusRequest, "V1.0010004F7");
                    Write(device, good.Substring(0, good.Length - 1) + (good[good.Length - 1] == '0' ? "1" : "0"));
                    Ui.Run(2500);
                    Assert.Empty(replies);
                    Assert.Contains(log, text => text.StartsWith("Bad reply dropped"));

                    Write(device, good.Substring(0, 6));
                    Ui.Run(1500);
                    Write(device, good.Substring(6));
                    Ui.WaitFor(() => replies.Count == 1);
                    Assert.Equal(-9, replies[0].Status);
                    Assert.Equal("System Component Failure", comms.GetErrorString(replies[0].Status));
                    Assert.Equal("V1.0", replies[0].EPROMVers);
                }
                finally
                {
                    comms.Stop();
                    ModLog.GARSATROMachine[4].GARSATROIsEnabled = false;
                }
            }
        }

        static void Write(FileStream device, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            device.Write(bytes, 0, bytes.Length);
            device.Flush();
        }
    }
}
