/*
 * These tests check what happens when a device is plugged in after an update file has been loaded.
 * Each test loads a generated hex file, simulates plugging or unplugging, and captures standard
 * output. That output holds one line from each updater program that ran, so the tests can tell
 * which device was flashed and in what order.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace UpdatePlatform.Tests
{
    [TestFixture]
    public class DeviceTests : Ui
    {
        /// <summary>
        /// This prompt appears when the loaded file holds both tool and OBD content and no device
        /// is attached.
        /// </summary>
        const string PlugIn = "Please plug-in a TPMS tool or an OBD module to update it.";

        /// <summary>
        /// Builds a hex file with the given numbers of tool and OBD lines and answers the file
        /// dialog with it. It returns the path because each updater's output line names that file.
        /// </summary>
        string Load(int toolLines, int obdLines)
        {
            string file = TempHex(toolLines, obdLines);
            Answering(Get<ToolStripButton>("toolStripBtnLoadFile").PerformClick, Pick(file));
            return file;
        }

        [Test]
        public void PluggedInToolIsUpdatedAndRemovalFinishes()
        {
            string file = Load(1000, 480);
            string output = Stdout(delegate {
                PlugTool(true);
                WaitFor(() => Status == "Please remove the TPMS tool to finish the update.");
            });
            // The updater reports the file's total line count: 1481 here, one more than 1000 +
            // 480.
            Assert.AreEqual("TPMS_Updata_Tool_V200.B.exe: " + file + ", 1481 lines\n", output);
            // Only removing the device finishes the update and brings back the plug-in prompt.
            PlugTool(false);
            WaitFor(() => Status == PlugIn);
        }

        [Test]
        public void PluggedInObdModuleIsUpdatedAndRemovalFinishes()
        {
            string file = Load(1000, 480);
            string output = Stdout(delegate {
                PlugObd(true);
                WaitFor(() => Status == "Please remove the OBD module to finish the update.");
            });
            Assert.AreEqual("ObdUpdate.exe: " + file + ", 1481 lines\n", output);
            PlugObd(false);
            WaitFor(() => Status == PlugIn);
        }

        [Test]
        public void WithBothPluggedInTheToolGoesFirst()
        {
            string file = Load(1000, 480);
            string output = Stdout(delegate {
                PlugObd(true);
                PlugTool(true);
                WaitFor(() => Status == "Please remove the TPMS tool to finish the update.");
                // With the tool gone, the OBD module that stayed plugged in is updated next.
                PlugTool(false);
                WaitFor(() => Status == "Please remove the OBD module to finish the update.");
            });
            // statuses records every status shown, so this brief message can be checked even after
            // it has been replaced.
            Assert.Contains("A TPMS tool & an OBD module detected.", statuses);
            Assert.AreEqual("TPMS_Updata_Tool_V200.B.exe: " + file + ", 1481 lines\n"
                + "ObdUpdate.exe: " + file + ", 1481 lines\n", output);
        }

        [Test]
        public void ObdModuleIsNotDetectedForAFileWithoutObdContent()
        {
            // 479 OBD lines is one short of the 480 that loads as OBD content, so only a tool can
            // be updated.
            Load(1000, 479);
            string output = Stdout(delegate {
                PlugObd(true);
                // Gives the form time to notice the module. No updater should run and no output
                // should appear.
                Pump(2500);
            });
            Assert.AreEqual("", output);
            Assert.AreEqual("Please plug-in a TPMS tool to update it.", Status);
        }
    }
}
