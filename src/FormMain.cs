/*
 * Guides the user through a firmware update. A chosen .hex file is checked by counting its lines
 * on each side of a marker line. A polling timer then scans WMI Plug and Play entities and the
 * serial-port registry map to classify what is attached. runStep() uses that result to launch the
 * matching external updater and then waits for the device to be unplugged. execLoadFile() must set
 * st to PlugIn before its runStep() call, since the PlugIn case is what first switches tmrDetect
 * on. Each tick rebuilds dtctDev before calling runStep(), so runStep() always reads the latest
 * scan.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
namespace UpdatePlatform
{
   /// <summary>
   /// Steps through loading a file, waiting for a device, running its updater and waiting for
   /// removal. runStep() advances the step in st, and the timer drives it.
   /// </summary>
   public class FormMain : System.Windows.Forms.Form
   {
      /// <summary>
      /// Scratch values for the device-id parsing in tmrDetect_Tick; they hold only the most
      /// recently examined entity.
      /// </summary>
      int vidIndex, pidIndex;
      string deviceId="", vid="", pid="";
      /// <summary>
      /// runStep() has cases only for PlugIn, RunUpdater, ToolWaitRemove and ObdWaitRemove; with
      /// any other value of st a call does nothing.
      /// </summary>
      enum UpdateStep
      {
         FileLoad = 100,
         PlugIn = 200,
         RunUpdater = 300,
         ToolUpdate = 1000,
         ToolWaitRemove = 1100,
         ObdUpdate = 2000,
         ObdWaitRemove = 2100,
      }
      /// <summary>
      /// Starts at FileLoad, which runStep() ignores, and tmrDetect stays off until execLoadFile()
      /// moves st to PlugIn.
      /// </summary>
      UpdateStep st = UpdateStep.FileLoad;
      /// <summary>
      /// tmrDetect_Tick assigns only NONE, TOOL, OBD and BOTH; BOTH means the USB ids matched and a
      /// serial-port entry was also found.
      /// </summary>
      enum cubdevice
      {
         NONE = 0, TOOL = 1, OBD = 2, BOTH = 3, NA = 4, 
      }
      /// <summary>
      /// Rebuilt on every timer tick from the WMI and serial-port scan, then read by runStep().
      /// </summary>
      cubdevice dtctDev;
      /// <summary>
      /// Cleared by execLoadFile() when the section after the marker has fewer than 480 lines;
      /// while false the serial-port check is skipped, so OBD or BOTH is never reported and the OBD
      /// arrows stay off.
      /// </summary>
      bool uptOBD = true;
      /// <summary>
      /// Registry path under HKEY_LOCAL_MACHINE whose value names list the current serial ports; it
      /// is reopened on every tick.
      /// </summary>
      string sP = "HARDWARE\\DEVICEMAP\\SERIALCOMM";
      RegistryKey start = Registry.LocalMachine;
      ManagementObjectCollection mcCollection;
      /// <summary>
      /// Created once in FormMain_Load and queried on every tick, so detection relies on the form
      /// having loaded first.
      /// </summary>
      ManagementClass mc;
      Microsoft.Win32.RegistryKey key;
      Process p;
      /// <summary>
      /// Path of the chosen update file, passed in quotes as the only argument to whichever updater
      /// runs, so a path with spaces stays one argument.
      /// </summary>
      string sfn = "";
      string[] devs;
      /// <summary>
      /// A line beginning with this text ends the tool section: lines before it count toward the
      /// tool section, lines after it toward the OBD section, and the marker line itself counts
      /// toward neither.
      /// </summary>
      string sToolEnd ="0E0000000000000000000000000000000000000000000000000000000000000000000000";
      public FormMain()
      {
         InitializeComponent();
      }
      private System.Windows.Forms.Timer tmrDetect;
      private System.Windows.Forms.StatusStrip statusStrip;
      private System.Windows.Forms.ToolStripStatusLabel stsLbl;
      private System.Windows.Forms.Timer tmrFlash;
      private System.Windows.Forms.OpenFileDialog openFileDialog;
      private System.Windows.Forms.ToolStrip toolStrip;
      private System.Windows.Forms.GroupBox gMsg;
      private System.Windows.Forms.Button btnFile;
      private System.Windows.Forms.PictureBox picToolArrow2;
      private System.Windows.Forms.PictureBox picToolArrow0;
      private System.Windows.Forms.PictureBox picToolArrow1;
      private System.Windows.Forms.Button btnOBD3;
      private System.Windows.Forms.Button btnOBD2;
      private System.Windows.Forms.Button btnOBD1;
      private System.Windows.Forms.Button btnTool3;
      private System.Windows.Forms.Button btnTool2;
      private System.Windows.Forms.Button btnTool1;
      private System.Windows.Forms.PictureBox picObdArrow2;
      private System.Windows.Forms.PictureBox picObdArrow0;
      private System.Windows.Forms.PictureBox picObdArrow1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ToolStripButton toolStripBtnLoadFile;
      private IContainer components;

      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.tmrDetect = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.stsLbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrFlash = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnLoadFile = new System.Windows.Forms.ToolStripButton();
            this.gMsg = new System.Windows.Forms.GroupBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.picToolArrow2 = new System.Windows.Forms.PictureBox();
            this.picToolArrow0 = new System.Windows.Forms.PictureBox();
            this.picToolArrow1 = new System.Windows.Forms.PictureBox();
            this.btnOBD3 = new System.Windows.Forms.Button();
            this.btnOBD2 = new System.Windows.Forms.Button();
            this.btnOBD1 = new System.Windows.Forms.Button();
            this.btnTool3 = new System.Windows.Forms.Button();
            this.btnTool2 = new System.Windows.Forms.Button();
            this.btnTool1 = new System.Windows.Forms.Button();
            this.picObdArrow2 = new System.Windows.Forms.PictureBox();
            this.picObdArrow0 = new System.Windows.Forms.PictureBox();
            this.picObdArrow1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.gMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow1)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrDetect
            // 
            this.tmrDetect.Interval = 900;
            this.tmrDetect.Tick += new System.EventHandler(this.tmrDetect_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stsLbl});
            this.statusStrip.Location = new System.Drawing.Point(0, 459);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(803, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip";
            // 
            // stsLbl
            // 
            this.stsLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.stsLbl.Name = "stsLbl";
            this.stsLbl.Size = new System.Drawing.Size(451, 17);
            this.stsLbl.Text = "Please click the \"Load Update File...\" button for selecting an update file to loa" +
    "d.";
            // 
            // tmrFlash
            // 
            this.tmrFlash.Interval = 1000;
            this.tmrFlash.Tick += new System.EventHandler(this.tmrFlash_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Tool & Obd Firmwares (*.hex)|*.hex";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnLoadFile});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(803, 53);
            this.toolStrip.TabIndex = 15;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripBtnLoadFile
            // 
            this.toolStripBtnLoadFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtnLoadFile.Image = global::UpdatePlatform.Properties.Resources.loadfile;
            this.toolStripBtnLoadFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBtnLoadFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtnLoadFile.Name = "toolStripBtnLoadFile";
            this.toolStripBtnLoadFile.Size = new System.Drawing.Size(113, 50);
            this.toolStripBtnLoadFile.Text = "Load Update File...";
            this.toolStripBtnLoadFile.Click += new System.EventHandler(this.toolStripBtnLoadFile_Click);
            // 
            // gMsg
            // 
            this.gMsg.Controls.Add(this.btnFile);
            this.gMsg.Controls.Add(this.picToolArrow2);
            this.gMsg.Controls.Add(this.picToolArrow0);
            this.gMsg.Controls.Add(this.picToolArrow1);
            this.gMsg.Controls.Add(this.btnOBD3);
            this.gMsg.Controls.Add(this.btnOBD2);
            this.gMsg.Controls.Add(this.btnOBD1);
            this.gMsg.Controls.Add(this.btnTool3);
            this.gMsg.Controls.Add(this.btnTool2);
            this.gMsg.Controls.Add(this.btnTool1);
            this.gMsg.Controls.Add(this.picObdArrow2);
            this.gMsg.Controls.Add(this.picObdArrow0);
            this.gMsg.Controls.Add(this.picObdArrow1);
            this.gMsg.Controls.Add(this.label2);
            this.gMsg.Controls.Add(this.label1);
            this.gMsg.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gMsg.Location = new System.Drawing.Point(27, 75);
            this.gMsg.Name = "gMsg";
            this.gMsg.Size = new System.Drawing.Size(750, 356);
            this.gMsg.TabIndex = 16;
            this.gMsg.TabStop = false;
            this.gMsg.Text = "Update Step && message";
            // 
            // btnFile
            // 
            this.btnFile.Image = global::UpdatePlatform.Properties.Resources.pic0;
            this.btnFile.Location = new System.Drawing.Point(28, 144);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(126, 86);
            this.btnFile.TabIndex = 29;
            this.btnFile.TabStop = false;
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // picToolArrow2
            // 
            this.picToolArrow2.Enabled = false;
            this.picToolArrow2.ErrorImage = ((System.Drawing.Image)(resources.GetObject("picToolArrow2.ErrorImage")));
            this.picToolArrow2.Image = global::UpdatePlatform.Properties.Resources.toolArrow;
            this.picToolArrow2.InitialImage = ((System.Drawing.Image)(resources.GetObject("picToolArrow2.InitialImage")));
            this.picToolArrow2.Location = new System.Drawing.Point(538, 100);
            this.picToolArrow2.Name = "picToolArrow2";
            this.picToolArrow2.Size = new System.Drawing.Size(41, 29);
            this.picToolArrow2.TabIndex = 28;
            this.picToolArrow2.TabStop = false;
            // 
            // picToolArrow0
            // 
            this.picToolArrow0.Enabled = false;
            this.picToolArrow0.ErrorImage = global::UpdatePlatform.Properties.Resources.arrowError_25;
            this.picToolArrow0.Image = global::UpdatePlatform.Properties.Resources.toolarrow25;
            this.picToolArrow0.InitialImage = global::UpdatePlatform.Properties.Resources.toolarrow25;
            this.picToolArrow0.Location = new System.Drawing.Point(164, 152);
            this.picToolArrow0.Name = "picToolArrow0";
            this.picToolArrow0.Size = new System.Drawing.Size(43, 30);
            this.picToolArrow0.TabIndex = 26;
            this.picToolArrow0.TabStop = false;
            // 
            // picToolArrow1
            // 
            this.picToolArrow1.Enabled = false;
            this.picToolArrow1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("picToolArrow1.ErrorImage")));
            this.picToolArrow1.Image = global::UpdatePlatform.Properties.Resources.toolArrow;
            this.picToolArrow1.InitialImage = ((System.Drawing.Image)(resources.GetObject("picToolArrow1.InitialImage")));
            this.picToolArrow1.Location = new System.Drawing.Point(351, 100);
            this.picToolArrow1.Name = "picToolArrow1";
            this.picToolArrow1.Size = new System.Drawing.Size(41, 29);
            this.picToolArrow1.TabIndex = 27;
            this.picToolArrow1.TabStop = false;
            // 
            // btnOBD3
            // 
            this.btnOBD3.Enabled = false;
            this.btnOBD3.Image = global::UpdatePlatform.Properties.Resources.obdpic3;
            this.btnOBD3.Location = new System.Drawing.Point(589, 218);
            this.btnOBD3.Name = "btnOBD3";
            this.btnOBD3.Size = new System.Drawing.Size(126, 86);
            this.btnOBD3.TabIndex = 23;
            this.btnOBD3.UseVisualStyleBackColor = true;
            // 
            // btnOBD2
            // 
            this.btnOBD2.Enabled = false;
            this.btnOBD2.Image = global::UpdatePlatform.Properties.Resources.obdpic2;
            this.btnOBD2.Location = new System.Drawing.Point(402, 218);
            this.btnOBD2.Name = "btnOBD2";
            this.btnOBD2.Size = new System.Drawing.Size(126, 86);
            this.btnOBD2.TabIndex = 24;
            this.btnOBD2.UseVisualStyleBackColor = true;
            // 
            // btnOBD1
            // 
            this.btnOBD1.Enabled = false;
            this.btnOBD1.Image = global::UpdatePlatform.Properties.Resources.obdpic1;
            this.btnOBD1.Location = new System.Drawing.Point(215, 218);
            this.btnOBD1.Name = "btnOBD1";
            this.btnOBD1.Size = new System.Drawing.Size(126, 86);
            this.btnOBD1.TabIndex = 25;
            this.btnOBD1.UseVisualStyleBackColor = true;
            // 
            // btnTool3
            // 
            this.btnTool3.Enabled = false;
            this.btnTool3.Image = global::UpdatePlatform.Properties.Resources.toolpic3;
            this.btnTool3.Location = new System.Drawing.Point(589, 71);
            this.btnTool3.Name = "btnTool3";
            this.btnTool3.Size = new System.Drawing.Size(126, 86);
            this.btnTool3.TabIndex = 20;
            this.btnTool3.UseVisualStyleBackColor = true;
            // 
            // btnTool2
            // 
            this.btnTool2.Enabled = false;
            this.btnTool2.Image = global::UpdatePlatform.Properties.Resources.toolpic2;
            this.btnTool2.Location = new System.Drawing.Point(402, 71);
            this.btnTool2.Name = "btnTool2";
            this.btnTool2.Size = new System.Drawing.Size(126, 86);
            this.btnTool2.TabIndex = 21;
            this.btnTool2.UseVisualStyleBackColor = true;
            // 
            // btnTool1
            // 
            this.btnTool1.AutoSize = true;
            this.btnTool1.Enabled = false;
            this.btnTool1.Image = global::UpdatePlatform.Properties.Resources.toolpic1;
            this.btnTool1.Location = new System.Drawing.Point(215, 71);
            this.btnTool1.Name = "btnTool1";
            this.btnTool1.Size = new System.Drawing.Size(126, 86);
            this.btnTool1.TabIndex = 22;
            this.btnTool1.UseVisualStyleBackColor = true;
            // 
            // picObdArrow2
            // 
            this.picObdArrow2.Enabled = false;
            this.picObdArrow2.ErrorImage = global::UpdatePlatform.Properties.Resources.arrowError;
            this.picObdArrow2.Image = global::UpdatePlatform.Properties.Resources.obdArrow;
            this.picObdArrow2.InitialImage = global::UpdatePlatform.Properties.Resources.obdArrow;
            this.picObdArrow2.Location = new System.Drawing.Point(538, 247);
            this.picObdArrow2.Name = "picObdArrow2";
            this.picObdArrow2.Size = new System.Drawing.Size(39, 29);
            this.picObdArrow2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picObdArrow2.TabIndex = 17;
            this.picObdArrow2.TabStop = false;
            // 
            // picObdArrow0
            // 
            this.picObdArrow0.Enabled = false;
            this.picObdArrow0.ErrorImage = global::UpdatePlatform.Properties.Resources.arrowError25;
            this.picObdArrow0.Image = ((System.Drawing.Image)(resources.GetObject("picObdArrow0.Image")));
            this.picObdArrow0.InitialImage = ((System.Drawing.Image)(resources.GetObject("picObdArrow0.InitialImage")));
            this.picObdArrow0.Location = new System.Drawing.Point(164, 191);
            this.picObdArrow0.Name = "picObdArrow0";
            this.picObdArrow0.Size = new System.Drawing.Size(42, 31);
            this.picObdArrow0.TabIndex = 18;
            this.picObdArrow0.TabStop = false;
            // 
            // picObdArrow1
            // 
            this.picObdArrow1.Enabled = false;
            this.picObdArrow1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("picObdArrow1.ErrorImage")));
            this.picObdArrow1.Image = global::UpdatePlatform.Properties.Resources.obdArrow;
            this.picObdArrow1.InitialImage = global::UpdatePlatform.Properties.Resources.obdArrow;
            this.picObdArrow1.Location = new System.Drawing.Point(351, 247);
            this.picObdArrow1.Name = "picObdArrow1";
            this.picObdArrow1.Size = new System.Drawing.Size(39, 29);
            this.picObdArrow1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picObdArrow1.TabIndex = 19;
            this.picObdArrow1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微軟正黑體", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(323, 314);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(254, 22);
            this.label2.TabIndex = 15;
            this.label2.Text = "(OBD-II Module Update Step)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微軟正黑體", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(324, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 22);
            this.label1.TabIndex = 16;
            this.label1.Text = "(TPMS Tool Update Step)";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 481);
            this.Controls.Add(this.gMsg);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TPMS Tool & OBD-II Module Update Platform v1.0";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.gMsg.ResumeLayout(false);
            this.gMsg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

      }
		#endregion
      /// <summary>
      /// Shows every arrow in its ErrorImage state at start; runStep() later swaps single arrows to
      /// InitialImage to mark the active stage.
      /// </summary>
      private void FormMain_Load(object sender, System.EventArgs e)
      {
         mc = new ManagementClass("Win32_PnPEntity");
         picToolArrow0.Image = picToolArrow0.ErrorImage;
         picToolArrow1.Image = picToolArrow1.ErrorImage;
         picToolArrow2.Image = picToolArrow2.ErrorImage;
         picObdArrow0.Image = picObdArrow0.ErrorImage;
         picObdArrow1.Image = picObdArrow1.ErrorImage;
         picObdArrow2.Image = picObdArrow2.ErrorImage;
         toolStripBtnLoadFile.Select();
      }
      /// <summary>
      /// Forces an immediate repaint of the group box and then the form.
      /// </summary>
      private void tmrFlash_Tick(object sender, System.EventArgs e)
      {
         gMsg.Update(); Update();
      }
      /// <summary>
      /// Both load controls are disabled before the dialog opens so a load cannot be started twice;
      /// execLoadFile() re-enables them on cancel or on a rejected file.
      /// </summary>
      private void toolStripBtnLoadFile_Click(object sender, EventArgs e)
      {
         toolStripBtnLoadFile.Enabled = false;
         btnFile.Enabled = false;
            execLoadFile();
      }
      /// <summary>
      /// Example: 1200 lines, the marker, then 500 lines gives cubT 1200 and cubO 500, which passes
      /// both checks. 1200, marker, 300 passes the tool check but clears uptOBD. A file with no
      /// marker puts every line into cubT and leaves cubO at 0.
      /// </summary>
      private void execLoadFile()
      {
         bool flgTool = true;
         uint cubT = 0, cubO = 0;
         string sReadLine = "";
         StreamReader sr = null;
         if( openFileDialog.ShowDialog() == DialogResult.OK )
         {
            sfn = openFileDialog.FileName;
            try
            {
               sr = File.OpenText(sfn);
            }
            catch
            {
               MessageBox.Show("File open error. Please download an update "+
                 "file from the website and try again.");
               toolStripBtnLoadFile.Enabled = true;
               btnFile.Enabled = true;
               return;
            }
            // Counters and uptOBD are reset so a second load is judged only on the new file.
            flgTool = true; uptOBD = true; cubT = 0; cubO = 0;
            while( (sReadLine=sr.ReadLine()) != null )
            {
               // IndexOf equal to 0 means the line starts with the marker; once the first marker
               // is seen flgTool stays false, and any later marker line is also left uncounted.
               if( sReadLine.IndexOf(sToolEnd) == 0 ) flgTool = false;
               else if( flgTool ) cubT++; else cubO++;
            }
            sr.Close();
            // Too few tool lines rejects the whole file and restores the initial buttons; st is
            // left unchanged, so detection does not start.
            if( cubT < 1000 )
            {
               MessageBox.Show("File content error.\r\n"+
                  "Please download update file from the website and try again.");
               toolStripBtnLoadFile.Enabled = true;
               btnFile.Enabled = true;
               return;
            }
            // A short OBD section does not reject the file; it only limits detection to the tool.
            if( cubO < 480 )
            {
               uptOBD = false;
               MessageBox.Show("The update file does not contain OBD update content.\r\n"+
                  "It can not update an OBD module!");
            }
            // Calling runStep() directly shows the plug-in prompt at once and starts tmrDetect.
            st = UpdateStep.PlugIn;
            runStep();
         }
         else
         {
            toolStripBtnLoadFile.Enabled = true;
            btnFile.Enabled = true;
         }
      }
      /// <summary>
      /// Called from each timer tick. The non-PlugIn cases return early until the device state they
      /// wait for appears.
      /// </summary>
      private void runStep()
      {
         switch( st )
         {
           case UpdateStep.PlugIn:
              if( uptOBD ) stsLbl.Text = "Please plug-in a TPMS tool or an OBD module to update it.";
              else stsLbl.Text = "Please plug-in a TPMS tool to update it.";
              toolStripBtnLoadFile.Enabled = false; btnFile.Enabled = false;
              // Resets the final-stage arrows and buttons, so a return here from a WaitRemove step
              // clears the previous device's finished display.
              picToolArrow2.Image = picToolArrow2.ErrorImage;
              picObdArrow2.Image = picObdArrow2.ErrorImage;
                 btnTool3.Enabled = false; btnOBD3.Enabled = false;
              picToolArrow0.Image = picToolArrow0.InitialImage;
                 btnTool1.Enabled = true;
              if( uptOBD )
              {
                 picObdArrow0.Image = picObdArrow0.InitialImage;
                    btnOBD1.Enabled = true;
              }
              // Later ticks run the RunUpdater case until a device is seen.
              gMsg.Update(); st = UpdateStep.RunUpdater; tmrDetect.Enabled = true;
              break;
            case UpdateStep.RunUpdater:
               // A NONE scan leaves the timer running so the next tick retries; otherwise the
               // timer is stopped until the updater has finished and is restarted at the end of
               // this case.
               if( dtctDev == cubdevice.NONE ) return; else tmrDetect.Enabled = false;
               picToolArrow0.Image = picToolArrow0.ErrorImage;
               picObdArrow0.Image = picObdArrow0.ErrorImage;
                  btnTool1.Enabled = false; btnOBD1.Enabled = false;
               p = new Process();
               p.StartInfo.Arguments = "\""+sfn+"\"";
               // BOTH is handled like TOOL, so with both attached the tool is updated first; the
               // OBD module is reached after the tool is removed, through ToolWaitRemove and
               // PlugIn.
               if( dtctDev==cubdevice.TOOL || dtctDev==cubdevice.BOTH )
               {
                  if( dtctDev==cubdevice.TOOL )
                     stsLbl.Text = "A TPMS tool detected.";
                  else stsLbl.Text = "A TPMS tool & an OBD module detected.";
                  picToolArrow1.Image = picToolArrow1.InitialImage;
                     btnTool2.Enabled = true;
                     st = UpdateStep.ToolWaitRemove;
                  // The updater executables are looked up in a reference folder beside the
                  // application's own executable.
                  p.StartInfo.FileName = Application.StartupPath +
                     "\\reference\\TPMS_Updata_Tool_V200.B.exe";
               }
               else if( dtctDev==cubdevice.OBD )
               {
                  stsLbl.Text = "An OBD module detected.";
                  picObdArrow1.Image = picObdArrow1.InitialImage;
                     btnOBD2.Enabled = true;
                     st = UpdateStep.ObdWaitRemove;
                  p.StartInfo.FileName = Application.StartupPath +
                     "\\reference\\ObdUpdate.exe";
               }
               // WaitForExit below blocks the UI thread until the updater exits, so the new stage
               // is painted now rather than after the update.
               gMsg.Update();
               p.Start();
               p.WaitForExit();
               p.Close();
               p.Dispose();
               // Shows the remove prompt for whichever device was updated; restarting tmrDetect
               // lets the matching WaitRemove case poll for its removal.
               if( st==UpdateStep.ToolWaitRemove )
               {
                  picToolArrow1.Image = picToolArrow1.ErrorImage;
                  btnTool2.Enabled = false;
                  picToolArrow2.Image = picToolArrow2.InitialImage;
                  btnTool3.Enabled = true;
                  stsLbl.Text = "Please remove the TPMS tool to finish the update.";
               }
               else if( dtctDev==cubdevice.OBD )
               {
                  picObdArrow1.Image = picObdArrow1.ErrorImage;
                  btnOBD2.Enabled = false;
                  picObdArrow2.Image = picObdArrow2.InitialImage;
                  btnOBD3.Enabled = true;
                  stsLbl.Text = "Please remove the OBD module to finish the update.";
               }
               gMsg.Update(); tmrDetect.Enabled = true;
            break;
            case UpdateStep.ToolWaitRemove:
               // Stays in this step while the tool is present. An OBD module left plugged in goes
               // back through PlugIn and is updated next.
               if( dtctDev == cubdevice.TOOL || dtctDev == cubdevice.BOTH ) return;
               else { tmrDetect.Enabled = false; st = UpdateStep.PlugIn; runStep(); }
               break;
            case UpdateStep.ObdWaitRemove:
               // Mirrors ToolWaitRemove: a BOTH scan keeps waiting, and once the serial entry is
               // gone the flow returns to PlugIn, which updates a tool that is still attached.
               if( dtctDev == cubdevice.OBD || dtctDev == cubdevice.BOTH ) return;
               else { tmrDetect.Enabled = false; st = UpdateStep.PlugIn; runStep(); }
               break;
         }
      }
      /// <summary>
      /// Runs every 900 ms while enabled. Each scan starts from NONE: an entity whose device id has
      /// VID_2487 and PID_0001 sets TOOL. Then, if uptOBD is set, a serial-port value name
      /// containing ProlificSerial turns NONE into OBD or TOOL into BOTH.
      /// </summary>
      private void tmrDetect_Tick(object sender, EventArgs e)
      {
         mcCollection = mc.GetInstances(); dtctDev = cubdevice.NONE;
         foreach (ManagementObject mo in mcCollection)
         {
            deviceId = mo["deviceid"].ToString(); 
            mo.Dispose();
            vidIndex = deviceId.IndexOf("VID_");
            pidIndex = deviceId.IndexOf("PID_"); 
            if( vidIndex>=0 && pidIndex>=0 )
            {
               // Takes the four characters after each prefix; for example, an id containing
               // VID_2487&PID_0001 gives vid 2487 and pid 0001.
               vid = deviceId.Substring(vidIndex + 4, 4);
               pid = deviceId.Substring(pidIndex + 4, 4);
               if( "2487".Equals(vid) && "0001".Equals(pid) )
               {
                  // Stops at the first matching entity; one match is enough to report TOOL.
                  dtctDev = cubdevice.TOOL; break;
               }
            }
         }
         mcCollection.Dispose();
         if( uptOBD )
         {
            // A missing registry key leaves dtctDev as the USB scan set it.
            key = start.OpenSubKey(sP);
            if( key != null )
            {
               devs = key.GetValueNames();
               key.Close();
               for( int i = 0; i < devs.Length; i++ )
               {
                  if( devs[i].IndexOf("ProlificSerial") >= 0 )
                  {
                     if (dtctDev == cubdevice.NONE) dtctDev = cubdevice.OBD;
                     else dtctDev = cubdevice.BOTH; break;
                  }
               }
            }
         }
         // runStep() runs on every tick, so the RunUpdater and WaitRemove cases always act on this
         // scan's result.
         runStep();
      }

      /// <summary>
      /// Same entry point as the toolbar button.
      /// </summary>
      private void btnFile_Click(object sender, EventArgs e)
      {
         toolStripBtnLoadFile.Enabled = false;
         btnFile.Enabled = false;
         execLoadFile();
      }
   }
}
