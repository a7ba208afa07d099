namespace EasyTask_Manager
{
    partial class frmEasyTask
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportInPlainTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCompletedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addNewCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeCategoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.actionCompletedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unCompleteActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutEasyTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyFullVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbtAddAction = new System.Windows.Forms.ToolStripButton();
            this.tbtEditAction = new System.Windows.Forms.ToolStripButton();
            this.tbtRemoveAction = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtAddCat = new System.Windows.Forms.ToolStripButton();
            this.tbtEditCat = new System.Windows.Forms.ToolStripButton();
            this.tbtDelCat = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtPrint = new System.Windows.Forms.ToolStripButton();
            this.tbtSync = new System.Windows.Forms.ToolStripButton();
            this.tbtCompleted = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearchTxt = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripCancelSearchBtn = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tvCats = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.completeTask = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dueDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateEnteredDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.completedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.projectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imporDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extra1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extra2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.extra3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.calDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.calDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editActionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.completedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeActionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.easyTaskDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPreviewAction = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPreviewDueDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPreviewCalDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPreviewImportance = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbPreviewStatus = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPreviewProject = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPreviewContext = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPreviewNotes = new System.Windows.Forms.TextBox();
            this.actionsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.actionsTableAdapter();
            this.ProjectsDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.ProjectsBS = new System.Windows.Forms.BindingSource(this.components);
            this.projectsTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter();
            this.ContextDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.ContextBS = new System.Windows.Forms.BindingSource(this.components);
            this.contextTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter();
            this.CompletedDataSet = new EasyTask_Manager.easyTaskDataSet();
            this.CompletedBS = new System.Windows.Forms.BindingSource(this.components);
            this.completedTableAdapter = new EasyTask_Manager.easyTaskDataSetTableAdapters.completedTableAdapter();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.easyTaskDataSet)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedBS)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.syncToolStripMenuItem,
            this.printToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.clearCompletedToolStripMenuItem,
            this.printPreferencesToolStripMenuItem,
            this.syncPreferencesToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // syncToolStripMenuItem
            // 
            this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
            this.syncToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.syncToolStripMenuItem.Text = "Sync";
            this.syncToolStripMenuItem.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToCSVToolStripMenuItem,
            this.exportInPlainTToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // exportToCSVToolStripMenuItem
            // 
            this.exportToCSVToolStripMenuItem.Name = "exportToCSVToolStripMenuItem";
            this.exportToCSVToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exportToCSVToolStripMenuItem.Text = "to CSV";
            this.exportToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportToCSVToolStripMenuItem_Click);
            // 
            // exportInPlainTToolStripMenuItem
            // 
            this.exportInPlainTToolStripMenuItem.Name = "exportInPlainTToolStripMenuItem";
            this.exportInPlainTToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exportInPlainTToolStripMenuItem.Text = "in Plain Text";
            this.exportInPlainTToolStripMenuItem.Click += new System.EventHandler(this.exportInPlainTToolStripMenuItem_Click);
            // 
            // clearCompletedToolStripMenuItem
            // 
            this.clearCompletedToolStripMenuItem.Name = "clearCompletedToolStripMenuItem";
            this.clearCompletedToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.clearCompletedToolStripMenuItem.Text = "Clear Completed";
            this.clearCompletedToolStripMenuItem.Click += new System.EventHandler(this.clearCompletedToolStripMenuItem_Click);
            // 
            // printPreferencesToolStripMenuItem
            // 
            this.printPreferencesToolStripMenuItem.Name = "printPreferencesToolStripMenuItem";
            this.printPreferencesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.printPreferencesToolStripMenuItem.Text = "Print Preferences";
            this.printPreferencesToolStripMenuItem.Click += new System.EventHandler(this.printPreferencesToolStripMenuItem_Click_1);
            // 
            // syncPreferencesToolStripMenuItem
            // 
            this.syncPreferencesToolStripMenuItem.Name = "syncPreferencesToolStripMenuItem";
            this.syncPreferencesToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.syncPreferencesToolStripMenuItem.Text = "Sync Preferences";
            this.syncPreferencesToolStripMenuItem.Click += new System.EventHandler(this.syncPreferencesToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewActionToolStripMenuItem,
            this.editActionToolStripMenuItem,
            this.removeActionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addNewCategoryToolStripMenuItem,
            this.editCategoryToolStripMenuItem,
            this.removeCategoryToolStripMenuItem,
            this.toolStripMenuItem2,
            this.actionCompletedToolStripMenuItem,
            this.unCompleteActionToolStripMenuItem,
            this.searchToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // addNewActionToolStripMenuItem
            // 
            this.addNewActionToolStripMenuItem.Name = "addNewActionToolStripMenuItem";
            this.addNewActionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addNewActionToolStripMenuItem.Text = "Add New Action";
            this.addNewActionToolStripMenuItem.Click += new System.EventHandler(this.addNewActionToolStripMenuItem_Click);
            // 
            // editActionToolStripMenuItem
            // 
            this.editActionToolStripMenuItem.Name = "editActionToolStripMenuItem";
            this.editActionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.editActionToolStripMenuItem.Text = "Edit Action";
            this.editActionToolStripMenuItem.Click += new System.EventHandler(this.editActionToolStripMenuItem_Click);
            // 
            // removeActionToolStripMenuItem
            // 
            this.removeActionToolStripMenuItem.Name = "removeActionToolStripMenuItem";
            this.removeActionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeActionToolStripMenuItem.Text = "Remove Action";
            this.removeActionToolStripMenuItem.Click += new System.EventHandler(this.removeActionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // addNewCategoryToolStripMenuItem
            // 
            this.addNewCategoryToolStripMenuItem.Name = "addNewCategoryToolStripMenuItem";
            this.addNewCategoryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addNewCategoryToolStripMenuItem.Text = "Add New Category";
            this.addNewCategoryToolStripMenuItem.Click += new System.EventHandler(this.addNewCategoryToolStripMenuItem_Click);
            // 
            // editCategoryToolStripMenuItem
            // 
            this.editCategoryToolStripMenuItem.Enabled = false;
            this.editCategoryToolStripMenuItem.Name = "editCategoryToolStripMenuItem";
            this.editCategoryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.editCategoryToolStripMenuItem.Text = "Edit Category";
            this.editCategoryToolStripMenuItem.Click += new System.EventHandler(this.editCategoryToolStripMenuItem_Click);
            // 
            // removeCategoryToolStripMenuItem
            // 
            this.removeCategoryToolStripMenuItem.Enabled = false;
            this.removeCategoryToolStripMenuItem.Name = "removeCategoryToolStripMenuItem";
            this.removeCategoryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.removeCategoryToolStripMenuItem.Text = "Remove Category";
            this.removeCategoryToolStripMenuItem.Click += new System.EventHandler(this.removeCategoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // actionCompletedToolStripMenuItem
            // 
            this.actionCompletedToolStripMenuItem.Name = "actionCompletedToolStripMenuItem";
            this.actionCompletedToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.actionCompletedToolStripMenuItem.Text = "Action Completed";
            this.actionCompletedToolStripMenuItem.Click += new System.EventHandler(this.actionCompletedToolStripMenuItem_Click);
            // 
            // unCompleteActionToolStripMenuItem
            // 
            this.unCompleteActionToolStripMenuItem.Enabled = false;
            this.unCompleteActionToolStripMenuItem.Name = "unCompleteActionToolStripMenuItem";
            this.unCompleteActionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.unCompleteActionToolStripMenuItem.Text = "Un-Complete Action";
            this.unCompleteActionToolStripMenuItem.Click += new System.EventHandler(this.unCompleteActionToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.searchToolStripMenuItem.Text = "Search";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.toolStripSearchBtn_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutEasyTaskToolStripMenuItem,
            this.buyFullVersionToolStripMenuItem,
            this.contactUsToolStripMenuItem,
            this.documentationToolStripMenuItem,
            this.supportOnlineToolStripMenuItem,
            this.checkForUpdateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutEasyTaskToolStripMenuItem
            // 
            this.aboutEasyTaskToolStripMenuItem.Name = "aboutEasyTaskToolStripMenuItem";
            this.aboutEasyTaskToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.aboutEasyTaskToolStripMenuItem.Text = "About";
            this.aboutEasyTaskToolStripMenuItem.Click += new System.EventHandler(this.aboutEasyTaskToolStripMenuItem_Click);
            // 
            // buyFullVersionToolStripMenuItem
            // 
            this.buyFullVersionToolStripMenuItem.Name = "buyFullVersionToolStripMenuItem";
            this.buyFullVersionToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.buyFullVersionToolStripMenuItem.Text = "Buy Full Version";
            this.buyFullVersionToolStripMenuItem.Click += new System.EventHandler(this.buyFullVersionToolStripMenuItem_Click);
            // 
            // contactUsToolStripMenuItem
            // 
            this.contactUsToolStripMenuItem.Name = "contactUsToolStripMenuItem";
            this.contactUsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.contactUsToolStripMenuItem.Text = "Contact Us";
            this.contactUsToolStripMenuItem.Click += new System.EventHandler(this.contactUsToolStripMenuItem_Click);
            // 
            // documentationToolStripMenuItem
            // 
            this.documentationToolStripMenuItem.Name = "documentationToolStripMenuItem";
            this.documentationToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.documentationToolStripMenuItem.Text = "Documentation";
            this.documentationToolStripMenuItem.Click += new System.EventHandler(this.documentationToolStripMenuItem_Click);
            // 
            // supportOnlineToolStripMenuItem
            // 
            this.supportOnlineToolStripMenuItem.Name = "supportOnlineToolStripMenuItem";
            this.supportOnlineToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.supportOnlineToolStripMenuItem.Text = "Support Online";
            this.supportOnlineToolStripMenuItem.Click += new System.EventHandler(this.supportOnlineToolStripMenuItem_Click);
            // 
            // checkForUpdateToolStripMenuItem
            // 
            this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
            this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.checkForUpdateToolStripMenuItem.Text = "Check for Update";
            this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtAddAction,
            this.tbtEditAction,
            this.tbtRemoveAction,
            this.toolStripSeparator1,
            this.tbtAddCat,
            this.tbtEditCat,
            this.tbtDelCat,
            this.toolStripSeparator2,
            this.tbtPrint,
            this.tbtSync,
            this.tbtCompleted,
            this.toolStripButton1,
            this.toolStripSearchBtn,
            this.toolStripSearchTxt,
            this.toolStripCancelSearchBtn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbtAddAction
            // 
            this.tbtAddAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtAddAction.Name = "tbtAddAction";
            this.tbtAddAction.Size = new System.Drawing.Size(70, 22);
            this.tbtAddAction.Text = "Add Action";
            this.tbtAddAction.Click += new System.EventHandler(this.tbtAddAction_Click);
            // 
            // tbtEditAction
            // 
            this.tbtEditAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtEditAction.Name = "tbtEditAction";
            this.tbtEditAction.Size = new System.Drawing.Size(68, 22);
            this.tbtEditAction.Text = "Edit Action";
            this.tbtEditAction.Click += new System.EventHandler(this.tbtEditAction_Click);
            // 
            // tbtRemoveAction
            // 
            this.tbtRemoveAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtRemoveAction.Name = "tbtRemoveAction";
            this.tbtRemoveAction.Size = new System.Drawing.Size(89, 22);
            this.tbtRemoveAction.Text = "Remove Action";
            this.tbtRemoveAction.Click += new System.EventHandler(this.tbtRemoveAction_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbtAddCat
            // 
            this.tbtAddCat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtAddCat.Name = "tbtAddCat";
            this.tbtAddCat.Size = new System.Drawing.Size(82, 22);
            this.tbtAddCat.Text = "Add Category";
            this.tbtAddCat.Click += new System.EventHandler(this.tbtAddCat_Click);
            // 
            // tbtEditCat
            // 
            this.tbtEditCat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtEditCat.Enabled = false;
            this.tbtEditCat.Name = "tbtEditCat";
            this.tbtEditCat.Size = new System.Drawing.Size(80, 22);
            this.tbtEditCat.Text = "Edit Category";
            this.tbtEditCat.Click += new System.EventHandler(this.tbtEditCat_Click);
            // 
            // tbtDelCat
            // 
            this.tbtDelCat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtDelCat.Enabled = false;
            this.tbtDelCat.Name = "tbtDelCat";
            this.tbtDelCat.Size = new System.Drawing.Size(101, 22);
            this.tbtDelCat.Text = "Remove Category";
            this.tbtDelCat.Click += new System.EventHandler(this.tbtDelCat_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbtPrint
            // 
            this.tbtPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtPrint.Name = "tbtPrint";
            this.tbtPrint.Size = new System.Drawing.Size(36, 22);
            this.tbtPrint.Text = "Print";
            this.tbtPrint.Click += new System.EventHandler(this.tbtPrint_Click);
            // 
            // tbtSync
            // 
            this.tbtSync.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtSync.Name = "tbtSync";
            this.tbtSync.Size = new System.Drawing.Size(36, 22);
            this.tbtSync.Text = "Sync";
            this.tbtSync.Click += new System.EventHandler(this.tbtSync_Click);
            // 
            // tbtCompleted
            // 
            this.tbtCompleted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtCompleted.Name = "tbtCompleted";
            this.tbtCompleted.Size = new System.Drawing.Size(68, 22);
            this.tbtCompleted.Text = "Completed";
            this.tbtCompleted.Click += new System.EventHandler(this.tbtCompleted_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(31, 22);
            this.toolStripButton1.Text = "Buy";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSearchBtn
            // 
            this.toolStripSearchBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSearchBtn.Name = "toolStripSearchBtn";
            this.toolStripSearchBtn.Size = new System.Drawing.Size(46, 22);
            this.toolStripSearchBtn.Text = "Search";
            this.toolStripSearchBtn.Click += new System.EventHandler(this.toolStripSearchBtn_Click);
            // 
            // toolStripSearchTxt
            // 
            this.toolStripSearchTxt.Name = "toolStripSearchTxt";
            this.toolStripSearchTxt.Size = new System.Drawing.Size(100, 25);
            // Mono lays a hidden tool-strip text box out at width 0 and keeps that width once shown; the minimum keeps it usable.
            this.toolStripSearchTxt.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            this.toolStripSearchTxt.Visible = false;
            this.toolStripSearchTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.userSearch);
            // 
            // toolStripCancelSearchBtn
            // 
            this.toolStripCancelSearchBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripCancelSearchBtn.Name = "toolStripCancelSearchBtn";
            this.toolStripCancelSearchBtn.Size = new System.Drawing.Size(47, 22);
            this.toolStripCancelSearchBtn.Text = "Cancel";
            this.toolStripCancelSearchBtn.Visible = false;
            this.toolStripCancelSearchBtn.Click += new System.EventHandler(this.toolStripCancelSearchBtn_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tvCats);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 49);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 529);
            this.panel2.TabIndex = 2;
            // 
            // tvCats
            // 
            this.tvCats.AllowDrop = true;
            this.tvCats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCats.HideSelection = false;
            this.tvCats.Location = new System.Drawing.Point(0, 0);
            this.tvCats.Name = "tvCats";
            this.tvCats.Size = new System.Drawing.Size(200, 529);
            this.tvCats.TabIndex = 0;
            this.tvCats.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCats_AfterSelect);
            this.tvCats.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvCats_DragDrop);
            this.tvCats.DragOver += new System.Windows.Forms.DragEventHandler(this.tvCats_DragOver);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 49);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 529);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Controls.Add(this.splitter2);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(203, 49);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(797, 529);
            this.panel4.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(797, 376);
            this.panel3.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.completeTask,
            this.dueDateDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn,
            this.dateEnteredDataGridViewTextBoxColumn,
            this.notesDataGridViewTextBoxColumn,
            this.completedDataGridViewTextBoxColumn,
            this.projectDataGridViewTextBoxColumn,
            this.contextDataGridViewTextBoxColumn,
            this.imporDataGridViewTextBoxColumn,
            this.extra1DataGridViewTextBoxColumn,
            this.extra2DataGridViewTextBoxColumn,
            this.extra3DataGridViewTextBoxColumn,
            this.calDateDataGridViewTextBoxColumn,
            this.calDate});
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.DataSource = this.actionsBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(797, 376);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn.HeaderText = "id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // completeTask
            // 
            this.completeTask.HeaderText = "Done";
            this.completeTask.Name = "completeTask";
            this.completeTask.Width = 40;
            // 
            // dueDateDataGridViewTextBoxColumn
            // 
            this.dueDateDataGridViewTextBoxColumn.DataPropertyName = "dueDate";
            this.dueDateDataGridViewTextBoxColumn.HeaderText = "Due Date";
            this.dueDateDataGridViewTextBoxColumn.Name = "dueDateDataGridViewTextBoxColumn";
            this.dueDateDataGridViewTextBoxColumn.Width = 75;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "Action";
            this.descriptionDataGridViewTextBoxColumn.MinimumWidth = 150;
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            // 
            // dateEnteredDataGridViewTextBoxColumn
            // 
            this.dateEnteredDataGridViewTextBoxColumn.DataPropertyName = "dateEntered";
            this.dateEnteredDataGridViewTextBoxColumn.HeaderText = "Date Entered";
            this.dateEnteredDataGridViewTextBoxColumn.Name = "dateEnteredDataGridViewTextBoxColumn";
            this.dateEnteredDataGridViewTextBoxColumn.Visible = false;
            // 
            // notesDataGridViewTextBoxColumn
            // 
            this.notesDataGridViewTextBoxColumn.DataPropertyName = "notes";
            this.notesDataGridViewTextBoxColumn.HeaderText = "Notes";
            this.notesDataGridViewTextBoxColumn.Name = "notesDataGridViewTextBoxColumn";
            this.notesDataGridViewTextBoxColumn.Visible = false;
            // 
            // completedDataGridViewTextBoxColumn
            // 
            this.completedDataGridViewTextBoxColumn.DataPropertyName = "completed";
            this.completedDataGridViewTextBoxColumn.HeaderText = "Completed";
            this.completedDataGridViewTextBoxColumn.Name = "completedDataGridViewTextBoxColumn";
            this.completedDataGridViewTextBoxColumn.Visible = false;
            // 
            // projectDataGridViewTextBoxColumn
            // 
            this.projectDataGridViewTextBoxColumn.DataPropertyName = "project";
            this.projectDataGridViewTextBoxColumn.HeaderText = "Project";
            this.projectDataGridViewTextBoxColumn.Name = "projectDataGridViewTextBoxColumn";
            this.projectDataGridViewTextBoxColumn.Width = 90;
            // 
            // contextDataGridViewTextBoxColumn
            // 
            this.contextDataGridViewTextBoxColumn.DataPropertyName = "context";
            this.contextDataGridViewTextBoxColumn.HeaderText = "Context";
            this.contextDataGridViewTextBoxColumn.Name = "contextDataGridViewTextBoxColumn";
            this.contextDataGridViewTextBoxColumn.Width = 80;
            // 
            // imporDataGridViewTextBoxColumn
            // 
            this.imporDataGridViewTextBoxColumn.DataPropertyName = "impor";
            this.imporDataGridViewTextBoxColumn.HeaderText = "Importance";
            this.imporDataGridViewTextBoxColumn.Name = "imporDataGridViewTextBoxColumn";
            this.imporDataGridViewTextBoxColumn.Width = 75;
            // 
            // extra1DataGridViewTextBoxColumn
            // 
            this.extra1DataGridViewTextBoxColumn.DataPropertyName = "extra1";
            this.extra1DataGridViewTextBoxColumn.HeaderText = "Recurrence";
            this.extra1DataGridViewTextBoxColumn.Name = "extra1DataGridViewTextBoxColumn";
            this.extra1DataGridViewTextBoxColumn.Visible = false;
            // 
            // extra2DataGridViewTextBoxColumn
            // 
            this.extra2DataGridViewTextBoxColumn.DataPropertyName = "extra2";
            this.extra2DataGridViewTextBoxColumn.HeaderText = "extra2";
            this.extra2DataGridViewTextBoxColumn.Name = "extra2DataGridViewTextBoxColumn";
            this.extra2DataGridViewTextBoxColumn.Visible = false;
            // 
            // extra3DataGridViewTextBoxColumn
            // 
            this.extra3DataGridViewTextBoxColumn.DataPropertyName = "extra3";
            this.extra3DataGridViewTextBoxColumn.HeaderText = "Status";
            this.extra3DataGridViewTextBoxColumn.Name = "extra3DataGridViewTextBoxColumn";
            this.extra3DataGridViewTextBoxColumn.Width = 80;
            // 
            // calDateDataGridViewTextBoxColumn
            // 
            this.calDateDataGridViewTextBoxColumn.DataPropertyName = "calDate";
            this.calDateDataGridViewTextBoxColumn.HeaderText = "Start Date";
            this.calDateDataGridViewTextBoxColumn.Name = "calDateDataGridViewTextBoxColumn";
            this.calDateDataGridViewTextBoxColumn.Width = 75;
            // 
            // calDate
            // 
            this.calDate.DataPropertyName = "calDate";
            this.calDate.HeaderText = "calDate";
            this.calDate.Name = "calDate";
            this.calDate.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editActionToolStripMenuItem1,
            this.completedToolStripMenuItem,
            this.removeActionToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 70);
            // 
            // editActionToolStripMenuItem1
            // 
            this.editActionToolStripMenuItem1.Name = "editActionToolStripMenuItem1";
            this.editActionToolStripMenuItem1.Size = new System.Drawing.Size(170, 22);
            this.editActionToolStripMenuItem1.Text = "Edit Action";
            this.editActionToolStripMenuItem1.Click += new System.EventHandler(this.editActionToolStripMenuItem1_Click);
            // 
            // completedToolStripMenuItem
            // 
            this.completedToolStripMenuItem.Name = "completedToolStripMenuItem";
            this.completedToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.completedToolStripMenuItem.Text = "Action Completed";
            this.completedToolStripMenuItem.Click += new System.EventHandler(this.completedToolStripMenuItem_Click);
            // 
            // removeActionToolStripMenuItem1
            // 
            this.removeActionToolStripMenuItem1.Name = "removeActionToolStripMenuItem1";
            this.removeActionToolStripMenuItem1.Size = new System.Drawing.Size(170, 22);
            this.removeActionToolStripMenuItem1.Text = "Remove Action";
            this.removeActionToolStripMenuItem1.Click += new System.EventHandler(this.removeActionToolStripMenuItem1_Click);
            // 
            // actionsBindingSource
            // 
            this.actionsBindingSource.DataMember = "actions";
            this.actionsBindingSource.DataSource = this.easyTaskDataSet;
            // 
            // easyTaskDataSet
            // 
            this.easyTaskDataSet.DataSetName = "easyTaskDataSet";
            this.easyTaskDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 376);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(797, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtPreviewAction);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtPreviewDueDate);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtPreviewCalDate);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtPreviewImportance);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.cmbPreviewStatus);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cmbPreviewProject);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cmbPreviewContext);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtPreviewNotes);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 379);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(797, 150);
            this.panel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Task";
            // 
            // txtPreviewAction
            // 
            this.txtPreviewAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPreviewAction.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "description", true));
            this.txtPreviewAction.Location = new System.Drawing.Point(75, 8);
            this.txtPreviewAction.Name = "txtPreviewAction";
            this.txtPreviewAction.Size = new System.Drawing.Size(710, 20);
            this.txtPreviewAction.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Due Date";
            // 
            // txtPreviewDueDate
            // 
            this.txtPreviewDueDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.actionsBindingSource, "dueDate", true));
            this.txtPreviewDueDate.DataBindings[0].Format += new System.Windows.Forms.ConvertEventHandler(this.previewDate_Format);
            this.txtPreviewDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtPreviewDueDate.Location = new System.Drawing.Point(75, 35);
            this.txtPreviewDueDate.Name = "txtPreviewDueDate";
            this.txtPreviewDueDate.Size = new System.Drawing.Size(95, 20);
            this.txtPreviewDueDate.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Start Date";
            // 
            // txtPreviewCalDate
            // 
            this.txtPreviewCalDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.actionsBindingSource, "calDate", true));
            this.txtPreviewCalDate.DataBindings[0].Format += new System.Windows.Forms.ConvertEventHandler(this.previewDate_Format);
            this.txtPreviewCalDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtPreviewCalDate.Location = new System.Drawing.Point(250, 35);
            this.txtPreviewCalDate.Name = "txtPreviewCalDate";
            this.txtPreviewCalDate.Size = new System.Drawing.Size(95, 20);
            this.txtPreviewCalDate.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(360, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Importance";
            // 
            // txtPreviewImportance
            // 
            this.txtPreviewImportance.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "impor", true));
            this.txtPreviewImportance.FormattingEnabled = true;
            this.txtPreviewImportance.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.txtPreviewImportance.Location = new System.Drawing.Point(425, 35);
            this.txtPreviewImportance.Name = "txtPreviewImportance";
            this.txtPreviewImportance.Size = new System.Drawing.Size(50, 21);
            this.txtPreviewImportance.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(490, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Status";
            // 
            // cmbPreviewStatus
            // 
            this.cmbPreviewStatus.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "extra3", true));
            this.cmbPreviewStatus.FormattingEnabled = true;
            this.cmbPreviewStatus.Items.AddRange(new object[] {
            "None",
            "Next Action",
            "Someday",
            "Inactive",
            "On Hold"});
            this.cmbPreviewStatus.Location = new System.Drawing.Point(535, 35);
            this.cmbPreviewStatus.Name = "cmbPreviewStatus";
            this.cmbPreviewStatus.Size = new System.Drawing.Size(121, 21);
            this.cmbPreviewStatus.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Project";
            // 
            // cmbPreviewProject
            // 
            this.cmbPreviewProject.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "project", true));
            this.cmbPreviewProject.FormattingEnabled = true;
            this.cmbPreviewProject.Location = new System.Drawing.Point(75, 62);
            this.cmbPreviewProject.MaxDropDownItems = 20;
            this.cmbPreviewProject.Name = "cmbPreviewProject";
            this.cmbPreviewProject.Size = new System.Drawing.Size(150, 21);
            this.cmbPreviewProject.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(240, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Context";
            // 
            // cmbPreviewContext
            // 
            this.cmbPreviewContext.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "context", true));
            this.cmbPreviewContext.FormattingEnabled = true;
            this.cmbPreviewContext.Location = new System.Drawing.Point(290, 62);
            this.cmbPreviewContext.MaxDropDownItems = 20;
            this.cmbPreviewContext.Name = "cmbPreviewContext";
            this.cmbPreviewContext.Size = new System.Drawing.Size(150, 21);
            this.cmbPreviewContext.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 92);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Notes";
            // 
            // txtPreviewNotes
            // 
            this.txtPreviewNotes.AcceptsReturn = true;
            this.txtPreviewNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPreviewNotes.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.actionsBindingSource, "notes", true));
            this.txtPreviewNotes.Location = new System.Drawing.Point(75, 89);
            this.txtPreviewNotes.Multiline = true;
            this.txtPreviewNotes.Name = "txtPreviewNotes";
            this.txtPreviewNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPreviewNotes.Size = new System.Drawing.Size(710, 55);
            this.txtPreviewNotes.TabIndex = 15;
            // 
            // actionsTableAdapter
            // 
            this.actionsTableAdapter.ClearBeforeFill = true;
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
            // CompletedDataSet
            // 
            this.CompletedDataSet.DataSetName = "CompletedDataSet";
            this.CompletedDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // CompletedBS
            // 
            this.CompletedBS.DataMember = "completed";
            this.CompletedBS.DataSource = this.CompletedDataSet;
            // 
            // completedTableAdapter
            // 
            this.completedTableAdapter.ClearBeforeFill = true;
            // 
            // frmEasyTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmEasyTask";
            this.Text = "EasyTask Manager";
            this.Activated += new System.EventHandler(this.frmEasyTask_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEasyTask_FormClosed);
            this.Load += new System.EventHandler(this.frmEasyTask_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.easyTaskDataSet)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompletedBS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// A date picker takes no date before DateTimePicker.MinimumDateTime, so "no date"
        /// (DateTime.MinValue) is shown as that minimum.
        /// </summary>
        private void previewDate_Format(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            if (e.Value is System.DateTime && (System.DateTime)e.Value < System.Windows.Forms.DateTimePicker.MinimumDateTime)
                e.Value = System.Windows.Forms.DateTimePicker.MinimumDateTime;
        }
    }
}
