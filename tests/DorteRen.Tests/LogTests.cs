using System.IO;
using System.Linq;
using DorteRen.My;
using Xunit;

namespace DorteRen.Tests
{
    // Get Logs: the dispensers' activity logs read into a file, and FrmLog.
    public class LogTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "logs-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void GetLogs_WritesEachRecordTheDispenserReportsToTheChosenFolder()
        {
            using (Line line = new Line())
            using (StandIn dispensers = StandIn.Dispensers(line))
            {
                FrmMain form = Ui.StartOn(line, Ui.FreePort(), 1, 2);
                try
                {
                    dispensers.Type("card 1 1 1111");
                    dispensers.Type("pin 2 2 2222");
                    dispensers.WaitFor("dispenser 1: refused, gate kept shut");
                    dispensers.WaitFor("dispenser 2: refused, gate kept shut");

                    string folder = NewFolder();
                    form.FolderBrowser.SelectedPath = folder;
                    Ui.Answer("Browse For Folder", "Cancel");
                    form.btngetLogs.PerformClick();
                    Assert.False(form.pnlLog.Visible);
                    Assert.Empty(Directory.GetFiles(folder));

                    Ui.Answer("Browse For Folder", "OK");
                    form.btngetLogs.PerformClick();
                    Assert.True(form.pnlLog.Visible);
                    Ui.WaitFor(() => !form.pnlLog.Visible, 30);
                    string[] records = File.ReadAllLines(Directory.GetFiles(folder).Single());
                    Assert.Equal(ModLog.totallogcount + 2, records.Length);
                    Assert.Equal(ModLog.totallogcount, ModLog.logcounter);
                    Assert.Contains(records, r => r.StartsWith("Dispenser 1: ") && r.EndsWith(" card 1111 presented, button 1"));
                    Assert.Contains(records, r => r.StartsWith("Dispenser 2: ") && r.EndsWith(" pin 2222 presented, button 2"));
                    Assert.Contains(records, r => r.StartsWith("Dispenser 2: ") && r.EndsWith(" refused"));

                    // A folder that is gone before the first line, or while the records come, ends the read with a warning.
                    bool warned = false;
                    Ui.Answer("Communicator", "OK", f => warned = true);
                    form.GetLogs(folder + "-gone");
                    Ui.WaitFor(() => warned && !form.pnlLog.Visible, 30);
                    warned = false;
                    Ui.Answer("Communicator", "OK", f => warned = true);
                    form.GetLogs(folder);
                    Ui.WaitFor(() => ModLog.logcounter == 1);
                    Directory.Delete(folder, true);
                    Ui.WaitFor(() => warned && !form.pnlLog.Visible, 30);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void GetLogs_ADispenserThatStopsMidLogEndsItsPartAndThePanelCloses()
        {
            using (Line line = new Line())
            {
                FrmMain form;
                using (StandIn dispensers = StandIn.Dispensers(line))
                {
                    form = Ui.StartOn(line, Ui.FreePort(), 1);
                    foreach (string card in new[] { "1111", "2222", "3333" })
                        dispensers.Type("card 1 1 " + card);
                    dispensers.WaitFor("dispenser 1 <- message 2 0000");
                    form.GetLogs(NewFolder());
                    Ui.WaitFor(() => ModLog.logcounter == 1);
                }
                try
                {
                    Assert.True(form.pnlLog.Visible);
                    Ui.WaitFor(() => !form.pnlLog.Visible, 15);
                    Assert.True(ModLog.logcounter < ModLog.totallogcount);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void FrmLog_ShowsTheDriveSavesTheLogsThereAndReenablesTheMainForm()
        {
            using (Line line = new Line())
            using (StandIn dispensers = StandIn.Dispensers(line))
            {
                FrmMain form = Ui.StartOn(line, Ui.FreePort(), 1);
                try
                {
                    Ui.WaitFor(() => ModLog.GARSATROMachine[1].GARSATROIsConnected);
                    string drive = NewFolder();
                    form.DriveInfo = new FrmMain.SDriveInfo { DriveLetter = drive, VolumeLabel = "RANGE", Freespace = 5 * 1048576 };
                    form.Enabled = false;
                    FrmLog frmLog = MyProject.Forms.FrmLog;
                    frmLog.Show();
                    Assert.Contains(frmLog.Controls.Cast<System.Windows.Forms.Control>(),
                        c => c.Text == "Drive: " + drive + "\r\nLabel: RANGE\r\nFree space: 5 MB");
                    Ui.Click(frmLog, "Save Logs");
                    Assert.True(frmLog.IsDisposed);
                    Assert.True(form.Enabled);
                    Ui.WaitFor(() => !form.pnlLog.Visible, 30);
                    Assert.Equal("Dispenser 1: 0 records", File.ReadAllText(Directory.GetFiles(drive).Single()).Trim());
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }
    }
}
