/*
 * Fills the controls from the stored sync settings when the form loads. On OK it copies the edited
 * values into public fields for the caller. The send-all-tasks switch is the exception: it is
 * written to the settings and saved on the spot. Stored switches are text, so Load ticks a box
 * only for "Checked", and OK turns each box back into text through its CheckState. The paired
 * phone is read on load and is only displayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    /// <summary>
    /// Sync preferences. The caller copies the public fields to the settings after OK. The
    /// switches pass as their check boxes' CheckState text, "Checked" or "Unchecked".
    /// syncAllTasks is saved here on OK.
    /// </summary>
    public class frmSyncPrefs : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox ckbSyncEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSyncID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSyncPWD;
        private System.Windows.Forms.CheckBox ckbOutlook;
        private System.Windows.Forms.CheckBox ckbSyncAllTasks;
        private System.Windows.Forms.CheckBox ckbWifi;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPaired;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;

        /// <summary>
        /// These fields stay null until OK is clicked, so after Cancel the caller has nothing to
        /// copy.
        /// </summary>
        public string syncID;
        public string syncPWD;
        public string syncEnabled;
        public string syncEnabledOutlook;
        public string wifiSyncEnabled;
        /// <summary>
        /// The paired phone, shown only and passed back unchanged.
        /// </summary>
        public string pairediPhone;

        public frmSyncPrefs()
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
            this.ckbSyncEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSyncID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSyncPWD = new System.Windows.Forms.TextBox();
            this.ckbOutlook = new System.Windows.Forms.CheckBox();
            this.ckbSyncAllTasks = new System.Windows.Forms.CheckBox();
            this.ckbWifi = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPaired = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ckbSyncEnabled
            // 
            this.ckbSyncEnabled.AutoSize = true;
            this.ckbSyncEnabled.Location = new System.Drawing.Point(15, 12);
            this.ckbSyncEnabled.Name = "ckbSyncEnabled";
            this.ckbSyncEnabled.Size = new System.Drawing.Size(200, 17);
            this.ckbSyncEnabled.TabIndex = 0;
            this.ckbSyncEnabled.Text = "Sync with the online account";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "User ID";
            // 
            // txtSyncID
            // 
            this.txtSyncID.Location = new System.Drawing.Point(110, 38);
            this.txtSyncID.Name = "txtSyncID";
            this.txtSyncID.Size = new System.Drawing.Size(180, 20);
            this.txtSyncID.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Password";
            // 
            // txtSyncPWD
            // 
            this.txtSyncPWD.Location = new System.Drawing.Point(110, 64);
            this.txtSyncPWD.Name = "txtSyncPWD";
            this.txtSyncPWD.PasswordChar = '*';
            this.txtSyncPWD.Size = new System.Drawing.Size(180, 20);
            this.txtSyncPWD.TabIndex = 4;
            // 
            // ckbOutlook
            // 
            this.ckbOutlook.AutoSize = true;
            this.ckbOutlook.Location = new System.Drawing.Point(15, 100);
            this.ckbOutlook.Name = "ckbOutlook";
            this.ckbOutlook.Size = new System.Drawing.Size(200, 17);
            this.ckbOutlook.TabIndex = 5;
            this.ckbOutlook.Text = "Sync with Outlook";
            // 
            // ckbSyncAllTasks
            // 
            this.ckbSyncAllTasks.AutoSize = true;
            this.ckbSyncAllTasks.Location = new System.Drawing.Point(32, 123);
            this.ckbSyncAllTasks.Name = "ckbSyncAllTasks";
            this.ckbSyncAllTasks.Size = new System.Drawing.Size(250, 17);
            this.ckbSyncAllTasks.TabIndex = 6;
            this.ckbSyncAllTasks.Text = "Send all tasks to Outlook, not only today's";
            // 
            // ckbWifi
            // 
            this.ckbWifi.AutoSize = true;
            this.ckbWifi.Location = new System.Drawing.Point(15, 156);
            this.ckbWifi.Name = "ckbWifi";
            this.ckbWifi.Size = new System.Drawing.Size(200, 17);
            this.ckbWifi.TabIndex = 7;
            this.ckbWifi.Text = "Wi-Fi sync with the phone";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 182);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Paired phone";
            // 
            // lblPaired
            // 
            this.lblPaired.AutoSize = true;
            this.lblPaired.Location = new System.Drawing.Point(110, 182);
            this.lblPaired.Name = "lblPaired";
            this.lblPaired.Size = new System.Drawing.Size(33, 13);
            this.lblPaired.TabIndex = 9;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(134, 215);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 10;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(215, 215);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            // 
            // frmSyncPrefs
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(305, 250);
            this.Controls.Add(this.ckbSyncEnabled);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSyncID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSyncPWD);
            this.Controls.Add(this.ckbOutlook);
            this.Controls.Add(this.ckbSyncAllTasks);
            this.Controls.Add(this.ckbWifi);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPaired);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSyncPrefs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sync Preferences";
            this.Load += new System.EventHandler(this.frmSyncPrefs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void frmSyncPrefs_Load(object sender, EventArgs e)
        {
            txtSyncID.Text = Properties.Settings.Default.syncID;
            txtSyncPWD.Text = Properties.Settings.Default.syncPWD;
            // The match is exact and case-sensitive, so an empty, missing or differently spelt
            // value leaves the box clear.
            ckbSyncEnabled.Checked = Properties.Settings.Default.syncEnabled == "Checked";
            ckbOutlook.Checked = Properties.Settings.Default.syncEnableOutlook == "Checked";
            // This setting is a bool, unlike the text-valued switches around it.
            ckbSyncAllTasks.Checked = Properties.Settings.Default.syncAllTasks;
            ckbWifi.Checked = Properties.Settings.Default.wifiSyncEnabled == "Checked";
            // Set on load whether the dialog ends in OK or Cancel, so the caller can read it back
            // either way.
            pairediPhone = Properties.Settings.Default.pairediPhone;
            lblPaired.Text = pairediPhone;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            syncID = txtSyncID.Text;
            syncPWD = txtSyncPWD.Text;
            syncEnabled = ckbSyncEnabled.CheckState.ToString();
            syncEnabledOutlook = ckbOutlook.CheckState.ToString();
            wifiSyncEnabled = ckbWifi.CheckState.ToString();
            // Saved here rather than handed back, so it persists even though the caller copies
            // only the fields.
            Properties.Settings.Default.syncAllTasks = ckbSyncAllTasks.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
