using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Sockets;
using System.Net;

using System.Xml.Serialization;
using System.IO;
using ZeroconfService;
using System.Diagnostics;
using Microsoft.Office.Interop.Outlook;

namespace EasyTask_Manager
{
    public partial class frmEasyTask : Form
    {
        #region TreeView Events
        /// <summary>
        /// A drop of a task id onto the tree files the task under the node that was hit. A date
        /// node sets calDate, a project node sets project, and a node under "Context" sets context.
        /// Each change is saved to the database right away.
        /// </summary>
        private void tvCats_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(String)))
            {
                DateTime currenttime = System.DateTime.Now;
                // Retrieve the client coordinates of the drop location.
                Point targetPoint = new Point();
                targetPoint.X = e.X;
                targetPoint.Y = e.Y;

                // Convert the target from screen coordinates to client coordinates.
                targetPoint = tvCats.PointToClient(targetPoint);

                // Find the node that the selected points are close to...
                TreeNode myNode = tvCats.GetNodeAt(targetPoint);

                // Nothing to do if the drop was not on a child node
                if (myNode == null || myNode.Parent == null)
                    return;

                // Get the category the node is closest to...
                string category = myNode.Parent.Text;

                // If the node is in the Calendar, make the row in the data set equal to this task. The
                // date nodes are named by the view they show, so each gives a date that view holds.
                int days = myNode.Name == "today" ? 0 : myNode.Name == "tomorrow" ? 1 : myNode.Name == "next7" ? 7 : -1;
                if (category == "Categories" && days > -1)
                {
                    // Get the id of the item to change
                    string rowId = (string)e.Data.GetData(typeof(System.String));
                    // Convert the ID to an integer so it can be used as a primary key
                    int id = System.Convert.ToInt32(rowId);
                    // Use the FindByid function from the dataset to update the row to the value of the calendar date
                    easyTaskDataSet.actionsRow selectedRow = this.easyTaskDataSet.actions.FindByid(id);
                    selectedRow.BeginEdit();
                    selectedRow.calDate = DateTime.Today.AddDays(days);
                    selectedRow.dateEntered = currenttime;
                    selectedRow.EndEdit();
                    actionsTableAdapter.Update(selectedRow);

                }
                // Any node whose text matches a project name is treated as a project, even under a
                // different parent. This check runs after the calendar update, so a date node
                // named like a project would get both updates.
                string str = myNode.Text;
                for (int i = 0; i < catsProjects.GetLength(0); i++)
                {
                    if (str == catsProjects[i,1])
                    {
                        category = "Projects";
                        break;
                    }
                }
                // If the node is in the Projects, make the row in the data set equal to this task
                if (category == "Projects")
                {
                    // Get the id of the item to change
                    string rowId = (string)e.Data.GetData(typeof(System.String));
                    // Convert the ID to an integer so it can be used as a primary key
                    int id = System.Convert.ToInt32(rowId);
                    // Use the FindByid function from the dataset to update the row to the value of the category
                    easyTaskDataSet.actionsRow selectedRow = this.easyTaskDataSet.actions.FindByid(id);
                    selectedRow.BeginEdit();
                    selectedRow.project = myNode.Text;
                    selectedRow.dateEntered = currenttime;
                    selectedRow.EndEdit();
                    actionsTableAdapter.Update(selectedRow);
                }

                // If the node is in the Contexts, make the row in the data set equal to this task
                if (category == "Context")
                {
                    // Get the id of the item to change
                    string rowId = (string)e.Data.GetData(typeof(System.String));
                    // Convert the ID to an integer so it can be used as a primary key
                    int id = System.Convert.ToInt32(rowId);
                    // Use the FindByid function from the dataset to update the row to the value of the context
                    easyTaskDataSet.actionsRow selectedRow = this.easyTaskDataSet.actions.FindByid(id);
                    selectedRow.BeginEdit();
                    selectedRow.context = myNode.Text;
                    selectedRow.dateEntered = currenttime;
                    selectedRow.EndEdit();
                    actionsTableAdapter.Update(selectedRow);
                }

            }

        }

        private void tvCats_DragOver(object sender, DragEventArgs e)
        {

            // Determine whether string data exists in the drop data. If not, then
            // the drop effect reflects that the drop cannot occur.
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = DragDropEffects.Copy;
            }

        }



        #endregion

        #region DataView Events
        /**********************************************************************************************
         ***** Data Grid View Events---used to start and stop editing and to catch exceptions  ***********
         ***** when the user tries to edit the wrong place in the grid or datasource.
         **********************************************************************************************/
        // DOUBLE CLICK:: 
        // END_EDIT
        // UPDATE
        // FORM_EDIT
        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The binding source must end its edit before Update, or the change in progress is not
            // written before the edit form opens.
            actionsBindingSource.EndEdit();
            // Update data to reflect any changes
            actionsTableAdapter.Update(this.easyTaskDataSet);
            editAction();
        } // end dataView_CellContentDoubleClick


        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The double-click's second click opens the grid's own cell edit under Mono; it is
            // ended here so that it does not stay open through the dialog and the reload.
            dataGridView1.EndEdit();
            actionsBindingSource.EndEdit();
            // Update data to reflect any changes
            actionsTableAdapter.Update(this.easyTaskDataSet);
            
            editAction();
        } // end dataView_CellContentDoubleClick

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Each mouse press first saves any pending grid edit, then starts a drag that carries the
        /// id from column 0 of the current row.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            actionsBindingSource.EndEdit();
            actionsTableAdapter.Update(easyTaskDataSet);
            if (dataGridView1.RowCount > 0)
            {
                // This skips double clicks and presses in the header band or the row-header strip,
                // so those still reach the grid's normal handling.
                if ( (e.Clicks.ToString() != "2") && (e.Y > 24) && (e.X > 30))
                    if (e.Button == System.Windows.Forms.MouseButtons.Left && dataGridView1.CurrentRow != null)
                      {
                        int RowIndex = dataGridView1.CurrentRow.Index;
                        // Get the name of the column you want to use for the drop operation
                        String DataItem = dataGridView1[0, RowIndex].Value.ToString();
                        // Initiate the drag-and-drop operation by calling DoDragDrop.
                        dataGridView1.DoDragDrop(DataItem, DragDropEffects.Copy);
                      }
            }
        }

        #endregion

        #region Helping functions
        /**********************************************************************************************
         ***** Some helping functions.  *****
         **********************************************************************************************/

        /// <summary>
        /// Opens a file or a web page with the desktop's handler. Mono's Process.Start of a
        /// document or an address fails here before it runs xdg-open, so that is started itself;
        /// xdg-open reads a backslash in a file name as an escape, so each is doubled.
        /// </summary>
        private static void open(string target)
        {
            Process.Start("xdg-open", "'" + target.Replace("\\", "\\\\") + "'");
        }

        /******************
         * PRINT()
         * **************/
        private void print()
        {
            StreamReader textIn = new StreamReader(@"printTemplate.htm");
            string targetDir = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            targetDir = Path.Combine(targetDir, "EasyTask");
            String f = targetDir + @"\tempPrint.htm";

            // if the directory does not exist then make it
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            StreamWriter textOut = new StreamWriter(f);

            // Set some strings to hold the date and notes
            string s;
            string sort = "";
            string s2;
            string header;
            string description;
            string oldProject = "";
            string cDate = "";
            string bDate = "";
            string notes = "";

            DateTime calTime;
            DateTime t;

            DataRow[] foundRows;
            DataTable printDataSet = actionsTableAdapter.GetData();


            // No sort is still the default selection
            if(Properties.Settings.Default.printer == "" || Properties.Settings.Default.printer == null)
                Properties.Settings.Default.printer = "No Sort";

            if (Properties.Settings.Default.printer == "No Sort")
            {
                // The "No Sort" setting still orders rows by dueDate.
                foundRows = printDataSet.Select("", "dueDate", DataViewRowState.CurrentRows);

                while ((s = textIn.ReadLine()) != null)
                {
                    if (s == "here")
                    {
                        for (int i = 0; i < foundRows.Length; i++)
                        {
                            s2 = foundRows[i]["description"].ToString();

                            // A null dueDate or calDate gives an empty string, and
                            // Convert.ToDateTime throws on it, which stops the print.
                            t = System.Convert.ToDateTime(foundRows[i]["dueDate"].ToString());
                            bDate = t.ToString("MM/dd");

                            calTime = System.Convert.ToDateTime(foundRows[i]["calDate"].ToString());
                            cDate = calTime.ToString("MM/dd");

                            notes = foundRows[i]["notes"].ToString();

                            if (!Properties.Settings.Default.fullPrint)
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"10%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + bDate + "</font></td><td>&nbsp;</td><td width=\"90%\">" + s2 + "</td></tr><br>";
                            else if (notes != "" && notes.Length > 1)
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"91%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + s2 + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Start:" + cDate + "</font><td>&nbsp;</td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Due:" + bDate + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">" + notes + "</font><br><br>";
                            else
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"91%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + s2 + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Start:" + cDate + "</font><td>&nbsp;</td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Due:" + bDate + "</font></td></tr><br><br>";
                            textOut.WriteLine(s);
                            oldProject = s2;
                        } // end for
                    }// find here in template if
                    else
                    {
                        textOut.WriteLine(s);
                    }
                }  // end while          


            } // end if no sort project defaut

            else
            {
                // Any setting other than "Projects" or "Context" leaves sort empty. The unsorted
                // select then works, but foundRows[i][""] throws.
                if(Properties.Settings.Default.printer == "Projects")
                    sort = "project";
                if(Properties.Settings.Default.printer == "Context")
                    sort = "context";
                foundRows = printDataSet.Select("", sort, DataViewRowState.CurrentRows);

                while ((s = textIn.ReadLine()) != null)
                {
                    if (s == "here")
                    {
                        for (int i = 0; i < foundRows.Length; i++)
                        {
                            s2 = foundRows[i][sort].ToString();
                            description = foundRows[i]["description"].ToString();

                            t = System.Convert.ToDateTime(foundRows[i]["dueDate"].ToString());
                            bDate = t.ToString("MM/dd");

                            calTime = System.Convert.ToDateTime(foundRows[i]["calDate"].ToString());
                            cDate = calTime.ToString("MM/dd");

                            notes = foundRows[i]["notes"].ToString();

                            if (!Properties.Settings.Default.fullPrint)
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"10%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + bDate + "</font></td><td>&nbsp;</td><td width=\"90%\">" + description + "</td></tr><br>";
                            else if (notes != "" && notes.Length > 1)
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"91%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + description + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Start:" + cDate + "</font><td>&nbsp;</td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Due:" + bDate + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">" + notes + "</font><br><br>";
                            else
                                s = "<tr><td width=\"9%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"><input type=\"checkbox\" name=\"checkbox2\" value=\"checkbox\"></font></td><td width=\"91%\"><font face=\"Verdana, Arial, Helvetica, sans-serif\"> " + description + "</font></td></tr><br><tr><td>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td><td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Start:" + cDate + "</font><td>&nbsp;</td><font face=\"Verdana, Arial, Helvetica, sans-serif\" size=\"-1\">Due:" + bDate + "</font></td></tr><br><br>";

                            // See if the project name has changed, if so, write to the document
                            // a project name before writing the actions
                            if (oldProject != s2)
                            {
                                header = "<br><br>" + foundRows[i][sort].ToString() + "<br><hr>";
                                textOut.WriteLine(header);
                            }

                            textOut.WriteLine(s);
                            oldProject = s2;
                        } // end for
                    }// find here in template if
                    else
                    {
                        textOut.WriteLine(s);
                    }
                }  // end while    

            }

            // close streams
            textIn.Close();
            textOut.Close();
            // Launch the printing preview
            open(f);

        } // end print

        /**************************
         * New code to do sync
         * ************************/
        private void syncToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Do a sync
            syncNow();
        }

        #endregion

        #region Building the Menu
        /**********************************************************************************************
         ***** Building all the calls that the menu bars and the context menu use *****
         **********************************************************************************************/
        #region Menu Strip Calls
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            print();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void addNewActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addAction();
        }

        private void editActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editAction();
        }

        private void removeActionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeAction();
        }

        private void addNewCategoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addCat();
        }

        private void editCategoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editCat();
        }

        private void removeCategoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeCat();
        }

        private void actionCompletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            completeAction();
        }


        private void aboutEasyTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout f = new frmAbout();
            f.ShowDialog();
        }

        private void buyFullVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            open("http://www.vendor.example/buyEasyTask.php");
        }

        private void contactUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            open("http://www.vendor.example/contact.html");
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            open("http://www.vendor.example/buyEasyTask.php");
        }

        private void slowDB()
        {

        }

        private void slowDB2()
        {

        }
        #endregion

        #region Menu Strip Calls
        private void documentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            open("Doc.htm");
        }

        private void supportOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            open("http://www.vendor.example/EasyTaskDoc.php");
        }

        private void exportInPlainTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String targetDir = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            targetDir = Path.Combine(targetDir, "EasyTask");
            String f = targetDir + @"\export.txt";
            // if the directory does not exist then make it
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            StreamWriter textOut = new StreamWriter(f);
            String s;

            DataTable dt = actionsTableAdapter.GetData();

            DataTableReader r = dt.CreateDataReader();
            s = "DueDate  Task  CompletedDate   Notes   Project   Context   Importance   CalDate\n";
            textOut.WriteLine(s);
            while (r.Read())
            {

                // Columns 1 to 12 are written, and column 0 (the id) is skipped. Values are joined
                // by a single space, so this text cannot be split back reliably.
                s = r[1].ToString() + " " + r[2].ToString() + " " + r[3].ToString() + " " + r[4].ToString() + " " + r[5].ToString() + " " + r[6].ToString() + " " + r[7].ToString() + " " + r[8].ToString() + " " + r[9].ToString() + " " + r[10].ToString() + " " + r[11].ToString() + " " + r[12].ToString();
                textOut.WriteLine(s);
            }
            textOut.Close();
            open(f);
        }

        private void exportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String targetDir = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            targetDir = Path.Combine(targetDir, "EasyTask");
            String f = targetDir + @"\export.csv";
            // if the directory does not exist then make it
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            StreamWriter textOut = new StreamWriter(f);
            String s;

            DataTable dt = actionsTableAdapter.GetData();

            DataTableReader r = dt.CreateDataReader();
            while (r.Read())
            {
                // Values are not quoted, so commas or line breaks in a description or notes shift
                // the columns.
                s = r[1].ToString() + "," + r[2].ToString() + "," + r[3].ToString() + "," + r[4].ToString() + "," + r[5].ToString() + "," + r[6].ToString() + "," + r[7].ToString() + "," + r[8].ToString() + "," + r[9].ToString() + "," + r[10].ToString() + "," + r[11].ToString() + "," + r[12].ToString();
                textOut.WriteLine(s);
            }
            textOut.Close();
            open(f);
        }

        private void clearCompletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                // This asks once and then removes every completed task, not only the selected one.
                // The check looks at the main grid's row count, not the completed table.
                string resV = MessageBox.Show("Are you sure you want to delete this Action?", "Delete Action", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString();
                if (resV == "Yes")
                {
                    // Clear all the current data
                    CompletedDataSet.completed.Rows.Clear();
                    // Set the DataRow.RowState to Unchanged.
                    CompletedDataSet.completed.AcceptChanges();
                    // Update the TableAdapter of the out of date changes
                    completedTableAdapter.Update(CompletedDataSet.completed);
                    // Delete all rows from the table
                    completedTableAdapter.deleteAll();
                }
            }
        }
        #endregion

        #region Context Menu Calls
        private void editActionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            editAction();
        }

        private void completedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            completeAction();
        }

        private void removeActionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            removeAction();
        }

        #endregion
        #endregion

        #region Recurring and Reminder Functions
        /* getNextDueDate(recurring Code, due date string)
         * input: recurring code and the current due date stored in the database
         * output: next due date string
         * Description: An easy task wide function to parse recurring codes and get
         * the next appropriate due date given a scheme.
        */
        private string getNextDueDate(string recCode, string dueDateIn)
        {
            // Both the due date and "now" are moved to UTC before comparing, so the loops below
            // compare like with like.
            DateTime todayTime = System.DateTime.Now;
            DateTime todayTimeGM = todayTime.ToUniversalTime();
            DateTime dueDate;
            DateTime nextDueDate;

            dueDate = Convert.ToDateTime(dueDateIn);
            dueDate = dueDate.ToUniversalTime();
            nextDueDate = dueDate;

            // If Daily
            if (recCode.Substring(0, 1) == "D")
            {
                if (recCode == "DA") // Daily Every Weekday
                {
                    // This steps forward a day at a time past Saturday and Sunday until the date
                    // is no longer before now. A due date already in the future is returned as it
                    // is.
                    while (nextDueDate.CompareTo(todayTimeGM) < 0)
                    {
                        nextDueDate = nextDueDate.AddDays(1);
                        while (nextDueDate.DayOfWeek.ToString() == "Saturday" || nextDueDate.DayOfWeek.ToString() == "Sunday")
                        {
                            nextDueDate = nextDueDate.AddDays(1);
                        }
                    }
                }
                else
                {
                    // Otherwise cycle until we fail to be sooner than today, we are now in the future.
                    while (nextDueDate.CompareTo(todayTimeGM) < 0)
                    {
                        // A step of 0 ("D0") would never advance, and this loop would never end.
                        nextDueDate = nextDueDate.AddDays(Convert.ToDouble(recCode.Substring(1)));
                    }
                }

            } // end Daily Codes

            // Recursion by weeks
            if (recCode.Substring(0, 1) == "W")
            {

                // The day flags are the last seven characters, Monday first, and the amount of
                // weeks between occurances runs from index 1 up to them.
                int days = recCode.Length - 7;
                int weeks = Convert.ToInt32(recCode.Substring(1, days - 1));

                // First set the week to 1 occurance in the future
                int currWeek = dueDate.DayOfYear / 7;
                currWeek += weeks;
                currWeek *= 7;

                // DueDate
                int diff = dueDate.DayOfYear;
                diff = currWeek - diff;
                nextDueDate = nextDueDate.AddDays(diff);

                // Strings that hold which day is checked for occurance	    	
                string sundayStr;
                string mondayStr;
                string tuesdayStr;
                string wednesdayStr;
                string thursdayStr;
                string fridayStr;
                string saturdayStr;

                sundayStr = "";
                mondayStr = "";
                tuesdayStr = "";
                wednesdayStr = "";
                thursdayStr = "";
                fridayStr = "";
                saturdayStr = "";

                if (recCode.Substring(days, 1) == "T")
                { mondayStr = "Monday"; }
                if (recCode.Substring(days + 1, 1) == "T")
                { tuesdayStr = "Tuesday"; }
                if (recCode.Substring(days + 2, 1) == "T")
                { wednesdayStr = "Wednesday"; }
                if (recCode.Substring(days + 3, 1) == "T")
                { thursdayStr = "Thursday"; }
                if (recCode.Substring(days + 4, 1) == "T")
                { fridayStr = "Friday"; }
                if (recCode.Substring(days + 5, 1) == "T")
                { saturdayStr = "Saturday"; }
                if (recCode.Substring(days + 6, 1) == "T")
                { sundayStr = "Sunday"; }

                // Get the next due date
                int count = 0;
                // This scans at most 200 days for a ticked weekday. If no day is flagged, the loop
                // ends and the code falls through to return the shifted date.
                while (count < 200)
                {
                    if (nextDueDate.DayOfWeek.ToString() == mondayStr ||
                        nextDueDate.DayOfWeek.ToString() == tuesdayStr ||
                        nextDueDate.DayOfWeek.ToString() == wednesdayStr ||
                        nextDueDate.DayOfWeek.ToString() == thursdayStr ||
                        nextDueDate.DayOfWeek.ToString() == fridayStr ||
                        nextDueDate.DayOfWeek.ToString() == saturdayStr ||
                        nextDueDate.DayOfWeek.ToString() == sundayStr)
                    {
                        return nextDueDate.ToString();
                    }
                    count++;
                    nextDueDate = nextDueDate.AddDays(1);

                } // end while counter


            } // end weekly code reader

            // Montly re-cur by day of month 
            if (recCode.Substring(0, 2) == "M2")
            {
                // The day numbers match the DayOfWeek values (Sunday=0). An unrecognised day
                // leaves 0, which means Sunday.
                int occursAt = 0;
                // Which day is currently checked
                if (recCode.Substring(3, 3) == "Mon")
                    occursAt = 1;
                if (recCode.Substring(3, 3) == "Tue")
                    occursAt = 2;
                if (recCode.Substring(3, 3) == "Wed")
                    occursAt = 3;
                if (recCode.Substring(3, 3) == "Thu")
                    occursAt = 4;
                if (recCode.Substring(3, 3) == "Fri")
                    occursAt = 5;
                if (recCode.Substring(3, 3) == "Sat")
                    occursAt = 6;
                if (recCode.Substring(3, 3) == "Sun")
                    occursAt = 0;

                // Get how far into the month the occurance should be
                int occurance = Convert.ToInt32(recCode.Substring(2, 1));

                // Get how often should this event occur in months
                int occursMonthly = Convert.ToInt32(recCode.Substring(6));

                // Start at the first day of the month of the due date
                int Month = dueDate.Month;
                // This builds the date from text in month/day/year order, so it depends on the
                // current culture parsing that order.
                DateTime currDate = Convert.ToDateTime(Month + "/1/" + dueDate.Year);
                nextDueDate = currDate;

                // This loop gives me an attempt counter to make sure I don't
                // hunt for an occurance for greater than 100 months. This should
                // get keep this function from locking up.
                for (int attempt = 0; attempt < 100; attempt++)
                {
                    int itr = occurance;

                    // First add the number of months this occurance should occur each time
                    nextDueDate = nextDueDate.AddMonths(occursMonthly);

                    DateTime candidate = nextDueDate;
                    // First find the first available match to the occursAt day (Monday, Tuesday)
                    int dayLong = Convert.ToInt32(candidate.DayOfWeek);
                    while (dayLong != occursAt)
                    {
                        candidate = candidate.AddDays(1);

                        dayLong = Convert.ToInt32(candidate.DayOfWeek);
                    }

                    // Then find the correct count, i.e. the 2nd Monday of the month
                    // Thus far the preliminary chain has just found the first match, here's were we match to the occurance
                    // The if statement checks to make sure occurance (i.e. 2nd Monday) is not the first occurance
                    // which has already been found.
                    if (itr > 0)
                    {
                        // First occurance already found, decrement by 1
                        itr = itr - 1;
                        // Go to the nth available week by jumping 7 days, the week, for each iteration
                        candidate = candidate.AddDays(itr * 7);
                    }

                    // Only a date strictly after now is accepted. This differs from the daily
                    // branch, which also stops on a date equal to now.
                    if (candidate.CompareTo(todayTimeGM) > 0)
                    { return candidate.ToString(); }
                } // end for counter
            } // end M2

            if (recCode.Substring(0, 2) == "M1")
            {
                // If the due date already falls on day dd, the function steps from the due date
                // itself. Otherwise it rebuilds day dd in the due month, in month/day/year order,
                // and steps from there.
                if (Convert.ToInt32(recCode.Substring(2, 2)) == dueDate.Day)
                {
                    int occurance = Convert.ToInt32(recCode.Substring(4));
                    for (int attempt = 0; attempt < 100; attempt++)
                    {
                        // An interval of 0 never moves forward, so all 100 attempts fail and the
                        // unmoved date is returned.
                        nextDueDate = nextDueDate.AddMonths(occurance);
                        if (nextDueDate.CompareTo(todayTimeGM) > 0)
                            return nextDueDate.ToString();
                    }
                }
                else
                {
                    DateTime firstOfMonth = Convert.ToDateTime(dueDate.Month.ToString() + "/" + recCode.Substring(2, 2) + "/" + dueDate.Year.ToString());
                    nextDueDate = firstOfMonth;
                    for (int attempt = 0; attempt < 100; attempt++)
                    {
                        nextDueDate = nextDueDate.AddMonths(Convert.ToInt32(recCode.Substring(4)));
                        if (nextDueDate.CompareTo(todayTimeGM) > 0)
                            return nextDueDate.ToString();
                    }
                }
            }
            // For codes that match no branch, or loops that ran out of attempts, this returns the
            // last computed date, in UTC and formatted for the current culture.
            return nextDueDate.ToString();
        } // end getNextDueDate
        #endregion

        #region Printing and User Settings and Preferences
        /*
         *	Used to set the available printing options
         *
         */
        private void printPreferencesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            printPrefs frmPrintPrefs = new printPrefs();
            string res = frmPrintPrefs.ShowDialog().ToString();
            if (res == "OK")
            {
                Properties.Settings.Default.printer = frmPrintPrefs.printerSelection;
                Properties.Settings.Default.Save();
            }
        }
        #endregion

        /*
         * Stores the sync preferences in the application settings.
         * 
         * @return void
         * **/
        private void syncPreferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string current;

            current = Properties.Settings.Default.wifiSyncEnabled;
            
            frmSyncPrefs syncFrom = new frmSyncPrefs();

            string res = syncFrom.ShowDialog().ToString();
            if (res == "OK")
            {
                Properties.Settings.Default.syncID = syncFrom.syncID;
                Properties.Settings.Default.syncPWD = syncFrom.syncPWD;
                Properties.Settings.Default.syncEnabled = syncFrom.syncEnabled;
                Properties.Settings.Default.syncEnableOutlook = syncFrom.syncEnabledOutlook;
                Properties.Settings.Default.wifiSyncEnabled = syncFrom.wifiSyncEnabled;
                Properties.Settings.Default.pairediPhone = syncFrom.pairediPhone;
                Properties.Settings.Default.Save();

                // The listener starts only when Wi-Fi sync goes from off to on and none is open yet,
                // so port 3467 is never bound twice. Turning it off closes the socket (below).
                if (current == "Unchecked" && syncFrom.wifiSyncEnabled == "Checked" && server == null)
                {
                    // Establishes a new server object from which the app can listen to incoming connections.
                    server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Establishes that the app will listen on any given IP address, meaning it will listen
                    // to anyone, on a specified port.
                    IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, 3467);
                    // Bind the server to the above settings.
                    server.Bind(localEndPoint);
                    // Listen...but only for up to 5 connections (normally this is set to more, but
                    // for this it's doubful anyone will want to hook up to their computer and sync
                    // with 5 or more devices at the same time).
                    server.Listen(5);
                    // Starts accepting incoming connections asynchronously.
                    server.BeginAccept(new AsyncCallback(AcceptConn), server);

                    wifiSyncStartStop();
                    // These delegates are created after BeginAccept, so a connection accepted
                    // straight away could see them unset.
                    finishedWiFiSyncHandler = new UpdateUI(OnUpdateUI);
                    deselectForWiFiSyncHandler = new deselectUI(OnDeselectUI);
                }
                if (current == "Checked" && syncFrom.wifiSyncEnabled == "Unchecked" && server != null)
                {
                    server.Close();
                    server = null;
                    wifiSyncStartStop();
                }
            }
        }


        #region Recurring Code Translation
        /// <summary>
        /// Converts the Windows recurrence code to the companion app's colon-separated form.
        /// Examples: "DA" becomes "E", "D3" becomes "D:3", "M1154" becomes "M:15:4", and empty
        /// input becomes "None". A code of 1 to 7 characters that starts with "W" throws, because
        /// the seven day flags are read from the last positions, after the "W".
        /// </summary>
        private string translateRecCodeToMac(string code)
        {

            if (code == "" || code.Length == 0)
            { return "None"; }

            // If Daily
            if (code.Substring(0, 1) == "D")
            {
                if (code == "DA") // Daily Every Weekday
                {
                    return "E";
                }
                else
                {
                    return "D:" + code.Substring(1);
                }

            } // end Daily Codes

            // Recursion by weeks
            if (code.Substring(0, 1) == "W")
            {

                // The companion format lists the days Sunday first. Each ticked day gives its
                // index (0=Sunday … 6=Saturday), and an unticked day gives 8. So "W1TFTFTFF"
                // becomes "W:1:8:1:8:3:8:5:8".
                int days = code.Length - 7;
                string ret = "W:" + code.Substring(1, days - 1);

                // Sunday's flag sits last in the Windows code but first in the companion code,
                // so it is read out of order here.
                if (code.Substring(days + 6, 1) == "T")
                {
                    ret += ":0";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days, 1) == "T")
                {
                    ret += ":1";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days + 1, 1) == "T")
                {
                    ret += ":2";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days + 2, 1) == "T")
                {
                    ret += ":3";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days + 3, 1) == "T")
                {
                    ret += ":4";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days + 4, 1) == "T")
                {
                    ret += ":5";
                }
                else
                {
                    ret += ":8";
                }
                if (code.Substring(days + 5, 1) == "T")
                {
                    ret += ":6";
                }
                else
                {
                    ret += ":8";
                }
                return ret;

            } // end weekly code reader

            // Montly re-cur by day of month 
            if (code.Substring(0, 2) == "M2")
            {
                // The companion form puts the occurrence and the month interval first and the full
                // day name last. "M22Mon1" becomes "N:2:1:Monday". Any other three-letter day adds
                // no day part.
                string ret = "N:" + code.Substring(2, 1) + ":" + code.Substring(6);

                if (code.Substring(3, 3) == "Mon")
                    ret += ":Monday";
                if (code.Substring(3, 3) == "Tue")
                    ret += ":Tuesday";
                if (code.Substring(3, 3) == "Wed")
                    ret += ":Wednesday";
                if (code.Substring(3, 3) == "Thu")
                    ret += ":Thursday";
                if (code.Substring(3, 3) == "Fri")
                    ret += ":Friday";
                if (code.Substring(3, 3) == "Sat")
                    ret += ":Saturday";
                if (code.Substring(3, 3) == "Sun")
                    ret += ":Sunday";

                return ret;


            } // end M2

            if (code.Substring(0, 2) == "M1")
            {
                // A code with fewer than 5 characters has no interval digit to read, so it is
                // treated as having no recurrence instead of throwing.
                if (code.Length < 5)
                    return "None";
                string ret = "M:" + code.Substring(2, 2) + ":" + code.Substring(4);
                return ret;
            }
            return "None";
        }

        #region recCode Translation Functions
        /*
         * Converts the recurring codes as stored on the mac for use
         * on windows
         * 
         * @params string code - the code as stored in the actions that needs
         * to be translated
         * @return string ret - the windows version of the code
         * */
        private string translateRecCodeToWin(string code)
        {
            if (code == "" || code.Length == 0 || code == "None")
            { return "None"; }

            char[] delim = { ':' };
            string[] split;
            split = code.Split(delim);

            // If Daily
            if (code.Substring(0, 1) == "D")
            {
                // Removing the colon gives "D:3" → "D3".
                return code.Replace(":", "");
            } // end Daily Codes
            if (code.Substring(0, 1) == "E")
            {
                return "DA";
            }

            // Recursion by weeks
            if (code.Substring(0, 1) == "W")
            {
                string ret = "W" + split[1];

                // A day counts as ticked only when its slot holds its own index. The output order
                // is Monday to Saturday, then Sunday from split[2], which matches the positions
                // getNextDueDate reads.
                if (split[3] == "1")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[4] == "2")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[5] == "3")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[6] == "4")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[7] == "5")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[8] == "6")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                if (split[2] == "0")
                {
                    ret += "T";
                }
                else
                {
                    ret += "F";
                }
                return ret;

            } // end weekly code reader

            // Montly re-cur by day of month 
            if (code.Substring(0, 1) == "N")
            {
                // The day name goes in between, and the month interval (split[2]) is added last.
                // "N:2:1:Monday" becomes "M22Mon1". An unknown day name adds nothing, which shifts
                // the interval into position 3.
                string ret = "M2" + split[1];
                if (split[3] == "Monday")
                    ret += "Mon";
                if (split[3] == "Tuesday")
                    ret += "Tue";
                if (split[3] == "Wednesday")
                    ret += "Wed";
                if (split[3] == "Thursday")
                    ret += "Thu";
                if (split[3] == "Friday")
                    ret += "Fri";
                if (split[3] == "Saturday")
                    ret += "Sat";
                if (split[3] == "Sunday")
                    ret += "Sun";

                ret += split[2];

                return ret;
            }

            // This test must stay after the "N" test. "M:15:4" becomes "M1154".
            if (code.Substring(0, 1) == "M")
            {
                string ret = "M1" + split[1] + split[2];
                return ret;
            }
            return "None";
        }
        #endregion
        #endregion

    } // end EasyTask class



} // end namespace
