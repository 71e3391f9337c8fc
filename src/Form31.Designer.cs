namespace UpdatePlatform
{
    partial class Form31
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form31));
            this.gMsg = new System.Windows.Forms.GroupBox();
            this.cbNet = new System.Windows.Forms.CheckBox();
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
            this.tmrDetect = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.stsLbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrFlash = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnLoadFile = new System.Windows.Forms.ToolStripButton();
            this.gMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow1)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // gMsg
            // 
            this.gMsg.Controls.Add(this.cbNet);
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
            this.gMsg.TabIndex = 17;
            this.gMsg.TabStop = false;
            this.gMsg.Text = "Update Step && message";
            // 
            // cbNet
            // 
            this.cbNet.AutoSize = true;
            this.cbNet.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNet.Location = new System.Drawing.Point(11, 322);
            this.cbNet.Name = "cbNet";
            this.cbNet.Size = new System.Drawing.Size(201, 27);
            this.cbNet.TabIndex = 33;
            this.cbNet.Text = "Load file from internet";
            this.cbNet.UseVisualStyleBackColor = true;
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
            this.label2.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(355, 307);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(219, 21);
            this.label2.TabIndex = 15;
            this.label2.Text = "(OBD-II Module Update Step)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(372, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 21);
            this.label1.TabIndex = 16;
            this.label1.Text = "(TPMS Tool Update Step)";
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
            this.statusStrip.TabIndex = 18;
            this.statusStrip.Text = "statusStrip";
            // 
            // stsLbl
            // 
            this.stsLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.stsLbl.Name = "stsLbl";
            this.stsLbl.Size = new System.Drawing.Size(451, 17);
            this.stsLbl.Text = "Please click the \"Load Update File...\" button for selecting an update file to load.";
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
            this.toolStrip.TabIndex = 19;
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
            // Form31
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 481);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.gMsg);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form31";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TPMS Tool & OBD-II Module Update Platform v2.00B7";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form31_FormClosing);
            this.Load += new System.EventHandler(this.Form31_Load);
            this.gMsg.ResumeLayout(false);
            this.gMsg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picToolArrow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picObdArrow1)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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
        private System.Windows.Forms.Timer tmrDetect;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel stsLbl;
        private System.Windows.Forms.Timer tmrFlash;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripBtnLoadFile;
        private System.Windows.Forms.CheckBox cbNet;
    }
}
