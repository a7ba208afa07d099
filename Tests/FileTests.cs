/*
 * Checks printing, export, the preference dialogs and the help menu items by seeding tasks
 * straight into the actions table, clicking menu items of the main window and reading the files it
 * writes to the app-data folder. Opened pages and files are checked through App.WasOpened, which
 * reads the list kept by the tests' own opener. Tests that change saved settings run inside
 * Restoring, so values the dialogs save to disk are put back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EasyTask_Manager;
using EasyTask_Manager.easyTaskDataSetTableAdapters;
using Xunit;

namespace Tests
{
    public class FileTests
    {
        private static void Task(string name, int due, string project, string context, string notes = " ")
        {
            easyTaskDataSet data = new easyTaskDataSet();
            DateTime d = DateTime.Today.AddDays(due);
            // The same date d is stored as both due and start, so the full print of A1 shows one
            // date for Start and Due; the blank-space notes default leaves only A1 with real
            // notes.
            data.actions.Rows.Add(null, d, name, DateTime.Today, notes, "", project, context, 1, "None", "", "None", d);
            new actionsTableAdapter().Update(data.actions);
        }

        private static void Tasks()
        {
            // Due offsets +1 for A2, +2 for B1 and +3 for A1 give each task a distinct date, and
            // the three land in two projects and two contexts.
            Task("B1", 2, "Beta", "Car");
            Task("A1", 3, "Alpha", "Desk", "Ring first");
            Task("A2", 1, "Alpha", "Car");
        }

        /// <summary>Runs body, then puts the settings named back as they were and saves them.</summary>
        private static void Restoring(string[] names, Action body)
        {
            // Read before body runs, and so before App's constructor resets some of these
            // settings; the Save in finally writes the earlier values back over anything a dialog
            // saved.
            object[] old = names.Select(n => App.Settings[n]).ToArray();
            try
            {
                body();
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    App.Setting(names[i], old[i]);
                App.Settings.Save();
            }
        }

        private static object[] Saved(string[] names)
        {
            return names.Select(n => App.Settings[n]).ToArray();
        }

        /// <summary>A printed row's description, or "#name" for a group header.</summary>
        private static string Token(string line)
        {
            // A header line such as <br><br>Alpha<br><hr> gives #Alpha, and a task row ending in
            // 90%">A1</td></tr><br> gives A1; a line matching neither gives an empty string, as
            // group 2 then has no value.
            Match m = Regex.Match(line, "^<br><br>(.*)<br><hr>$|90%\">(.*)</td></tr><br>$");
            return m.Groups[1].Success ? "#" + m.Groups[1].Value : m.Groups[2].Value;
        }

        [Theory]
        [InlineData("No Sort", "A2 B1 A1")]
        [InlineData("Projects", "#Alpha A1 A2 #Beta B1")]
        [InlineData("Context", "#Car B1 A2 #Desk A1")]
        public void PrintPutsTheTasksWhereTheTemplateSaysHereSortedAndGrouped(string sort, string expected)
        {
            using (App app = new App())
            {
                Tasks();
                App.Setting("printer", sort);
                app.Click("printToolStripMenuItem");

                string[] template = File.ReadAllLines("printTemplate.htm");
                string[] lines = File.ReadAllLines(App.DataFile("tempPrint.htm"));
                int here = Array.IndexOf(template, "here");
                // The print is the template with its single here line replaced by the rows, so
                // there are lines.Length - template.Length + 1 of them; e.g. a 10-line template
                // with here at index 4 and a 12-line print gives rows at indexes 4 to 6.
                string[] rows = lines.Skip(here).Take(lines.Length - template.Length + 1).ToArray();
                // Putting here back between the lines before and after the rows must rebuild the
                // template exactly, so no other template line changed.
                Assert.Equal(template, lines.Take(here).Concat(new[] { "here" }).Concat(lines.Skip(here + rows.Length)));
                // No Sort follows the due dates (A2, B1, A1), and each grouped sort puts a #name
                // header before its group's rows.
                Assert.Equal(expected, string.Join(" ", rows.Select(Token)));

                App.Setting("fullPrint", true);
                app.Click("printToolStripMenuItem");
                App.Setting("fullPrint", false);
                // Full print shows start and due as month/day, and A1's are both today plus three
                // days, followed by its notes.
                string d = DateTime.Today.AddDays(3).ToString("MM/dd");
                Assert.Matches("Start:" + d + ".*Due:" + d + ".*Ring first", File.ReadAllText(App.DataFile("tempPrint.htm")));
                // The print is opened by its full path in the app-data folder.
                Assert.True(App.WasOpened(App.DataFile("tempPrint.htm")));
            }
        }

        [Fact]
        public void ExportWritesTheTasksToCsvAndPlainText()
        {
            using (App app = new App())
            {
                Tasks();
                app.Click("exportToCSVToolStripMenuItem");
                app.Click("exportInPlainTToolStripMenuItem");

                string d = DateTime.Today.AddDays(3).ToString();
                // A1's expected fields in column order without the id: due, description, created,
                // notes, the empty completed value, project, context, importance, the remaining
                // stored values and start.
                string[] a1 = { d, "A1", DateTime.Today.ToString(), "Ring first", "", "Alpha", "Desk", "1", "None", "", "None", d };
                string[] csv = File.ReadAllLines(App.DataFile("export.csv"));
                // The second CSV field is the description, and the rows keep their insertion order
                // B1, A1, A2.
                Assert.Equal(new[] { "B1", "A1", "A2" }, csv.Select(l => l.Split(',')[1]));
                Assert.Contains(string.Join(",", a1), csv);
                string[] txt = File.ReadAllLines(App.DataFile("export.txt"));
                Assert.Equal(new[] { "DueDate  Task  CompletedDate   Notes   Project   Context   Importance   CalDate", "" }, txt.Take(2));
                // Two header lines plus one line per task make five; each task line joins the same
                // fields with single spaces.
                Assert.Equal(5, txt.Length);
                Assert.Contains(string.Join(" ", a1), txt);
                Assert.True(App.WasOpened(App.DataFile("export.csv")));
                Assert.True(App.WasOpened(App.DataFile("export.txt")));
            }
        }

        private static void Choose(printPrefs f, string sort, bool on)
        {
            // Sets the sort and turns all three check boxes to the same value, so the saved
            // settings read as the sort followed by three equal booleans.
            App.Field<ComboBox>(f, "cmbSort").SelectedItem = sort;
            foreach (string box in new[] { "chbFullPrint", "chbUseCalDate", "chbNonUSDate" })
                App.Field<CheckBox>(f, box).Checked = on;
        }

        [Fact]
        public void PrintPreferencesAndOptionsSaveTheSortAndOptionsAndCancelChangesNothing()
        {
            string[] names = { "printer", "fullPrint", "useCalDate", "nonUSDate" };
            Restoring(names, () =>
            {
                using (App app = new App())
                {
                    app.Expect<printPrefs>(f => { Choose(f, "Context", true); App.Ok(f); });
                    app.Click("printPreferencesToolStripMenuItem");
                    // OK saves at once: printer holds the sort name, and the three options follow
                    // in the order of names.
                    Assert.Equal(new object[] { "Context", true, true, true }, Saved(names));

                    string shown = null;
                    // Options opens the same printPrefs dialog, which must first show the Context
                    // sort and NonUS option saved just before.
                    app.Expect<printPrefs>(f =>
                    {
                        shown = App.Field<ComboBox>(f, "cmbSort").Text + " " + App.Field<CheckBox>(f, "chbNonUSDate").Checked;
                        Choose(f, "Projects", false);
                        App.Ok(f);
                    });
                    app.Click("optionsToolStripMenuItem");
                    Assert.Equal("Context True", shown);
                    Assert.Equal(new object[] { "Projects", false, false, false }, Saved(names));

                    // Cancel must leave the values saved by the Options run.
                    app.Expect<printPrefs>(f => { Choose(f, "No Sort", true); App.Ok(f, "cmdCancel"); });
                    app.Click("printPreferencesToolStripMenuItem");
                    Assert.Equal(new object[] { "Projects", false, false, false }, Saved(names));
                }
            });
        }

        [Fact]
        public void SyncPreferencesShowTheSavedSettingsAndSaveChangedOnes()
        {
            string[] names = { "syncID", "syncPWD", "syncEnabled", "syncEnableOutlook", "wifiSyncEnabled", "syncAllTasks", "pairediPhone" };
            Restoring(names, () =>
            {
                using (App app = new App())
                {
                    // Set after App's constructor, which clears syncEnabled and syncEnableOutlook
                    // and sets wifiSyncEnabled to Unchecked; these are the values the dialog must
                    // show.
                    App.Setting("syncID", "me");
                    App.Setting("syncPWD", "pw");
                    App.Setting("syncEnabled", "Checked");
                    App.Setting("syncAllTasks", true);
                    App.Setting("pairediPhone", "Pocket");
                    string shown = null;
                    app.Expect<frmSyncPrefs>(f =>
                    {
                        Func<string, CheckBox> box = n => App.Field<CheckBox>(f, n);
                        shown = string.Join(" ", App.Field<Control>(f, "txtSyncID").Text, App.Field<Control>(f, "txtSyncPWD").Text, box("ckbSyncEnabled").Checked,
                            box("ckbOutlook").Checked, box("ckbSyncAllTasks").Checked, box("ckbWifi").Checked, App.Field<Control>(f, "lblPaired").Text);
                        App.Type(f, "txtSyncID", "you");
                        App.Type(f, "txtSyncPWD", "pw2");
                        box("ckbSyncEnabled").Checked = false;
                        box("ckbOutlook").Checked = true;
                        box("ckbSyncAllTasks").Checked = false;
                        App.Ok(f);
                    });
                    app.Click("syncPreferencesToolStripMenuItem");
                    // Checked shows as True, the cleared Outlook value and Unchecked wifi as
                    // False, and the paired name as the label text.
                    Assert.Equal("me pw True False True False Pocket", shown);
                    // Check-box settings other than syncAllTasks are saved as Checked or Unchecked
                    // strings, and syncAllTasks as a bool; the untouched wifi and paired values
                    // keep theirs.
                    Assert.Equal(new object[] { "you", "pw2", "Unchecked", "Checked", "Unchecked", false, "Pocket" }, Saved(names));
                }
            });
        }

        [Fact]
        public void DocumentationOpensAndAboutShowsTheProgramName()
        {
            using (App app = new App())
            {
                // Doc.htm is looked up relative to the current directory, which App sets to the
                // test binaries' folder, and the documentation item hands that relative name to
                // the opener.
                Assert.True(File.Exists("Doc.htm"));
                app.Click("documentationToolStripMenuItem");
                string name = null;
                app.Expect<frmAbout>(f => { name = App.Field<Label>(f, "label1").Text; App.Ok(f); });
                app.Click("aboutEasyTaskToolStripMenuItem");
                Assert.Equal("EasyTask Manager", name);
                Assert.True(App.WasOpened("Doc.htm"));
            }
        }
    }
}
