/*
 * Collects a category name and kind through the public catName and catType fields, which the
 * caller sets before showing the dialog and reads after it closes. Load copies those fields into
 * the controls, and the OK handler writes them back, reading the project rows to decide whether
 * the selected node becomes the parent.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    /// <summary>
    /// Dialog for adding a project or context, or renaming one. catName is the name in and out.
    /// catType is "Edit" for a rename; when adding it comes in as the selected tree node's text
    /// and goes out as "Context", "Projects", or the name of the parent project.
    /// </summary>
    public class frmAddCat : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.RadioButton rbProjects;
        private System.Windows.Forms.RadioButton rbContext;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter projectsTableAdapter;

        public string catName;
        public string catType;

        public frmAddCat()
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
            this.rbProjects = new System.Windows.Forms.RadioButton();
            this.rbContext = new System.Windows.Forms.RadioButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.projectsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(60, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(220, 20);
            this.txtName.TabIndex = 0;
            // 
            // rbProjects
            // 
            this.rbProjects.AutoSize = true;
            this.rbProjects.Location = new System.Drawing.Point(60, 42);
            this.rbProjects.Name = "rbProjects";
            this.rbProjects.Size = new System.Drawing.Size(63, 17);
            this.rbProjects.TabIndex = 1;
            this.rbProjects.Text = "Project";
            // 
            // rbContext
            // 
            this.rbContext.AutoSize = true;
            this.rbContext.Location = new System.Drawing.Point(150, 42);
            this.rbContext.Name = "rbContext";
            this.rbContext.Size = new System.Drawing.Size(61, 17);
            this.rbContext.TabIndex = 2;
            this.rbContext.Text = "Context";
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(124, 72);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(205, 72);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            // 
            // projectsTableAdapter
            // 
            this.projectsTableAdapter.ClearBeforeFill = true;
            // 
            // frmAddCat
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(292, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.rbProjects);
            this.Controls.Add(this.rbContext);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddCat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Category";
            this.Load += new System.EventHandler(this.frmAddCat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void frmAddCat_Load(object sender, EventArgs e)
        {
            txtName.Text = catName;
            // A rename keeps the kind of the item, so the choice is hidden.
            rbProjects.Visible = catType != "Edit";
            rbContext.Visible = catType != "Edit";
            // A Context node preselects Context; any other text, such as a project name or a root
            // node, preselects Project.
            if (catType == "Context") { rbContext.Checked = true; }
            else { rbProjects.Checked = true; }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler returns, so both
            // fields must be final here; Cancel never runs this handler and leaves both fields as
            // the caller set them.
            catName = txtName.Text;
            if (catType == "Edit") { return; }
            if (rbContext.Checked)
            {
                catType = "Context";
                return;
            }
            // The selected node is kept as the parent only when it is a project: project rows
            // hold "name|parent" and a project node shows the name part. Any other node (the
            // roots, a context, a date category, or none) makes a top-level project.
            bool isProject = false;
            // Every project row is read on each OK, and a match on any row sets the flag. For
            // example, with a row "Garden|Home" and catType "Garden", the split gives "Garden", so
            // catType stays "Garden" and names the parent.
            foreach (DataRow dr in projectsTableAdapter.GetData().Rows)
            {
                if (dr["project"].ToString().Split('|')[0] == catType) { isProject = true; }
            }
            if (!isProject) { catType = "Projects"; }
        }
    }
}
