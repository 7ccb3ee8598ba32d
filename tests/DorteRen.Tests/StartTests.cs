using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorteRen.INIreader;
using Xunit;

namespace DorteRen.Tests
{
    // The start-up jobs: start, licence, settings, tray and full debug.
    public class StartTests
    {
        static bool LinkOpen(FrmMain form)
        {
            FieldInfo port = typeof(SparrowComms).GetField("_SP1", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((SerialPort)port.GetValue(form.Sp_com)).IsOpen;
        }

        [Fact]
        public void Start_AsksForTheLicenceThenReadsTheSettingsFillsTheGridAndOpensTheLink()
        {
            using (Line line = new Line())
            using (StandIn dispensers = StandIn.Dispensers(line))
            {
                IniReader ini = Ui.NewSettings();
                ini.Write("settings", "IPAddress", "127.0.0.1");
                ini.Write("settings", "IPPort", 7001);
                ini.Write("settings", "CommPort", line.Port);
                ini.Write("settings", "Enabled2", true);
                FrmMain form = Ui.Start("KEY-START");
                try
                {
                    Assert.Equal("KEY-START", ini.ReadString("settings", "Licence", ""));
                    Assert.StartsWith("GARSATRO to E-S-P Communicator - Version: 1.0", form.Text);
                    Assert.Equal(Enumerable.Range(1, 8).Select(n => n.ToString()), form.DG.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                    Assert.Equal(true, form.DG.Rows[1].Cells[0].Value);
                    Assert.Equal(false, form.DG.Rows[0].Cells[0].Value);
                    Assert.Contains(line.Port, form.CmbPort.Items.Cast<string>());
                    Assert.All(new[] { form.WskESP1, form.WskESP2, form.WskESP3, form.WskESP4, form.WskESP5, form.WskESP6, form.WskESP7, form.WskESP8 },
                        w => Assert.Equal("127.0.0.1:7001", w.RemoteHost + ":" + w.RemotePort));
                    Assert.True(form.WriteLogFile("started"));
                    dispensers.WaitFor("dispenser 2 <- message 1");
                    Assert.False(dispensers.Printed("dispenser 1 <-"));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Licence_ShowsThePcIdAndCancelOrAnEmptyKeyEndsTheProgram()
        {
            IniReader ini = Ui.NewSettings();
            string pcId = null;
            Ui.Answer("Fairway Equipment Co", "Cancel", f => pcId = ((licence)f).UsernameTextBox.Text);
            FrmMain form = Ui.Start(null);
            Ui.WaitFor(() => form.IsDisposed);
            Assert.StartsWith("O1-", pcId);
            Ui.Answer("Fairway Equipment Co", "OK");
            form = Ui.Start(null);
            Ui.WaitFor(() => form.IsDisposed);
            Assert.Equal("none", ini.ReadString("settings", "Licence", "none"));
        }

        // Another process under this one's name (a copy of the runtime so named) is taken for a running copy.
        [Fact]
        public void SecondCopy_WarnsAndEndsWithoutTouchingItsFormOrSettings()
        {
            IniReader ini = Ui.NewSettings();
            ini.Write("settings", "Licence", "KEY-1");
            string folder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string file = folder + "\\GARSATRO\\RangeBall.ini";
            string runtime = Path.Combine(folder, Process.GetCurrentProcess().ProcessName);
            File.Copy("/usr/bin/mono-sgen", runtime);
            using (new StandIn("EspServer.exe", Ui.FreePort().ToString(), runtime))
            {
                Ui.Answer("GARSATRO to E-S-P Communicator", "OK");
                FrmMain form = Ui.Start(null);
                Assert.True(form.IsDisposed);
                Assert.Equal("GARSATRO to E-S-P Communicator", form.Text);
                Assert.Equal("[settings]\nLicence=KEY-1\n", File.ReadAllText(file).Replace("\r", ""));
            }
        }

        [Fact]
        public void Settings_AreSavedAsTheyChangeAndReadBackAtTheNextStart()
        {
            using (Line line = new Line())
            {
                Ui.NewSettings();
                FrmMain form = Ui.Start();
                form.txtipaddress.Text = "127.0.0.2";
                form.TxtPort.Text = "7002";
                form.CmbPort.Text = line.Port;
                form.txtDeliveries.Text = "40";
                form.RBBarcodeIsPIN.Checked = true;
                Ui.Raise(form.DG, "OnCellContentClick", new DataGridViewCellEventArgs(0, 2));
                Assert.True(LinkOpen(form));
                Assert.Equal("127.0.0.2:7002", form.WskESP8.RemoteHost + ":" + form.WskESP8.RemotePort);
                Ui.Close(form);
                Assert.False(LinkOpen(form));

                form = Ui.Start(null);
                try
                {
                    Assert.Equal("127.0.0.2", form.txtipaddress.Text);
                    Assert.Equal("7002", form.TxtPort.Text);
                    Assert.Equal(line.Port, form.CmbPort.Text);
                    Assert.Equal("40", form.txtDeliveries.Text);
                    Assert.True(form.RBBarcodeIsPIN.Checked);
                    Assert.Equal(true, form.DG.Rows[2].Cells[0].Value);
                    Assert.True(LinkOpen(form));
                    Ui.Raise(form.DG, "OnCellContentClick", new DataGridViewCellEventArgs(0, 2));
                    Assert.Equal(false, form.DG.Rows[2].Cells[0].Value);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void CommPort_AHalfTypedNameNeitherReopensTheLinkNorIsSaved()
        {
            using (Line line = new Line())
            {
                IniReader ini = Ui.NewSettings();
                FrmMain form = Ui.Start();
                try
                {
                    form.CmbPort.Text = line.Port.Substring(0, line.Port.Length - 1);
                    Assert.False(LinkOpen(form));
                    Assert.Equal("", ini.ReadString("settings", "CommPort", ""));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void Tray_MinimisingHidesTheWindowAndClickingTheIconBringsItBack()
        {
            Ui.NewSettings();
            FrmMain form = Ui.Start();
            try
            {
                form.WindowState = FormWindowState.Minimized;
                Ui.WaitFor(() => !form.Visible);
                Ui.Raise(form.NotifyIcon1, "OnClick", EventArgs.Empty);
                Ui.WaitFor(() => form.Visible && form.WindowState == FormWindowState.Normal);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void FullDebug_ClickingTheLogoAsksAndMarksTheTitle()
        {
            Ui.NewSettings();
            FrmMain form = Ui.Start();
            try
            {
                Ui.Answer("Communicator", "Yes");
                Ui.Raise(form.PictureBox1, "OnClick", EventArgs.Empty);
                Assert.True(ModLog.FullDebug);
                Assert.EndsWith(" - FULL DEBUG MODE", form.Text);
                Ui.Answer("Communicator", "No");
                Ui.Raise(form.PictureBox1, "OnClick", EventArgs.Empty);
                Assert.False(ModLog.FullDebug);
                Assert.DoesNotContain("DEBUG", form.Text);
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void IniReader_KeepsEachKeyInItsSectionAndGivesTheDefaultForAMissingOne()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "[other]", "Port=1", "", "[settings]", "Name = kept" });
            IniReader ini = new IniReader(file);
            ini.Write("settings", "Port", 2);
            ini.Write("new", "Flag", true);
            ini.Write("other", "Port", 3);
            Assert.Equal("3", ini.ReadString("other", "Port", ""));
            Assert.Equal("2", ini.ReadString("settings", "Port", ""));
            Assert.Equal("kept", ini.ReadString("settings", "Name", ""));
            Assert.True(ini.ReadBoolean("new", "Flag", false));
            Assert.Equal("none", ini.ReadString("settings", "Missing", "none"));
            Assert.True(ini.ReadBoolean("missing", "Flag", true));
            Assert.Equal(new[] { "[other]", "Port=3", "", "[settings]", "Name = kept", "Port=2", "[new]", "Flag=True" }, File.ReadAllLines(file));
        }
    }
}
