/*
 * Shows a fixed demo notice with one Close button, which is both the accept and cancel button, so
 * Enter, Escape and a click all dismiss the dialog.
 */
using System;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    /// <summary>
    /// Demo notice, shown at start and when the 20-task cap is reached. It only informs; it
    /// unlocks nothing.
    /// </summary>
    public class frmBuy : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdClose;

        public frmBuy()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 60);
            this.label1.TabIndex = 1;
            this.label1.Text = "This is the demo version of EasyTask Manager. It is limited to 20 tasks.\r\n\r\nPlease buy the full version to manage more tasks.";
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(257, 80);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmBuy
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(344, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBuy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EasyTask Manager Demo";
            this.ResumeLayout(false);

        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Closing here also dismisses the form when it is shown modelessly, where the button's
            // DialogResult alone does not close it.
            this.Close();
        }
    }
}
