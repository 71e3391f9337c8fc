/*
 * Runs a firmware update flow in steps. The user first picks a hex update file, either from disk,
 * where it is checked by counting lines before and after a marker line, or through the FormSN
 * dialog when the internet option is ticked. A 900 ms timer then polls plug-and-play entities and
 * the serial-port registry map, sets dtctDev, and calls runStep. runStep moves st from PlugIn to
 * RunUpdater, then to a wait-for-removal step, and back to PlugIn. RunUpdater starts an external
 * updater with the file path and blocks until it exits. Tool serials are kept in setup.conf beside
 * the executable, and the internet option is kept in application settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.IO;
using System.Net;



namespace UpdatePlatform
{
    public partial class Form31 : Form
    {
        private Base bsc = new Base();
        /// <summary>
        /// Shows the internet file picker; it returns the chosen path and reports through its out
        /// flag whether lst must be written back to setup.conf.
        /// </summary>
        private FormSN fsn = new FormSN();

        /// <summary>
        /// Only PlugIn, RunUpdater, ToolWaitRemove and ObdWaitRemove have their own branch in
        /// runStep; FileLoad falls through to default and does nothing.
        /// </summary>
        enum UpdateStep {
            FileLoad = 100,
            PlugIn = 200,
            RunUpdater = 300,
            ToolUpdate = 1000,
            ToolWaitRemove = 1100,
            ObdUpdate = 2000,
            ObdWaitRemove = 2100
        }

        /// <summary>
        /// Set false when the loaded file carries no OBD content; while false the OBD arrows stay
        /// grey and the serial-port walk is skipped, so only tools can be detected.
        /// </summary>
        private bool uptOBD = true;

        /// <summary>
        /// Marker line that splits tool records from OBD records in a local hex file; it is matched
        /// only at the start of a line.
        /// </summary>
        private string sToolEnd = "0E0000000000000000000000000000000000000000000000000000000000000000000000";
        private string fp = "";
        /// <summary>
        /// Path of the chosen update file, handed quoted to the updater as its only argument.
        /// </summary>
        private string sfn = "";
        private string fconf = "";

        private string deviceId = "";
        private string vid = "";
        private string pid = "";
        private int vidIndex;
        private int pidIndex;

        /// <summary>
        /// Tool serials read from setup.conf, one per "toolsn=" line; written back in full by
        /// loadfile when FormSN reports a change.
        /// </summary>
        private List<string> lst = new List<string>();

        /// <summary>
        /// Starts at FileLoad, so any runStep call made before a file is loaded falls to the
        /// default branch.
        /// </summary>
        UpdateStep st = UpdateStep.FileLoad;
        /// <summary>
        /// BOTH means the tool VID/PID matched first and a matching serial entry was found
        /// afterwards.
        /// </summary>
        enum cubdevice {
            NONE = 0,
            TOOL = 1,
            OBD = 2,
            BOTH = 3,
            NA = 4
        }
        cubdevice dtctDev;

        private ManagementClass mc;
        private ManagementObjectCollection mcCollection;
        private Process p;

        /// <summary>
        /// Registry path under HKLM whose value names list the serial-port devices present.
        /// </summary>
        private string sP = "HARDWARE\\DEVICEMAP\\SERIALCOMM";

        private RegistryKey start = Registry.LocalMachine;
        private RegistryKey key;
        private string[] devs;

        public Form31()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restores the internet checkbox and greys every arrow by showing its ErrorImage;
        /// InitialImage serves as the active look throughout. It then loads serials from
        /// setup.conf.
        /// </summary>
        private void Form31_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.net) {
                cbNet.Checked = true;
            } else {
                cbNet.Checked = false;
            }

            mc = new ManagementClass("Win32_PnPEntity");

            picToolArrow0.Image = picToolArrow0.ErrorImage;
            picToolArrow1.Image = picToolArrow1.ErrorImage;
            picToolArrow2.Image = picToolArrow2.ErrorImage;

            picObdArrow0.Image = picObdArrow0.ErrorImage;
            picObdArrow1.Image = picObdArrow1.ErrorImage;
            picObdArrow2.Image = picObdArrow2.ErrorImage;

            toolStripBtnLoadFile.Select();
            fp = Application.StartupPath;

            // 读配置文件
            string sr = "";
            fconf = Application.StartupPath + "\\setup.conf";
            StreamReader stm = null;
            try {
                stm = File.OpenText(fconf);
            } catch {
                StreamWriter sw = new StreamWriter(fconf);
                sw.WriteLine("toolsn=");
                sw.Flush();
                sw.Close();
                sw.Dispose();
                stm = File.OpenText(fconf);
            }
            while ((sr = stm.ReadLine()) != null){
                sr = sr.Trim();
                // After trimming, a line must start with "toolsn=" and be exactly 19 long, so each
                // stored serial is the 12 characters after the prefix.
                if (sr.IndexOf("toolsn=") == 0 && sr.Length == 19) {
                    lst.Add(sr.Substring(7));
                }
            }
            stm.Close();
            stm.Dispose();
        }


        /// <summary>
        /// Forces a repaint of the group box and the form.
        /// </summary>
        private void tmrFlash_Tick(object sender, EventArgs e)
        {
            gMsg.Update();
            this.Update();
        }

        private void toolStripBtnLoadFile_Click(object sender, EventArgs e) {
            loadfile();
        }

        /// <summary>
        /// Splits the file at the marker: lt counts lines before the first marker and lo counts
        /// every later non-marker line. A file without a marker puts every line in lt, so with 1000
        /// or more lines it passes with lo of 0 and OBD updating is turned off.
        /// </summary>
        private void execLoadFile() {
            bool flgTool = true;
            uint lt = 0;
            uint lo = 0;
            string s = "";

            StreamReader stm = null;
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                sfn = openFileDialog.FileName;
                try {
                    stm = File.OpenText(sfn);
                } catch {
                    // loadfile disabled both load buttons, so every early return here must enable
                    // them again.
                    MessageBox.Show("File open error. Please download an update file from the website and try again.");
                    toolStripBtnLoadFile.Enabled = true;
                    btnFile.Enabled = true;
                    return;
                }
                flgTool = true;
                uptOBD = true;
                lt = 0;
                lo = 0;
                while ((s = stm.ReadLine()) != null) {
                    if (s.IndexOf(sToolEnd) == 0) {
                        flgTool = false;
                        continue;
                    }
                    if (flgTool) lt++;
                    else        lo++;
                }
                stm.Close();
                // Fewer than 1000 tool lines rejects the file. Example: 1200 tool lines and 300
                // OBD lines passes, but since 300 is below 480, OBD updating is switched off.
                if (lt < 1000) {
                    MessageBox.Show("File content error.\r\nPlease download update file from the website and try again.");
                    toolStripBtnLoadFile.Enabled = true;
                    btnFile.Enabled = true;
                    return;
                }
                if (lo < 480) {
                    uptOBD = false;
                    MessageBox.Show("The update file does not contain OBD update content.\r\nIt can not update an OBD module!");
                }
                // Runs the PlugIn step at once instead of waiting for a tick; that step also arms
                // the timer.
                st = UpdateStep.PlugIn;
                runStep();
            }
            else {
                toolStripBtnLoadFile.Enabled = true;
                // On cancel, an enabled btnTool1 means the PlugIn step was reached earlier, so
                // polling resumes; otherwise the file button is offered again.
                if (btnTool1.Enabled){
                    tmrDetect.Enabled = true;
                }
                else {
                    btnFile.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Called by every timer tick and directly after a file load. Each wait case either breaks
        /// early, leaving the timer running, or stops the timer and advances st.
        /// </summary>
        private void runStep() {
            #region Begin
            switch (st) {
                // Clears the previous round's last arrows and lights the plug-in arrows. The load
                // button stays enabled so a different file can be picked between devices.
                case UpdateStep.PlugIn://step 1
                    if (uptOBD) {
                        stsLbl.Text = "Please plug-in a TPMS tool or an OBD module to update it.";
                    } else {
                        stsLbl.Text = "Please plug-in a TPMS tool to update it.";
                    }
                    toolStripBtnLoadFile.Enabled = true;
                    btnFile.Enabled = false;

                    picToolArrow2.Image = picToolArrow2.ErrorImage;
                    picObdArrow2.Image = picObdArrow2.ErrorImage;
                    btnTool3.Enabled = false;
                    btnOBD3.Enabled = false;

                    picToolArrow0.Image = picToolArrow0.InitialImage;
                    btnTool1.Enabled = true;
                    if (uptOBD) {
                        picObdArrow0.Image = picObdArrow0.InitialImage;
                        btnOBD1.Enabled = true;
                    }
                    
                    gMsg.Update();
                    st = UpdateStep.RunUpdater;
                    tmrDetect.Enabled = true;
                    break;
                case UpdateStep.RunUpdater://step 2
                    // Nothing plugged in yet, so polling continues.
                    if (dtctDev == cubdevice.NONE) break;
                    tmrDetect.Enabled = false;
                    picToolArrow0.Image = picToolArrow0.ErrorImage;
                    picObdArrow0.Image = picObdArrow0.ErrorImage;
                    btnTool1.Enabled = false;
                    btnOBD1.Enabled = false;
                    toolStripBtnLoadFile.Enabled = false;

                    p = new Process();
                    p.StartInfo.Arguments = "\"" + sfn + "\"";
                    // A tool takes priority: with BOTH, the tool updater runs and the state
                    // becomes ToolWaitRemove, so the OBD module is handled in a later round.
                    if (dtctDev == cubdevice.TOOL || dtctDev == cubdevice.BOTH) {
                        if (dtctDev == cubdevice.TOOL) {
                            stsLbl.Text = "A TPMS tool detected.";
                        } else {
                            stsLbl.Text = "A TPMS tool & an OBD module detected.";
                        }
                        picToolArrow1.Image = picToolArrow1.InitialImage;
                        btnTool2.Enabled = true;
                        st = UpdateStep.ToolWaitRemove;
                        p.StartInfo.FileName = Application.StartupPath + "\\reference\\TPMS_Updata_Tool_V200.B.exe";
                    }
                    else if (dtctDev == cubdevice.OBD) {
                        stsLbl.Text = "An OBD module detected.";
                        picObdArrow1.Image = picObdArrow1.InitialImage;
                        btnOBD2.Enabled = true;
                        st = UpdateStep.ObdWaitRemove;
                        p.StartInfo.FileName = Application.StartupPath + "\\reference\\ObdUpdate.exe";
                    }
                    
                    // The repaint must happen before Start because WaitForExit blocks the UI
                    // thread until the updater window closes.
                    gMsg.Update();
                    p.Start();
                    p.WaitForExit();
                    p.Close();
                    p.Dispose();
                    
						// The tool branch tests st while the OBD branch tests dtctDev; both agree
						// because st was set from dtctDev above.
						if (st == UpdateStep.ToolWaitRemove) {//tool
							picToolArrow1.Image = picToolArrow1.ErrorImage;
							btnTool2.Enabled = false;
							picToolArrow2.Image = picToolArrow2.InitialImage;
							btnTool3.Enabled = true;
							stsLbl.Text = "Please remove the TPMS tool to finish the update.";
						} else if (dtctDev == cubdevice.OBD) {
							picObdArrow1.Image = picObdArrow1.ErrorImage;
							btnOBD2.Enabled = false;
							picObdArrow2.Image = picObdArrow2.InitialImage;
							btnOBD3.Enabled = true;
							stsLbl.Text = "Please remove the OBD module to finish the update.";
						}
					gMsg.Update();
                    // Polling restarts to watch for the device being unplugged.
                    tmrDetect.Enabled = true;
                    break;
                case UpdateStep.ToolWaitRemove://step 3
                    // Stays here while the tool is still seen; once it is gone, re-entering PlugIn
                    // arms the timer again.
                    if (dtctDev == cubdevice.TOOL || dtctDev == cubdevice.BOTH) break;
                    tmrDetect.Enabled = false;
                    st = UpdateStep.PlugIn;
                    runStep();
                    break;
                case UpdateStep.ObdWaitRemove:
                    // Any reading without the serial entry counts as removal, including TOOL when
                    // a tool has been plugged in meanwhile.
                    if (dtctDev == cubdevice.OBD || dtctDev == cubdevice.BOTH) break;
                    tmrDetect.Enabled = false;
                    st = UpdateStep.PlugIn;
                    runStep();
                    break;
                case UpdateStep.FileLoad:
                default:

                    break;
            }
			#endregion End
		}

        /// <summary>
        /// Resets dtctDev on each tick. It then scans every plug-and-play entity's device ID for a
        /// VID_/PID_ pair matching the tool, and after that, when uptOBD is set, scans the
        /// serial-port value names. runStep is called at the end whatever was found.
        /// </summary>
        private void tmrDetect_Tick(object sender, EventArgs e) {
            #region Device Walker
            mcCollection = mc.GetInstances();
            dtctDev = cubdevice.NONE;
            foreach (ManagementObject mo in mcCollection) {
                // 获取设备的 PNP Device ID
                deviceId = mo["deviceid"].ToString();
                mo.Dispose();
                // 解析出该设备的 VID 和 PID
                vidIndex = deviceId.IndexOf("VID_");
                pidIndex = deviceId.IndexOf("PID_");
                if (vidIndex >= 0 && pidIndex >= 0) {
                    // Takes the 4 characters after each prefix, so an ID containing
                    // "VID_ABCD&PID_1234" yields vid "ABCD" and pid "1234".
                    vid = deviceId.Substring(vidIndex + 4, 4);
                    pid = deviceId.Substring(pidIndex + 4, 4);
                    if ("2487".Equals(vid) && "0001".Equals(pid)) {
                        dtctDev = cubdevice.TOOL;
                        // The first matching entity ends the scan.
                        break;
                    }
                }
            }
            mcCollection.Dispose();
            #endregion

            #region Serial Port Walker
             if (uptOBD) {
                // If the key cannot be opened, dtctDev keeps whatever the entity scan found.
                key = start.OpenSubKey(sP);
                if (null != key) {
                    devs = key.GetValueNames();
                    key.Close();
                    for (int k = 0; k < devs.Length;++k ) {
                        if (devs[k].IndexOf("ProlificSerial") >= 0) {
                            // An upgrade from TOOL to BOTH relies on this walk running after the
                            // entity scan.
                            if (dtctDev == cubdevice.NONE) {
                                dtctDev = cubdevice.OBD;
                                break;
                            }
                            else {
                                dtctDev = cubdevice.BOTH;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            runStep();
        }

        private void btnFile_Click(object sender, EventArgs e) {
            loadfile();
            
        }

        /// <summary>
        /// Stops polling and disables both load buttons while a file is chosen. Every exit path
        /// either enables them again or hands over to runStep.
        /// </summary>
        private void loadfile() {
            //step 1
            tmrDetect.Enabled = false;
            toolStripBtnLoadFile.Enabled = false;
            btnFile.Enabled = false;

            if (cbNet.Checked) {
                bool changed = false;
                string file = fsn.show(lst, out changed);
                if (changed) {
                    try {
                        // Rewrites all of setup.conf from lst, one "toolsn=" line per entry; a
                        // write failure is only shown in a message box.
                        StreamWriter stm = new StreamWriter(fconf);
                        for (int i = 0; i < lst.Count; i++) {
                            stm.WriteLine("toolsn=" + lst[i]);
                        }
                        stm.Flush();
                        stm.Close();
                        stm.Dispose();
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message);
                    }
                }
                // An empty result is treated as cancel and handled the same way as in
                // execLoadFile.
                if (file == string.Empty) {
                    if (btnTool1.Enabled) {
                        tmrDetect.Enabled = true;
                    }
                    else {
                        btnFile.Enabled = true;
                    }
                    toolStripBtnLoadFile.Enabled = true;
                    return;
                }
                else {
                    sfn = file;

                    string s = "";
                    uptOBD = true;
                    // Files from the internet are not line-counted; only a TOOL result from
                    // chkContent turns off OBD updating, and its message s is shown.
                    if(bsc.chkContent(sfn, out s) ==Base.FwContent.TOOL){
                        MessageBox.Show(s);
                        uptOBD = false;
                    }

                    st = UpdateStep.PlugIn;
                    runStep();
                }
            }
            else{
                execLoadFile();
            }
        } 

       



        /// <summary>
        /// Downloads a fixed remote hex file to a fixed local path with WebClient; any error is
        /// only shown in a message box.
        /// </summary>
        private void btnDownload_Click_src_OK(object sender, EventArgs e) {
           WebClient wc = new WebClient();

           try {
               wc.DownloadFile("http://www.firmware-updates.example/api/hexfile?serial=000000123456",
                                "c:\\temp\\3.hex"); 
           } catch (Exception ex) { 
               MessageBox.Show(ex.Message); 
           }
        }

        /// <summary>
        /// Downloads the same file by streaming the response in 8192-byte chunks until Read returns
        /// 0, then writes the finish time to the console.
        /// </summary>
        private void btnDownload_Click_Ok2(object sender, EventArgs e) {
            try {
                //设置参数
                String url = "http://www.firmware-updates.example/api/hexfile?serial=000000123456";
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                //发送请求并获取相应回应数据
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                Stream responseStream = response.GetResponseStream();
                //创建本地文件写入流
                byte[] buff = new byte[8192];
                FileStream fs = new FileStream("c:\\temp\\3.hex", FileMode.Create, FileAccess.Write);
                int readLen = 0;
                do {
                    readLen = responseStream.Read(buff, 0, buff.Length);
                    if (readLen > 0) {
                        fs.Write(buff, 0, readLen);
                    }
                } while (readLen > 0);
                fs.Close();
                response.Close();
                Console.WriteLine("Done at " + DateTime.Now.ToString("HH:mm:ss.fff"));
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e) {
            // Opens a second instance of this form as a modal dialog.
            Form31 fwg = new Form31();
            fwg.ShowDialog();
        }

        /// <summary>
        /// Saves the checkbox state so that Form31_Load restores it on the next run.
        /// </summary>
        private void Form31_FormClosing(object sender, FormClosingEventArgs e) {
            if (cbNet.Checked) {
                Properties.Settings.Default.net = true;
            } else {
                Properties.Settings.Default.net = false;
            }
            Properties.Settings.Default.Save();
        }
    }
}
