/*
 * Drives the main window through App to check task handling: creating the database and tree,
 * adding, editing, removing, completing and un-completing tasks, repeat codes, drag-and-drop
 * refiling, tasks without dates, search, the hot key and the cap on the number of tasks. Each case
 * opens App in a using block and checks the results in the stored tables, the DelComp.txt log and
 * the grid. Several cases act twice in a row, the second time on the row the grid marks current
 * after the first action, often with the cell editor open, so the action must follow the current
 * row. The helpers at the end call protected handlers by reflection and pump messages before
 * assertions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyTask_Manager;
using EasyTask_Manager.easyTaskDataSetTableAdapters;
using Xunit;

namespace Tests
{
    public class TaskTests
    {
        [Fact]
        public void StartCreatesTheDatabaseWithTheDefaultProjectAndTheTree()
        {
            // App queues the frmBuy answer at start and its Dispose fails unless the demo notice was shown.
            using (App app = new App())
            {
                // The database file is created at first start, with the default project as its
                // only project.
                Assert.True(File.Exists(App.DataFile("easyTask.mdb")));
                Assert.Equal(new[] { "EasyTask" }, App.Rows("projects").Select(r => r["project"].ToString()));
                TreeView tree = app.Get<TreeView>("tvCats");
                // The tree has three top nodes in this order; the default project sits under
                // Projects and Categories has eight children.
                Assert.Equal(new[] { "Projects", "Context", "Categories" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("EasyTask", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal(8, tree.Nodes[2].Nodes.Count);
            }
        }

        [Fact]
        public void AddTaskSavesIt()
        {
            using (App app = new App())
            {
                app.AddTask("Buy milk");
                Assert.Equal(new[] { "Buy milk" }, App.Descriptions());
                // The saved task is also the grid's only row.
                Assert.Equal(1, app.Grid.RowCount);
            }
        }

        [Fact]
        public void AnEmptiedTitleKeepsTheEditDialogOpenAndTheRepeatCodeIsSavedWithTheNewTitle()
        {
            using (App app = new App())
            {
                app.AddTask("Book club", Every2Days);
                app.Current("Book club");
                bool openAfterEmpty = false;
                app.Expect<frmAddAction>(f =>
                {
                    App.Type(f, "txtAction", "");
                    App.Ok(f);
                    // After an empty title and OK, the dialog must still be visible with no result
                    // set; then a real title is typed and confirmed.
                    openAfterEmpty = f.Visible && f.DialogResult == DialogResult.None;
                    App.Type(f, "txtAction", "Book club meeting");
                    App.Ok(f);
                });
                app.ExpectMessage(DialogResult.OK);
                app.Click("editActionToolStripMenuItem");
                Assert.True(openAfterEmpty);
                Assert.Equal(new[] { "Book club meeting" }, App.Descriptions());
                // The repeat code from Every2Days survives the rename.
                Assert.Equal("D2", App.Rows("actions")[0]["extra1"]);
            }
        }

        [Fact]
        public void TwoDigitRepeatIntervalsSurviveAnEditAndAMonthlyDayWithoutWeekdayAddsNoRepeat()
        {
            using (App app = new App())
            {
                app.AddTask("Every 10 weeks", f =>
                {
                    App.Type(f, "cmbRecType", "Weekly");
                    App.Type(f, "txtWWeeks", "10");
                    App.Field<CheckBox>(f, "ckbMonday").Checked = true;
                    App.Field<CheckBox>(f, "ckbFriday").Checked = true;
                });
                app.AddTask("Every 12 months", f =>
                {
                    App.Type(f, "cmbRecType", "Monthly");
                    App.Field<RadioButton>(f, "rbMDay").Checked = true;
                    App.Field<ComboBox>(f, "cmbMMonthDay").SelectedItem = "05";
                    App.Type(f, "txtMMonths", "12");
                });
                app.AddTask("No weekday", f =>
                {
                    App.Type(f, "cmbRecType", "Monthly");
                    App.Field<RadioButton>(f, "rbMThe").Checked = true;
                    App.Type(f, "txtMMonth2", "2");
                });
                // Each task is opened and confirmed unchanged, so the repeat code rebuilt from the
                // form has to equal the stored one.
                foreach (string task in new[] { "Every 10 weeks", "Every 12 months" })
                {
                    app.Current(task);
                    app.Expect<frmAddAction>(f => App.Ok(f));
                    app.Click("editActionToolStripMenuItem");
                }
                // Ordered by description: Every 10 weeks, Every 12 months, No weekday. The monthly
                // "the" choice without a weekday stores "None".
                Assert.Equal(new object[] { "W10TFFFTFF", "M10512", "None" }, App.Rows("actions").OrderBy(r => r["description"]).Select(r => r["extra1"]));
            }
        }

        [Fact]
        public void EditTaskSavesItButIsRefusedInTheCompletedView()
        {
            using (App app = new App())
            {
                // A completed task exists first, so the completed view has a row for the refused
                // edit at the end.
                Complete(app, "Done");
                app.AddTask("Old");
                app.Current("Old");
                app.Expect<frmAddAction>(f => { App.Type(f, "txtAction", "New"); App.Ok(f); });
                app.Click("editActionToolStripMenuItem");
                Assert.Equal(new[] { "New" }, App.Descriptions());

                // A double-click whose second click opened the cell's own editor edits the task too.
                app.Current("New");
                // With the cell editor open, a double-click on column 3 (the description column
                // that Shown and Marked read) must still open the edit dialog.
                app.Grid.BeginEdit(true);
                app.Expect<frmAddAction>(f => { App.Type(f, "txtAction", "Newer"); App.Ok(f); });
                App.Call(app.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(3, app.Grid.CurrentRow.Index));
                app.Pump();
                Assert.Equal(new[] { "Newer" }, Shown(app));

                // In the completed view, the edit is refused with a message answered OK, and
                // neither table changes.
                app.Select("completed");
                app.ExpectMessage(DialogResult.OK);
                app.Click("editActionToolStripMenuItem");
                Assert.Equal(new[] { "Newer" }, App.Descriptions());
                Assert.Equal(new[] { "Done" }, App.Descriptions("completed"));
            }
        }

        [Fact]
        public void RemoveTaskDeletesItAndLogsDAndInTheCompletedViewRemovesTheCompletedTask()
        {
            using (App app = new App())
            {
                app.AddTask("Keep");
                app.AddTask("Gone");
                app.Current("Gone");
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeActionToolStripMenuItem");
                Assert.Equal(new[] { "Keep" }, App.Descriptions());
                Assert.StartsWith("D<:>Gone<:>", File.ReadAllLines(App.DataFile("DelComp.txt")).Single());

                foreach (string task in new[] { "Done", "Done too", "Done last" })
                    Complete(app, task);
                app.Select("completed");
                // Removing in the completed view is asked and answered Yes twice: first Done, then
                // whichever row the grid marks afterwards.
                app.Current("Done");
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeActionToolStripMenuItem");
                string marked = Marked(app);
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeActionToolStripMenuItem");
                Assert.Equal(new[] { "Keep" }, App.Descriptions());
                Assert.Equal(new[] { "Done last", "Done too" }.Where(s => s != marked), App.Descriptions("completed"));
                // Four lines: the D line for Gone and one C line for each of the three
                // completions. Removals from the completed view add no line.
                Assert.Equal(4, File.ReadAllLines(App.DataFile("DelComp.txt")).Length);

                // After a completion, and with the cell's editor open, the task that the grid marks is removed and logged.
                app.Select("Projects");
                foreach (string task in new[] { "Alpha", "Bravo", "Charlie", "Delta" })
                    app.AddTask(task);
                app.Current("Alpha");
                app.Click("tbtCompleted");
                marked = Marked(app);
                app.Grid.BeginEdit(true);
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeActionToolStripMenuItem");
                Assert.Equal(new[] { "Bravo", "Charlie", "Delta", "Keep" }.Where(s => s != marked), App.Descriptions());
                Assert.StartsWith("D<:>" + marked + "<:>", File.ReadAllLines(App.DataFile("DelComp.txt")).Last());
            }
        }

        [Fact]
        public void CompleteMovesAPlainTaskAndMovesARepeatingOnesDueDate()
        {
            using (App app = new App())
            {
                app.AddTask("Water plants", Every2Days);
                app.Current("Water plants");
                app.Click("actionCompletedToolStripMenuItem");
                // A repeating task stays in actions with its repeat code and a due date after
                // today, and nothing goes to completed.
                AssertMovedOn("Water plants");
                Assert.Empty(App.Rows("completed"));

                Complete(app, "Once");
                Assert.Equal(new[] { "Water plants" }, App.Descriptions());
                Assert.Equal(new[] { "Once" }, App.Descriptions("completed"));
                // A completion writes a single log line starting with C, the description and the
                // separator.
                Assert.StartsWith("C<:>Once<:>", File.ReadAllLines(App.DataFile("DelComp.txt")).Single());

                // Completed twice in a row, the task that the grid marks current is the one moved each time.
                foreach (string task in new[] { "Alpha", "Bravo", "Charlie", "Delta" })
                    app.AddTask(task);
                app.Current("Alpha");
                app.Click("tbtCompleted");
                string marked = Marked(app);
                app.Grid.BeginEdit(true);
                app.Click("tbtCompleted");
                // The second completion takes the row marked after the first, so both end in
                // completed beside Once.
                Assert.Equal(new[] { "Alpha", marked, "Once" }.OrderBy(s => s), App.Descriptions("completed"));
                Assert.Equal(new[] { "Bravo", "Charlie", "Delta", "Water plants" }.Where(s => s != marked), App.Descriptions());
            }
        }

        [Fact]
        public void GridCheckBoxCompletesPlainAndRepeatingTasks()
        {
            using (App app = new App())
            {
                app.AddTask("Once");
                CheckBox(app, "Once");
                // A tick in the completeTask column moves a plain task out of actions and logs a C
                // line.
                Assert.Empty(App.Rows("actions"));
                Assert.Equal(new[] { "Once" }, App.Descriptions("completed"));
                Assert.StartsWith("C<:>Once<:>", File.ReadAllLines(App.DataFile("DelComp.txt")).Single());
                app.AddTask("Water plants", Every2Days);
                CheckBox(app, "Water plants");
                AssertMovedOn("Water plants");
                // A repeating task ticked stays in actions, so completed still holds only Once.
                Assert.Single(App.Rows("completed"));

                // Two ticks in a row, the second on the row that the grid then marks.
                foreach (string task in new[] { "Alpha", "Bravo", "Charlie" })
                    app.AddTask(task);
                CheckBox(app, "Alpha");
                string marked = Marked(app);
                CheckBox(app, marked);
                Assert.Equal(new[] { "Alpha", marked, "Once" }.OrderBy(s => s), App.Descriptions("completed"));
                Assert.Equal(new[] { "Bravo", "Charlie", "Water plants" }.Where(s => s != marked), App.Descriptions());
            }
        }

        [Fact]
        public void UnCompleteMovesTheTaskBackToActions()
        {
            using (App app = new App())
            {
                foreach (string task in new[] { "Back", "Stay", "Last" })
                    Complete(app, task);
                app.Select("completed");
                app.Current("Back");
                app.Expect<frmAddAction>(f => App.Ok(f));
                // Un-completing opens the task dialog, and confirming it moves the row back to
                // actions.
                app.Click("unCompleteActionToolStripMenuItem");
                Assert.Equal(new[] { "Back" }, App.Descriptions());
                Assert.Equal(new[] { "Last", "Stay" }, App.Descriptions("completed"));

                // Again at once, on the row that the grid marks, with the cell's editor open.
                string marked = Marked(app);
                app.Grid.BeginEdit(true);
                app.Expect<frmAddAction>(f => App.Ok(f));
                app.Click("unCompleteActionToolStripMenuItem");
                // The second un-complete, with the editor open, takes the marked row, leaving one
                // completed task.
                Assert.Equal(new[] { "Back", marked }.OrderBy(s => s), App.Descriptions());
                Assert.Equal(new[] { "Last", "Stay" }.Where(s => s != marked), App.Descriptions("completed"));
            }
        }

        [Fact]
        public void ClearCompletedEmptiesTheCompletedTable()
        {
            using (App app = new App())
            {
                Complete(app, "A");
                Complete(app, "B");
                app.Select("completed");
                app.ExpectMessage(DialogResult.Yes);
                // Clearing is confirmed with Yes and must leave the completed table empty.
                app.Click("clearCompletedToolStripMenuItem");
                Assert.Empty(App.Rows("completed"));
            }
        }

        [Fact]
        public void DragOntoProjectContextAndDateNodesRefilesTheTask()
        {
            using (App app = new App())
            {
                AddCategory(app, "Home", false);
                AddCategory(app, "Phone", true);
                app.AddTask("Call mum");
                // The only row's id is the drag data that the tree's drop handler receives.
                string id = App.Rows("actions")[0]["id"].ToString();
                Drop(app, id, app.Node("Home"));
                Drop(app, id, app.Node("Phone"));
                Assert.Equal("Home", App.Rows("actions")[0]["project"]);
                Assert.Equal("Phone", App.Rows("actions")[0]["context"]);
                // Dropping on the Tomorrow node sets calDate to today plus one day.
                Drop(app, id, app.Node("Tomorrow"));
                Assert.Equal(DateTime.Today.AddDays(1), ((DateTime)App.Rows("actions")[0]["calDate"]).Date);
            }
        }

        [Fact]
        public void TasksWithoutDatesCanBeSelectedEditedAndCompletedAndSomedayListsThem()
        {
            using (App app = new App())
            {
                app.AddTask("No due", f => App.Field<CheckBox>(f, "chbDueDate").Checked = false);
                app.AddTask("No start", f => App.Field<CheckBox>(f, "chbStartDate").Checked = false);
                app.AddTask("Neither", f => { App.Field<CheckBox>(f, "chbDueDate").Checked = false; App.Field<CheckBox>(f, "chbStartDate").Checked = false; });
                // Someday lists the two tasks without a due date, not No start, and the status
                // label counts the two shown.
                app.Select("someday");
                Assert.Equal(new[] { "Neither", "No due" }, Shown(app).OrderBy(s => s));
                Assert.Equal("Total Actions:2", app.Get<ToolStripStatusLabel>("lblStatus").Text);
                app.Select("Projects");
                // Each task is made current in turn, so the last, Neither, is the one renamed to
                // Nothing.
                foreach (string task in new[] { "No due", "No start", "Neither" })
                    app.Current(task);
                app.Expect<frmAddAction>(f => { App.Type(f, "txtAction", "Nothing"); App.Ok(f); });
                app.Click("editActionToolStripMenuItem");
                app.Current("No start");
                app.Click("tbtCompleted");
                Assert.Equal(new[] { "No due", "Nothing" }, App.Descriptions());
                Assert.Equal(new[] { "No start" }, App.Descriptions("completed"));
                // Both tasks left in actions have no due date and store DateTime.MinValue; No
                // start went to completed.
                Assert.All(App.Rows("actions"), r => Assert.Equal(DateTime.MinValue, r["dueDate"]));
            }
        }

        [Fact]
        public void SearchFiltersByPrefixAndCancelShowsAll()
        {
            using (App app = new App())
            {
                app.AddTask("Buy milk");
                app.AddTask("Rebuy soap");
                app.AddTask("Call Bob");
                app.Click("searchToolStripMenuItem");
                ToolStripTextBox box = app.Get<ToolStripTextBox>("toolStripSearchTxt");
                Assert.True(box.Visible);
                // "bu" matches Buy milk but not Rebuy soap, so the match is on the start of the
                // description and ignores case.
                box.Text = "bu";
                // Setting Text alone does not filter; the key-up handler is called to run the
                // search.
                App.Call(box, "OnKeyUp", new KeyEventArgs(Keys.U));
                app.Pump();
                Assert.Equal(new[] { "Buy milk" }, Shown(app));
                // Cancel hides the box and shows all three tasks again.
                app.Click("toolStripCancelSearchBtn");
                Assert.False(box.Visible);
                Assert.Equal(3, Shown(app).Length);
            }
        }

        [Fact]
        public void HotKeyOpensQuickAddAndStoresTheTask()
        {
            using (App app = new App())
            {
                app.Expect<QuickAdd>(f => { App.Type(f, "txtAction", "Quick one"); App.Ok(f); });
                HotKey(app);
                Assert.Equal(new[] { "Quick one" }, App.Descriptions());
            }
        }

        [Fact]
        public void DemoCapAllowsTheTwentiethTaskThenRefusesAddAndHotKeyInAnyView()
        {
            using (App app = new App())
            {
                easyTaskDataSet data = new easyTaskDataSet();
                // 19 rows go straight into the database through the table adapter, without the
                // window. The 20th, added through the window, is still allowed.
                for (int i = 0; i < 19; i++)
                    data.actions.Rows.Add(null, DateTime.Today, "T" + i, DateTime.Now, " ", null, "EasyTask", "None", 1, "None", "X", "None", DateTime.Today);
                new actionsTableAdapter().Update(data.actions);
                app.Select("inbox");
                app.Select("Categories");
                app.AddTask("T19");
                Assert.Equal(20, App.Rows("actions").Length);

                app.Select("someday");
                // Someday shows no rows, yet adding is refused there too. Each refusal shows a
                // message answered OK and then a frmBuy dialog that is closed.
                Assert.Equal(0, app.Grid.RowCount);
                app.ExpectMessage(DialogResult.OK);
                app.Expect<frmBuy>(f => f.Close());
                app.Click("addNewActionToolStripMenuItem");
                app.ExpectMessage(DialogResult.OK);
                app.Expect<frmBuy>(f => f.Close());
                HotKey(app);
                // After both refusals the count is still 20.
                Assert.Equal(20, App.Rows("actions").Length);
            }
        }

        /// <summary>
        /// Adds a task, makes it current and completes it from the toolbar.
        /// </summary>
        private static void Complete(App app, string description)
        {
            app.AddTask(description);
            app.Current(description);
            app.Click("tbtCompleted");
        }

        /// <summary>
        /// Column 3 of the current row holds the description, so this names the task the grid
        /// marks.
        /// </summary>
        private static string Marked(App app)
        {
            return app.Grid.CurrentRow.Cells[3].Value.ToString();
        }

        /// <summary>
        /// Picks item 1 of the repeat types and every 2 days; AssertMovedOn expects this to be
        /// stored as "D2".
        /// </summary>
        private static void Every2Days(frmAddAction f)
        {
            App.Field<ComboBox>(f, "cmbRecType").SelectedIndex = 1;
            App.Field<RadioButton>(f, "rbDEvery").Checked = true;
            App.Type(f, "txtDNumDays", "2");
        }

        private static void AssertMovedOn(string description)
        {
            System.Data.DataRow row = App.Rows("actions").Single(r => r["description"].ToString() == description);
            Assert.Equal("D2", row["extra1"]);
            // The due date must be later than today, so completing the task moved it on instead of
            // removing it.
            Assert.True(((DateTime)row["dueDate"]).Date > DateTime.Today);
        }

        private static void CheckBox(App app, string description)
        {
            app.Current(description);
            // Calls the grid's protected click handler for the completeTask cell of the current
            // row, as a tick would.
            App.Call(app.Grid, "OnCellClick", new DataGridViewCellEventArgs(app.Grid.Columns["completeTask"].Index, app.Grid.CurrentRow.Index));
            app.Pump();
        }

        private static void AddCategory(App app, string name, bool context)
        {
            app.Expect<frmAddCat>(f =>
            {
                App.Type(f, "txtName", name);
                App.Field<RadioButton>(f, context ? "rbContext" : "rbProjects").Checked = true;
                App.Ok(f);
            });
            app.Click("addNewCategoryToolStripMenuItem");
        }

        /// <summary>
        /// Works out the centre of the node in tree coordinates and converts it to the screen.
        /// DragEventArgs carries screen coordinates, so the tree can find the node under the drop
        /// point. For example, bounds at X 20 with width 60, Y 40 with height 16 give the client
        /// point (50, 48).
        /// </summary>
        private static void Drop(App app, string id, TreeNode node)
        {
            TreeView tree = app.Get<TreeView>("tvCats");
            node.EnsureVisible();
            Rectangle b = node.Bounds;
            Point p = tree.PointToScreen(new Point(b.X + b.Width / 2, b.Y + b.Height / 2));
            App.Call(tree, "OnDragDrop", new DragEventArgs(new DataObject(id), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            app.Pump();
        }

        private static string[] Shown(App app)
        {
            // The descriptions of the rows the grid shows, in display order.
            return app.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()).ToArray();
        }

        private static void HotKey(App app)
        {
            // Delivers the message straight to the form's WndProc, with 1 as its first parameter,
            // so the hot key path runs without a real key press.
            App.Call(app.Form, "WndProc", Message.Create(app.Form.Handle, 0x312, (IntPtr)1, IntPtr.Zero));
            app.Pump();
        }
    }
}
