using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Launcher;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolbeVik.Tests
{
    /// <summary>
    /// One UI thread for every test, in a working folder of its own. A timer on it answers what
    /// the program opens modally: message boxes are recorded and answered OK, a save dialog is given
    /// SavePath (or cancelled when it is null).
    /// </summary>
    public static class Ui
    {
        static Control host;
        public static readonly List<string> Boxes = new List<string>();
        public static string SavePath;
        static bool clicking;
        public static readonly string Root = FindRoot();

        static Ui()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solbevik-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            var ready = new ManualResetEvent(false);
            Control control = null;
            var thread = new Thread(() =>
            {
                control = new Control();
                IntPtr handle = control.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            host = control;
        }

        static string FindRoot()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(dir, "stubs", "powersupply.py"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    lock (Boxes) Boxes.Add(form.Text + "|" + Field(form, "msgbox_text"));
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.GetType().Name == "DialogForm" && !clicking)
                {
                    object dialog = Field(form, "owner");
                    if (SavePath != null) ((ComboBox)Field(dialog, "fileNameComboBox")).Text = SavePath;
                    Button button = (Button)Field(dialog, SavePath != null ? "openSaveButton" : "cancelButton");
                    // Clicked after this tick, as a tick that is still running is not raised again,
                    // so a box that the click opens is answered by the next one.
                    clicking = true;
                    form.BeginInvoke((Action)(() => { button.PerformClick(); clicking = false; }));
                }
            }
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Run<T>(Func<T> f) { return (T)host.Invoke(f); }

        public static void Run(Action a) { host.Invoke(a); }

        public static void Wait(Func<bool> condition, int seconds = 20)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
                if (Run(condition)) return;
            Assert.True(Run(condition), "timed out waiting");
        }

        /// <summary>Clicks (or scrolls) as a user would: through the control's own OnClick.</summary>
        public static void Click(object control, string on = "OnClick")
        {
            Run(() => control.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty }));
        }

        public static string[] TakeBoxes()
        {
            lock (Boxes)
            {
                string[] boxes = Boxes.ToArray();
                Boxes.Clear();
                return boxes;
            }
        }

        public static void Settings(bool hex, string language = "English")
        {
            File.WriteAllText("beldebex.ini", "[setting]\nrBInde=True\nrBSer=False\nrBPar=False\nrBAll=False\ncbKeylock=True\n" +
                "ScpiStripMenuItem=" + !hex + "\nHexStripMenuItem=" + hex + "\nEnglishToolStripMenuItem=" + (language == "English") +
                "\n简体中文ToolStripMenuItem=" + (language == "简体中文") + "\n繁体中文ToolStripMenuItem=" + (language == "繁体中文") + "\n");
        }
    }

    /// <summary>The power-supply stand-in, with the commands it has printed.</summary>
    public sealed class Device : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public Device()
        {
            process = Process.Start(new ProcessStartInfo("python3", "-u \"" + Path.Combine(Ui.Root, "stubs", "powersupply.py") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("listening");
        }

        public string[] Lines { get { lock (lines) return lines.ToArray(); } }

        /// <summary>Sends these bytes, given in hex, to the program as they are.</summary>
        public void Send(string hex)
        {
            process.StandardInput.WriteLine(hex);
            process.StandardInput.Flush();
        }

        public void WaitFor(string text, int seconds = 20)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
                if (Lines.Any(l => l.Contains(text))) return;
            Assert.Fail("device never printed " + text + ":\n" + string.Join("\n", Lines));
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The main window as the program starts it, with the launcher's DataReceived watcher. The
    /// statics that a start finds fresh are reset first; disposing leaves the port closed.
    /// </summary>
    public sealed class App : IDisposable
    {
        static bool watching;
        public readonly MAIN_Form Form;

        public App(bool? hex = null)
        {
            if (hex != null) Ui.Settings(hex.Value);
            if (!watching) PortWatcher.Start(MAIN_Form.serialPort1);
            watching = true;
            MAIN_Form.CommIsOk = false;
            MAIN_Form.ReadPowerFlag = true;
            MAIN_Form.count = 0;
            MAIN_Form.serialPort1.ReceivedBytesThreshold = 1;
            Form = Ui.Run(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                var form = new MAIN_Form();
                form.Show();
                return form;
            });
        }

        public T Get<T>(string name) { return (T)Ui.Field(Form, name); }

        public string Text(string name)
        {
            return Ui.Run(() => { object item = Ui.Field(Form, name); return item is Control ? ((Control)item).Text : ((ToolStripItem)item).Text; });
        }

        public void Click(string name) { Ui.Click(Ui.Field(Form, name)); }

        public void Set(string name, string text) { Ui.Run(() => Get<Control>(name).Text = text); }

        public string Log { get { return Text("CmdTextBox"); } }

        /// <summary>Waits for the connection and the startup read.</summary>
        public App Connected()
        {
            Ui.Wait(() => MAIN_Form.CommIsOk && !MAIN_Form.ReadPowerFlag);
            return this;
        }

        /// <summary>
        /// Waits for the next reply to be logged. In HEX each status reply sets the output
        /// buttons to the device's state, so a click on them is made just after one.
        /// </summary>
        public App AfterReply()
        {
            Func<int> replies = () => Log.Split(new[] { " Receive: " }, StringSplitOptions.None).Length;
            int seen = replies();
            Ui.Wait(() => replies() > seen);
            return this;
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                MethodInfo handler = typeof(MAIN_Form).GetMethod("serialPort1_DataReceived", BindingFlags.Instance | BindingFlags.NonPublic);
                MAIN_Form.serialPort1.DataReceived -= (SerialDataReceivedEventHandler)Delegate.CreateDelegate(typeof(SerialDataReceivedEventHandler), Form, handler);
                Form.Dispose();
                MAIN_Form.serialPort1.Close();
            });
        }
    }
}
