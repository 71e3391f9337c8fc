namespace UpdatePlatform
{
    partial class Form31II
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form31II));
            this.btnTool = new System.Windows.Forms.Button();
            this.btnOBD = new System.Windows.Forms.Button();
            this.btnLocal = new System.Windows.Forms.Button();
            this.btnNet = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblFw = new System.Windows.Forms.Label();
            this.lblFirmwarename = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTool
            // 
            this.btnTool.BackColor = System.Drawing.Color.Transparent;
            this.btnTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTool.BackgroundImage")));
            this.btnTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnTool.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btnTool.FlatAppearance.BorderSize = 0;
            this.btnTool.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTool.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTool.ForeColor = System.Drawing.Color.Transparent;
            this.btnTool.Location = new System.Drawing.Point(45, 277);
            this.btnTool.Name = "btnTool";
            this.btnTool.Size = new System.Drawing.Size(137, 29);
            this.btnTool.TabIndex = 0;
            this.btnTool.Text = "Update Tool";
            this.btnTool.UseVisualStyleBackColor = true;
            this.btnTool.Click += new System.EventHandler(this.btnTool_Click);
            // 
            // btnOBD
            // 
            this.btnOBD.BackColor = System.Drawing.Color.Transparent;
            this.btnOBD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOBD.BackgroundImage")));
            this.btnOBD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOBD.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btnOBD.FlatAppearance.BorderSize = 0;
            this.btnOBD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOBD.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOBD.ForeColor = System.Drawing.Color.Transparent;
            this.btnOBD.Location = new System.Drawing.Point(45, 324);
            this.btnOBD.Name = "btnOBD";
            this.btnOBD.Size = new System.Drawing.Size(137, 29);
            this.btnOBD.TabIndex = 1;
            this.btnOBD.Text = "Update OBD";
            this.btnOBD.UseVisualStyleBackColor = true;
            this.btnOBD.Click += new System.EventHandler(this.btnOBD_Click);
            // 
            // btnLocal
            // 
            this.btnLocal.BackColor = System.Drawing.Color.Transparent;
            this.btnLocal.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnLocal.FlatAppearance.BorderSize = 0;
            this.btnLocal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnLocal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocal.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLocal.ForeColor = System.Drawing.Color.White;
            this.btnLocal.Location = new System.Drawing.Point(513, 61);
            this.btnLocal.Name = "btnLocal";
            this.btnLocal.Size = new System.Drawing.Size(114, 28);
            this.btnLocal.TabIndex = 2;
            this.btnLocal.Text = "Load Firmware";
            this.btnLocal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLocal.UseVisualStyleBackColor = false;
            this.btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            // 
            // btnNet
            // 
            this.btnNet.BackColor = System.Drawing.Color.Transparent;
            this.btnNet.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnNet.FlatAppearance.BorderSize = 0;
            this.btnNet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnNet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNet.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNet.ForeColor = System.Drawing.Color.White;
            this.btnNet.Location = new System.Drawing.Point(644, 61);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new System.Drawing.Size(146, 28);
            this.btnNet.TabIndex = 2;
            this.btnNet.Text = "Download Firmware";
            this.btnNet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNet.UseVisualStyleBackColor = false;
            this.btnNet.Click += new System.EventHandler(this.btnNet_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 12F);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(624, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "or";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Tool & Obd Firmwares (*.hex)|*.hex";
            // 
            // lblFw
            // 
            this.lblFw.AutoSize = true;
            this.lblFw.BackColor = System.Drawing.Color.Transparent;
            this.lblFw.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFw.ForeColor = System.Drawing.Color.DarkGray;
            this.lblFw.Location = new System.Drawing.Point(9, 451);
            this.lblFw.Name = "lblFw";
            this.lblFw.Size = new System.Drawing.Size(122, 18);
            this.lblFw.TabIndex = 4;
            this.lblFw.Text = "Update Firmware :";
            this.lblFw.Visible = false;
            // 
            // lblFirmwarename
            // 
            this.lblFirmwarename.AutoSize = true;
            this.lblFirmwarename.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwarename.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmwarename.ForeColor = System.Drawing.Color.DarkGray;
            this.lblFirmwarename.Location = new System.Drawing.Point(9, 473);
            this.lblFirmwarename.Name = "lblFirmwarename";
            this.lblFirmwarename.Size = new System.Drawing.Size(0, 18);
            this.lblFirmwarename.TabIndex = 5;
            this.lblFirmwarename.TextChanged += new System.EventHandler(this.lblFirmwarename_TextChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.DarkGray;
            this.lblMsg.Location = new System.Drawing.Point(9, 473);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(260, 18);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "Please load or download a firmware first.";
            // 
            // Form31II
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(801, 500);
            this.Controls.Add(this.btnNet);
            this.Controls.Add(this.lblFirmwarename);
            this.Controls.Add(this.lblFw);
            this.Controls.Add(this.btnLocal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOBD);
            this.Controls.Add(this.btnTool);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form31II";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TPMS Tool & OBD-II Module Update Platform v2.0B9";
            this.Load += new System.EventHandler(this.Form31II_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnTool;
        private System.Windows.Forms.Button btnOBD;
        private System.Windows.Forms.Button btnLocal;
        private System.Windows.Forms.Button btnNet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblFw;
        private System.Windows.Forms.Label lblFirmwarename;
        private System.Windows.Forms.Label lblMsg;
    }
}
