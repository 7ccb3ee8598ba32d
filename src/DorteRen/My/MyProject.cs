using System.Windows.Forms;

namespace DorteRen.My
{
    // The start VB generates for a Windows Forms application whose main form is FrmMain.
    internal partial class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        [System.STAThread]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = MyProject.Forms.FrmMain;
        }
    }

    internal static class MyProject
    {
        private static MyApplication m_Application;
        private static readonly MyForms m_Forms = new MyForms();

        internal static MyApplication Application
        {
            get
            {
                if (m_Application == null)
                    m_Application = new MyApplication();
                return m_Application;
            }
        }

        internal static MyForms Forms
        {
            get { return m_Forms; }
        }

        // The default instance of each form, made anew once it has been closed.
        internal sealed class MyForms
        {
            private FrmMain m_FrmMain;
            private FrmLog m_FrmLog;

            public FrmMain FrmMain
            {
                get { return Create(ref m_FrmMain); }
            }

            public FrmLog FrmLog
            {
                get { return Create(ref m_FrmLog); }
            }

            private static T Create<T>(ref T instance) where T : Form, new()
            {
                if (instance == null || instance.IsDisposed)
                    instance = new T();
                return instance;
            }
        }
    }

    internal sealed class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
