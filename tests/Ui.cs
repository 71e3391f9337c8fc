/*
 * Provides the base for UI tests: each test gets a fresh Form31, no conf file, and a new temporary
 * directory named in USB_DEVICES, in which PlugTool creates a device entry. Get reads private
 * Form31 fields by reflection. Answering runs an action while a 100 ms timer handles whichever
 * modal form comes to the top: message box texts go into messages, and other dialogs receive
 * answers built from Click, Type, Pick and Cancel. WaitFor and Pump keep the message loop running
 * so the form's own timer fires. Stdout redirects file descriptor 1 so that child process output
 * can be read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace UpdatePlatform.Tests
{
    /// <summary>
    /// Drives Form31 as a person would: shows it, answers its modal dialogs, plugs in the device
    /// stand-ins and waits for its timer.
    /// </summary>
    public abstract class Ui
    {
        protected Form31 form;
        /// <summary>
        /// Texts of the message boxes closed by Answering, in the order they appeared; cleared
        /// before each test.
        /// </summary>
        protected List<string> messages = new List<string>();
        /// <summary>
        /// Every text the status label takes after setup, appended by its TextChanged handler.
        /// </summary>
        protected List<string> statuses = new List<string>();
        protected string usbDevices;
        /// <summary>
        /// Deleted before each test so that registered serials never carry over from one test to
        /// the next.
        /// </summary>
        protected string conf = Path.Combine(Application.StartupPath, "setup.conf");

        [SetUp]
        public void StartForm()
        {
            // A new directory per test, exported before Form31 is created.
            usbDevices = Path.Combine(Path.GetTempPath(), "usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(usbDevices);
            Environment.SetEnvironmentVariable("USB_DEVICES", usbDevices);
            File.Delete(conf);
            messages.Clear();
            statuses.Clear();
            form = new Form31();
            form.Show();
            Get<ToolStripStatusLabel>("stsLbl").TextChanged += delegate(object s, EventArgs e) {
                statuses.Add(((ToolStripStatusLabel)s).Text);
            };
            // Lets the shown form handle its pending messages before the test begins.
            Application.DoEvents();
        }

        [TearDown]
        public void CloseForm()
        {
            // The detection timer is disabled first so that it cannot tick while the form closes.
            Get<System.Windows.Forms.Timer>("tmrDetect").Enabled = false;
            Get<CheckBox>("cbNet").Checked = false;
            form.Close();
            // Runs even if PlugObd was never called; DeleteValue with false does not throw when
            // the value is absent.
            UnplugObdInProcess();
            Directory.Delete(usbDevices, true);
        }

        protected T Get<T>(string field)
        {
            // A misspelt field name makes GetField return null, and the call then fails with a
            // NullReferenceException.
            return (T)typeof(Form31).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        protected static System.Configuration.ApplicationSettingsBase Settings
        {
            get {
                // Settings is a type in the application assembly, so its static Default property
                // is read by reflection.
                return (System.Configuration.ApplicationSettingsBase)typeof(Form31).Assembly
                    .GetType("UpdatePlatform.Properties.Settings").GetProperty("Default").GetValue(null, null);
            }
        }

        protected string Status
        {
            get { return Get<ToolStripStatusLabel>("stsLbl").Text; }
        }

        /// <summary>Writes an update file: tool lines, the marker line, then OBD lines.</summary>
        protected static string Hex(string path, int toolLines, int obdLines)
        {
            List<string> lines = new List<string>();
            // The file has toolLines + 1 + obdLines lines, for example 1000 + 1 + 480 = 1481.
            lines.AddRange(Enumerable.Repeat(":10000000000102030405060708090A0B0C0D0E0F78", toolLines));
            lines.Add("0E0000000000000000000000000000000000000000000000000000000000000000000000");
            lines.AddRange(Enumerable.Repeat(":10010000101112131415161718191A1B1C1D1E1F68", obdLines));
            File.WriteAllLines(path, lines.ToArray());
            return path;
        }

        protected static string TempHex(int toolLines, int obdLines)
        {
            return Hex(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hex"), toolLines, obdLines);
        }

        protected void PlugTool(bool plugged)
        {
            // A plugged device is the 1-1 directory holding idVendor and idProduct files;
            // unplugging something that was never plugged in throws DirectoryNotFoundException.
            string dir = Path.Combine(usbDevices, "1-1");
            if (plugged) {
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "idVendor"), "2487\n");
                File.WriteAllText(Path.Combine(dir, "idProduct"), "0001\n");
            } else {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Plugs the OBD module in or out from another process, with the README's own line.</summary>
        protected static void PlugObd(bool plugged)
        {
            // Plugging in sets the serial-port value to COM3, and unplugging deletes that value.
            string call = plugged ? @"SetValue(""\\Device\\ProlificSerial0"", ""COM3"")" : @"DeleteValue(""\\Device\\ProlificSerial0"")";
            // The registry change runs in a child csharp process; a nonzero exit code fails the
            // test.
            Process csharp = Process.Start(new ProcessStartInfo("csharp",
                @"-e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(""HARDWARE\\DEVICEMAP\\SERIALCOMM"")." + call + ";'") { UseShellExecute = false });
            csharp.WaitForExit();
            Assert.AreEqual(0, csharp.ExitCode);
        }

        static void UnplugObdInProcess()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
            key.DeleteValue("\\Device\\ProlificSerial0", false);
            key.Close();
        }

        /// <summary>Pumps the form's messages until the condition holds, or fails after 20 s.</summary>
        protected void WaitFor(Func<bool> condition)
        {
            // The condition is checked before anything else, so one that already holds returns
            // without pumping.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition()) {
                if (DateTime.Now > end) Assert.Fail("Timed out; status: " + Status);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected void Pump(int milliseconds)
        {
            // Pumps for the full time whatever happens, for tests that wait on the form's timers.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs action while a timer answers the modal dialogs it opens. Each message box is
        /// closed and its text kept in messages; every other dialog that comes to the top is
        /// handed to the next answer.
        /// </summary>
        protected void Answering(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> next = new Queue<Action<Form>>(answers);
            Form last = null;
            int unexpected = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                // The same form seen again is skipped, so each dialog is answered once. A dialog
                // that returns to the top after another one closes counts as new, because last has
                // moved on.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null || top == last) return;
                last = top;
                // Message boxes are recognized by their private msgbox_text field.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null) {
                    messages.Add((string)text.GetValue(top));
                    // BeginInvoke posts the close, so it runs after the tick handler returns
                    // rather than nested inside it.
                    top.BeginInvoke((MethodInvoker)top.Close);
                } else if (next.Count > 0) {
                    Action<Form> answer = next.Dequeue();
                    top.BeginInvoke((MethodInvoker)delegate { answer(top); });
                } else {
                    // Dialogs beyond the supplied answers are closed and counted, and that count
                    // fails the test once the action returns.
                    unexpected++;
                    top.BeginInvoke((MethodInvoker)top.Close);
                }
            };
            timer.Start();
            try {
                action();
            } finally {
                // Stopping in finally keeps the timer from running into later code, even when the
                // action throws.
                timer.Stop();
            }
            Assert.AreEqual(0, next.Count, "dialogs left unanswered");
            Assert.AreEqual(0, unexpected, "dialogs not expected");
        }

        protected static IEnumerable<Control> All(Control parent)
        {
            // Yields controls depth-first, each parent before its children.
            foreach (Control c in parent.Controls) {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        protected static void Click(Form dialog, string buttonText)
        {
            // First throws InvalidOperationException if no button has exactly this text.
            All(dialog).OfType<Button>().First(b => b.Text == buttonText).PerformClick();
        }

        /// <summary>Picks a file in the open-file dialog.</summary>
        protected static Action<Form> Pick(string path)
        {
            return delegate(Form dialog) {
                // The editable combo box, in DropDown style, is taken as the file-name field.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Click(dialog, "Open");
            };
        }

        protected static void Type(Form dialog, string text)
        {
            // Uses the first text box in traversal order.
            All(dialog).OfType<TextBox>().First().Text = text;
        }

        protected static void Cancel(Form dialog)
        {
            Click(dialog, "Cancel");
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int open(string path, int flags, int mode);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>Runs action with the process's standard output, which the updaters inherit, sent to a file; returns what was written.</summary>
        protected static string Stdout(Action action)
        {
            string path = Path.GetTempFileName();
            // Keeps a copy of descriptor 1 so that it can be restored afterwards.
            int saved = dup(1);
            int fd = open(path, 0x241, 420); // O_WRONLY | O_CREAT | O_TRUNC, 0644
            // Descriptor 1 now refers to the file, so the extra descriptor is closed.
            dup2(fd, 1);
            close(fd);
            try {
                action();
            } finally {
                // Restored even when the action throws, so later output goes to the real stdout
                // again.
                dup2(saved, 1);
                close(saved);
            }
            return File.ReadAllText(path);
        }
    }
}
