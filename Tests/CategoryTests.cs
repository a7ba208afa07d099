/*
 * Drives the category tree of the main window through the App harness and checks what the database
 * tables, the tree and the DelComp.txt log hold afterwards. Each test queues the dialogs it
 * expects before the Click that opens them, since App answers modal dialogs from its timer, in
 * queue order, while the click waits. Tasks are written straight into the actions table, and views
 * are read back as sorted descriptions, so expected lists are given sorted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyTask_Manager;
using EasyTask_Manager.easyTaskDataSetTableAdapters;
using Xunit;

namespace Tests
{
    public class CategoryTests
    {
        /// <summary>Edit > Add New Category, answered with a name (and Context chosen if asked).</summary>
        private static void AddCat(App app, string name, bool context = false)
        {
            // Queued before the Click below, which blocks in the modal dialog until App's timer
            // runs this answer.
            app.Expect<frmAddCat>(f =>
            {
                App.Type(f, "txtName", name);
                if (context)
                    App.Field<RadioButton>(f, "rbContext").Checked = true;
                App.Ok(f);
            });
            app.Click("addNewCategoryToolStripMenuItem");
        }

        private static void Pick(App app, string text)
        {
            // App.Node finds a node by its shown text, unlike App.Select, which uses the node's
            // Name key; setting SelectedNode raises the tree's AfterSelect, and the Pump lets its
            // handler finish.
            app.Get<TreeView>("tvCats").SelectedNode = app.Node(text);
            app.Pump();
        }

        /// <summary>Stores a task; due and start are days from today, below -999 a date before 1971.</summary>
        private static void Task(string name, int due, string project = "Work", string context = "None", string status = "None", int? start = null)
        {
            easyTaskDataSet data = new easyTaskDataSet();
            // Example: due -1000 stores 1 January 1970, and since start defaults to due, the start
            // date is the same.
            Func<int, DateTime> day = d => d < -999 ? new DateTime(1970, 1, 1) : DateTime.Today.AddDays(d);
            data.actions.Rows.Add(null, day(due), name, DateTime.Now, " ", "", project, context, 1, "None", "", status, day(start ?? due));
            new actionsTableAdapter().Update(data.actions);
        }

        private static string[] Values(string table, string column)
        {
            return App.Rows(table).Select(r => r[column].ToString()).OrderBy(s => s).ToArray();
        }

        private static string[] Shown(App app)
        {
            // Column 3 holds the description, as App.Current also assumes; sorting makes the
            // result independent of grid order.
            return app.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void AddCategoryStoresProjectSubProjectAndContextAndShowsThemAtOnce()
        {
            using (App app = new App())
            {
                AddCat(app, "Home");
                Pick(app, "Home");
                AddCat(app, "Sub");
                AddCat(app, "Phone", true);

                // Projects are stored as name|parent, with top-level ones under Projects, and
                // EasyTask is there from the start; contexts are stored by bare name in their own
                // table.
                Assert.Equal(new[] { "EasyTask", "Home|Projects", "Sub|Home" }, Values("projects", "project"));
                Assert.Equal(new[] { "Phone" }, Values("context", "context"));
                Assert.Equal("Projects", app.Node("Home").Parent.Text);
                Assert.Equal("Home", app.Node("Sub").Parent.Text);
                Assert.Equal("Context", app.Node("Phone").Parent.Text);
            }
        }

        [Fact]
        public void RenameCategoryCarriesTasksAndChildrenAlongAndIsLogged()
        {
            using (App app = new App())
            {
                AddCat(app, "Home");
                Pick(app, "Home");
                AddCat(app, "Sub");
                AddCat(app, "Phone", true);
                Task("Paint", 1, "Home", "Phone");

                Pick(app, "Home");
                app.Expect<frmAddCat>(f => { App.Type(f, "txtName", "House"); App.Ok(f); });
                app.Click("editCategoryToolStripMenuItem");
                Pick(app, "Phone");
                app.Expect<frmAddCat>(f => { App.Type(f, "txtName", "Mobile"); App.Ok(f); });
                app.Click("editCategoryToolStripMenuItem");

                // Renaming Home rewrites its own row, the parent part of Sub's row and Paint's
                // project; renaming Phone rewrites the context row and Paint's context.
                Assert.Equal(new[] { "EasyTask", "House|Projects", "Sub|House" }, Values("projects", "project"));
                Assert.Equal(new[] { "Mobile" }, Values("context", "context"));
                Assert.Equal(new[] { "House" }, Values("actions", "project"));
                Assert.Equal(new[] { "Mobile" }, Values("actions", "context"));
                Assert.Equal("House", app.Node("Sub").Parent.Text);
                // The rename is logged as one line: the new name and parent, then the old name and
                // parent, separated by <:>.
                Assert.Contains("X<:>House<:>Projects<:>Home<:>Projects<:>", File.ReadAllLines(App.DataFile("DelComp.txt")));
            }
        }

        [Fact]
        public void RemoveCategoryDeletesProjectAndContextAndIsLogged()
        {
            using (App app = new App())
            {
                AddCat(app, "Home");
                AddCat(app, "Phone", true);

                Pick(app, "Home");
                // Removing asks for confirmation; any other dialog would be cancelled and listed
                // as unexpected, which fails the test in Dispose.
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeCategoryToolStripMenuItem");
                Pick(app, "Phone");
                app.ExpectMessage(DialogResult.Yes);
                app.Click("removeCategoryToolStripMenuItem");

                Assert.Equal(new[] { "EasyTask" }, Values("projects", "project"));
                Assert.Empty(App.Rows("context"));
                Assert.Null(app.Node("Home"));
                Assert.Null(app.Node("Phone"));
                Assert.Equal(new[] { "I<:>Home<:>Projects<:>", "I<:>Phone<:>Context<:>" }, File.ReadAllLines(App.DataFile("DelComp.txt")));
            }
        }

        [Fact]
        public void TaskDialogAddButtonsStoreNewCategoriesAndCancelChangesNothing()
        {
            using (App app = new App())
            {
                // Each add button opens a frmNewSmall from inside this handler; App runs the
                // handler after its timer tick, so the timer can answer those nested dialogs with
                // the three answers queued below, in order.
                app.Expect<frmAddAction>(f =>
                {
                    App.Ok(f, "cmdAddProject");
                    App.Ok(f, "cmdAddContext");
                    App.Ok(f, "cmdAddProject");
                    App.Type(f, "txtAction", "Mow");
                    App.Ok(f);
                });
                app.Expect<frmNewSmall>(f => { App.Type(f, "txtName", "Garden"); App.Ok(f); });
                app.Expect<frmNewSmall>(f => { App.Type(f, "txtName", "Outside"); App.Ok(f); });
                // Cancelling the third dialog adds no Nope category and leaves Garden as the
                // task's project.
                app.Expect<frmNewSmall>(f => { App.Type(f, "txtName", "Nope"); App.Ok(f, "cmdCancel"); });
                app.Click("addNewActionToolStripMenuItem");

                Assert.Equal(new[] { "EasyTask", "Garden|Projects" }, Values("projects", "project"));
                Assert.Equal(new[] { "Outside" }, Values("context", "context"));
                Assert.Equal(new[] { "Garden" }, Values("actions", "project"));
                Assert.Equal(new[] { "Outside" }, Values("actions", "context"));
                Assert.Equal("Projects", app.Node("Garden").Parent.Text);
                Assert.Equal("Context", app.Node("Outside").Parent.Text);
                Assert.Null(app.Node("Nope"));
            }
        }

        /// <summary>
        /// The views of tvCats_AfterSelect: a project node (EasyTask), a context node (Phone) and
        /// the date categories, which compare midnight dates as short-date strings.
        /// </summary>
        [Theory]
        [InlineData("EasyTask", false, "Old")]
        [InlineData("Phone", false, "Today")]
        [InlineData("inbox", false, "Yesterday")]
        [InlineData("next", false, "In3")]
        [InlineData("older", false, "Old Yesterday")]
        [InlineData("today", false, "Today")]
        [InlineData("tomorrow", false, "Tomorrow")]
        [InlineData("next7", false, "In3 Tomorrow")]
        [InlineData("someday", false, "In30 NoDate")]
        [InlineData("completed", false, "Done")]
        [InlineData("today", true, "In30 Today")]
        public void CategoryNodeShowsExactlyItsTasksAndTheirCount(string node, bool useCalDate, string expected)
        {
            using (App app = new App())
            {
                AddCat(app, "Phone", true);
                Task("Done", 2);
                // Done is completed from the Projects view, so that among the expected lists only
                // the completed node shows it.
                app.Select("Projects");
                app.Current("Done");
                app.Click("actionCompletedToolStripMenuItem");
                Task("Old", -5, "EasyTask");
                Task("Yesterday", -1, "Inbox");
                Task("Today", 0, "Work", "Phone");
                Task("Tomorrow", 1);
                Task("In3", 3, status: "Next Action");
                Task("In30", 30, status: "Someday", start: 0);
                Task("NoDate", -1000);
                // useCalDate is a saved setting shared by every App in the process and is not
                // reset by App's constructor, so the finally puts it back even if selecting
                // throws.
                App.Setting("useCalDate", useCalDate);
                try
                {
                    // EasyTask and Phone are found by their shown text; the date categories, such
                    // as next7, are found by their Name key.
                    if (app.Node(node) != null)
                        Pick(app, node);
                    else
                        app.Select(node);
                }
                finally
                {
                    App.Setting("useCalDate", false);
                }
                // Expected lists are written in sorted order to match Shown: someday lists In30,
                // whose status is Someday, and NoDate with its 1970 date; with useCalDate on,
                // today also lists In30, which is due in 30 days but starts today.
                string[] shown = expected.Split(' ');
                Assert.Equal(shown, Shown(app));
                // The status label counts the same rows, e.g. Total Actions:2 for older.
                Assert.Equal("Total Actions:" + shown.Length, app.Get<ToolStripItem>("lblStatus").Text);
            }
        }
    }
}
