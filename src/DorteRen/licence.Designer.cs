using System;

namespace DorteRen
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class licence : global::System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            UsernameLabel = new global::System.Windows.Forms.Label();
            PasswordLabel = new global::System.Windows.Forms.Label();
            UsernameTextBox = new global::System.Windows.Forms.TextBox();
            PasswordTextBox = new global::System.Windows.Forms.TextBox();
            OK = new global::System.Windows.Forms.Button();
            Cancel = new global::System.Windows.Forms.Button();
            LogoPictureBox = new global::System.Windows.Forms.PictureBox();
            Label1 = new global::System.Windows.Forms.Label();
            ((global::System.ComponentModel.ISupportInitialize)LogoPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // UsernameLabel
            // 
            UsernameLabel.Location = new global::System.Drawing.Point(158, 24);
            UsernameLabel.Name = "UsernameLabel";
            UsernameLabel.Size = new global::System.Drawing.Size(194, 23);
            UsernameLabel.TabIndex = 0;
            UsernameLabel.Text = "PCID";
            UsernameLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PasswordLabel
            // 
            PasswordLabel.Location = new global::System.Drawing.Point(158, 70);
            PasswordLabel.Name = "PasswordLabel";
            PasswordLabel.Size = new global::System.Drawing.Size(194, 15);
            PasswordLabel.TabIndex = 2;
            PasswordLabel.Text = "Licence Key";
            PasswordLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UsernameTextBox
            // 
            UsernameTextBox.Location = new global::System.Drawing.Point(160, 44);
            UsernameTextBox.Name = "UsernameTextBox";
            UsernameTextBox.ReadOnly = true;
            UsernameTextBox.Size = new global::System.Drawing.Size(229, 20);
            UsernameTextBox.TabIndex = 1;
            // 
            // PasswordTextBox
            // 
            PasswordTextBox.Location = new global::System.Drawing.Point(160, 87);
            PasswordTextBox.Name = "PasswordTextBox";
            PasswordTextBox.Size = new global::System.Drawing.Size(229, 20);
            PasswordTextBox.TabIndex = 3;
            // 
            // OK
            // 
            OK.Location = new global::System.Drawing.Point(197, 124);
            OK.Name = "OK";
            OK.Size = new global::System.Drawing.Size(94, 23);
            OK.TabIndex = 4;
            OK.Text = "&OK";
            // 
            // Cancel
            // 
            Cancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            Cancel.Location = new global::System.Drawing.Point(300, 124);
            Cancel.Name = "Cancel";
            Cancel.Size = new global::System.Drawing.Size(94, 23);
            Cancel.TabIndex = 5;
            Cancel.Text = "&Cancel";
            // 
            // LogoPictureBox
            // 
            LogoPictureBox.Image = (global::System.Drawing.Image)DorteRen.My.Resources.Resources.EGMLOGO;
            LogoPictureBox.Location = new global::System.Drawing.Point(0, 0);
            LogoPictureBox.Name = "LogoPictureBox";
            LogoPictureBox.Size = new global::System.Drawing.Size(154, 149);
            LogoPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            LogoPictureBox.TabIndex = 0;
            LogoPictureBox.TabStop = false;
            // 
            // Label1
            // 
            Label1.Location = new global::System.Drawing.Point(158, 1);
            Label1.Name = "Label1";
            Label1.Size = new global::System.Drawing.Size(194, 23);
            Label1.TabIndex = 6;
            Label1.Text = "Enter Licence Details";
            Label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // licence
            // 
            this.AcceptButton = OK;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = Cancel;
            this.ClientSize = new global::System.Drawing.Size(401, 152);
            this.Controls.Add(Label1);
            this.Controls.Add(Cancel);
            this.Controls.Add(OK);
            this.Controls.Add(PasswordTextBox);
            this.Controls.Add(UsernameTextBox);
            this.Controls.Add(PasswordLabel);
            this.Controls.Add(UsernameLabel);
            this.Controls.Add(LogoPictureBox);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "licence";
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fairway Equipment Co";
            ((global::System.ComponentModel.ISupportInitialize)LogoPictureBox).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal virtual global::System.Windows.Forms.PictureBox LogoPictureBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LogoPictureBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LogoPictureBox = value;
            }
        }
        private global::System.Windows.Forms.PictureBox _LogoPictureBox;
        internal virtual global::System.Windows.Forms.Label UsernameLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _UsernameLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UsernameLabel = value;
            }
        }
        private global::System.Windows.Forms.Label _UsernameLabel;
        internal virtual global::System.Windows.Forms.Label PasswordLabel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PasswordLabel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PasswordLabel = value;
            }
        }
        private global::System.Windows.Forms.Label _PasswordLabel;
        internal virtual global::System.Windows.Forms.TextBox UsernameTextBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _UsernameTextBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _UsernameTextBox = value;
            }
        }
        private global::System.Windows.Forms.TextBox _UsernameTextBox;
        internal virtual global::System.Windows.Forms.TextBox PasswordTextBox
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PasswordTextBox;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PasswordTextBox = value;
            }
        }
        private global::System.Windows.Forms.TextBox _PasswordTextBox;
        internal virtual global::System.Windows.Forms.Button OK
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OK;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_CLICK = OK_Click;
                if (_OK != null)
                {
                    _OK.Click -= value_CLICK;
                }
                _OK = value;
                if (_OK != null)
                {
                    _OK.Click += value_CLICK;
                }
            }
        }
        private global::System.Windows.Forms.Button _OK;
        internal virtual global::System.Windows.Forms.Button Cancel
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Cancel;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler value_CLICK = Cancel_Click;
                if (_Cancel != null)
                {
                    _Cancel.Click -= value_CLICK;
                }
                _Cancel = value;
                if (_Cancel != null)
                {
                    _Cancel.Click += value_CLICK;
                }
            }
        }
        private global::System.Windows.Forms.Button _Cancel;
        internal virtual global::System.Windows.Forms.Label Label1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
        private global::System.Windows.Forms.Label _Label1;
    }
}
