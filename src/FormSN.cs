/*
 * Lists the caller's registered tool serial numbers, adds new ones through a FormReg dialog, and
 * downloads the firmware hex file for the selected serial. show() fills the list and runs the form
 * modally. The two button handlers then work on the state show() set up: lst, changed and file.
 * lst is the caller's own list, so a serial added here is already in that list when show() returns
 * and reports whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
namespace UpdatePlatform
{
   public class FormSN : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ListBox lbSN;
      private System.Windows.Forms.Button btnReg;
      private System.Windows.Forms.Button btnDown;
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }
      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.lbSN = new System.Windows.Forms.ListBox();
         this.btnReg = new System.Windows.Forms.Button();
         this.btnDown = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new System.Drawing.Font("Calibri", 12.75F);
         this.label1.ForeColor = System.Drawing.Color.Black;
         this.label1.Location = new System.Drawing.Point(23, 18);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(243, 21);
         this.label1.TabIndex = 0;
         this.label1.Text = "Registered Tool Serial Numbers";
         // 
         // lbSN
         // 
         this.lbSN.Font = new System.Drawing.Font("Calibri", 12.75F);
         this.lbSN.ItemHeight = 21;
         this.lbSN.Location = new System.Drawing.Point(27, 48);
         this.lbSN.Name = "lbSN";
         this.lbSN.Size = new System.Drawing.Size(239, 151);
         this.lbSN.TabIndex = 1;
         // 
         // btnReg
         // 
         this.btnReg.BackColor = System.Drawing.Color.Black;
         this.btnReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnReg.Font = new System.Drawing.Font("Calibri", 12.75F);
         this.btnReg.ForeColor = System.Drawing.Color.White;
         this.btnReg.Location = new System.Drawing.Point(286, 48);
         this.btnReg.Name = "btnReg";
         this.btnReg.Size = new System.Drawing.Size(104, 33);
         this.btnReg.TabIndex = 2;
         this.btnReg.Text = "Register...";
         this.btnReg.UseVisualStyleBackColor = false;
         this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
         // 
         // btnDown
         // 
         this.btnDown.BackColor = System.Drawing.Color.Black;
         this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnDown.Font = new System.Drawing.Font("Calibri", 12.75F);
         this.btnDown.ForeColor = System.Drawing.Color.White;
         this.btnDown.Location = new System.Drawing.Point(286, 166);
         this.btnDown.Name = "btnDown";
         this.btnDown.Size = new System.Drawing.Size(104, 33);
         this.btnDown.TabIndex = 3;
         this.btnDown.Text = "Download";
         this.btnDown.UseVisualStyleBackColor = false;
         this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
         // 
         // FormSN
         // 
         this.AcceptButton = this.btnDown;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(414, 222);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.lbSN);
         this.Controls.Add(this.btnReg);
         this.Controls.Add(this.btnDown);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormSN";
         this.ShowIcon = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Download Tool Firmware";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
      /// <summary>
      /// Built once with this form and reused for every registration, across all calls of show().
      /// </summary>
      FormReg freg = new FormReg();
      /// <summary>
      /// Same object as the list passed to show(), so Add in btnReg_Click changes the caller's list
      /// directly.
      /// </summary>
      List<String> lst;
      bool changed;
      String file = "";
      public FormSN()
      {
         InitializeComponent();
      }
      /// <summary>
      /// Lists the serials of l. Returns the path of the downloaded firmware, or an empty string if
      /// the dialog closes without a download. c tells whether a serial was added to l.
      /// </summary>
      public String show( List<String> l, out bool c )
      {
         // changed and file are reset on each call, so a reused dialog never reports an earlier
         // call's addition or download.
         lst = l;
         changed = false;
         file = "";
         lbSN.Items.Clear();
         foreach( String s in lst )
         {
            lbSN.Items.Add(s);
         }
         ShowDialog();
         c = changed;
         return file;
      }
      private void btnReg_Click(object sender, EventArgs e)
      {
         String s = freg.show();
         // Under Mono, hiding FormReg ends its ShowDialog without enabling this form again.
         Enabled = true;
         // An empty string means there is no serial to add, and the list and selection stay as
         // they were.
         if( s == "" ) return;
         // A duplicate serial is not added again and does not set changed, but it is still
         // selected below.
         if( !lst.Contains(s) )
         {
            lst.Add(s);
            lbSN.Items.Add(s);
            changed = true;
         }
         lbSN.SelectedItem = s;
      }
      private void btnDown_Click(object sender, EventArgs e)
      {
         if( lbSN.SelectedIndex < 0 )
         {
            MessageBox.Show("Please select a tool serial number first."); return;
         }
         String sn = lbSN.SelectedItem.ToString();
         // For serial ABCDEF012345 the file is <StartupPath>\ABCDEF012345.hex, and the request
         // goes to the url setting with the serial appended.
         String f = Application.StartupPath + "\\" + sn + ".hex";
         WebClient wc = new WebClient();
         try
         {
            wc.DownloadFile(Properties.Settings.Default.url + sn, f);
         }
         catch( Exception ex )
         {
            // After a failed download, file stays empty and the dialog stays open, so the user can
            // pick again or retry.
            MessageBox.Show(ex.Message); return;
         }
         file = f;
         // Ends ShowDialog, so show() returns with file set.
         DialogResult = DialogResult.OK;
      }
   }
}
