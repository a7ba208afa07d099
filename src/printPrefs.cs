/*
 * Shows the stored sort choice and three display switches when the form loads. On OK it hands the
 * sort choice back in printerSelection and saves the switches itself. The sort list is a fixed
 * drop-down of three entries, so the value handed back is whichever entry is selected. A saved
 * choice that matches none of the three leaves the list with no selection, and OK then returns an
 * empty string.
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
    /// Print and display preferences. The caller reads printerSelection after OK and saves it as
    /// the printer setting. The three check boxes are saved here on OK.
    /// </summary>
    public class printPrefs : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.CheckBox chbFullPrint;
        private System.Windows.Forms.CheckBox chbUseCalDate;
        private System.Windows.Forms.CheckBox chbNonUSDate;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;

        /// <summary>
        /// "No Sort", "Projects" or "Context".
        /// </summary>
        public string printerSelection;

        public printPrefs()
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
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.chbFullPrint = new System.Windows.Forms.CheckBox();
            this.chbUseCalDate = new System.Windows.Forms.CheckBox();
            this.chbNonUSDate = new System.Windows.Forms.CheckBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Print sorted by";
            // 
            // cmbSort
            // 
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Items.AddRange(new object[] {
            "No Sort",
            "Projects",
            "Context"});
            this.cmbSort.Location = new System.Drawing.Point(110, 12);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.Size = new System.Drawing.Size(121, 21);
            this.cmbSort.TabIndex = 1;
            // 
            // chbFullPrint
            // 
            this.chbFullPrint.AutoSize = true;
            this.chbFullPrint.Location = new System.Drawing.Point(15, 48);
            this.chbFullPrint.Name = "chbFullPrint";
            this.chbFullPrint.Size = new System.Drawing.Size(200, 17);
            this.chbFullPrint.TabIndex = 2;
            this.chbFullPrint.Text = "Print notes and dates";
            // 
            // chbUseCalDate
            // 
            this.chbUseCalDate.AutoSize = true;
            this.chbUseCalDate.Location = new System.Drawing.Point(15, 74);
            this.chbUseCalDate.Name = "chbUseCalDate";
            this.chbUseCalDate.Size = new System.Drawing.Size(280, 17);
            this.chbUseCalDate.TabIndex = 3;
            this.chbUseCalDate.Text = "Date views use the start date instead of the due date";
            // 
            // chbNonUSDate
            // 
            this.chbNonUSDate.AutoSize = true;
            this.chbNonUSDate.Location = new System.Drawing.Point(15, 100);
            this.chbNonUSDate.Name = "chbNonUSDate";
            this.chbNonUSDate.Size = new System.Drawing.Size(200, 17);
            this.chbNonUSDate.TabIndex = 4;
            this.chbNonUSDate.Text = "Show dates as day/month";
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(140, 135);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(221, 135);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            // 
            // printPrefs
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(310, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSort);
            this.Controls.Add(this.chbFullPrint);
            this.Controls.Add(this.chbUseCalDate);
            this.Controls.Add(this.chbNonUSDate);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "printPrefs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.printPrefs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void printPrefs_Load(object sender, EventArgs e)
        {
            // An empty saved choice means "No Sort", as in print().
            string printer = Properties.Settings.Default.printer;
            // Covers both a missing setting (null) and an empty one, since either would leave the
            // list with no selection.
            if (printer == "" || printer == null)
                printer = "No Sort";
            // Matched against the three list entries; a value outside them selects nothing.
            cmbSort.SelectedItem = printer;
            chbFullPrint.Checked = Properties.Settings.Default.fullPrint;
            chbUseCalDate.Checked = Properties.Settings.Default.useCalDate;
            chbNonUSDate.Checked = Properties.Settings.Default.nonUSDate;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // For a drop-down list, Text is the selected entry, or empty when nothing is selected.
            printerSelection = cmbSort.Text;
            Properties.Settings.Default.fullPrint = chbFullPrint.Checked;
            Properties.Settings.Default.useCalDate = chbUseCalDate.Checked;
            Properties.Settings.Default.nonUSDate = chbNonUSDate.Checked;
            // A single Save writes all three switches at once.
            Properties.Settings.Default.Save();
        }
    }
}
