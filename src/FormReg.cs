/*
 * Modal dialog that collects a 12-character hexadecimal serial number. show() clears the stored
 * value, opens the dialog and returns what btnSmt_Click stored, or an empty string if the dialog
 * closes without a valid entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace UpdatePlatform
{
   public class FormReg : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button btnSmt;
      private System.Windows.Forms.TextBox textBoxAll;
      private System.Windows.Forms.Label label1;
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
         this.btnSmt = new System.Windows.Forms.Button();
         this.textBoxAll = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // btnSmt
         // 
         this.btnSmt.BackColor = System.Drawing.Color.Black;
         this.btnSmt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnSmt.Font = new System.Drawing.Font("Calibri", 12.75F);
         this.btnSmt.ForeColor = System.Drawing.Color.White;
         this.btnSmt.Location = new System.Drawing.Point(411, 36);
         this.btnSmt.Name = "btnSmt";
         this.btnSmt.Size = new System.Drawing.Size(84, 33);
         this.btnSmt.TabIndex = 26;
         this.btnSmt.Text = "Register";
         this.btnSmt.UseVisualStyleBackColor = false;
         this.btnSmt.Click += new System.EventHandler(this.btnSmt_Click);
         // 
         // textBoxAll
         // 
         this.textBoxAll.BackColor = System.Drawing.SystemColors.Window;
         this.textBoxAll.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
         this.textBoxAll.Font = new System.Drawing.Font("Calibri", 12.75F);
            this.textBoxAll.Location = new System.Drawing.Point(256, 38);
         this.textBoxAll.MaxLength = 12;
         this.textBoxAll.Name = "textBoxAll";
         this.textBoxAll.Size = new System.Drawing.Size(139, 28);
            this.textBoxAll.TabIndex = 25;
         this.textBoxAll.Tag = "";
         this.textBoxAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.textBoxAll.TextChanged += new System.EventHandler(this.textBoxAll_TextChanged);
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Font = new System.Drawing.Font("Calibri", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(23, 42);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(230, 21);
         this.label1.TabIndex = 24;
         this.label1.Text = "Please Enter Tool Serial Number";
         // 
         // FormReg
         // 
         this.AcceptButton = this.btnSmt;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(519, 102);
         this.Controls.Add(this.btnSmt);
         this.Controls.Add(this.textBoxAll);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormReg";
         this.ShowIcon = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Register Tool Serial Number";
         this.TopMost = true;
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
      String sn = "";
      public FormReg()
      {
         InitializeComponent();
      }
      public String show()
      {
         sn = "";
         textBoxAll.Focus();
         ShowDialog();
         return sn;
      }
      private void btnSmt_Click(object sender, EventArgs e)
      {
         if( !chkValue(textBoxAll) )
         {
            textBoxAll.Focus(); return;
         }
         sn = textBoxAll.Text;
         // Hiding the form ends ShowDialog, so show() then returns the stored sn.
         Visible = false;
      }
      private void textBoxAll_TextChanged(object sender, EventArgs e)
      {
         textBoxAll.Text = textBoxAll.Text.Trim();
         if( textBoxAll.Text.Length==12 )
         {
            // Focus moves to Register once the 12-character maximum set by MaxLength is reached.
            btnSmt.Focus();
         }
      }
      /// <summary>
      /// Example: 12AB34CD56EF passes; 12AB3 parses as hex but fails the length check; any G or
      /// later letter fails the parse. Twelve hex digits always fit in Int64, so only a non-hex
      /// character or empty text makes the parse throw.
      /// </summary>
      private bool chkValue( TextBox tb )
      {
         tb.Text = tb.Text.Trim();
         try
         {
            Int64.Parse(tb.Text, 
               System.Globalization.NumberStyles.HexNumber);
         }
         catch
         {
            MessageBox.Show(tb.Tag+" Error! Only 0-9, A-F allowed."); return false;
         }
         if ( tb.Text.Length<12 )
         {
            MessageBox.Show(tb.Tag+" Error! Please type 12 characters."); return false;
         }
         return true;
      }
   }
}
