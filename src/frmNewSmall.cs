/*
 * Collects one name and, on OK, adds it as a new row to the context table when catType is
 * "Context", or to the projects table otherwise, through the matching table adapter. It then
 * copies the name into catName for the caller. The data set is never filled here, so Update has
 * only the one added row to write. Cancel closes without running the OK handler, so catName keeps
 * its default.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    /// <summary>
    /// Small dialog, opened from the task dialog, that saves a new project or context. The caller
    /// sets catType ("Projects" or "Context") and reads catName, which stays "XOX23" unless a
    /// name was saved.
    /// </summary>
    public class frmNewSmall : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private easyTaskDataSet catDataSet;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter projectsTableAdapter;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter contextTableAdapter;

        /// <summary>
        /// Compared exactly and case-sensitively with "Context". Any other value, null included,
        /// saves a project.
        /// </summary>
        public string catType;
        public string catName = "XOX23";

        public frmNewSmall()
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
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.catDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.projectsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter();
            this.contextTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(60, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(220, 20);
            this.txtName.TabIndex = 0;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(124, 44);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(205, 44);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            // 
            // catDataSet
            // 
            this.catDataSet.DataSetName = "catDataSet";
            // 
            // projectsTableAdapter
            // 
            this.projectsTableAdapter.ClearBeforeFill = true;
            // 
            // contextTableAdapter
            // 
            this.contextTableAdapter.ClearBeforeFill = true;
            // 
            // frmNewSmall
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(292, 79);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewSmall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // "|" separates name from parent in project rows, so it is replaced as in addCat.
            string name = txtName.Text.Replace("|", "-").Trim();
            // For example, "context" in lower case or an unset catType takes the projects branch.
            if (catType == "Context")
            {
                DataRow newRow = catDataSet.Tables["context"].NewRow();
                newRow["context"] = name;
                catDataSet.Tables["context"].Rows.Add(newRow);
                contextTableAdapter.Update(catDataSet);
            }
            else
            {
                DataRow newRow = catDataSet.Tables["projects"].NewRow();
                // A project named "Home" is stored as "Home|Projects".
                newRow["project"] = name + "|Projects";
                catDataSet.Tables["projects"].Rows.Add(newRow);
                projectsTableAdapter.Update(catDataSet);
            }
            // Set only after Update returns, so the caller sees the saved name only once the row
            // has been written.
            catName = name;
        }
    }
}
