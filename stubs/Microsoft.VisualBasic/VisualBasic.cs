// Stand-in for the Microsoft.VisualBasic runtime, which Debian's Mono does not ship.
// It holds only the members that the communicator calls, each doing its real work;
// on Windows the program uses the framework's own Microsoft.VisualBasic instead.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        YesNo = 4
    }

    public enum MsgBoxResult
    {
        Ok = 1,
        Yes = 6,
        No = 7
    }

    public enum FileAttribute
    {
        Volume = 8
    }

    public static class Interaction
    {
        // The button and icon bits of MsgBoxStyle and the values of MsgBoxResult match the framework's MessageBox.
        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
        {
            string title = Title == null ? Assembly.GetEntryAssembly().GetName().Name : Title.ToString();
            return (MsgBoxResult)MessageBox.Show(Convert.ToString(Prompt), title,
                (MessageBoxButtons)((int)Buttons & 0x7), (MessageBoxIcon)((int)Buttons & 0x70));
        }
    }

    public static class Strings
    {
        public static char Chr(int CharCode)
        {
            return (char)CharCode;
        }

        public static string Format(object Expression, string Style = "")
        {
            IFormattable formattable = Expression as IFormattable;
            if (formattable != null)
                return formattable.ToString(Style, null);
            return Convert.ToString(Expression);
        }
    }

    public static class DateAndTime
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }

    public static class FileSystem
    {
        // Only the volume label query (Dir(drive, FileAttribute.Volume)) is called.
        public static string Dir(string PathName, FileAttribute Attributes)
        {
            return new DriveInfo(PathName).VolumeLabel;
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DesignerGeneratedAttribute : Attribute
    {
    }

    public static class Conversions
    {
        public static int ToInteger(string Value)
        {
            return checked((int)Math.Round(double.Parse(Value)));
        }
    }
}

namespace Microsoft.VisualBasic.ApplicationServices
{
    public delegate void ShutdownEventHandler(object sender, EventArgs e);

    public class AssemblyInfo
    {
        private readonly Assembly assembly;

        public AssemblyInfo(Assembly currentAssembly)
        {
            assembly = currentAssembly;
        }

        public Version Version
        {
            get { return assembly.GetName().Version; }
        }
    }

    // Runs the main form that OnCreateMainForm sets, then raises Shutdown.
    public class WindowsFormsApplicationBase
    {
        public event ShutdownEventHandler Shutdown;

        public bool SaveMySettingsOnExit { get; set; }

        protected Form MainForm { get; set; }

        public AssemblyInfo Info
        {
            get { return new AssemblyInfo(GetType().Assembly); }
        }

        protected virtual void OnCreateMainForm()
        {
        }

        public void Run(string[] commandLine)
        {
            OnCreateMainForm();
            Application.Run(MainForm);
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }
    }
}
