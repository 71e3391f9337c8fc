/*
 * Lets the user pick a firmware .hex file from disk or get one through FormSN, then runs an
 * external updater with that file's path as its argument. lblFirmwarename.Text holds the accepted
 * path. Changing it fires lblFirmwarename_TextChanged, which sets the arguments on the shared
 * Process p, so a file must be accepted before proc runs. Form31II_Load fills lst from setup.conf,
 * and btnNet_Click passes lst to FormSN and writes it back when told it changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace UpdatePlatform
{
    public partial class Form31II : Form
    {
        //path
        private string fp = "";
        private string sfn = "";
        private string fconf = "";

        //obj
        Process p = new Process();        
        /// <summary>
        /// Holds the 12-character values of the valid "toolsn=" lines from setup.conf.
        /// </summary>
        List<string> lst = new List<string>();

        Base bsc = new Base();
        FormSN fsn = new FormSN();
        
        //update content flag
        string sToolEnd = "0E0000000000000000000000000000000000000000000000000000000000000000000000";
        
        public Form31II()
        {
            InitializeComponent();
        }

        private void btnLocal_Click(object sender, EventArgs e)
        {
            execLoadFile();
        }

        /// <summary>
        /// Sorts the file's lines in one pass: lines before the first line that starts with
        /// sToolEnd count as tool content, and later lines count as OBD content. The marker line
        /// counts as neither. For example, 1200 lines, the marker, then 500 lines gives nToolLen
        /// 1200 and nObdLen 500, so the file is accepted and the OBD button is shown.
        /// </summary>
        private void execLoadFile()
        {
            bool flgTool = true;
            uint nToolLen = 0;
            uint nObdLen = 0;
            string sReadLine = "";
            StreamReader sfirmware = null;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                sfn = openFileDialog.FileName;

                try
                {
                    sfirmware = File.OpenText(sfn);
                }
                catch
                {
                    MessageBox.Show("File open error. Please download an update file from the website and try again.");
                    return;
                }

                flgTool = true;
                nToolLen = 0;
                nObdLen = 0;
                while ((sReadLine = sfirmware.ReadLine()) != null)
                {
                    // IndexOf returning 0 means the line starts with the marker. Any later marker
                    // lines are also skipped, and flgTool stays false.
                    if (sReadLine.IndexOf(sToolEnd) == 0)
                    {
                        flgTool = false;
                        continue;
                    }

                    if (flgTool)
                    {
                        nToolLen += 1;
                    }
                    else
                    {
                        nObdLen += 1;
                    }
                }

                sfirmware.Close();
                sfirmware.Dispose();

                // On rejection, lblFirmwarename keeps any earlier path, so a file loaded before
                // stays the active one.
                if (nToolLen < 1000)
                {
                    MessageBox.Show("File content error.\r\nPlease download update file from the website and try again.");
                    return;
                }
                else 
                {
                    // A file with enough tool lines but under 480 OBD lines is still accepted, but
                    // only for the tool update.
                    if (nObdLen < 480)
                    {
                        MessageBox.Show("The update file does not contain OBD update content.\r\nIt can not update an OBD module!");
                        btnOBD.Visible = false;
                    }
                    else
                    {
                        btnOBD.Visible = true;
                    }
                }

                // Setting this text runs lblFirmwarename_TextChanged, which passes the quoted path
                // to the updater.
                lblFirmwarename.Text = sfn;
            }
        }

        private void btnTool_Click(object sender, EventArgs e)
        {
            // An empty label means no file has been accepted yet.
            if (lblFirmwarename.Text == string.Empty)
            {
                MessageBox.Show("Please Load or Download a firmware first.");
                return;
            }             

            proc(true);
        }

        private void btnOBD_Click(object sender, EventArgs e)
        {
            if (lblFirmwarename.Text == string.Empty)
            {
                MessageBox.Show("Please Load or Download a firmware first.");
                return;
            }

            proc(false);
        }

        /// <summary>
        /// Picks the updater in the reference folder under the startup directory. Its arguments
        /// were already set by the label handler.
        /// </summary>
        private void proc(bool tool)
        {
            if (tool)
            {
                p.StartInfo.FileName = Application.StartupPath + "\\reference\\TPMS_Updata_Tool_V200.B.exe";

            }
            else
            {
                p.StartInfo.FileName = Application.StartupPath + "\\reference\\ObdUpdate.exe";
            }

            p.Start();
            Thread.Sleep(500);
            this.Visible = false;
            // Blocks the UI thread until the updater exits. The form stays hidden during that time
            // and is shown again as topmost.
            p.WaitForExit();
            p.Close();
            TopMost = true;
            this.Visible = true;
        }

        private void btnNet_Click(object sender, EventArgs e)
        {
            bool changed = false;
            this.Visible = false;
            // changed reports whether lst should be saved back, whatever file is returned.
            string file = fsn.show(lst, out changed);
            this.Visible = true;

            // When changed is set, setup.conf is rewritten from lst with one "toolsn=" line per entry.
            if (changed)
            {
                try
                {
                    // The file is overwritten. If writing fails, the message is shown and the
                    // returned file is still handled below.
                    StreamWriter sw = new StreamWriter(fconf);

                    for (int i = 0; i < lst.Count; ++i)
                    {

                        sw.WriteLine("toolsn=" + lst[i]);
                    }

                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }


            // An empty return means no file was obtained. Any list changes have already been saved
            // above.
            if (file == string.Empty)
                return;
            lblFirmwarename.Text = file;

            string msg = "";
            // The OBD button is shown by default and hidden only when chkContent reports tool-only
            // content.
            btnOBD.Visible = true;
            if (bsc.chkContent(file, out msg) == Base.FwContent.TOOL)
            {
                MessageBox.Show(msg);
                btnOBD.Visible = false;
            }
        }

        /// <summary>
        /// Reads setup.conf from the startup folder. If it cannot be opened, a file with a bare
        /// "toolsn=" line is created and opened again.
        /// </summary>
        private void Form31II_Load(object sender, EventArgs e)
        {
            string s = "";
            fp = Application.StartupPath;
            fconf = Application.StartupPath + "\\setup.conf";

            StreamReader stm = null;

            try
            {
                stm = File.OpenText(fconf);
            }
            catch
            {
                StreamWriter sw = new StreamWriter(fconf);

                sw.WriteLine("toolsn=");
                sw.Flush();
                sw.Close();
                sw.Dispose();

                stm = File.OpenText(fconf);
            }

            while ((s = stm.ReadLine()) != null)
            {
                s = s.Trim();
                // Only entries of exactly "toolsn=" plus 12 characters (7 + 12 = 19) are kept. The
                // default line written above has length 7 and is skipped, so a fresh setup.conf
                // gives an empty list.
                if (s.IndexOf("toolsn=") == 0 && s.Length == 19)
                {
                    lst.Add(s.Substring(7));
                }
            }

            stm.Close();
            stm.Dispose();

        }

        private void lblFirmwarename_TextChanged(object sender, EventArgs e)
        {
            // Only a non-empty path updates the arguments. The quotes keep a path with spaces as
            // one argument.
            if (lblFirmwarename.Text != string.Empty)
            {
                lblMsg.Visible = false;
                lblFw.Visible = true;
                p.StartInfo.Arguments = "\"" + lblFirmwarename.Text + "\"";
            }
        }
    }
}
