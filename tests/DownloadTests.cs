/*
 * Runs end-to-end download tests against a separate firmware server process that serves hex files
 * from a temporary directory belonging to this fixture. Fixture setup finds a free loopback port,
 * starts the server under mono, polls until it accepts connections, and then points the
 * application's url setting at it. Each test drives the serial-number dialogs through Answering,
 * using Register answers, and then checks the collected messages, the status text, the conf file
 * and the enabled state of the form. Teardown kills the server and removes the served directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NUnit.Framework;

namespace UpdatePlatform.Tests
{
    [TestFixture]
    public class DownloadTests : Ui
    {
        /// <summary>
        /// Handle to the server process, kept so that teardown can kill it.
        /// </summary>
        Process server;
        /// <summary>
        /// A Guid makes the directory unique, so concurrent runs never share served files; the
        /// tests write their hex files here for the server to return.
        /// </summary>
        string served = Path.Combine(Path.GetTempPath(), "served-" + Guid.NewGuid().ToString("N"));

        [TestFixtureSetUp]
        public void StartServer()
        {
            Directory.CreateDirectory(served);
            // Binding port 0 makes the OS pick a free port; the listener is stopped straight away
            // so the server can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Both paths are quoted so that spaces survive; the server gets the port first and the
            // directory second.
            server = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(Application.StartupPath, "FirmwareServer.exe") + "\" " + port + " \"" + served + "\"") { UseShellExecute = false });
            // Tries up to 101 times, 100 ms apart (about 10 s); on the last failure the
            // SocketException is rethrown and fixture setup fails.
            for (int i = 0; ; i++) {
                try {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                } catch (SocketException) {
                    if (i == 100) throw;
                    System.Threading.Thread.Sleep(100);
                }
            }
            // The url ends in an empty serial= query, and the form requests against it.
            Settings["url"] = "http://127.0.0.1:" + port + "/api/hexfile?serial=";
        }

        [TestFixtureTearDown]
        public void StopServer()
        {
            server.Kill();
            Directory.Delete(served, true);
        }

        /// <summary>
        /// Checks cbNet and then clicks the load button; each modal dialog that opens is handed the
        /// next answer, in order.
        /// </summary>
        void LoadFromInternet(params Action<Form>[] answers)
        {
            Get<CheckBox>("cbNet").Checked = true;
            Answering(Get<ToolStripButton>("toolStripBtnLoadFile").PerformClick, answers);
        }

        /// <summary>
        /// Types the serial into the first text box of the registration dialog and clicks Register.
        /// </summary>
        static Action<Form> Register(string serial)
        {
            return delegate(Form reg) {
                Type(reg, serial);
                Click(reg, "Register");
            };
        }

        [Test]
        public void RegisterAddsAValidSerialOnceAndRefusesOthers()
        {
            // After each rejected serial the message box closes and the same registration dialog
            // comes back to the top, so Answering gives it the next Register. Registering the
            // already known serial a second time adds no message.
            LoadFromInternet(sn => Click(sn, "Register..."), Register("ABCDEF01234G"), Register("ABCDEF0123"), Register("ABCDEF012345"),
                sn => Click(sn, "Register..."), Register("ABCDEF012345"), sn => sn.Close());
            Assert.AreEqual(2, messages.Count);
            StringAssert.EndsWith("Error! Only 0-9, A-F allowed.", messages[0]);
            StringAssert.EndsWith("Error! Please type 12 characters.", messages[1]);
            // The conf file holds exactly one toolsn line, even though the valid serial was
            // registered twice.
            Assert.AreEqual(new[] { "toolsn=ABCDEF012345" }, File.ReadAllLines(conf));
            Assert.IsTrue(form.Enabled);
            Assert.IsTrue(Get<ToolStripButton>("toolStripBtnLoadFile").Enabled);
            Assert.IsTrue(Get<Button>("btnFile").Enabled);
        }

        [Test]
        public void DownloadedFirmwareIsTheOneTheToolUpdaterIsGiven()
        {
            // 1000 tool lines, one marker line and 480 OBD lines make 1481 lines, which is the
            // count the updater reports below.
            Hex(Path.Combine(served, "0123456789AB.hex"), 1000, 480);
            LoadFromInternet(sn => Click(sn, "Register..."), Register("0123456789AB"), sn => Click(sn, "Download"));
            Assert.IsEmpty(messages);
            Assert.IsTrue(form.Enabled);
            Assert.AreEqual("Please plug-in a TPMS tool or an OBD module to update it.", Status);
            string file = Application.StartupPath + "\\0123456789AB.hex";
            Assert.AreEqual(File.ReadAllText(Path.Combine(served, "0123456789AB.hex")), File.ReadAllText(file));
            // The updater inherits standard output, so Stdout captures its report; WaitFor pumps
            // messages until the status asks for the tool to be removed.
            string output = Stdout(delegate {
                PlugTool(true);
                WaitFor(() => Status == "Please remove the TPMS tool to finish the update.");
            });
            Assert.AreEqual("TPMS_Updata_Tool_V200.B.exe: " + file + ", 1481 lines\n", output);
            PlugTool(false);
            // The checked file is closed again, so the same firmware downloads a second time.
            LoadFromInternet(sn => { All(sn).OfType<ListBox>().First().SelectedIndex = 0; Click(sn, "Download"); });
            Assert.AreEqual("Please plug-in a TPMS tool or an OBD module to update it.", Status);
        }

        [Test]
        public void DownloadedFileWithoutObdContentTurnsObdDetectionOffUntilTheNextDownload()
        {
            // With 479 OBD lines the download is reported as having no OBD content; with 480, as
            // in the next part, it is not.
            Hex(Path.Combine(served, "00000000ABCD.hex"), 1000, 479);
            LoadFromInternet(sn => Click(sn, "Register..."), Register("00000000ABCD"), sn => Click(sn, "Download"));
            Assert.AreEqual(new[] { "The update file does not contain OBD update content.\r\nIt can not update an OBD module!" }, messages);
            Assert.AreEqual("Please plug-in a TPMS tool to update it.", Status);
            Assert.IsFalse(Get<bool>("uptOBD"));

            Hex(Path.Combine(served, "00000000ABCE.hex"), 1000, 480);
            LoadFromInternet(sn => Click(sn, "Register..."), Register("00000000ABCE"), sn => Click(sn, "Download"));
            // The count is still 1, so the second download added no message.
            Assert.AreEqual(1, messages.Count);
            Assert.AreEqual("Please plug-in a TPMS tool or an OBD module to update it.", Status);
            Assert.IsTrue(Get<bool>("uptOBD"));
        }

        [Test]
        public void Form31IIShowsTheObdButtonForTheDownloadedFile()
        {
            Hex(Path.Combine(served, "00000000ABCF.hex"), 1000, 479);
            Hex(Path.Combine(served, "00000000ABD0.hex"), 1000, 480);
            // A separate Form31II instance; the visibility of its btnOBD follows the file it
            // downloaded last.
            Form31II second = new Form31II();
            second.Show();
            Button obd = All(second).OfType<Button>().First(b => b.Name == "btnOBD");
            // Same dialog sequence as for Form31, started from the form's Download Firmware
            // button.
            Answering(() => Click(second, "Download Firmware"), sn => Click(sn, "Register..."), Register("00000000ABCF"), sn => Click(sn, "Download"));
            Assert.AreEqual(new[] { "The update file does not contain OBD update content.\r\nIt can not update an OBD module!" }, messages);
            Assert.IsFalse(obd.Visible);

            Answering(() => Click(second, "Download Firmware"), sn => Click(sn, "Register..."), Register("00000000ABD0"), sn => Click(sn, "Download"));
            // Closing the form first still leaves the obd reference readable for the assertion.
            second.Close();
            Assert.AreEqual(1, messages.Count);
            Assert.IsTrue(obd.Visible);
        }

        [Test]
        public void UnknownOrUnselectedSerialDownloadsNothing()
        {
            // Download with no serial selected gives the select message; FFFFFFFFFFFF has no
            // served file, so its download reports a 404; Close then dismisses the dialog.
            LoadFromInternet(sn => Click(sn, "Download"), sn => Click(sn, "Register..."), Register("FFFFFFFFFFFF"),
                sn => Click(sn, "Download"), sn => sn.Close());
            Assert.AreEqual(2, messages.Count);
            Assert.AreEqual("Please select a tool serial number first.", messages[0]);
            StringAssert.Contains("404", messages[1]);
            // After the failed download, the status returns to the initial prompt and both load
            // buttons are enabled again.
            Assert.AreEqual("Please click the \"Load Update File...\" button for selecting an update file to load.", Status);
            Assert.IsTrue(Get<ToolStripButton>("toolStripBtnLoadFile").Enabled);
            Assert.IsTrue(Get<Button>("btnFile").Enabled);
        }
    }
}
