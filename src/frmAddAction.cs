/*
 * A dialog for entering or editing one task, using its public string fields to pass data both
 * ways. On load it reads whatever those fields hold. It fills the project and context lists
 * through the table adapters, sets the two date pickers, and unpacks the recurrence code into the
 * Recurrence tab. OK does the reverse: it copies the controls back into the same fields and packs
 * the recurrence settings into recCode. It then sets DialogResult to OK and hides the form so the
 * caller can read the fields. The two Add buttons each open a small dialog for a new project or
 * context, append the returned name to the list, and set refreshTree to "yes".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EasyTask_Manager
{
    public class frmAddAction : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.Button cmdAddContext;
        private System.Windows.Forms.Button cmdAddProject;
        private System.Windows.Forms.ComboBox txtImportance;
        private System.Windows.Forms.ComboBox cmbContext;
        private System.Windows.Forms.ComboBox cmbProject;
        private System.Windows.Forms.DateTimePicker txtDueDate;
        private System.Windows.Forms.DateTimePicker txtCalDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAction;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private easyTaskDataSet ProjectsDataSet;
        private System.Windows.Forms.BindingSource ProjectsBS;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter projectsTableAdapter;
        private easyTaskDataSet ContextDataSet;
        private System.Windows.Forms.BindingSource ContextBS;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter contextTableAdapter;
        private System.Windows.Forms.TabControl tcAdd;
        private System.Windows.Forms.TabPage tpAdd;
        private System.Windows.Forms.TabPage tpRec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbRecType;
        private System.Windows.Forms.GroupBox gbDaily;
        private System.Windows.Forms.RadioButton rbDEvery;
        private System.Windows.Forms.RadioButton rbDDaily;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbWeekly;
        private System.Windows.Forms.CheckBox ckbMonday;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtWWeeks;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox ckbThursday;
        private System.Windows.Forms.CheckBox ckbWed;
        private System.Windows.Forms.CheckBox ckbTuesday;
        private System.Windows.Forms.GroupBox gbMonthly;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rbMDay;
        private System.Windows.Forms.CheckBox ckbSunday;
        private System.Windows.Forms.CheckBox ckbSat;
        private System.Windows.Forms.CheckBox ckbFriday;
        private System.Windows.Forms.ComboBox cbMWeekDay;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtMMonth2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rbMThe;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtMMonths;
        private System.Windows.Forms.ComboBox cmbMDayNum;
        private System.Windows.Forms.ComboBox cmbMMonthDay;
        private System.Windows.Forms.TextBox txtDNumDays;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chbStartDate;
        private System.Windows.Forms.CheckBox chbDueDate;

        /// <summary>
        /// These public fields are both input for frmAddAction_Load and output of cmdOk_Click.
        /// Dates travel as strings in the current culture's format. A date not after 1 January 1971
        /// means the date is switched off.
        /// </summary>
        public string actionStr;
        public string dueDateStr;
        public string projectStr;
        public string contextStr;
        public string impoStr;
        public string calStr;
        public string notesStr;
        /// <summary>
        /// Recurrence code: "None"; "DA" for every weekday; "D" plus a day count; "W" plus a week
        /// count plus seven T/F day flags starting with Monday; "M1" plus a two-digit day plus a
        /// month interval; or "M2" plus an ordinal, a three-letter weekday and a month interval.
        /// </summary>
        public string recCode;
        public string status;
        /// <summary>
        /// Reset to "no" on each load and set to "yes" once a project or context is added here.
        /// </summary>
        public string refreshTree;

        public frmAddAction()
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddAction));
            this.label7 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.cmdAddContext = new System.Windows.Forms.Button();
            this.cmdAddProject = new System.Windows.Forms.Button();
            this.txtImportance = new System.Windows.Forms.ComboBox();
            this.cmbContext = new System.Windows.Forms.ComboBox();
            this.cmbProject = new System.Windows.Forms.ComboBox();
            this.txtDueDate = new System.Windows.Forms.DateTimePicker();
            this.txtCalDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAction = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ProjectsDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.ProjectsBS = new System.Windows.Forms.BindingSource(this.components);
            this.projectsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter();
            this.ContextDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.ContextBS = new System.Windows.Forms.BindingSource(this.components);
            this.contextTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter();
            this.tcAdd = new System.Windows.Forms.TabControl();
            this.tpAdd = new System.Windows.Forms.TabPage();
            this.chbStartDate = new System.Windows.Forms.CheckBox();
            this.chbDueDate = new System.Windows.Forms.CheckBox();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tpRec = new System.Windows.Forms.TabPage();
            this.gbMonthly = new System.Windows.Forms.GroupBox();
            this.cmbMDayNum = new System.Windows.Forms.ComboBox();
            this.cmbMMonthDay = new System.Windows.Forms.ComboBox();
            this.cbMWeekDay = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMMonth2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rbMThe = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMMonths = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.rbMDay = new System.Windows.Forms.RadioButton();
            this.gbWeekly = new System.Windows.Forms.GroupBox();
            this.ckbSunday = new System.Windows.Forms.CheckBox();
            this.ckbSat = new System.Windows.Forms.CheckBox();
            this.ckbFriday = new System.Windows.Forms.CheckBox();
            this.ckbThursday = new System.Windows.Forms.CheckBox();
            this.ckbWed = new System.Windows.Forms.CheckBox();
            this.ckbTuesday = new System.Windows.Forms.CheckBox();
            this.ckbMonday = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtWWeeks = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gbDaily = new System.Windows.Forms.GroupBox();
            this.txtDNumDays = new System.Windows.Forms.TextBox();
            this.rbDDaily = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.rbDEvery = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbRecType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextBS)).BeginInit();
            this.tcAdd.SuspendLayout();
            this.tpAdd.SuspendLayout();
            this.tpRec.SuspendLayout();
            this.gbMonthly.SuspendLayout();
            this.gbWeekly.SuspendLayout();
            this.gbDaily.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 52;
            this.label7.Text = "Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.Location = new System.Drawing.Point(8, 173);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(433, 115);
            this.txtNotes.TabIndex = 6;
            // 
            // cmdAddContext
            // 
            this.cmdAddContext.Location = new System.Drawing.Point(403, 86);
            this.cmdAddContext.Name = "cmdAddContext";
            this.cmdAddContext.Size = new System.Drawing.Size(36, 23);
            this.cmdAddContext.TabIndex = 4;
            this.cmdAddContext.Text = "Add";
            this.cmdAddContext.Click += new System.EventHandler(this.cmdAddContext_Click);
            // 
            // cmdAddProject
            // 
            this.cmdAddProject.Location = new System.Drawing.Point(187, 86);
            this.cmdAddProject.Name = "cmdAddProject";
            this.cmdAddProject.Size = new System.Drawing.Size(34, 23);
            this.cmdAddProject.TabIndex = 2;
            this.cmdAddProject.Text = "Add";
            this.cmdAddProject.Click += new System.EventHandler(this.cmdAddProject_Click);
            // 
            // txtImportance
            // 
            this.txtImportance.FormattingEnabled = true;
            this.txtImportance.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.txtImportance.Location = new System.Drawing.Point(93, 123);
            this.txtImportance.Name = "txtImportance";
            this.txtImportance.Size = new System.Drawing.Size(88, 21);
            this.txtImportance.TabIndex = 5;
            // 
            // cmbContext
            // 
            this.cmbContext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContext.FormattingEnabled = true;
            this.cmbContext.Location = new System.Drawing.Point(276, 88);
            this.cmbContext.MaxDropDownItems = 20;
            this.cmbContext.Name = "cmbContext";
            this.cmbContext.Size = new System.Drawing.Size(121, 21);
            this.cmbContext.TabIndex = 3;
            // 
            // cmbProject
            // 
            this.cmbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProject.FormattingEnabled = true;
            this.cmbProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbProject.Location = new System.Drawing.Point(60, 86);
            this.cmbProject.MaxDropDownItems = 20;
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new System.Drawing.Size(121, 21);
            this.cmbProject.TabIndex = 1;
            // 
            // txtDueDate
            // 
            this.txtDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDueDate.Location = new System.Drawing.Point(81, 15);
            this.txtDueDate.Name = "txtDueDate";
            this.txtDueDate.Size = new System.Drawing.Size(95, 20);
            this.txtDueDate.TabIndex = 9;
            // 
            // txtCalDate
            // 
            this.txtCalDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtCalDate.Location = new System.Drawing.Point(344, 15);
            this.txtCalDate.Name = "txtCalDate";
            this.txtCalDate.Size = new System.Drawing.Size(95, 20);
            this.txtCalDate.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(262, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 43;
            this.label6.Text = "Start Date";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(398, 338);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(317, 338);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 7;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "Importance";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(231, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Context";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "Project";
            // 
            // txtAction
            // 
            this.txtAction.Location = new System.Drawing.Point(60, 51);
            this.txtAction.Name = "txtAction";
            this.txtAction.Size = new System.Drawing.Size(380, 20);
            this.txtAction.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Task";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Due Date";
            // 
            // ProjectsDataSet
            // 
            this.ProjectsDataSet.DataSetName = "ProjectsDataSet";
            this.ProjectsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ProjectsBS
            // 
            this.ProjectsBS.DataMember = "projects";
            this.ProjectsBS.DataSource = this.ProjectsDataSet;
            // 
            // projectsTableAdapter
            // 
            this.projectsTableAdapter.ClearBeforeFill = true;
            // 
            // ContextDataSet
            // 
            this.ContextDataSet.DataSetName = "ContextDataSet";
            this.ContextDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ContextBS
            // 
            this.ContextBS.DataMember = "context";
            this.ContextBS.DataSource = this.ContextDataSet;
            // 
            // contextTableAdapter
            // 
            this.contextTableAdapter.ClearBeforeFill = true;
            // 
            // tcAdd
            // 
            this.tcAdd.Controls.Add(this.tpAdd);
            this.tcAdd.Controls.Add(this.tpRec);
            this.tcAdd.Location = new System.Drawing.Point(12, 12);
            this.tcAdd.Name = "tcAdd";
            this.tcAdd.SelectedIndex = 0;
            this.tcAdd.Size = new System.Drawing.Size(465, 320);
            this.tcAdd.TabIndex = 53;
            // 
            // tpAdd
            // 
            this.tpAdd.Controls.Add(this.chbStartDate);
            this.tpAdd.Controls.Add(this.chbDueDate);
            this.tpAdd.Controls.Add(this.cmbStatus);
            this.tpAdd.Controls.Add(this.label16);
            this.tpAdd.Controls.Add(this.label6);
            this.tpAdd.Controls.Add(this.label7);
            this.tpAdd.Controls.Add(this.label1);
            this.tpAdd.Controls.Add(this.txtNotes);
            this.tpAdd.Controls.Add(this.txtImportance);
            this.tpAdd.Controls.Add(this.txtCalDate);
            this.tpAdd.Controls.Add(this.cmdAddContext);
            this.tpAdd.Controls.Add(this.txtDueDate);
            this.tpAdd.Controls.Add(this.label5);
            this.tpAdd.Controls.Add(this.cmdAddProject);
            this.tpAdd.Controls.Add(this.label2);
            this.tpAdd.Controls.Add(this.cmbContext);
            this.tpAdd.Controls.Add(this.txtAction);
            this.tpAdd.Controls.Add(this.cmbProject);
            this.tpAdd.Controls.Add(this.label3);
            this.tpAdd.Controls.Add(this.label4);
            this.tpAdd.Location = new System.Drawing.Point(4, 22);
            this.tpAdd.Name = "tpAdd";
            this.tpAdd.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdd.Size = new System.Drawing.Size(457, 294);
            this.tpAdd.TabIndex = 0;
            this.tpAdd.Text = "Task Info";
            this.tpAdd.UseVisualStyleBackColor = true;
            // 
            // chbStartDate
            // 
            this.chbStartDate.AutoSize = true;
            this.chbStartDate.Checked = true;
            this.chbStartDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbStartDate.Location = new System.Drawing.Point(323, 19);
            this.chbStartDate.Name = "chbStartDate";
            this.chbStartDate.Size = new System.Drawing.Size(15, 14);
            this.chbStartDate.TabIndex = 56;
            this.chbStartDate.UseVisualStyleBackColor = true;
            this.chbStartDate.CheckedChanged += new System.EventHandler(this.chbStartDate_CheckedChanged);
            // 
            // chbDueDate
            // 
            this.chbDueDate.AutoSize = true;
            this.chbDueDate.Checked = true;
            this.chbDueDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDueDate.Location = new System.Drawing.Point(60, 19);
            this.chbDueDate.Name = "chbDueDate";
            this.chbDueDate.Size = new System.Drawing.Size(15, 14);
            this.chbDueDate.TabIndex = 55;
            this.chbDueDate.UseVisualStyleBackColor = true;
            this.chbDueDate.CheckedChanged += new System.EventHandler(this.chbDueDate_CheckedChanged);
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Items.AddRange(new object[] {
            "None",
            "Next Action",
            "Someday",
            "Inactive",
            "On Hold"});
            this.cmbStatus.Location = new System.Drawing.Point(276, 123);
            this.cmbStatus.MaxDropDownItems = 20;
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(121, 21);
            this.cmbStatus.TabIndex = 53;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(231, 126);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(37, 13);
            this.label16.TabIndex = 54;
            this.label16.Text = "Status";
            // 
            // tpRec
            // 
            this.tpRec.Controls.Add(this.gbMonthly);
            this.tpRec.Controls.Add(this.gbWeekly);
            this.tpRec.Controls.Add(this.gbDaily);
            this.tpRec.Controls.Add(this.label8);
            this.tpRec.Controls.Add(this.cmbRecType);
            this.tpRec.Location = new System.Drawing.Point(4, 22);
            this.tpRec.Name = "tpRec";
            this.tpRec.Padding = new System.Windows.Forms.Padding(3);
            this.tpRec.Size = new System.Drawing.Size(457, 294);
            this.tpRec.TabIndex = 1;
            this.tpRec.Text = "Recurrence";
            this.tpRec.UseVisualStyleBackColor = true;
            // 
            // gbMonthly
            // 
            this.gbMonthly.Controls.Add(this.cmbMDayNum);
            this.gbMonthly.Controls.Add(this.cmbMMonthDay);
            this.gbMonthly.Controls.Add(this.cbMWeekDay);
            this.gbMonthly.Controls.Add(this.label14);
            this.gbMonthly.Controls.Add(this.txtMMonth2);
            this.gbMonthly.Controls.Add(this.label15);
            this.gbMonthly.Controls.Add(this.rbMThe);
            this.gbMonthly.Controls.Add(this.label13);
            this.gbMonthly.Controls.Add(this.txtMMonths);
            this.gbMonthly.Controls.Add(this.label12);
            this.gbMonthly.Controls.Add(this.rbMDay);
            this.gbMonthly.Location = new System.Drawing.Point(14, 221);
            this.gbMonthly.Name = "gbMonthly";
            this.gbMonthly.Size = new System.Drawing.Size(425, 67);
            this.gbMonthly.TabIndex = 4;
            this.gbMonthly.TabStop = false;
            this.gbMonthly.Text = "Monthly";
            this.gbMonthly.Visible = false;
            // 
            // cmbMDayNum
            // 
            this.cmbMDayNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMDayNum.FormattingEnabled = true;
            this.cmbMDayNum.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbMDayNum.Location = new System.Drawing.Point(60, 42);
            this.cmbMDayNum.Name = "cmbMDayNum";
            this.cmbMDayNum.Size = new System.Drawing.Size(50, 21);
            this.cmbMDayNum.TabIndex = 12;
            // 
            // cmbMMonthDay
            // 
            this.cmbMMonthDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMMonthDay.FormattingEnabled = true;
            this.cmbMMonthDay.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31"});
            this.cmbMMonthDay.Location = new System.Drawing.Point(60, 20);
            this.cmbMMonthDay.Name = "cmbMMonthDay";
            this.cmbMMonthDay.Size = new System.Drawing.Size(48, 21);
            this.cmbMMonthDay.TabIndex = 11;
            // 
            // cbMWeekDay
            // 
            this.cbMWeekDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMWeekDay.FormattingEnabled = true;
            this.cbMWeekDay.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.cbMWeekDay.Location = new System.Drawing.Point(116, 44);
            this.cbMWeekDay.Name = "cbMWeekDay";
            this.cbMWeekDay.Size = new System.Drawing.Size(84, 21);
            this.cbMWeekDay.TabIndex = 10;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(309, 46);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "month(s)";
            // 
            // txtMMonth2
            // 
            this.txtMMonth2.Location = new System.Drawing.Point(257, 43);
            this.txtMMonth2.Name = "txtMMonth2";
            this.txtMMonth2.Size = new System.Drawing.Size(46, 20);
            this.txtMMonth2.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(206, 46);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 7;
            this.label15.Text = "of every";
            // 
            // rbMThe
            // 
            this.rbMThe.AutoSize = true;
            this.rbMThe.Location = new System.Drawing.Point(9, 44);
            this.rbMThe.Name = "rbMThe";
            this.rbMThe.Size = new System.Drawing.Size(44, 17);
            this.rbMThe.TabIndex = 5;
            this.rbMThe.TabStop = true;
            this.rbMThe.Text = "The";
            this.rbMThe.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(216, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "month(s)";
            // 
            // txtMMonths
            // 
            this.txtMMonths.Location = new System.Drawing.Point(164, 21);
            this.txtMMonths.Name = "txtMMonths";
            this.txtMMonths.Size = new System.Drawing.Size(46, 20);
            this.txtMMonths.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(113, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "of every";
            // 
            // rbMDay
            // 
            this.rbMDay.AutoSize = true;
            this.rbMDay.Location = new System.Drawing.Point(9, 20);
            this.rbMDay.Name = "rbMDay";
            this.rbMDay.Size = new System.Drawing.Size(44, 17);
            this.rbMDay.TabIndex = 0;
            this.rbMDay.TabStop = true;
            this.rbMDay.Text = "Day";
            this.rbMDay.UseVisualStyleBackColor = true;
            // 
            // gbWeekly
            // 
            this.gbWeekly.Controls.Add(this.ckbSunday);
            this.gbWeekly.Controls.Add(this.ckbSat);
            this.gbWeekly.Controls.Add(this.ckbFriday);
            this.gbWeekly.Controls.Add(this.ckbThursday);
            this.gbWeekly.Controls.Add(this.ckbWed);
            this.gbWeekly.Controls.Add(this.ckbTuesday);
            this.gbWeekly.Controls.Add(this.ckbMonday);
            this.gbWeekly.Controls.Add(this.label11);
            this.gbWeekly.Controls.Add(this.txtWWeeks);
            this.gbWeekly.Controls.Add(this.label10);
            this.gbWeekly.Location = new System.Drawing.Point(14, 113);
            this.gbWeekly.Name = "gbWeekly";
            this.gbWeekly.Size = new System.Drawing.Size(425, 106);
            this.gbWeekly.TabIndex = 3;
            this.gbWeekly.TabStop = false;
            this.gbWeekly.Text = "Weekly";
            this.gbWeekly.Visible = false;
            // 
            // ckbSunday
            // 
            this.ckbSunday.AutoSize = true;
            this.ckbSunday.Location = new System.Drawing.Point(168, 76);
            this.ckbSunday.Name = "ckbSunday";
            this.ckbSunday.Size = new System.Drawing.Size(62, 17);
            this.ckbSunday.TabIndex = 13;
            this.ckbSunday.Text = "Sunday";
            this.ckbSunday.UseVisualStyleBackColor = true;
            // 
            // ckbSat
            // 
            this.ckbSat.AutoSize = true;
            this.ckbSat.Location = new System.Drawing.Point(89, 76);
            this.ckbSat.Name = "ckbSat";
            this.ckbSat.Size = new System.Drawing.Size(68, 17);
            this.ckbSat.TabIndex = 12;
            this.ckbSat.Text = "Saturday";
            this.ckbSat.UseVisualStyleBackColor = true;
            // 
            // ckbFriday
            // 
            this.ckbFriday.AutoSize = true;
            this.ckbFriday.Location = new System.Drawing.Point(9, 76);
            this.ckbFriday.Name = "ckbFriday";
            this.ckbFriday.Size = new System.Drawing.Size(54, 17);
            this.ckbFriday.TabIndex = 11;
            this.ckbFriday.Text = "Friday";
            this.ckbFriday.UseVisualStyleBackColor = true;
            // 
            // ckbThursday
            // 
            this.ckbThursday.AutoSize = true;
            this.ckbThursday.Location = new System.Drawing.Point(257, 53);
            this.ckbThursday.Name = "ckbThursday";
            this.ckbThursday.Size = new System.Drawing.Size(70, 17);
            this.ckbThursday.TabIndex = 10;
            this.ckbThursday.Text = "Thursday";
            this.ckbThursday.UseVisualStyleBackColor = true;
            // 
            // ckbWed
            // 
            this.ckbWed.AutoSize = true;
            this.ckbWed.Location = new System.Drawing.Point(168, 53);
            this.ckbWed.Name = "ckbWed";
            this.ckbWed.Size = new System.Drawing.Size(83, 17);
            this.ckbWed.TabIndex = 9;
            this.ckbWed.Text = "Wednesday";
            this.ckbWed.UseVisualStyleBackColor = true;
            // 
            // ckbTuesday
            // 
            this.ckbTuesday.AutoSize = true;
            this.ckbTuesday.Location = new System.Drawing.Point(89, 53);
            this.ckbTuesday.Name = "ckbTuesday";
            this.ckbTuesday.Size = new System.Drawing.Size(67, 17);
            this.ckbTuesday.TabIndex = 8;
            this.ckbTuesday.Text = "Tuesday";
            this.ckbTuesday.UseVisualStyleBackColor = true;
            // 
            // ckbMonday
            // 
            this.ckbMonday.AutoSize = true;
            this.ckbMonday.Location = new System.Drawing.Point(9, 53);
            this.ckbMonday.Name = "ckbMonday";
            this.ckbMonday.Size = new System.Drawing.Size(64, 17);
            this.ckbMonday.TabIndex = 7;
            this.ckbMonday.Text = "Monday";
            this.ckbMonday.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(134, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "week(s) on:";
            // 
            // txtWWeeks
            // 
            this.txtWWeeks.Location = new System.Drawing.Point(89, 22);
            this.txtWWeeks.Name = "txtWWeeks";
            this.txtWWeeks.Size = new System.Drawing.Size(38, 20);
            this.txtWWeeks.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Reoccur every";
            // 
            // gbDaily
            // 
            this.gbDaily.Controls.Add(this.txtDNumDays);
            this.gbDaily.Controls.Add(this.rbDDaily);
            this.gbDaily.Controls.Add(this.label9);
            this.gbDaily.Controls.Add(this.rbDEvery);
            this.gbDaily.Location = new System.Drawing.Point(14, 46);
            this.gbDaily.Name = "gbDaily";
            this.gbDaily.Size = new System.Drawing.Size(425, 69);
            this.gbDaily.TabIndex = 2;
            this.gbDaily.TabStop = false;
            this.gbDaily.Text = "Daily";
            this.gbDaily.Visible = false;
            // 
            // txtDNumDays
            // 
            this.txtDNumDays.Location = new System.Drawing.Point(60, 19);
            this.txtDNumDays.Name = "txtDNumDays";
            this.txtDNumDays.Size = new System.Drawing.Size(46, 20);
            this.txtDNumDays.TabIndex = 4;
            // 
            // rbDDaily
            // 
            this.rbDDaily.AutoSize = true;
            this.rbDDaily.Location = new System.Drawing.Point(7, 44);
            this.rbDDaily.Name = "rbDDaily";
            this.rbDDaily.Size = new System.Drawing.Size(101, 17);
            this.rbDDaily.TabIndex = 3;
            this.rbDDaily.TabStop = true;
            this.rbDDaily.Text = "Every Weekday";
            this.rbDDaily.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(113, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "days.";
            // 
            // rbDEvery
            // 
            this.rbDEvery.AutoSize = true;
            this.rbDEvery.Location = new System.Drawing.Point(7, 20);
            this.rbDEvery.Name = "rbDEvery";
            this.rbDEvery.Size = new System.Drawing.Size(52, 17);
            this.rbDEvery.TabIndex = 0;
            this.rbDEvery.TabStop = true;
            this.rbDEvery.Text = "Every";
            this.rbDEvery.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Recurrence";
            // 
            // cmbRecType
            // 
            this.cmbRecType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecType.FormattingEnabled = true;
            this.cmbRecType.Items.AddRange(new object[] {
            "None",
            "Daily",
            "Weekly",
            "Monthly"});
            this.cmbRecType.Location = new System.Drawing.Point(101, 19);
            this.cmbRecType.Name = "cmbRecType";
            this.cmbRecType.Size = new System.Drawing.Size(121, 21);
            this.cmbRecType.TabIndex = 11;
            this.cmbRecType.SelectedIndexChanged += new System.EventHandler(this.cmbRecType_SelectedIndexChanged);
            // 
            // frmAddAction
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(489, 373);
            this.Controls.Add(this.tcAdd);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAddAction";
            this.Text = "Add New Task";
            this.Load += new System.EventHandler(this.frmAddAction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextBS)).EndInit();
            this.tcAdd.ResumeLayout(false);
            this.tpAdd.ResumeLayout(false);
            this.tpAdd.PerformLayout();
            this.tpRec.ResumeLayout(false);
            this.tpRec.PerformLayout();
            this.gbMonthly.ResumeLayout(false);
            this.gbMonthly.PerformLayout();
            this.gbWeekly.ResumeLayout(false);
            this.gbWeekly.PerformLayout();
            this.gbDaily.ResumeLayout(false);
            this.gbDaily.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Writes every output field before validating the title. An empty title therefore still
        /// overwrites the fields, but it leaves DialogResult unset so the dialog stays open.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            actionStr = txtAction.Text;
            if (txtDueDate.Enabled)
            {
                dueDateStr = this.txtDueDate.Text;
            }
            else
            {
                // DateTime.MinValue lies before the 1971 threshold in frmAddAction_Load, so a
                // stored "no date" comes back as an unchecked, disabled picker.
                dueDateStr = System.DateTime.MinValue.ToString();
            }
            // The checkbox decides last, so an unchecked box always yields MinValue even if the
            // picker were enabled.
            if (chbDueDate.Checked == false)
            {
                dueDateStr = System.DateTime.MinValue.ToString();
            }
            // Trimmed because child projects are listed with leading spaces for indentation. The
            // stored name must match the unindented names that loadProjects compares against.
            projectStr = cmbProject.Text;
            projectStr = projectStr.Trim();
            contextStr = cmbContext.Text;
            impoStr = txtImportance.Text;
            status = cmbStatus.Text;
            // A blank status is normalised to the first list entry, "None".
            if (status == "") { status = "None"; }
            if (txtCalDate.Enabled)
            {
                calStr = this.txtCalDate.Text;
            }
            else
            {
                calStr = System.DateTime.MinValue.ToString();
            }
            if (chbStartDate.Checked == false)
            {
                calStr = System.DateTime.MinValue.ToString();
            }
            notesStr = txtNotes.Text;
            // Stays "None" whenever the chosen recurrence type lacks a required value, for example
            // Daily "Every" with an empty day count.
            recCode = "None";
            // Without a title, a message is shown and the dialog stays open for one.
            if (this.txtAction.Text == "")
            {
                MessageBox.Show("Please enter an Action");
                txtAction.Focus();
            }
            else
            {
                // Each branch builds recCode in the format that frmAddAction_Load parses back. A
                // later branch may overwrite an earlier one.
                if (cmbRecType.Text != "None")
                {
                    if (cmbRecType.Text == "Daily")
                    {
                        // Every 3 days gives "D3". The text is taken as typed, without checking
                        // that it is a number.
                        if (rbDEvery.Checked == true && txtDNumDays.Text != "")
                        {
                            recCode = "D" + txtDNumDays.Text;
                        }
                        // Checked after the "Every" branch, so "DA" wins if both conditions held.
                        if (rbDDaily.Checked == true)
                        {
                            recCode = "DA";
                        }
                    }
                    if (cmbRecType.Text == "Weekly")
                    {
                        if (txtWWeeks.Text != "")
                        {
                            // bool.ToString() gives "True" or "False", and its first character
                            // becomes the T/F flag. For example, every 2 weeks on Monday and
                            // Friday gives "W2TFFFTFF".
                            recCode = "W" + txtWWeeks.Text + ckbMonday.Checked.ToString().Substring(0, 1) +
                                        ckbTuesday.Checked.ToString().Substring(0, 1) + ckbWed.Checked.ToString().Substring(0, 1) +
                                        ckbThursday.Checked.ToString().Substring(0, 1) + ckbFriday.Checked.ToString().Substring(0, 1) +
                                        ckbSat.Checked.ToString().Substring(0, 1) + ckbSunday.Checked.ToString().Substring(0, 1);
                        }
                    }
                    if (cmbRecType.Text == "Monthly")
                    {
                        if (rbMDay.Checked == true)
                        {
                            if (txtMMonths.Text != "")
                            {
                                // The day list holds two-digit values, so day 15 every 3 months
                                // gives "M1153". The day always occupies indices 2 and 3.
                                recCode = "M1" + cmbMMonthDay.Text + txtMMonths.Text;
                            }
                        }
                        if (rbMThe.Checked == true)
                        {
                            if (txtMMonth2.Text != "" && cbMWeekDay.Text != "")
                            {
                                // Only the first three letters of the weekday are kept. The second
                                // Tuesday of every month gives "M22Tue1".
                                recCode = "M2" + cmbMDayNum.Text + cbMWeekDay.Text.Substring(0, 3) + txtMMonth2.Text;
                            }
                        }
                    }
                }
                // Setting DialogResult ends ShowDialog for the caller. Hiding instead of closing
                // leaves the public fields readable afterwards.
                this.DialogResult = DialogResult.OK;
                this.Visible = false;
            }
            // Runs even when validation failed. An empty notes field is stored as a single space
            // rather than an empty string.
            if (txtNotes.Text == "" || txtNotes.Text == null)
            {
                notesStr = " ";
            }
        }

        /// <summary>
        /// The Cancel button also carries DialogResult.Cancel, so the caller's ShowDialog returns
        /// Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once the caller has set the public fields. Null dates mean a new task, which starts
        /// with both dates enabled on today.
        /// </summary>
        private void frmAddAction_Load(object sender, EventArgs e)
        {
            contextTableAdapter.Fill(ContextDataSet.context);
            projectsTableAdapter.Fill(ProjectsDataSet.projects);

            this.contextTableAdapter.Fill(this.ContextDataSet.context);
            this.projectsTableAdapter.Fill(this.ProjectsDataSet.projects);

            if (dueDateStr == null) { dueDateStr = System.DateTime.Now.ToString(); }
            if (calStr == null) { calStr = System.DateTime.Now.ToString(); }
            // Convert.ToDateTime parses with the current culture, matching how cmdOk_Click wrote
            // the strings with ToString().
            DateTime dueDate = Convert.ToDateTime(dueDateStr);
            DateTime calDate = Convert.ToDateTime(calStr);
            // 01/01/1971 reads as 1 January under both day-first and month-first cultures. Any
            // date on or before it, including MinValue, counts as "no date".
            DateTime baseDate = Convert.ToDateTime("01/01/1971");
            if (dueDate > baseDate)
            {
                txtDueDate.Value = dueDate;
                txtDueDate.Enabled = true;
                // Setting Checked fires chbDueDate_CheckedChanged, which keeps Enabled in step
                // with the checkbox.
                chbDueDate.Checked = true;
            }
            else
            {
                // A disabled picker still gets today's value, so re-checking the box starts from
                // today.
                txtDueDate.Value = System.DateTime.Now;
                txtDueDate.Enabled = false;
                chbDueDate.Checked = false;
            }
            txtAction.Text = actionStr;
            txtImportance.Text = impoStr;
            if (calDate > baseDate)
            {
                txtCalDate.Value = calDate;
                txtCalDate.Enabled = true;
                chbStartDate.Checked = true;
            }
            else
            {
                txtCalDate.Value = System.DateTime.Now;
                txtCalDate.Enabled = false;
                chbStartDate.Checked = false;
            }
            this.txtNotes.Text = notesStr;

            // loadProjects uses projectStr and impoStr, and loadContext uses contextStr, to pick
            // the initial selections. They must therefore run after those fields are set.
            loadProjects();
            loadContext();
            if (status == "" || status == null)
            {
                cmbStatus.SelectedIndex = 0;
            }
            else
            {
                // Setting Text on a drop-down list selects the matching entry. A status that is
                // not in the list is not selected.
                cmbStatus.Text = status;
            }

            // Set the form recurrence values

            gbDaily.Visible = false;
            // All groups are hidden first. Setting cmbRecType.Text fires
            // cmbRecType_SelectedIndexChanged, and the branches below re-show the matching group.
            gbWeekly.Visible = false;
            gbMonthly.Visible = false;
            this.cmbRecType.Text = "None";
            // "None" starts with "N", so none of the D, W or M branches below run.
            if (recCode == "") { recCode = "None"; }
            if (recCode.Substring(0, 1) == "D")
            {
                this.cmbRecType.Text = "Daily";
                gbDaily.Visible = true;
                if (recCode == "DA")
                {
                    rbDDaily.Checked = true;
                }
                else
                {
                    rbDEvery.Checked = true;
                    // "D3" puts "3" in the day-count box.
                    txtDNumDays.Text = recCode.Substring(1);
                }
            }
            if (recCode.Substring(0, 1) == "W")
            {
                cmbRecType.Text = "Weekly";
                gbWeekly.Visible = true;
                // The day flags are the last seven characters, Monday first, and the week count
                // runs from index 1 up to them.
                int days = recCode.Length - 7;
                // For "W2TFFFTFF" the length is 9, so days is 2. The week count is Substring(1,
                // 1), which is "2", and the flags sit at indices 2 to 8.
                txtWWeeks.Text = recCode.Substring(1, days - 1);
                if (recCode.Substring(days, 1) == "T") { ckbMonday.Checked = true; }
                else { ckbMonday.Checked = false; }
                if (recCode.Substring(days + 1, 1) == "T") { ckbTuesday.Checked = true; }
                else { ckbTuesday.Checked = false; }
                if (recCode.Substring(days + 2, 1) == "T") { ckbWed.Checked = true; }
                else { ckbWed.Checked = false; }
                if (recCode.Substring(days + 3, 1) == "T") { ckbThursday.Checked = true; }
                else { ckbThursday.Checked = false; }
                if (recCode.Substring(days + 4, 1) == "T") { ckbFriday.Checked = true; }
                else { ckbFriday.Checked = false; }
                if (recCode.Substring(days + 5, 1) == "T") { ckbSat.Checked = true; }
                else { ckbSat.Checked = false; }
                if (recCode.Substring(days + 6, 1) == "T") { ckbSunday.Checked = true; }
                else { ckbSunday.Checked = false; }
            }
            if (recCode.Substring(0, 1) == "M")
            {
                gbMonthly.Visible = true;
                cmbRecType.Text = "Monthly";
                if (recCode.Substring(0, 2) == "M1")
                {
                    // A code shorter than five characters cannot hold both day and interval.
                    // Otherwise the day comes from indices 2 and 3 and the interval from index 4
                    // to the end.
                    if (recCode.Length < 5)
                    {
                        recCode = "None";
                    }
                    else
                    {
                        rbMDay.Checked = true;
                        // "M1153" gives day "15" and interval "3".
                        cmbMMonthDay.Text = recCode.Substring(2, 2);
                        txtMMonths.Text = recCode.Substring(4);
                    }
                }
                else
                {
                    // Any M code other than M1 is read in the M2 layout: ordinal at index 2,
                    // weekday abbreviation at indices 3 to 5, and interval from index 6.
                    rbMThe.Checked = true;
                    cmbMDayNum.Text = recCode.Substring(2, 1);
                    // An abbreviation that matches none of the seven names falls back to Monday,
                    // index 0.
                    int wIndex = 0;
                    if (recCode.Substring(3, 3) == "Mon") { wIndex = 0; }
                    if (recCode.Substring(3, 3) == "Tue") { wIndex = 1; }
                    if (recCode.Substring(3, 3) == "Wed") { wIndex = 2; }
                    if (recCode.Substring(3, 3) == "Thu") { wIndex = 3; }
                    if (recCode.Substring(3, 3) == "Fri") { wIndex = 4; }
                    if (recCode.Substring(3, 3) == "Sat") { wIndex = 5; }
                    if (recCode.Substring(3, 3) == "Sun") { wIndex = 6; }
                    // For "M22Tue1", "Tue" gives index 1. That index matches cbMWeekDay's
                    // Monday-first item order.
                    cbMWeekDay.SelectedIndex = wIndex;
                    txtMMonth2.Text = recCode.Substring(6);
                }
            }

            if (this.txtAction.Text == "")
            {
                // A new task with no title opens with the cursor in the title box.
                txtAction.Select();
            }
            refreshTree = "no";
        }

        /// <summary>
        /// Opens the small entry dialog modally and reads catName after it returns. Null or "XOX23"
        /// is treated as nothing added. The new name is appended to the list and selected, without
        /// reloading the hierarchy.
        /// </summary>
        private void cmdAddProject_Click(object sender, EventArgs e)
        {
            frmNewSmall frmNew = new frmNewSmall();
            frmNew.Text = "Add New Project";
            frmNew.catType = "Projects";
            frmNew.ShowDialog();
            string tmpStr = frmNew.catName;
            frmNew.Close();
            frmNew = null;
            if (tmpStr != "XOX23" && tmpStr != null)
            {
                cmbProject.Items.Add(tmpStr);
                cmbProject.SelectedIndex = cmbProject.Items.Count - 1;
                // Tells the caller that the category list changed while this dialog was open.
                refreshTree = "yes";
            }
        }

        private void cmdAddContext_Click(object sender, EventArgs e)
        {
            frmNewSmall frmNew = new frmNewSmall();
            frmNew.Text = "Add New Context";
            frmNew.catType = "Context";
            frmNew.ShowDialog();
            string tmpStr = frmNew.catName;
            frmNew.Close();
            frmNew = null;
            // Same rule as for projects: a null or "XOX23" result leaves the context list
            // unchanged.
            if (tmpStr != "XOX23" && tmpStr != null)
            {
                cmbContext.Items.Add(tmpStr);
                cmbContext.SelectedIndex = cmbContext.Items.Count - 1;
                refreshTree = "yes";
            }
        }

        /// <summary>
        /// Builds an indented project list up to three levels deep. Column 1 of each row holds
        /// either "name|parent" or just "name". For rows "Home|Projects", "Garden|Home" and
        /// "Roses|Garden", the list becomes Inbox, "Home", "    Garden", "        Roses".
        /// </summary>
        private void loadProjects()
        {
            // Load Projects combo box

            cmbProject.Items.Clear();
            // "Inbox" always sits at index 0 and is not counted by count. Hence the + 1 when a
            // project is selected below.
            cmbProject.Items.Insert(0, "Inbox");

            DataTable dt1 = projectsTableAdapter.GetData();
            DataTableReader dtr1 = dt1.CreateDataReader();
            // Two copies of the rows serve the child and grandchild scans. Each holds 600 rows,
            // and a 601st row would throw IndexOutOfRangeException.
            string[,] arrP1 = new string[600, 3];
            string[,] arrP2 = new string[600, 3];
            int count = 0;
            while (dtr1.Read())
            {
                arrP1[count, 0] = dtr1[0].ToString();
                arrP1[count, 1] = dtr1[1].ToString();
                arrP2[count, 0] = dtr1[0].ToString();
                arrP2[count, 1] = dtr1[1].ToString();
                count++;
            }

            // The first reader is exhausted, so the table is fetched again for the second pass.
            dt1 = projectsTableAdapter.GetData();
            dtr1 = dt1.CreateDataReader();

            count = 0;
            int intIndex = 0;
            while (dtr1.Read())
            {
                string tree1Str = dtr1[1].ToString();
                char[] delimiterChars = { '|' };
                string[] strArr1 = tree1Str.Split(delimiterChars);
                string column1 = "";
                string column2 = "";
                // A split into anything other than two parts keeps only the first part and an
                // empty parent. That makes the row top level.
                if (strArr1.Length == 2)  // Generic category
                {
                    column1 = strArr1[0];
                    column2 = strArr1[1];
                }
                else
                {
                    column1 = strArr1[0];
                    column2 = "";
                }
                if (column2 == "Projects" || column2 == "")  //It's a top level category
                {
                    string itemStr = column1;
                    cmbProject.Items.Add(itemStr);
                    // intIndex counts list entries after Inbox. Names are compared without
                    // indentation, and if a name appears more than once, the last match wins.
                    if (projectStr == column1) { intIndex = count; }
                    count++;
                    // Scans every row for a parent equal to this top-level name. Unused array
                    // slots are null and are skipped.
                    for (int j = 0; j < arrP1.GetLength(0); j++)  // Look for child categories
                    {
                        if (arrP1[j, 1] != null)
                        {
                            string[] strArr = arrP1[j, 1].Split(delimiterChars);
                            if (strArr.Length == 2)
                            {
                                string col1 = strArr[0];
                                string col2 = strArr[1];
                                if (col2 == column1)
                                {
                                    itemStr = "    " + col1;
                                    cmbProject.Items.Add(itemStr);
                                    if (projectStr == col1) { intIndex = count; }
                                    count++;
                                    // Repeats the scan one level down for rows whose parent is
                                    // this child. Deeper descendants are not listed.
                                    for (int z = 0; z < arrP2.GetLength(0); z++)
                                    {
                                        if (arrP2[z, 1] != null)
                                        {
                                            string[] strArr2 = arrP2[z, 1].Split(delimiterChars);
                                            if (strArr2.Length == 2)
                                            {
                                                string col3 = strArr2[0];
                                                string col4 = strArr2[1];
                                                if (col4 == col1)
                                                {
                                                    itemStr = "        " + col3;
                                                    cmbProject.Items.Add(itemStr);
                                                    if (projectStr == col3) { intIndex = count; }
                                                    count++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An empty name selects Inbox. A name that is not found leaves intIndex at 0, which
            // selects the first entry after Inbox.
            if (projectStr == "") { cmbProject.SelectedIndex = 0; }
            else { cmbProject.SelectedIndex = intIndex + 1; }
            // A blank importance defaults to the first entry, "1".
            if (impoStr == "" || impoStr == null) { txtImportance.SelectedIndex = 0; }

            // "Inbox" is not among the counted rows, so it is selected explicitly.
            if (projectStr == "Inbox") { cmbProject.SelectedIndex = 0; }
        }

        /// <summary>
        /// Appends each context name from column 1 without clearing the list and without adding a
        /// default entry. The entry matching contextStr is selected, and if there is no match,
        /// index 0 is selected.
        /// </summary>
        private void loadContext()
        {
            // Load Context combo box

            contextTableAdapter.Fill(ContextDataSet.context);

            DataTable dtContext = contextTableAdapter.GetData();
            DataTableReader dtr = dtContext.CreateDataReader();
            int count = 0, intIndex = 0;
            while (dtr.Read())
            {
                cmbContext.Items.Add(dtr[1].ToString());

                if (contextStr == dtr[1].ToString()) { intIndex = count; }
                count++;
            }
            if (contextStr == "") { cmbContext.SelectedIndex = 0; }
            else
            {
                // The empty catch ignores an index the list cannot take, such as 0 when no context
                // rows exist.
                try
                {
                    cmbContext.SelectedIndex = intIndex;
                }
                catch { }
            }
        }

        /// <summary>
        /// Shows only the group for the chosen type. Choosing "None" changes no group's visibility.
        /// </summary>
        private void cmbRecType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRecType.Text == "Daily")
            {
                gbDaily.Visible = true;
                gbWeekly.Visible = false;
                gbMonthly.Visible = false;
            }
            if (cmbRecType.Text == "Weekly")
            {
                gbWeekly.Visible = true;
                gbDaily.Visible = false;
                gbMonthly.Visible = false;
            }
            if (cmbRecType.Text == "Monthly")
            {
                gbMonthly.Visible = true;
                gbDaily.Visible = false;
                gbWeekly.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the picker's Enabled state equal to the checkbox, which is what cmdOk_Click reads.
        /// </summary>
        private void chbDueDate_CheckedChanged(object sender, EventArgs e)
        {
            if (chbDueDate.Checked == true) { txtDueDate.Enabled = true; }
            if (chbDueDate.Checked == false) { txtDueDate.Enabled = false; }
        }

        /// <summary>
        /// Same pairing for the start date: cmdOk_Click reads txtCalDate.Enabled and
        /// chbStartDate.Checked.
        /// </summary>
        private void chbStartDate_CheckedChanged(object sender, EventArgs e)
        {
            if (chbStartDate.Checked == true) { txtCalDate.Enabled = true; }
            if (chbStartDate.Checked == false) { txtCalDate.Enabled = false; }
        }
    }
}
