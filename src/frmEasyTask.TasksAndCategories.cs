/*
 * Manages the tree of projects, contexts and fixed views, and the add, edit, complete and delete
 * operations on tasks and tree entries. refreshTree rebuilds the tree from the projects and
 * context tables and records each project's id and name in catsProjects. tvCats_AfterSelect uses
 * catsProjects to recognise project nodes at any depth and filter the task grid, and it keeps the
 * selected node's key in selectedCategory, which the task operations check to tell the Completed
 * view apart. The task operations read values from fixed column positions of dataGridView1, write
 * changes through the table adapters, and append records to the files returned by delFile and
 * wifiFile. Category operations end with refreshTree so the tree matches the tables.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace EasyTask_Manager
{
    public partial class frmEasyTask : Form
    {
        /// <summary>
        /// Runs when a tree node is selected. It saves pending task edits and reloads the actions
        /// table, then points the grid at the tasks the node stands for: by a row filter on
        /// actionsBindingSource, or, for Completed, by switching to CompletedBS. The three root
        /// nodes clear the filter and show all open tasks. The chosen node key is stored in
        /// selectedCategory at the end.
        /// </summary>
        private void tvCats_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Column 1 is hidden only in the Completed view, so it is shown again before any other
            // view is set up.
            dataGridView1.Columns[1].Visible = true;
            // Any grid edit still open is ended and written to the database before the reload, so
            // switching views does not drop it; Fill then replaces the in-memory actions rows with
            // the stored ones.
            actionsBindingSource.EndEdit();
            actionsTableAdapter.Update(this.easyTaskDataSet);
            actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
            dataGridView1.DataSource = actionsBindingSource;
            // Edit and delete start enabled and are turned off again below for the roots and for
            // the fixed Categories children; Un-Complete starts disabled and is enabled only for
            // the Completed view.
            tbtDelCat.Enabled = true;
            tbtEditCat.Enabled = true;
            editCategoryToolStripMenuItem.Enabled = true;
            removeCategoryToolStripMenuItem.Enabled = true;
            unCompleteActionToolStripMenuItem.Enabled = false;
            
            // The node Name is its key: the row id for projects and contexts, a fixed word such as
            // "today" for Categories children, and the root's own name for the three roots. The
            // Text is what the user sees.
            string str = tvCats.SelectedNode.Name;
            string strText = tvCats.SelectedNode.Text;
            
            if (str != "Projects" && str != "Context" && str != "Categories")
            {
                // A subproject's parent is a project node whose Name is a row id rather than
                // "Projects", so the parent name alone can't identify a project. The loop matches
                // the node text against the names refreshTree stored in catsProjects and, on a
                // match, treats the node as a project at any depth. Example: for "Garden" under
                // "Home" the parent Name is Home's id, but "Garden" is in catsProjects, so the
                // filter becomes project = 'Garden'.
                string strparent = tvCats.SelectedNode.Parent.Name;                
                for (int i = 0; i < catsProjects.GetLength(0); i++)
                {
                    if (strText == catsProjects[i, 1])
                    {
                        strparent = "Projects";
                        break;
                    }
                }
                
                if (strparent == "Projects")
                {
                    // Single quotes are doubled so that a name such as Mom's list still forms a
                    // valid string literal in the filter expression.
                    actionsBindingSource.Filter = "project = '" + strText.Replace("'", "''") + "'";
                }                

                if (strparent == "Context")
                {
                    actionsBindingSource.Filter = "context = '" + strText.Replace("'", "''") + "'";
                }

                if (strparent == "Categories")
                {
                    // Fixed views have no table row behind them, so they can't be edited or
                    // removed.
                    tbtDelCat.Enabled = false;
                    tbtEditCat.Enabled = false;
                    editCategoryToolStripMenuItem.Enabled = false;
                    removeCategoryToolStripMenuItem.Enabled = false;
                    if (str == "older")
                    {
                        // Worked example: on the 10th of a month the Past Due view keeps tasks
                        // dated up to and including the 9th.
                        string oneDayBack = DateTime.Now.AddDays(-1).ToShortDateString();
                        // Dates up to and including yesterday are past due. The lower bound leaves
                        // out placeholder dates at or before this early date, which the Someday
                        // view picks up instead.
                        string initDate = Convert.ToDateTime("01/01/1971").ToShortDateString();
                        // The useCalDate setting chooses which date column the dated views
                        // compare, calendar date or due date; the same choice is repeated in each
                        // view below.
                        if (Properties.Settings.Default.useCalDate)
                        {                            
                            actionsBindingSource.Filter = "calDate <= '" + oneDayBack + "' and calDate > '" + initDate + "'";
                        }
                        else
                        {                            
                            actionsBindingSource.Filter = "dueDate <= '" + oneDayBack + "' and dueDate > '" + initDate + "'";
                        }                                                
                    }

                    if (str == "future")
                    {
                        // The future view begins after seven days from now, just beyond the range
                        // covered by the next-7 view.
                        string sevenDaysOn = DateTime.Now.AddDays(7).ToShortDateString();
                        if (Properties.Settings.Default.useCalDate)
                        {
                            actionsBindingSource.Filter = "calDate > '" + sevenDaysOn + "'";
                        }
                        else
                        {
                            actionsBindingSource.Filter = "dueDate > '" + sevenDaysOn + "'";
                        }                        
                    }

                    if (str == "completed")
                    {                        
                        // Completed tasks come from a separate dataset, so the grid is rebound
                        // away from actionsBindingSource and its filter, to CompletedBS, whose
                        // rows Un-Complete removes.
                        dataGridView1.DataSource = CompletedBS;
                        unCompleteActionToolStripMenuItem.Enabled = true;
                        dataGridView1.Columns[1].Visible = false;
                    }

                    if (str == "next")
                    {
                        // The status column extra3 holds the value the add and edit dialogs return
                        // in their status field, such as "Next Action" or "Someday".
                        actionsBindingSource.Filter = "extra3 = 'Next Action'";
                    }

                    if (str == "inbox")
                    {
                        // The Inbox view is simply the tasks whose project is named "Inbox".
                        actionsBindingSource.Filter = "project = 'Inbox'";
                    }

                    if (str == "today")
                    {
                        // Today and Tomorrow match one day exactly, so only tasks dated on that
                        // day appear.
                        string tod = DateTime.Now.ToShortDateString();                        
                        if (Properties.Settings.Default.useCalDate)
                        {
                            actionsBindingSource.Filter = "calDate = '" + tod + "'";
                        }
                        else
                        {
                            actionsBindingSource.Filter = "dueDate = '" + tod + "'";
                        }
                    }

                    if (str == "tomorrow")
                    {
                        string tomm = DateTime.Now.AddDays(1).ToShortDateString();
                        if (Properties.Settings.Default.useCalDate)
                        {
                            actionsBindingSource.Filter = "calDate = '" + tomm + "'";
                        }
                        else
                        {
                            actionsBindingSource.Filter = "dueDate = '" + tomm + "'";
                        }
                    }

                    if (str == "next7")
                    {
                        // The range runs strictly after today and strictly before eight days on,
                        // which is seven days. On the 10th it covers the 11th to the 17th, leaving
                        // today to the Today view and the 18th onward to Future.
                        string eightDaysOn = DateTime.Now.AddDays(8).ToShortDateString();
                        string actDate = DateTime.Now.ToShortDateString();                        
                        if (Properties.Settings.Default.useCalDate)
                        {                            
                            actionsBindingSource.Filter = "calDate < '" + eightDaysOn + "' and calDate > '" + actDate + "'";
                        }
                        else
                        {
                            actionsBindingSource.Filter = "dueDate < '" + eightDaysOn + "' and dueDate > '" + actDate + "'";                            
                        }                        
                    }

                    if (str == "someday")
                    {
                        // Someday shows tasks with that status and also tasks whose due date lies
                        // before this early placeholder date. This view always compares dueDate,
                        // whatever useCalDate says, and writes the date with its full ToString
                        // form, time included.
                        DateTime dt1 = System.Convert.ToDateTime("01/01/1975");
                        actionsBindingSource.Filter = "extra3 = 'Someday' or dueDate < '" + dt1.ToString() + "'";
                    }
                }
            }
            else
            {
                // Root nodes show every open task, and since they are not table rows either,
                // editing and deleting are turned off.
                actionsBindingSource.RemoveFilter();
                tbtDelCat.Enabled = false;
                tbtEditCat.Enabled = false;
                editCategoryToolStripMenuItem.Enabled = false;
                removeCategoryToolStripMenuItem.Enabled = false;
            }
            // RowCount is read after the filter or rebinding, so it counts the tasks of the chosen
            // view.
            lblStatus.Text = "Total Actions:" + dataGridView1.RowCount.ToString();

            // removeAction and editAction read this key to know whether the grid is showing
            // completed tasks.
            selectedCategory = str;
        }

        /// <summary>
        /// Rebuilds the whole tree from the database. Projects get up to two nested levels under
        /// each top-level project, Context gets one level, and Categories gets the fixed view
        /// nodes. Project rows store "name|parent" or just "name", and children are linked to
        /// parents by name rather than id. Node keys are row ids, which editCat and removeCat
        /// convert back to ids, and every project placed is recorded in catsProjects for
        /// tvCats_AfterSelect.
        /// </summary>
        private void refreshTree()
        {
            this.tvCats.Nodes.Clear();

            DataTable projTable = projectsTableAdapter.GetData();
            DataTableReader tReader = projTable.CreateDataReader();

            // Both arrays receive the same id and name pairs, one row per project, and are then
            // searched for children and grandchildren; their size sets the number of project rows
            // read to 600.
            string[,] cprojs = new string[600, 3];
            string[,] cssubs = new string[600, 3];
            //load all the projects and subprojects in a table
            int n = 0;
            while (tReader.Read())
            {
                cprojs[n, 0] = tReader[0].ToString();
                cprojs[n, 1] = tReader[1].ToString();
                cssubs[n, 0] = tReader[0].ToString();
                cssubs[n, 1] = tReader[1].ToString();
                n = n + 1;
            }

            //start the Project tree
            projTable = projectsTableAdapter.GetData();
            tReader = projTable.CreateDataReader();

            TreeNode catrootNode = tvCats.Nodes.Add("Projects", "Projects", 10);
            n = 0;
            while (tReader.Read())
            {
                string mstr = tReader[1].ToString();
                string[] mywords = mstr.Split('|');
                string projName;
                string sstrParent;
                // A value without "|" is a top-level project with no stored parent, handled the
                // same as one whose parent is "Projects".
                if (mywords.Length == 2)
                {
                    projName = mywords[0];
                    sstrParent = mywords[1];
                }
                else
                {
                    projName = mywords[0];
                    sstrParent = "";
                }

                if (sstrParent == "Projects" || sstrParent == "")
                {
                    // Only top-level projects start a branch here. Rows with any other parent
                    // appear only when their parent is found in the scans below, so a row whose
                    // parent is at the third level is never placed.
                    catrootNode.Nodes.Add(tReader[0].ToString(), projName, 13);
                    // n is the next free slot in catsProjects: the top-level project goes to n,
                    // each child and grandchild to the following slots, and the increment after
                    // the scans moves past the last one. Example: Home with child Garden gives
                    // catsProjects[0] = Home, [1] = Garden, and n = 2 for the next top-level
                    // project.
                    catsProjects[n, 0] = tReader[0].ToString();
                    catsProjects[n, 1] = projName;
                    
                    //search the projects table
                    for (int i = 0; i < cprojs.GetLength(0); i++)
                    {
                        if (cprojs[i, 1] != null)
                        {
                            string pstr = cprojs[i, 1];
                            string[] words = pstr.Split('|');
                            string schild;
                            string sparent;
                            if (words.Length == 2)
                            {
                                schild = words[0];
                                sparent = words[1];
                                // Matching is by name, so a child is attached under every
                                // top-level project that carries its parent's name.
                                if (sparent == projName)
                                {
                                    //search the tree 
                                    int fPos = catrootNode.Nodes.IndexOfKey(tReader[0].ToString());
                                    TreeNode childNode = catrootNode.Nodes[fPos];
                                    childNode.Nodes.Add(cprojs[i, 0], schild, 13);
                                    n = n + 1;
                                    catsProjects[n, 0] = cprojs[i, 0];
                                    catsProjects[n, 1] = schild;
                                    //searh for subproject
                                   
                                    for (int j = 0; j < cssubs.GetLength(0); j++)
                                    {
                                        if (cssubs[j, 1] != null)
                                        {
                                            string ssstr = cssubs[j, 1];
                                            string[] mwords = ssstr.Split('|');
                                            string stschild;
                                            string stsparent;
                                            if (mwords.Length == 2)
                                            {
                                                stschild = mwords[0];
                                                stsparent = mwords[1];
                                                if (stsparent == schild)
                                                {
                                                    // The child just added is found by its row id key so
                                                    // the grandchild goes beneath it.
                                                    int cindex = childNode.Nodes.IndexOfKey(cprojs[i, 0]);
                                                    TreeNode schildNode = childNode.Nodes[cindex];
                                                    schildNode.Nodes.Add(cssubs[j, 0], stschild, 13);
                                                    n = n + 1;
                                                    catsProjects[n, 0] = cssubs[j, 0];
                                                    catsProjects[n, 1] = stschild;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    n = n + 1;
                }
            }
            //start the context tree
            DataTable ctTable = contextTableAdapter.GetData();
            DataTableReader ctReader = ctTable.CreateDataReader();
            // Context rows are stored in catsContext from slot 0 as id and name pairs, one level
            // deep, with their ids as node keys.
            n = 0;
            TreeNode catContext = this.tvCats.Nodes.Add("Context", "Context", 12);
            while (ctReader.Read())
            {
                catContext.Nodes.Add(ctReader[0].ToString(), ctReader[1].ToString(), 12);
                catsContext[n, 0] = ctReader[0].ToString();
                catsContext[n, 1] = ctReader[1].ToString();
                n = n + 1;
            }
            //start the Categories tree
            TreeNode catNode = tvCats.Nodes.Add("Categories", "Categories", 9);
            catNode.Nodes.Add("inbox", "Inbox", 8);
            catNode.Nodes.Add("next", "Next Actions", 14);
            catNode.Nodes.Add("older", "Past Due", 16);
            catNode.Nodes.Add("today", "Today", 18);
            catNode.Nodes.Add("tomorrow", "Tomorrow", 19);
            catNode.Nodes.Add("next7", "Next 7 Days", 15);
            catNode.Nodes.Add("someday", "Someday", 17);
            catNode.Nodes.Add("completed", "Completed", 11);
            tvCats.HotTracking = true;
            tvCats.SelectedImageIndex = 7;
            // Every level is expanded right after the rebuild, so all projects and subprojects are
            // visible at once.
            tvCats.ExpandAll();
        }

        /// <summary>
        /// Opens the add dialog preset with the selected node's text as the project. On OK it
        /// builds a new actions row from the dialog's fields and writes it to the database; nothing
        /// is added when the description is empty. The tree is rebuilt whenever the dialog reports
        /// a change, even after Cancel.
        /// </summary>
        private void addAction()
        {
            int actCount = easyTaskDataSet.actions.Rows.Count;
            int comCount = CompletedBS.Count;
            // The cap is checked on all the open and completed tasks, whatever the selected view.
            if (actCount >= 20 || comCount >= 20)
            {
                MessageBox.Show("Sorry. You have reach the maximun number of 20 Tasks for the demo version. Please buy the full version");
                frmBuy buyscrn = new frmBuy();
                buyscrn.ShowDialog();
                buyscrn = null;
                return;
            }
            frmAddAction frmAdd = new frmAddAction();
            try
            {
                // With no node selected SelectedNode is null; the exception is swallowed and
                // projectStr is left unset.
                frmAdd.projectStr = tvCats.SelectedNode.Text;
            }
            catch { }

            // "None" marks the task as not recurring, so completeAction moves it to the completed
            // table rather than giving it a new due date.
            frmAdd.recCode = "None";
            String Dialog = frmAdd.ShowDialog().ToString();
            if (Dialog == "OK")
            {
                string dueDateStr = frmAdd.dueDateStr;
                string actionStr = frmAdd.actionStr;
                string projectStr = frmAdd.projectStr;
                projectStr = projectStr.Trim(); //Remove trailing sapces
                string contextStr = frmAdd.contextStr;
                string impoStr = frmAdd.impoStr;
                string calStr = frmAdd.calStr;
                string notesStr = frmAdd.notesStr;
                string oiCode = createOID();

                DateTime date1 = DateTime.Now;

                DataRow newRow = easyTaskDataSet.Tables["actions"].NewRow();
                // An empty description skips the save even after OK.
                if (actionStr != "")
                {
                    newRow["dueDate"] = dueDateStr;
                    newRow["description"] = actionStr;
                    newRow["project"] = projectStr;
                    // An empty context is stored as "None", both here and in editAction.
                    if (contextStr == "")
                    {
                        contextStr = "None";
                    }
                    newRow["context"] = contextStr;
                    newRow["impor"] = impoStr;
                    newRow["calDate"] = calStr;
                    newRow["notes"] = notesStr;
                    newRow["extra1"] = frmAdd.recCode;
                    newRow["dateEntered"] = date1;
                    newRow["extra2"] = oiCode;
                    newRow["extra3"] = frmAdd.status;
                    // The row is added to the in-memory table first; Update writes it to the
                    // database and Fill reloads the table from there.
                    easyTaskDataSet.Tables["actions"].Rows.Add(newRow);
                    actionsBindingSource.EndEdit();
                    actionsTableAdapter.Update(easyTaskDataSet);
                    actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
                }

            }
            if (frmAdd.refreshTree == "yes")
            {
                refreshTree();
            }
            frmAdd.Close();
            frmAdd = null;
        }

        /// <summary>
        /// Deletes the task in the grid's current row after a Yes. A completed task is removed from
        /// the completed table only. An open task first gets a "D" record, with its description,
        /// project and time, appended to the delete log and the sync file, and is then deleted from
        /// the actions table.
        /// </summary>
        private void removeAction()
        {
            if (dataGridView1.RowCount > 0)
            {
                string res = MessageBox.Show("Are you sure you want to delete this Action?", "Delete Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString();
                if (res == "Yes")
                {
                    // The task is the one the grid marks current, looked up by the id in column 0;
                    // the binding source's current row can differ from it under Mono. A cell edit
                    // still open on the row is ended first, or Mono keeps it after the row is gone.
                    dataGridView1.EndEdit();
                    int gCurRow = dataGridView1.CurrentRow.Index;
                    int rowId = Convert.ToInt32(dataGridView1[0, gCurRow].Value.ToString());
                    // In the Completed view the grid shows CompletedBS, so the row is removed from
                    // the completed table; it was logged when it was completed.
                    if (selectedCategory == "completed")
                    {
                        // FindByid finds the row by its id; Delete marks it and Update sends the
                        // deletion to the database. The return skips the log lines, which record
                        // only open tasks.
                        CompletedDataSet.completed.FindByid(rowId).Delete();
                        CompletedBS.EndEdit();
                        completedTableAdapter.Update(CompletedDataSet.completed);
                        return;
                    }
                    //Save activity to the propper file                   
                    string fdel = delFile();
                    // The log lines are built from grid cells before the row is deleted, while
                    // gCurRow still points at it.
                    StreamWriter ftdel = File.AppendText(fdel);
                    string strd = "D<:>" + dataGridView1[3, gCurRow].Value.ToString() + "<:>" + dataGridView1[7, gCurRow].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                    ftdel.WriteLine(strd);
                    ftdel.Close();
                    //Save for WiFi sync
                    string fwifi = wifiFile();
                    StreamWriter fwwifi = File.AppendText(fwifi);
                    // The sync file gets the same "D" record as the delete log.
                    strd = "D<:>" + dataGridView1[3, gCurRow].Value.ToString() + "<:>" + dataGridView1[7, gCurRow].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                    fwwifi.WriteLine(strd);
                    fwwifi.Close();

                    easyTaskDataSet.actions.FindByid(rowId).Delete();
                    actionsBindingSource.EndEdit();
                    actionsTableAdapter.Update(easyTaskDataSet.actions);
                }
            }
        }

        /// <summary>
        /// Edits the open task in the grid's current row through the add dialog, loaded from fixed
        /// grid columns. On OK it writes the changes back to the same row by id. The tree is
        /// rebuilt after the dialog whether or not OK was chosen, and completed tasks are refused
        /// with a message.
        /// </summary>
        private void editAction()
        {
            if (selectedCategory != "completed" && dataGridView1.RowCount > 0)
            {
                frmAddAction frmAdd = new frmAddAction();
                frmAdd.Text = "Edit Action";
                int curRow = dataGridView1.CurrentRow.Index;
                // Column 0 holds the row id.
                int rowId = Convert.ToInt32(dataGridView1[0, curRow].Value.ToString());
                // The indexes follow the grid's column order: 2 due date, 3 description, 5 notes,
                // 7 project, 8 context, 9 importance, 10 recurrence code, 12 status, 13 calendar
                // date. removeAction and completeAction rely on the same positions, so a column
                // change must be made in all three.
                frmAdd.dueDateStr = dataGridView1[2, curRow].Value.ToString();
                frmAdd.actionStr = dataGridView1[3, curRow].Value.ToString();
                frmAdd.projectStr = dataGridView1[7, curRow].Value.ToString();
                frmAdd.contextStr = dataGridView1[8, curRow].Value.ToString();
                frmAdd.impoStr = dataGridView1[9, curRow].Value.ToString();
                frmAdd.calStr = dataGridView1[13, curRow].Value.ToString();
                frmAdd.notesStr = dataGridView1[5, curRow].Value.ToString();
                frmAdd.recCode = dataGridView1[10, curRow].Value.ToString();
                frmAdd.status = dataGridView1[12, curRow].Value.ToString();

                String Dialog = frmAdd.ShowDialog().ToString();
                if (Dialog == "OK")
                {
                    DateTime date1 = DateTime.Now;

                    easyTaskDataSet.actionsRow nRow = easyTaskDataSet.actions.FindByid(rowId);
                    nRow.BeginEdit();
                    // The date strings are parsed with Convert.ToDateTime, which throws a
                    // FormatException on text it can't read; importance must parse as a 16-bit
                    // integer.
                    nRow.dueDate = Convert.ToDateTime(frmAdd.dueDateStr);
                    // dateEntered is reset to the current time on every edit.
                    nRow.dateEntered = date1;
                    nRow.description = frmAdd.actionStr;
                    nRow.project = frmAdd.projectStr;
                    if (frmAdd.contextStr == "")
                    {
                        frmAdd.contextStr = "None";
                    }
                    nRow.context = frmAdd.contextStr;
                    nRow.impor = Convert.ToInt16(frmAdd.impoStr);
                    nRow.calDate = Convert.ToDateTime(frmAdd.calStr);
                    nRow.notes = frmAdd.notesStr;
                    nRow.extra1 = frmAdd.recCode;
                    nRow.extra3 = frmAdd.status;
                    nRow.EndEdit();
                    // Only this row is sent to the database; the in-memory row already holds the
                    // new values, so no Fill follows.
                    actionsTableAdapter.Update(nRow);
                }
                frmAdd.Close();
                frmAdd = null;
                // The tree is rebuilt because the dialog may have changed projects or contexts.
                refreshTree();
            }
            if (selectedCategory == "completed")
            {
                MessageBox.Show( "Sorry. You can not edit tasks that have been completed");
            }
        }

        /// <summary>
        /// Completes the task in the grid's current row. A non-recurring task, whose code in column
        /// 10 is empty or "None", is copied to the completed table with today as its completion
        /// date. It is then logged with a "C" record in the delete log and the sync file, and
        /// deleted from the actions table. A recurring task stays open and moves to its next date.
        /// </summary>
        private void completeAction()
        {
            if (dataGridView1.RowCount > 0)
            {
                // A cell edit still open on the row is ended, or Mono keeps it after the row is gone.
                dataGridView1.EndEdit();
                int curRow = dataGridView1.CurrentRow.Index;
                int rowId = Convert.ToInt32(dataGridView1[0, curRow].Value.ToString());

                if (dataGridView1[10, curRow].Value.ToString() == "" || dataGridView1[10, curRow].Value.ToString() == "None")
                {
                    DataRow newRow = easyTaskDataSet.Tables["completed"].NewRow();
                    newRow["dueDate"] = dataGridView1[2, curRow].Value.ToString();
                    newRow["description"] = dataGridView1[3, curRow].Value.ToString();
                    newRow["project"] = dataGridView1[7, curRow].Value.ToString();
                    newRow["context"] = dataGridView1[8, curRow].Value.ToString();
                    newRow["impor"] = dataGridView1[9, curRow].Value.ToString();
                    newRow["calDate"] = dataGridView1[13, curRow].Value.ToString();
                    // An empty calendar date becomes today in the completed row.
                    if (dataGridView1[13, curRow].Value.ToString() == "")
                    {
                        newRow["calDate"] = DateTime.Today.ToString();
                    }
                    newRow["completed"] = DateTime.Today.ToString();
                    easyTaskDataSet.Tables["completed"].Rows.Add(newRow);
                    // The row goes into the completed table of easyTaskDataSet, while the
                    // Completed view reads CompletedDataSet, so the view sees the row only after
                    // the Fill at the end.
                    CompletedBS.EndEdit();
                    completedTableAdapter.Update(easyTaskDataSet);
                    //Save log to the propper file                   
                    string fdel = delFile();
                    StreamWriter ftdel = File.AppendText(fdel);
                    string strd = "C<:>" + dataGridView1[3, curRow].Value.ToString() + "<:>" + dataGridView1[7, curRow].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                    ftdel.WriteLine(strd);
                    ftdel.Close();
                    //Save for WiFi sync
                    string fwifi = wifiFile();
                    StreamWriter fwwifi = File.AppendText(fwifi);
                    strd = "C<:>" + dataGridView1[3, curRow].Value.ToString() + "<:>" + dataGridView1[7, curRow].Value.ToString() + "<:>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zz00") + "<:><:>";
                    fwwifi.WriteLine(strd);
                    fwwifi.Close();

                    // The deletion comes after the log lines, which read this grid row.
                    easyTaskDataSet.actions.FindByid(rowId).Delete();
                    actionsBindingSource.EndEdit();
                    actionsTableAdapter.Update(easyTaskDataSet.actions);

                    completedTableAdapter.Fill(CompletedDataSet.completed);
                }
                else
                {
                    //get next due date
                    string newDueDate = getNextDueDate(dataGridView1[10, curRow].Value.ToString(), dataGridView1[2, curRow].Value.ToString());
                    easyTaskDataSet.actionsRow nRow = easyTaskDataSet.actions.FindByid(rowId);
                    nRow.BeginEdit();
                    nRow.dueDate = Convert.ToDateTime(newDueDate);
                    nRow.calDate = Convert.ToDateTime(newDueDate);
                    nRow.EndEdit();
                    actionsTableAdapter.Update(nRow);
                }                
            }
        }

        /// <summary>
        /// Adds a context or a project. The dialog's catType starts as the selected node's text. If
        /// it comes back as "Context", a context row is added; otherwise a project row is added
        /// with that type as its parent. The tree and the project and context lists are reloaded
        /// afterwards.
        /// </summary>
        private void addCat()
        {
            frmAddCat frCat = new frmAddCat();
            try
            {
                frCat.catType = tvCats.SelectedNode.Text;
            }
            catch { }
            string myDialog = frCat.ShowDialog().ToString();
            if (myDialog == "OK")
            {
                string catStr = frCat.catName;
                // "|" separates a project name from its parent in the stored value, so it can't be
                // allowed inside a name.
                catStr = catStr.Replace("|", "-");
                catStr = catStr.Replace("'", ""); //If the category name contains ' will confuse the sql update                
                string catType = frCat.catType;
                frCat.Close();
                frCat = null;

                if (catType == "Context")
                {
                    DataRow newRow = ContextDataSet.Tables["context"].NewRow();
                    newRow["context"] = catStr;
                    ContextDataSet.Tables["context"].Rows.Add(newRow);
                    ContextBS.EndEdit();
                    contextTableAdapter.Update(ContextDataSet);
                    contextTableAdapter.Fill(ContextDataSet.context);
                }
                else
                {                    
                    DataRow newRow = ProjectsDataSet.Tables["projects"].NewRow();
                    // Example: with the project Home selected, a new category Garden is stored as
                    // "Garden|Home", which refreshTree places under Home. With the Projects root
                    // selected it becomes "Garden|Projects", a top-level project.
                    newRow["project"] = catStr.Trim() + "|" + catType.Trim();
                    ProjectsDataSet.Tables["projects"].Rows.Add(newRow);
                    ProjectsBS.EndEdit();
                    projectsTableAdapter.Update(ProjectsDataSet);
                    projectsTableAdapter.Fill(ProjectsDataSet.projects);
                }
                refreshTree();
                loadProjects();
                loadContext();
            }
        }

        /// <summary>
        /// Deletes the selected project, subproject or context after a Yes. It then appends an "I"
        /// record with the name and parent to the delete log and the sync file, and rebuilds the
        /// tree.
        /// </summary>
        private void removeCat()
        {
            string res = MessageBox.Show("Are you sure you want to delete this Category?", "Delete Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString();
            if (res == "Yes")
            {
                string parentStr = "";
                string catStr = "";
                try
                {
                    // Root nodes have no parent, so the exception is swallowed and parentStr stays
                    // empty, which skips both delete branches.
                    parentStr = tvCats.SelectedNode.Parent.Text;
                }
                catch { }

                if (parentStr != "Context" && parentStr != "Categories" && parentStr != "")
                {
                    catStr = tvCats.SelectedNode.Text;
                    // The node Name is the row id set by refreshTree.
                    int curProj = Convert.ToInt32(tvCats.SelectedNode.Name);
                    string delStr = catStr + "|" + parentStr;
                    // A project value may be the bare name or "name|parent", as refreshTree
                    // accepts either for a top-level project, so the delete is called with the id
                    // and each form in turn.
                    projectsTableAdapter.Delete(curProj, catStr);
                    projectsTableAdapter.Delete(curProj, delStr);
                }
                if (parentStr == "Context")
                {
                    catStr = tvCats.SelectedNode.Text;
                    int curProj = Convert.ToInt32(tvCats.SelectedNode.Name);
                    parentStr = tvCats.SelectedNode.Parent.Text;
                    contextTableAdapter.Delete(curProj, catStr);
                }               
                //Save for WiFi sync
                string fdel = delFile();
                StreamWriter ftdel = File.AppendText(fdel);
                string strd = "I<:>" + catStr + "<:>" + parentStr + "<:>"; 
                ftdel.WriteLine(strd);
                ftdel.Close();
                    
                //Save for WiFi sync
                string fwifi = wifiFile();
                StreamWriter fwwifi = File.AppendText(fwifi);
                // The sync file spells the two root parents in capitals; a subproject's parent
                // keeps the project's name.
                if (parentStr == "Projects")
                {
                    parentStr = "PROJECTS";
                }
                if (parentStr == "Context")
                {
                    parentStr = "CONTEXT";
                }
                strd = "I<:>" + catStr + "<:>" + parentStr + "<:>";                
                fwwifi.WriteLine(strd);
                fwwifi.Close();
                refreshTree();
            }
        }

        /// <summary>
        /// Renames the selected project or context. The row's stored value is rewritten and tasks
        /// using the old name are updated through the actions adapter. For a project, the stored
        /// values of its direct children, which name it as their parent, are rewritten too. An "X"
        /// record with the new and old names is appended to both files, and the tree and lists are
        /// reloaded.
        /// </summary>
        private void editCat()
        {
            string catStr = tvCats.SelectedNode.Text;
            // The three roots are not table rows, so they can't be renamed.
            if (catStr == "Projects" || catStr == "Context" || catStr == "Categories")
            {
                MessageBox.Show("You can't edit theis category. Please select a subcategory in " + catStr);
                return;
            }

            frmAddCat frCat = new frmAddCat();
            frCat.Text = "Edit Category";
            // The node Name is the row id, used below to find the project or context row.
            int rowId = Convert.ToInt32(tvCats.SelectedNode.Name);
            string parentText = tvCats.SelectedNode.Parent.Text;
            frCat.catName = catStr;
            // "Edit" is passed as the type instead of the parent name.
            frCat.catType = "Edit";

            String Dialog = frCat.ShowDialog().ToString();
            // The name is read from the dialog even after Cancel, but it is used only on OK.
            string tempCat = frCat.catName;
            tempCat = tempCat.Replace("|", "-");
            frCat.Close();
            frCat = null;

            if (Dialog == "OK")
            {
                if (parentText != "Context" && parentText != "Categories")
                {
                    easyTaskDataSet.projectsRow nRow = ProjectsDataSet.projects.FindByid(rowId);
                    nRow.BeginEdit();
                    // parentText keeps the project under the same parent.
                    string newProject = tempCat + "|" + parentText;
                    nRow.project = newProject;
                    nRow.EndEdit();
                    projectsTableAdapter.Update(nRow);
                    // The new and old names are passed in that order so tasks filed under the old
                    // project name follow the rename.
                    actionsTableAdapter.UpdateProjects(tempCat, catStr);

                    //Update child nodes
                    int ccount =tvCats.SelectedNode.Nodes.Count;
                    for (int i = 0; i < ccount; i++)
			        {
			             TreeNodeCollection childActNode = tvCats.SelectedNode.Nodes;
                         string strUpdate1 = childActNode[i].Text + "|" + catStr;
                         string strUpdate2 = childActNode[i].Text + "|" + tempCat;
                         projectsTableAdapter.UpdateProject(strUpdate2, strUpdate1);
			        }
                    //End of update child nodes
                    actionsTableAdapter.Fill(easyTaskDataSet.actions);
                }

                if (parentText == "Context")
                {
                    easyTaskDataSet.contextRow nRow = ContextDataSet.context.FindByid(rowId);
                    nRow.BeginEdit();
                    nRow.context = tempCat;
                    nRow.EndEdit();
                    contextTableAdapter.Update(nRow);
                    // Tasks filed under the old context name are given the new one, new name
                    // first.
                    actionsTableAdapter.UpdateContext(tempCat, catStr);
                    actionsTableAdapter.Fill(easyTaskDataSet.actions);
                }

                //Save Category changes
                string fdel = delFile();
                StreamWriter saveEditLog = File.AppendText(fdel);
                // The record holds the new name and parent, then the old name and parent.
                string strd = "X<:>" + tempCat + "<:>" + parentText + "<:>" + catStr + "<:>" + parentText + "<:>";
                saveEditLog.WriteLine(strd);
                saveEditLog.Close();

                //Save for WiFi sync
                string fwifi = wifiFile();
                StreamWriter fwwifi = File.AppendText(fwifi);
                strd = "X<:>" + tempCat + "<:>" + parentText + "<:>" + catStr + "<:>" + parentText + "<:>";
                fwwifi.WriteLine(strd);
                fwwifi.Close();

                refreshTree();
                loadProjects();
                loadContext();
            }
        }
    }
}
