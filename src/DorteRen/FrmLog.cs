using System;
using System.Windows.Forms;
using DorteRen.My;

namespace DorteRen
{
    // Shown by FrmMain.WndProc when a USB drive arrives: offers to save the dispensers' logs onto it.
    public partial class FrmLog
    {
        public FrmLog()
        {
            this.Load += new System.EventHandler(this.FrmLog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmLog_FormClosed);
            InitializeComponent();
        }

        private void FrmLog_Load(object sender, EventArgs e)
        {
            FrmMain.SDriveInfo Drive = MyProject.Forms.FrmMain.DriveInfo;
            lblDrive.Text = "Drive: " + Drive.DriveLetter + "\r\n" + "Label: " + Drive.VolumeLabel + "\r\n" + "Free space: " + Convert.ToString(Drive.Freespace / 1048576) + " MB";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            FrmMain.SDriveInfo Drive = MyProject.Forms.FrmMain.DriveInfo;
            MyProject.Forms.FrmMain.GetLogs(Drive.DriveLetter);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            MyProject.Forms.FrmMain.Enabled = true;
        }
    }
}
