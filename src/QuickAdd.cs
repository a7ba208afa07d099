/*
 * On load the project list gets "Inbox" followed by each stored project and the context list gets
 * each stored context; the OK handler copies the text and both selections into the public fields.
 * Enter and Escape act as OK and Cancel, whose dialog results close the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    /// <summary>
    /// Quick task entry opened by the hot key. After OK the caller reads the task text, project
    /// and context.
    /// </summary>
    public class QuickAdd : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAction;
        private System.Windows.Forms.ComboBox cmbProject;
        private System.Windows.Forms.ComboBox cmbContext;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter projectsTableAdapter;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter contextTableAdapter;

        /// <summary>
        /// These stay null unless OK is pressed, since only cmdOk_Click assigns them.
        /// </summary>
        public string actionStr;
        public string projectStr;
        public string contextStr;

        public QuickAdd()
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAction = new System.Windows.Forms.TextBox();
            this.cmbProject = new System.Windows.Forms.ComboBox();
            this.cmbContext = new System.Windows.Forms.ComboBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.projectsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter();
            this.contextTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Task";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Project";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Context";
            // 
            // txtAction
            // 
            this.txtAction.Location = new System.Drawing.Point(60, 12);
            this.txtAction.Name = "txtAction";
            this.txtAction.Size = new System.Drawing.Size(320, 20);
            this.txtAction.TabIndex = 0;
            // 
            // cmbProject
            // 
            this.cmbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProject.Location = new System.Drawing.Point(60, 42);
            this.cmbProject.MaxDropDownItems = 20;
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new System.Drawing.Size(121, 21);
            this.cmbProject.TabIndex = 1;
            // 
            // cmbContext
            // 
            this.cmbContext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContext.Location = new System.Drawing.Point(259, 42);
            this.cmbContext.MaxDropDownItems = 20;
            this.cmbContext.Name = "cmbContext";
            this.cmbContext.Size = new System.Drawing.Size(121, 21);
            this.cmbContext.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(224, 76);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(305, 76);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            // 
            // projectsTableAdapter
            // 
            this.projectsTableAdapter.ClearBeforeFill = true;
            // 
            // contextTableAdapter
            // 
            this.contextTableAdapter.ClearBeforeFill = true;
            // 
            // QuickAdd
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(392, 111);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAction);
            this.Controls.Add(this.cmbProject);
            this.Controls.Add(this.cmbContext);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Add Task";
            this.Load += new System.EventHandler(this.QuickAdd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void QuickAdd_Load(object sender, EventArgs e)
        {
            // Projects are listed by name, the part before "|", after "Inbox".
            cmbProject.Items.Add("Inbox");
            foreach (DataRow dr in projectsTableAdapter.GetData().Rows)
            {
                // Split always returns at least one element, so [0] is valid even for an empty
                // name, which is listed as "".
                cmbProject.Items.Add(dr["project"].ToString().Split('|')[0]);
            }
            // Index 0 is "Inbox", which is always added first, so this selection cannot fail.
            cmbProject.SelectedIndex = 0;
            foreach (DataRow dr in contextTableAdapter.GetData().Rows)
            {
                cmbContext.Items.Add(dr["context"].ToString());
            }
            // The context table may be empty, and setting SelectedIndex to 0 on an empty list
            // throws; with no selection contextStr becomes an empty string.
            if (cmbContext.Items.Count > 0) { cmbContext.SelectedIndex = 0; }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            actionStr = txtAction.Text;
            projectStr = cmbProject.Text;
            contextStr = cmbContext.Text;
        }
    }
}
