using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorteRen.INIreader;
using DorteRen.My;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DorteRen.Tests
{
    // Drives the program's own forms from the test's message loop, answering dialogs as a user would.
    static class Ui
    {
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("still waiting after " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Lets the program run for a while.
        public static void Run(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            WaitFor(() => DateTime.Now > end);
        }

        // When a window with this caption opens, fills it in and clicks its button.
        public static void Answer(string caption, string button, Action<Form> fill = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible && !(f is FrmMain));
                if (dialog == null)
                    return;
                timer.Stop();
                if (fill != null)
                    fill(dialog);
                Click(dialog, button);
            };
            timer.Start();
        }

        public static void Click(Form form, string button)
        {
            Find(form, button).PerformClick();
        }

        static Button Find(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                Button found = child is Button && child.Text.Replace("&", "") == text ? (Button)child : Find(child, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Raises a control's event the way a click on it does.
        public static void Raise(object target, string method, EventArgs e)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo on = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null);
                if (on != null)
                {
                    on.Invoke(target, new object[] { e });
                    return;
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        // A new, empty settings folder (ApplicationData under Mono); returns the communicator's INI file there.
        public static IniReader NewSettings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "garsatro-" + Guid.NewGuid().ToString("N"), "config");
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            return new IniReader(folder + "\\GARSATRO\\RangeBall.ini");
        }

        // Starts the communicator's main form as the program does, typing a licence key when it asks for one.
        public static FrmMain Start(string key = "KEY-1")
        {
            if (key != null)
                Answer("Fairway Equipment Co", "OK", f => ((licence)f).PasswordTextBox.Text = key);
            FrmMain form = MyProject.Forms.FrmMain;
            form.Show();
            WaitFor(() => form.IsDisposed || form.DG.Rows.Count == 8);
            return form;
        }

        // Starts it on a pseudo-terminal line with these dispensers enabled, pointed at an E-S-P server on 127.0.0.1.
        public static FrmMain StartOn(Line line, int espPort, params int[] enabled)
        {
            IniReader ini = NewSettings();
            ini.Write("settings", "CommPort", line.Port);
            foreach (int n in enabled)
                ini.Write("settings", "Enabled" + n, true);
            ini.Write("settings", "IPAddress", "127.0.0.1");
            ini.Write("settings", "IPPort", espPort);
            return Start();
        }

        public static void Close(Form form)
        {
            form.Close();
            WaitFor(() => form.IsDisposed);
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    // A socat pseudo-terminal pair: Port is the communicator's end (listed by GetPortNames), Device the dispenser's.
    sealed class Line : IDisposable
    {
        static int count;
        readonly Process socat;
        public readonly string Port, Device;

        public Line()
        {
            int n = Interlocked.Increment(ref count);
            Port = "/dev/ttyUSB" + (90 + n);
            Device = Path.Combine(Path.GetTempPath(), "dispenser-" + Process.GetCurrentProcess().Id + "-" + n);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Device) { UseShellExecute = false });
            Ui.WaitFor(() => File.Exists(Port) && File.Exists(Device), 10);
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
            File.Delete(Device);
        }
    }

    // A stand-in from stubs/ run under mono, with what it prints collected.
    sealed class StandIn : IDisposable
    {
        readonly Process process;
        readonly List<string> output = new List<string>();

        public StandIn(string exe, string arguments, string runtime = "mono")
        {
            process = new Process
            {
                StartInfo = new ProcessStartInfo(runtime, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " " + arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                }
            };
            process.OutputDataReceived += (sender, e) => { lock (output) output.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            Ui.WaitFor(() => Printed(" on "), 20);
        }

        public static StandIn Dispensers(Line line)
        {
            return new StandIn("Dispenser.exe", line.Device);
        }

        public static StandIn Esp(int port)
        {
            return new StandIn("EspServer.exe", port.ToString());
        }

        public void Type(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        public bool Printed(string text)
        {
            lock (output)
                return output.Any(line => line != null && line.Contains(text));
        }

        public void WaitFor(string text, int seconds = 20)
        {
            Ui.WaitFor(() => Printed(text), seconds);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }
}
