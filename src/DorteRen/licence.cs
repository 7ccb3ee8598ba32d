using System;
using System.Windows.Forms;


namespace DorteRen
{
    public partial class licence
    {
        private string CompId = "";
        public string Licence = "";
        private void OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Licence = PasswordTextBox.Text;
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public licence()
        {
            InitializeComponent();
            ComputerInfo inf = new ComputerInfo();
            string id = "O1-" + inf.GetProcessorId() + inf.GetVolumeSerial("C");
            this.UsernameTextBox.Text = id;
        }
    }
}
