namespace DorteRen
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmLog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblDrive;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lblDrive = new System.Windows.Forms.Label();
            lblQuestion = new System.Windows.Forms.Label();
            btnSave = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            //lblDrive
            //
            lblDrive.Location = new System.Drawing.Point(12, 9);
            lblDrive.Name = "lblDrive";
            lblDrive.Size = new System.Drawing.Size(300, 48);
            lblDrive.TabIndex = 0;
            //
            //lblQuestion
            //
            lblQuestion.Location = new System.Drawing.Point(12, 62);
            lblQuestion.Name = "lblQuestion";
            lblQuestion.Size = new System.Drawing.Size(300, 20);
            lblQuestion.TabIndex = 1;
            lblQuestion.Text = "Save the dispensers' logs onto this drive?";
            //
            //btnSave
            //
            btnSave.Location = new System.Drawing.Point(124, 90);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(90, 23);
            btnSave.TabIndex = 2;
            btnSave.Text = "Save Logs";
            btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            //btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(222, 90);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //FrmLog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 125);
            this.Controls.Add(lblDrive);
            this.Controls.Add(lblQuestion);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLog";
            this.Text = "Save Logs";
            ResumeLayout(false);
        }
    }
}
