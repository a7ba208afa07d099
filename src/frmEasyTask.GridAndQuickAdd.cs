/*
 * Loads the project and context pick lists, reacts to grid selection, clicks and cell formatting,
 * and adds tasks through dialogs or a global hot key. Open tasks live in the actions table and
 * finished ones in the completed table. Completing a one-off task copies it to completed, appends
 * a line to two text logs in the user's roaming app-data folder, and deletes it. A recurring task
 * instead has its dates moved forward and stays in actions. Most saves end the binding edit, push
 * the table adapter Update, then Fill to reload. Dates before 1 January 1971 stand for "no date"
 * in the grid and in the preview boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation; 
using System.Web; 
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Interop.Outlook;
using EasyTask_Manager.Properties;

namespace EasyTask_Manager
{
    public partial class frmEasyTask : Form
    {
        /// <summary>
        /// Fills the project combo with "Inbox" first, then each top-level project followed by its
        /// children, with each child followed by its own children, in the order rows are read. A
        /// stored value is "name|parent", and a value without exactly one '|' counts as top level.
        /// Example: rows "Home|Projects", "Garden|Home" and "Roses|Garden" give Inbox, Home,
        /// Garden, Roses. Projects below the third level are not listed.
        /// </summary>
        private void loadProjects()
        {
            cmbPreviewProject.Items.Clear();
            cmbPreviewProject.Items.Insert(0, "Inbox");
            System.Data.DataTable dt = projectsTableAdapter.GetData();
            System.Data.DataTableReader reader = dt.CreateDataReader();
            int count = 0;

            // The buffers have a slot for each project row.
            string[,] projectRows = new string[dt.Rows.Count, 3];
            string[,] subProjectRows = new string[dt.Rows.Count, 3];
            while (reader.Read())
            {
                projectRows[count, 0] = reader[0].ToString();
                projectRows[count, 1] = reader[1].ToString();
                // subProjectRows holds the same rows as projectRows and is scanned for the third
                // level.
                subProjectRows[count, 0] = reader[0].ToString();
                subProjectRows[count, 1] = reader[1].ToString();
                count++;
            }
            // The first reader is used up, so a new table and reader drive the outer pass over
            // top-level rows.
            dt = projectsTableAdapter.GetData();
            reader = dt.CreateDataReader();
            while (reader.Read())
            {

                if (reader[1].ToString() != null)
                {

                    string stored = reader[1].ToString();

                    string[] parts = stored.Split('|');
                    string name, parent;
                    if (parts.Length == 2)
                    {
                        name = parts[0];
                        parent = parts[1];
                    }
                    else
                    {
                        name = parts[0];
                        parent = "";
                    }

                    // A parent of "Projects" marks a top-level project the same way as a missing
                    // parent.
                    if (parent == "Projects" || parent == "")
                    {
                        string projTitle = name;
                        cmbPreviewProject.Items.Add(projTitle);

                        // The scan covers every slot; an empty slot is null and is skipped.
                        for (int it = 0; it < projectRows.GetLength(0); it++)
                        {
                            if (projectRows[it, 1] != null)
                            {
                                string childStored = projectRows[it, 1];

                                string[] childParts = childStored.Split('|');
                                string childName, childParent;
                                if (childParts.Length == 2)
                                {
                                    childName = childParts[0];
                                    childParent = childParts[1];

                                    // Children are matched on name text only, so two top-level
                                    // projects with the same name would each list the same
                                    // children.
                                    if (childParent == name)
                                    {
                                        projTitle = childName;
                                        cmbPreviewProject.Items.Add(projTitle);

                                        for (int i = 0; i < subProjectRows.GetLength(0); i++)
                                        {
                                            if (subProjectRows[i, 1] != null)
                                            {
                                                string grandchildStored = subProjectRows[i, 1];

                                                string[] grandchildParts = grandchildStored.Split('|');
                                                string grandchildName, grandchildParent;
                                                if (grandchildParts.Length == 2)
                                                {
                                                    grandchildName = grandchildParts[0];
                                                    grandchildParent = grandchildParts[1];

                                                    if (grandchildParent == childName)
                                                    {
                                                        projTitle = grandchildName;
                                                        cmbPreviewProject.Items.Add(projTitle);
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
            }
        }

        /// <summary>
        /// Clears the context combo and refills it from column 1 of a fresh GetData result. The
        /// Fill into ContextDataSet.context is a separate load from the table used for the combo.
        /// </summary>
        private void loadContext()
        {
            cmbPreviewContext.Items.Clear();
            contextTableAdapter.Fill(this.ContextDataSet.context);
            System.Data.DataTable dt = contextTableAdapter.GetData();
            System.Data.DataTableReader reader = dt.CreateDataReader();
            while (reader.Read())
            {
                cmbPreviewContext.Items.Add(reader[1].ToString());
            }
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Runs when the grid selection moves. If there is no current row, reading CurrentRow.Index
        /// throws and the index becomes -1. Otherwise the due and calendar date boxes are enabled
        /// only for dates on or after 1 January 1971, and the status combo goes back to its first
        /// item when column 12 is empty.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            int indexVal;

            try
            {
                indexVal = dataGridView1.CurrentRow.Index;
            }
            catch
            {
                indexVal = -1;
            }
            // Under Mono the event also comes while a removed row is still the current one, with
            // no values left in its cells.
            if (indexVal != -1 && dataGridView1[2, indexVal].Value != null)
            {
                string dueDate = dataGridView1[2, indexVal].Value.ToString();
                string calDate = dataGridView1[14, indexVal].Value.ToString();
                DateTime dueVal = Convert.ToDateTime(dueDate);
                DateTime calVal = Convert.ToDateTime(calDate);
                // "01/01/1971" is 1 January 1971 whether the culture reads the day or the month
                // first.
                DateTime testVal = Convert.ToDateTime("01/01/1971");
                if (dataGridView1[12, indexVal].Value == null || dataGridView1[12, indexVal].Value.ToString() == "")
                {
                    cmbPreviewStatus.SelectedIndex = 0;
                }
                if (dueVal < testVal)
                {
                    txtPreviewDueDate.Enabled = false;
                }
                else
                {
                    txtPreviewDueDate.Enabled = true;
                }
                if (calVal < testVal)
                {
                    txtPreviewCalDate.Enabled = false;
                }
                else
                {
                    txtPreviewCalDate.Enabled = true;
                }
            }
        }
        private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the update-check address, carrying the version as a query parameter, to open.
            open("http://www.taskupdates.example/windows/checkUpgrade.php?ver=2.8"); 
        }
        /// <summary>
        /// Commits any pending grid edit, writes the actions table back, then reloads it so the
        /// grid shows the stored values.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            this.actionsBindingSource.EndEdit();
            this.actionsTableAdapter.Update(this.easyTaskDataSet);
            this.actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
        }
        /// <summary>
        /// Builds a 15-letter id from uppercase A to Z. With r in [0,1), 26 * r + 65 floors to 65
        /// to 90; for example r = 0.5 gives 78, which is 'N'. New actions keep this id in extra2.
        /// </summary>
        private string createOID()
        {
            string uniqueId;
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            char ch;
            for (int i = 0; i < 15; i++)
            {
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));

                builder.Append(ch);
            }
            uniqueId = builder.ToString();
            return uniqueId;
        }
        /// <summary>
        /// Opens the selected row in the action dialog, pre-filled from the grid's columns. On OK
        /// it is created as a new action with a fresh id, and the completed record with the same id
        /// is then deleted.
        /// </summary>
        private void unCompleteActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                // A cell edit still open on the row is ended, or Mono keeps it after the row is gone.
                dataGridView1.EndEdit();
                frmAddAction frmAct = new frmAddAction();
                frmAct.Text = "Un-Complete Action";
                int rowindex = dataGridView1.CurrentRow.Index;
                // This id from column 0 is later looked up in the completed table, so a row with
                // this id must exist there.
                int rowId = Convert.ToInt32(dataGridView1[0, rowindex].Value.ToString());
                frmAct.dueDateStr = dataGridView1[2, rowindex].Value.ToString();
                frmAct.actionStr = dataGridView1[3, rowindex].Value.ToString();
                frmAct.projectStr = dataGridView1[7, rowindex].Value.ToString();
                frmAct.contextStr = dataGridView1[8, rowindex].Value.ToString();
                frmAct.impoStr = dataGridView1[9, rowindex].Value.ToString();
                frmAct.calStr = dataGridView1[13, rowindex].Value.ToString();
                frmAct.notesStr = dataGridView1[5, rowindex].Value.ToString();
                frmAct.recCode = dataGridView1[10, rowindex].Value.ToString();
                frmAct.status = dataGridView1[12, rowindex].Value.ToString();
                string result = (frmAct.ShowDialog()).ToString();
                if (result == "OK")
                {

                    string dueDate = frmAct.dueDateStr;
                    string action = frmAct.actionStr;
                    string project = frmAct.projectStr;
                    project = project.Trim();
                    string context = frmAct.contextStr;
                    string impo = frmAct.impoStr;
                    string cal = frmAct.calStr;
                    string notes = frmAct.notesStr;
                    string uniqueId = createOID();
                    DateTime enteredTime;
                    enteredTime = System.DateTime.Now;

                    System.Data.DataRow newRow = this.easyTaskDataSet.Tables["actions"].NewRow();
                    // An empty description saves nothing, but the dialog is still closed and the
                    // tree refreshed.
                    if (action != "")
                    {
                        newRow["dueDate"] = dueDate;
                        newRow["description"] = action;
                        newRow["project"] = project;
                        if (context == "")
                        {
                            // An empty context is stored as "None", the same as in quick add.
                            context = "None";
                        }
                        newRow["context"] = context;
                        newRow["impor"] = impo;
                        newRow["calDate"] = cal;
                        newRow["notes"] = notes;
                        newRow["extra1"] = "None";
                        newRow["dateEntered"] = enteredTime;
                        newRow["extra2"] = uniqueId;
                        newRow["extra3"] = frmAct.status;
                        this.easyTaskDataSet.Tables["actions"].Rows.Add(newRow);
                        this.actionsBindingSource.EndEdit();
                        this.actionsTableAdapter.Update(this.easyTaskDataSet);
                        this.actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
                        // The new action is saved and reloaded before the completed row is
                        // deleted. If saving the action throws, the completed record stays.
                        this.CompletedDataSet.completed.FindByid(rowId).Delete();
                        this.CompletedBS.EndEdit();
                        this.completedTableAdapter.Update(this.CompletedDataSet.completed);
                    }
                }
                frmAct.Close();
                frmAct = null;
                refreshTree();
            }
        }
        /// <summary>
        /// Acts only on clicks in the completeTask column. Column 10 holds a recurrence code: empty
        /// or "None" marks a one-off task, and any other value marks a repeating one.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("completeTask"))
            {
                // A click on the header row gives RowIndex -1, which is ignored here.
                if (dataGridView1.RowCount > 0 && e.RowIndex >= 0)
                {
                    int rowindex = e.RowIndex;
                    int rowId = Convert.ToInt32(dataGridView1[0, rowindex].Value.ToString());
                       if (dataGridView1[10, rowindex].Value.ToString() == "" || dataGridView1[10, rowindex].Value.ToString() == "None")
                    {
                        System.Data.DataRow newRow = this.easyTaskDataSet.Tables["completed"].NewRow();
                        newRow["dueDate"] = dataGridView1[2, rowindex].Value.ToString();
                        newRow["description"] = dataGridView1[3, rowindex].Value.ToString();
                        newRow["project"] = dataGridView1[7, rowindex].Value.ToString();
                        newRow["context"] = dataGridView1[8, rowindex].Value.ToString();
                        newRow["impor"] = dataGridView1[9, rowindex].Value.ToString();
                        newRow["calDate"] = dataGridView1[13, rowindex].Value.ToString();
                        // A blank calendar date is replaced with today, so every completed row has
                        // one.
                        if (dataGridView1[13, rowindex].Value.ToString() == "")
                        {
                            newRow["calDate"] = DateTime.Today.ToString();
                        }
                        newRow["completed"] = DateTime.Today.ToString();
                        this.easyTaskDataSet.Tables["completed"].Rows.Add(newRow);
                        this.CompletedBS.EndEdit();
                        this.completedTableAdapter.Update(this.easyTaskDataSet);
                        // delFile creates the folder if it is missing, and AppendText creates the
                        // file on first use. Both logs get the same line.
                        string deleteFile =  delFile(); 
                        StreamWriter delRec = File.AppendText(deleteFile);
                        // The line reads "C<:>description<:>project<:>timestamp<:><:>". In "zz00",
                        // zz gives the signed offset hours and the 00 is copied as is, so UTC+2
                        // gives "+0200".
                        string delStr = "C<:>" + dataGridView1[3, rowindex].Value.ToString() + "<:>" + dataGridView1[7, rowindex].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                        delRec.WriteLine(delStr);
                        delRec.Close();
                        string wifiSyncFile = wifiFile(); 
                        StreamWriter wifiRec = File.AppendText(wifiSyncFile);
                        string wifiStr = "C<:>" + dataGridView1[3, rowindex].Value.ToString() + "<:>" + dataGridView1[7, rowindex].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                        wifiRec.WriteLine(wifiStr);
                        wifiRec.Close();
                        // The action is deleted only after the completed row is saved and both log
                        // lines are written.
                        easyTaskDataSet.actions.FindByid(rowId).Delete();
                        this.actionsBindingSource.EndEdit();
                        this.actionsTableAdapter.Update(this.easyTaskDataSet.actions);
                        this.completedTableAdapter.Fill(this.CompletedDataSet.completed);
                    }
                    else
                    {
                        // For a repeating task, getNextDueDate works out the next date from the
                        // code and the current due date. Due and calendar dates both take that
                        // value, and the row stays in actions.
                        string nextDate = getNextDueDate(dataGridView1[10, rowindex].Value.ToString(), dataGridView1[2, rowindex].Value.ToString());
                        easyTaskDataSet.actionsRow actionRec = this.easyTaskDataSet.actions.FindByid(rowId);
                        actionRec.BeginEdit();
                        actionRec.dueDate = Convert.ToDateTime(nextDate);
                        actionRec.calDate = Convert.ToDateTime(nextDate);
                        actionRec.EndEdit();
                        actionsTableAdapter.Update(actionRec);
                    }


                }
            }
        }
        /// <summary>
        /// In the due-date column, dates before 1971 show as blank and past dates turn red. A null
        /// value or unparseable text throws, the exception is swallowed, and the cell keeps its
        /// default look.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("dueDateDataGridViewTextBoxColumn"))
            {
                int rowindex = e.RowIndex;
                if (dataGridView1[2, rowindex] != null)
                {
                    try
                    {
                        DateTime testdate = Convert.ToDateTime(dataGridView1[2, rowindex].Value.ToString());
                        DateTime testval = Convert.ToDateTime("01/01/1971");
                        if (testdate < testval)
                        {
                            e.Value = "";
                        }
                        else if (testdate < DateTime.Now)
                        {
                            e.CellStyle.ForeColor = Color.Red;
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        private void frmEasyTask_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases hot key id 1, which was registered for this window's handle.
            UnregisterHotKey(this.Handle, 1);
        }
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so normal message handling goes on for every message,
            // including the hot key.
            base.WndProc(ref m);

            if (m.Msg == WM_HOTKEY)
            {
                // The hot key brings the window back from minimized and to the front before any
                // dialog opens.
                this.WindowState = FormWindowState.Normal;
                this.Activate();

                Int32 totalActions = this.easyTaskDataSet.actions.Rows.Count;
                Int32 totalDone = this.CompletedBS.Count;

                // The cap is checked against both open and completed tasks, so either list holding
                // 20 blocks quick add even if the other is small.
                if (totalActions >= 20 || totalDone >= 20)
                {
                    MessageBox.Show("Sorry. You have reach the maximun number of 20 Tasks for the demo version. Please buy the full version");
                    frmBuy f = new frmBuy();
                    f.ShowDialog();
                    f = null;
                }
                else
                {
                    QuickAdd frmQAdd = new QuickAdd();
                    string result = (frmQAdd.ShowDialog()).ToString();
                    if (result == "OK")
                    {
                        // Quick add sets the due and calendar dates to now, importance to "1",
                        // notes to a single space and status to "None"; only the description,
                        // project and context come from the dialog.
                        string dueDate = System.DateTime.Now.ToString();
                        string action = frmQAdd.actionStr;
                        string project = frmQAdd.projectStr;
                        project = project.Trim();
                        string context = frmQAdd.contextStr;
                        string impo = "1";
                        string cal = System.DateTime.Now.ToString();
                        string notes = " ";
                        string uniqueId = createOID();
                        DateTime enteredTime;
                        enteredTime = System.DateTime.Now;

                        System.Data.DataRow newRow = this.easyTaskDataSet.Tables["actions"].NewRow();
                        if (action != "")
                        {
                            newRow["dueDate"] = dueDate;
                            newRow["description"] = action;
                            newRow["project"] = project;
                            if (context == "")
                            {
                                context = "None";
                            }
                            newRow["context"] = context;
                            newRow["impor"] = impo;
                            newRow["calDate"] = cal;
                            newRow["notes"] = notes;
                            newRow["extra1"] = "None";
                            newRow["dateEntered"] = enteredTime;
                            newRow["extra2"] = uniqueId;
                            newRow["extra3"] = "None";
                            this.easyTaskDataSet.Tables["actions"].Rows.Add(newRow);
                            this.actionsBindingSource.EndEdit();
                            this.actionsTableAdapter.Update(this.easyTaskDataSet);
                            this.actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
                        }
                    }
                    frmQAdd.Close();
                    frmQAdd = null;
                    refreshTree();
                }
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printPrefs frmPrintPrefs = new printPrefs();
            string result = (frmPrintPrefs.ShowDialog()).ToString();
            if (result == "OK")
            {
                // The printer choice is saved to user settings only when the dialog returns OK.
                EasyTask_Manager.Properties.Settings.Default.printer = frmPrintPrefs.printerSelection;
                EasyTask_Manager.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Returns the path of DelComp.txt in an app-data subfolder and creates the folder if
        /// missing; the file itself is not created here.
        /// </summary>
        private String delFile()
        {
            string pPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pPath = System.IO.Path.Combine(pPath, "EasyTask");
            string newDelFile = pPath + "\\DelComp.txt";
            if (!System.IO.Directory.Exists(pPath))
            {
                System.IO.Directory.CreateDirectory(pPath);
            }
            return newDelFile;
        }

        /// <summary>
        /// Same folder handling as delFile, for wifiSync.txt.
        /// </summary>
        private String wifiFile()
        {
            string pPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pPath = System.IO.Path.Combine(pPath, "EasyTask");
            string newSyncFile = pPath + "\\wifiSync.txt";
            if (!System.IO.Directory.Exists(pPath))
            {
                System.IO.Directory.CreateDirectory(pPath);
            }
            return newSyncFile;
        }

        /// <summary>
        /// Same folder handling as delFile, for onlineSyncData.txt.
        /// </summary>
        private String onlineSyncFile()
        {
            string pPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pPath = System.IO.Path.Combine(pPath, "EasyTask");
            string newSyncFile = pPath + "\\onlineSyncData.txt";
            if (!System.IO.Directory.Exists(pPath))
            {
                System.IO.Directory.CreateDirectory(pPath);
            }
            return newSyncFile;
        }

        /// <summary>
        /// Swaps the search button for the search box and its cancel button, then puts the cursor
        /// in the box.
        /// </summary>
        private void toolStripSearchBtn_Click(object sender, EventArgs e)
        {
            toolStripSearchTxt.Visible = true;
            toolStripCancelSearchBtn.Visible = true;
            toolStripSearchBtn.Visible = false;
            toolStripSearchTxt.Focus();
        }

        private void toolStripCancelSearchBtn_Click(object sender, EventArgs e)
        {
            toolStripSearchTxt.Visible = false;
            toolStripCancelSearchBtn.Visible = false;
            // An empty Filter shows every row again.
            actionsBindingSource.Filter = "";
            toolStripSearchBtn.Visible = true;
        }

        /// <summary>
        /// Rebuilds the filter from the whole search text on each key event, matching descriptions
        /// that start with it. '[', ']', '*' and '%' are wrapped in brackets so LIKE treats them as
        /// plain characters. A single quote is doubled so it stays inside the quoted literal.
        /// Example: "50% off" becomes "description like '50[%] off%'".
        /// </summary>
        private void userSearch(object sender, KeyEventArgs e)
        {
            StringBuilder searchText = new StringBuilder();
            foreach (char c in toolStripSearchTxt.Text)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    searchText.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    searchText.Append("''");
                }
                else
                {
                    searchText.Append(c);
                }
            }
            actionsBindingSource.Filter = "description like '" + searchText.ToString() + "%'";
        }

        private void userSearch(object sender, KeyPressEventArgs e)
        {
          
        }


    }
}
