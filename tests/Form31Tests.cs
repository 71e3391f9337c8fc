/*
 * These tests open Form31 and check its start-up state and the parsing of serials from setup.conf.
 * They also cover loading update files through the toolbar button and btnFile, and keeping the
 * cbNet box across a restart. Loading follows line-count rules: 1000 tool lines and 480 OBD lines
 * load for both devices, 479 OBD lines load for the tool only with a warning, and 999 tool lines
 * are refused. Message boxes are collected in messages, and file dialogs are answered by Pick or
 * Cancel.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace UpdatePlatform.Tests
{
    [TestFixture]
    public class Form31Tests : Ui
    {
        [Test]
        public void StartOpensTheWindowAndCreatesSetupConf()
        {
            Assert.AreEqual("TPMS Tool & OBD-II Module Update Platform v2.00B7", form.Text);
            Assert.AreEqual("Please click the \"Load Update File...\" button for selecting an update file to load.", Status);
            // A new setup.conf holds a single toolsn line with no serial.
            Assert.AreEqual(new[] { "toolsn=" }, File.ReadAllLines(conf));
        }

        [Test]
        public void OnlyTwelveCharacterSerialsAreReadFromSetupConf()
        {
            // Only two lines give serials. The empty and 11-character values are dropped, and so
            // is the other key. The spaced line still yields 0123456789AB, so surrounding blanks
            // are trimmed.
            File.WriteAllLines(conf, new[] { "toolsn=", "toolsn=ABCDEF012345", "toolsn=ABCDEF01234", " toolsn=0123456789AB ", "other=0123456789AB" });
            Form31 second = new Form31();
            second.Show();
            // lst is private, so it is read through reflection from the second window.
            List<string> lst = (List<string>)typeof(Form31).GetField("lst", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(second);
            // The window is closed before the assertion, so it is closed even when the assertion
            // fails.
            second.Close();
            Assert.AreEqual(new[] { "ABCDEF012345", "0123456789AB" }, lst);
        }

        [Test]
        public void LoadLocalFileFromToolbar()
        {
            Answering(Get<ToolStripButton>("toolStripBtnLoadFile").PerformClick, Pick(TempHex(1000, 480)));
            Assert.IsEmpty(messages);
            Assert.AreEqual("Please plug-in a TPMS tool or an OBD module to update it.", Status);
        }

        [Test]
        public void FileWithoutObdContentLoadsForTheToolOnly()
        {
            // Uses btnFile instead of the toolbar button, which shows that both load files the
            // same way.
            Answering(Get<Button>("btnFile").PerformClick, Pick(TempHex(1000, 479)));
            Assert.AreEqual(new[] { "The update file does not contain OBD update content.\r\nIt can not update an OBD module!" }, messages);
            Assert.AreEqual("Please plug-in a TPMS tool to update it.", Status);
        }

        [Test]
        public void ShortToolContentIsRefusedAndCancelKeepsTheLoadButtons()
        {
            Answering(Get<ToolStripButton>("toolStripBtnLoadFile").PerformClick, Pick(TempHex(999, 480)));
            Assert.AreEqual(new[] { "File content error.\r\nPlease download update file from the website and try again." }, messages);
            Assert.IsTrue(Get<ToolStripButton>("toolStripBtnLoadFile").Enabled);
            Assert.IsTrue(Get<Button>("btnFile").Enabled);

            // Cancelling the dialog leaves both load buttons enabled and resets the status to the
            // first prompt.
            Answering(Get<Button>("btnFile").PerformClick, Cancel);
            Assert.IsTrue(Get<ToolStripButton>("toolStripBtnLoadFile").Enabled);
            Assert.IsTrue(Get<Button>("btnFile").Enabled);
            Assert.AreEqual("Please click the \"Load Update File...\" button for selecting an update file to load.", Status);
        }

        [Test]
        public void LoadFromInternetBoxKeepsItsStateAcrossARestart()
        {
            Get<CheckBox>("cbNet").Checked = true;
            form.Close();
            // Reload rereads the stored settings, so the new Form31 sees only what was saved, not
            // a value still in memory.
            Settings.Reload();
            form = new Form31();
            form.Show();
            Assert.IsTrue(Get<CheckBox>("cbNet").Checked);
            // The second round with false shows that the box restores whatever was saved, not
            // always true.
            Get<CheckBox>("cbNet").Checked = false;
            form.Close();
            Settings.Reload();
            form = new Form31();
            form.Show();
            Assert.IsFalse(Get<CheckBox>("cbNet").Checked);
        }
    }
}
