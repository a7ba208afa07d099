/*
 * Main window of a task list. It shows the actions table of a typed DataSet in dataGridView1
 * through actionsBindingSource, and narrows that view by rewriting the BindingSource's Filter
 * string: today, the next seven days, a description search, or not completed. It can also write
 * the bound table to a CSV or tab-separated file the user picks. Rows reach
 * easyTaskDataSet.actions through actionsTableAdapter.Fill in datagridview_part, which is called
 * on activation, by deselect and after completed tasks are cleared, so each of those reloads the
 * table. Worker threads reach the UI only through refreshUI and deselect, which marshal onto the
 * UI thread with the handlers setupDelegates creates, so setupDelegates must run first. getMsg and
 * msgReceived keep one asynchronous ReceiveFrom posted on the server socket.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Windows.Forms;
using EasyTask_Manager.Properties;


namespace EasyTask_Manager
{
    public partial class frmEasyTask : Form
    {

        #region Private Variables etc.

        //import two required functions for registering and unregistering hotkeys

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vlc);

        /// <summary>
        /// Releases a combination registered with RegisterHotKey; the hWnd and id must be the same
        /// pair that was used to register it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        //declare variables

        const int MOD_ALT = 0x0001;
        /// <summary>
        /// Modifier flags for the fsModifiers argument of RegisterHotKey, together with MOD_ALT
        /// above; they combine with bitwise OR, e.g. MOD_CONTROL | MOD_SHIFT is 0x0006 for
        /// Ctrl+Shift.
        /// </summary>
        const int MOD_CONTROL = 0x0002;
        const int MOD_SHIFT = 0x0004;
        const int MOD_WIN = 0x0008;
        /// <summary>
        /// Message number Windows posts to the registered window when a hotkey is pressed; its
        /// wParam carries the id given to RegisterHotKey.
        /// </summary>
        const int WM_HOTKEY = 0x0312;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeActionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addNewCategoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editCategoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeCategoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem actionCompletedToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tbtAddAction;
        private System.Windows.Forms.ToolStripButton tbtEditAction;
        private System.Windows.Forms.ToolStripButton tbtRemoveAction;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbtAddCat;
        private System.Windows.Forms.ToolStripButton tbtEditCat;
        private System.Windows.Forms.ToolStripButton tbtDelCat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbtPrint;
        private System.Windows.Forms.ToolStripButton tbtSync;
        private System.Windows.Forms.ToolStripButton tbtCompleted;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.BindingSource actionsBindingSource;
        private easyTaskDataSet easyTaskDataSet;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.actionsTableAdapter actionsTableAdapter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editActionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem completedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeActionToolStripMenuItem1;
        private easyTaskDataSet ProjectsDataSet;
        private System.Windows.Forms.BindingSource ProjectsBS;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter projectsTableAdapter;
        private easyTaskDataSet ContextDataSet;
        private System.Windows.Forms.BindingSource ContextBS;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter contextTableAdapter;
        private easyTaskDataSet CompletedDataSet;
        private System.Windows.Forms.BindingSource CompletedBS;
        private EasyTask_Manager.easyTaskDataSetTableAdapters.completedTableAdapter completedTableAdapter;
        private System.Windows.Forms.ToolStripMenuItem aboutEasyTaskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyFullVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem documentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportInPlainTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCompletedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncPreferencesToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPreviewAction;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker txtPreviewCalDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker txtPreviewDueDate;
        private System.Windows.Forms.ComboBox txtPreviewImportance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPreviewProject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPreviewStatus;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbPreviewContext;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPreviewNotes;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdateToolStripMenuItem;
        private System.Windows.Forms.TreeView tvCats;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripMenuItem unCompleteActionToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn completeTask;
        private System.Windows.Forms.DataGridViewTextBoxColumn dueDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateEnteredDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn notesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn completedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn projectDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn contextDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn imporDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn extra1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn extra2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn extra3DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn calDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn calDate;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripSearchTxt;
        private System.Windows.Forms.ToolStripButton toolStripSearchBtn;
        private System.Windows.Forms.ToolStripButton toolStripCancelSearchBtn;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;

        /// <summary>
        /// Socket that getMsg and msgReceived read from without a null check, so it must be created
        /// and bound before getMsg is first called.
        /// </summary>
        private Socket server;
        /// <summary>
        /// These two stay null until setupDelegates runs. A call to refreshUI or deselect from a
        /// worker thread before then passes null to Invoke.
        /// </summary>
        private EasyTask_Manager.frmEasyTask.UpdateUI refreshUIHandler;
        private EasyTask_Manager.frmEasyTask.deselectUI deselectUIHandler;
        private bool mPublishing;
        private ZeroconfService.NetService publishService;
        private string selectedCategory;

        #endregion


        #region Conflict Resolution Managment

        /// <summary>
        /// Contract for settling a conflict between one local row and a remote DataSet; one
        /// overload also takes the local UUID, and each returns a Boolean result.
        /// </summary>
        public interface resolveRecord
        {
            Boolean resolveConflict(DataRow LocalDR, DataSet remoteDataSet, string LocalUUID);
            Boolean resolveConflict(DataRow LocalDR, DataSet remoteDataSet);
        }

        #endregion

        public frmEasyTask()
        {
            // Builds every designer field above; setupDelegates is not called here, so the
            // cross-thread handlers stay null until something calls it.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked before disposal; base.Dispose runs in every
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Converting Data to CSv

        /// <summary>
        /// Writes every row and column of dt, in table order, to a file the user picks. The visible
        /// BindingSource filter does not apply here. Returns false when the dialog is cancelled or
        /// an exception was caught.
        /// </summary>
        public Boolean csvExport(System.Data.DataTable dt)
        {
            try
            {
                string strFile = "";
                SaveFileDialog fdlg = new SaveFileDialog();
                fdlg.Title = "C# Corner Open File Dialog";
                fdlg.InitialDirectory = @"c:\temp\";
                fdlg.FileName = "export.csv";
                fdlg.CheckPathExists = true;
                fdlg.CheckFileExists = false;
                fdlg.Filter = "CSV (Comma delimited) (*.csv)|*.csv";
                fdlg.RestoreDirectory = true;
                fdlg.FilterIndex = 2;
                // Cancelling the dialog goes to the else branch and returns false without creating
                // or touching any file.
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    strFile = fdlg.FileName;

                    // FileMode.Create overwrites an existing file of that name, truncating it
                    // first.
                    System.IO.FileStream fs = new System.IO.FileStream(strFile,
                                              System.IO.FileMode.Create,
                                              System.IO.FileAccess.ReadWrite);

                    // Encoding.Unicode writes UTF-16 little-endian text with a byte-order mark at
                    // the start of the file.
                    System.IO.StreamWriter Tex =
                             new System.IO.StreamWriter(fs, System.Text.Encoding.Unicode); 

                    string textRow = string.Empty; 
                    string csvData = ""; 

                    // j runs from 1 to Rows.Count and reads Rows[j - 1], so rows 0 through Count -
                    // 1 are written in order; an empty table leaves an empty file and still
                    // returns true.
                    for (int j = 1; j <= dt.Rows.Count; j++)
                    {
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {

                            // Each cell becomes its ToString text followed by a comma; a DBNull
                            // cell gives an empty string, so it appears as an empty field.
                            csvData = csvData + dt.Rows[j - 1][i].ToString() + ',';
                        }
                        textRow = csvData;
                        // Drops the trailing comma: cells 5, Call and an empty value build
                        // "5,Call,," and write "5,Call,". A table with no columns makes Length - 1
                        // equal -1, so Substring throws and the catch returns false.
                        textRow = textRow.Substring(0, textRow.Length - 1);
                        Tex.WriteLine(textRow);
                        csvData = "";
                        textRow = "";
                    }

                    // Closing the StreamWriter also closes fs, so the fs.Close after it has no
                    // further effect.
                    Tex.Flush();
                    Tex.Close();
                    fs.Close();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                // Any exception from the dialog, file creation or writing is shown in an error box
                // and turned into a false result.
                MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region Converting Data to text

        /// <summary>
        /// Same as csvExport, but separates fields with a tab and writes a .txt file. It also
        /// returns false when the dialog is cancelled.
        /// </summary>
        public Boolean exportTXT(System.Data.DataTable dt)
        {
            try
            {
                string strFile = "";
                SaveFileDialog fdlg = new SaveFileDialog();
                fdlg.Title = "C# Corner Open File Dialog";
                fdlg.InitialDirectory = @"c:\temp\";
                fdlg.FileName = "export.txt";
                fdlg.CheckPathExists = true;
                fdlg.CheckFileExists = false;
                fdlg.Filter = "TEXT (Tab delimited) (*.txt)|*.txt";
                fdlg.RestoreDirectory = true;
                fdlg.FilterIndex = 2;
                // As in csvExport, cancelling returns false and writes nothing.
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    strFile = fdlg.FileName;

                    System.IO.FileStream fs = new System.IO.FileStream(strFile,
                                              System.IO.FileMode.Create,
                                              System.IO.FileAccess.ReadWrite);

                    System.IO.StreamWriter Tex =
                             new System.IO.StreamWriter(fs, System.Text.Encoding.Unicode);


                    string textRow = string.Empty; 
                    string csrow = string.Empty; 

                    for (int j = 1; j <= dt.Rows.Count; j++)
                    {
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {

                            // Each cell is followed by a tab, e.g. cells 5 and Call build "5",
                            // tab, "Call", tab before trimming.
                            csrow = csrow + dt.Rows[j - 1][i].ToString() + '\t';
                        }

                        textRow = csrow;

                        // Removes the final tab; as in csvExport, a table with no columns makes
                        // this throw, which the catch turns into false.
                        textRow = textRow.Substring(0, textRow.Length - 1);

                        Tex.WriteLine(textRow);

                        csrow = "";
                        textRow = "";
                    }

                    Tex.Flush();
                    Tex.Close();
                    fs.Close();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region Refreshing Methods

        #region Delegates Methods

        public void refreshUI()
        {
            // On a worker thread the call goes to the UI thread through refreshUIHandler, and
            // Invoke waits until it has run; the anonymous handler has no parameter list, so it
            // ignores the "" argument Invoke passes.
            if (InvokeRequired)
            {
                this.Invoke(refreshUIHandler, "");
            }
            else
            {
                // Needs a ToolStripComboBox named cboCats in toolStrip1; without it the lookup
                // yields null and cbo.ComboBox throws.
                ToolStripComboBox cbo = (ToolStripComboBox)this.toolStrip1.Items["cboCats"];

                // The count shown is RowCount minus one, so a grid of 6 rows reports 5 Actions,
                // followed by the combo's current text.
                this.lblStatus.Text = "There are " + (this.dataGridView1.RowCount - 1) + " Actions in this Category: " + cbo.ComboBox.Text;

            }

        }

        public void deselect()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has reloaded the table and cleared
                // the selection.
                this.Invoke(deselectUIHandler);
            }
            else
            {
                // Reloads actions from the database first, then clears the selection so no row
                // stays selected after the refill.
                datagridview_part();
                this.dataGridView1.ClearSelection();
            }

        }

        public void setupDelegates()
        {

            // An anonymous method without a parameter list converts to UpdateUI whatever
            // parameters it declares, as long as none is out; deselectUI must match deselect's
            // empty, void signature.
            refreshUIHandler = delegate { this.refreshUI(); };
            deselectUIHandler = new deselectUI(this.deselect);
            return;
        }
        #endregion

        #endregion

        #region Form Activation

        private void frmEasyTask_Activated(object sender, EventArgs e)
        {
            // Each time the window is activated, the actions table is filled again from the
            // database, so rows saved since the last fill appear.
            datagridview_part();
        }

        #endregion

        #region onlyToday Option

        private void onlyTodayMenuItem_Click(object sender, EventArgs e)
        {

            // Keeps rows whose completed is '0000' and whose DueDate, turned into a string, starts
            // with today's short date; the trailing '%' lets any time of day after that date
            // match.
            this.actionsBindingSource.Filter = "completed ='0000' AND  CONVERT(DueDate, System.String) LIKE  '" + DateTime.Now.ToShortDateString() + "' + '%'";

        }
        #endregion

        #region onlyNext7Days Option

        private void onlyNext7DaysMenuItem_Click(object sender, EventArgs e)
        {
            // Both ends are inclusive, from today up to the same date seven days on. The quoted
            // dates are read in the current culture's short date format, as they are written.
            this.actionsBindingSource.Filter = "completed ='0000' AND  DueDate >='" + DateTime.Now.ToShortDateString() + "'" + " AND DueDate <='" + DateTime.Now.AddDays(7).ToShortDateString() + "'";

        }
        #endregion



        #region Search Option

        private void toolStripSearchTxt_Validating(object sender, CancelEventArgs e)
        {
            // Validating fires when focus leaves the search box; an empty box leaves whatever
            // filter is already in place rather than clearing it.
            if (this.toolStripSearchTxt.Text != "")
            {
                // The text is escaped so it matches literally, anywhere inside Description.
                this.actionsBindingSource.Filter = "Description LIKE '%" + escapeLikeValue(this.toolStripSearchTxt.Text) + "%'";
            }
        }

        /// <summary>
        /// Wraps each LIKE wildcard or bracket in brackets and doubles single quotes, so the text
        /// cannot end the quoted literal; e.g. 50% 'off' becomes 50[%] ''off''.
        /// </summary>
        private static string escapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        #endregion

        #region Sockets and Network Stuff

        private void getMsg()               //getMsg method is responsible for Socket communication
        {



            // A new buffer is made on each call, so a pending receive never shares its buffer with
            // the one before it.
            byte[] buff = new byte[1485];



            // The any-address, port 0 endpoint only serves as the ref slot the receive fills with
            // the sender's address.
            IPEndPoint ipeSender = new IPEndPoint(IPAddress.Any, 0);



            EndPoint epSender = ipeSender;


            // The receive copies at most buff.Length bytes of one datagram into buff, which the
            // callback gets as its state.
            server.BeginReceiveFrom(buff, 0, buff.Length, SocketFlags.None, ref epSender, new AsyncCallback(msgReceived), buff);
        }

        private void msgReceived(IAsyncResult iar)
        {
            EndPoint epSender = new IPEndPoint(IPAddress.Any, 0);
            // Completes the receive started in getMsg, and getMsg then posts the next one, so one
            // receive stays pending; if EndReceiveFrom throws, getMsg is not reached and the loop
            // stops.
            server.EndReceiveFrom(iar, ref epSender);
            getMsg();
        }

        delegate void SetPageDelegate(int first);

        private void SetPage(int first) //handles error when listview is called from different thread then created 
        {
            if (this.InvokeRequired)
            {
                SetPageDelegate Page = new SetPageDelegate(SetPage);
                object[] pageArgs = { first };
            }
        }

        #endregion

        #region Data Operations
        private void datagridview_part()
        {
            // Loads the actions table from the database through the typed adapter; the filter
            // lives on actionsBindingSource, so the current view still applies after the refill.
            this.actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
        }

        private void refreshItems()
        {
            // ISNULL makes a null completed count as 0, so rows never marked stay visible; only
            // rows whose completed equals -1 are hidden.
            this.actionsBindingSource.Filter = "ISNULL(completed,0) <> '-1'";
        }

        private void ExportToCSVBtn_Click(object sender, EventArgs e)
        {
            // The cast needs actionsBindingSource.DataSource to be a DataTable; it is outside
            // csvExport's try, so any other source type throws here instead of showing the error
            // box. The success box appears only when csvExport returns true.
            Boolean res = csvExport((System.Data.DataTable)this.actionsBindingSource.DataSource);
            if (res == true)
            {
                MessageBox.Show(this, "The CSV was successfully written!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ExportInTxtBtn_Click(object sender, EventArgs e)
        {
            // Same cast and condition as the CSV export, with exportTXT writing the tab-separated
            // file.
            Boolean res = exportTXT((System.Data.DataTable)this.actionsBindingSource.DataSource);
            if (res == true)
            {
                MessageBox.Show(this, "The Text File was successfully written!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void clearCompletedTasksBtn_Click(object sender, EventArgs e)
        {
            // DeleteCompleted returns the number of rows it removed, and that count picks between
            // the two messages.
            var results = actionsTableAdapter.DeleteCompleted();

            // Zero gives the message without a count; 3, for example, gives the message ending in
            // 3 tasks removed from the system.
            if (results < 1)
            {
                MessageBox.Show(this, "All completed tasks Has been deleted", "Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string resultString = "All completed tasks Has been deleted, There were " + results + " tasks removed from the system.";
                MessageBox.Show(this, resultString, "Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Refills the table afterwards so deleted rows no longer appear in the grid.
            datagridview_part();
        }

        #endregion

    }
}
