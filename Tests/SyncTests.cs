/*
 * Runs the task manager's sync paths end to end: online sync against a separately started server
 * process, a text exchange file in the config folder, a line protocol a phone speaks over a
 * socket, and single remote lines passed by reflection to the window's handlers. For online sync,
 * one local config folder plays two copies of the same account: Swap moves one copy's app-data
 * files aside and brings the other's back between runs of App. The helpers at the bottom build
 * protocol lines, play the phone on a worker thread while the window keeps handling messages, and
 * set the settings each case needs. Cases change shared settings and files, and they restore them
 * in finally blocks.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EasyTask_Manager;
using Xunit;

namespace Tests
{
    public class SyncTests
    {
        /// <summary>
        /// Path of the exchange file that the file sync writes and reads. Each task is a block of
        /// lines: a "Subject: " line, then a DueDate line, then a Complete line, as this test
        /// writes it and as the Regex and Subjects rely on.
        /// </summary>
        private static readonly string Outlook = Path.Combine(App.Config, "EasyTask", "outlookTasks.txt");

        [Fact]
        public void OnlineSyncCarriesTasksCategoriesAndRemovalsToAnotherCopyOfTheAccount()
        {
            // A fresh random temp folder holds both account copies (A and B) and the server's
            // data, so nothing is shared with earlier runs; finally deletes all of it.
            string copies = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string a = Path.Combine(copies, "A"), b = Path.Combine(copies, "B");
            // Binding to port 0 lets the system pick a free port, which is read back and released
            // at once so the server process can listen on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server gets the port and its own data folder. Its output is redirected so the
            // test can wait for its first line before any client connects.
            Process server = Process.Start(new ProcessStartInfo("mono", "SyncServer.exe " + port + " " + Path.Combine(copies, "server")) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                server.StandardOutput.ReadLine(); // it prints its address once it listens
                DataRow sent;
                // First copy: turn online sync on, add a plain task and a task with every field
                // filled in, then sync from the menu. The synced row is kept in `sent` so the
                // second copy's download can be compared column by column.
                using (App app = new App())
                {
                    Online(port);
                    app.AddTask("Pay rent", f => App.Type(f, "cmbProject", "EasyTask"));
                    // Home is filed as a project and Phone as a context; the second copy must
                    // receive both, Home stored as "Home|Projects".
                    AddCat(app, "Home", false);
                    AddCat(app, "Phone", true);
                    app.AddTask("Call Bob", f =>
                    {
                        App.Type(f, "cmbProject", "Home");
                        App.Type(f, "cmbContext", "Phone");
                        App.Type(f, "cmbStatus", "Next Action");
                        App.Type(f, "txtImportance", "2");
                        App.Type(f, "txtNotes", "Bring keys & card");
                        // A fixed due date makes the dueDate column compare exactly between the
                        // two copies.
                        App.Field<DateTimePicker>(f, "txtDueDate").Value = new DateTime(2030, 5, 1);
                        App.Type(f, "cmbRecType", "Daily");
                        App.Field<RadioButton>(f, "rbDDaily").Checked = true;
                    });
                    app.Click("syncToolStripMenuItem");
                    sent = App.Rows("actions").Single(r => r["description"].ToString() == "Call Bob");
                    // extra1 must hold the repeat code stored from the Daily choice after the sync
                    // has run.
                    Assert.Equal("DA", sent["extra1"]);
                }

                // A does not hold anything yet and B does not exist, so copy one's files go to A
                // and the second App starts on an empty config folder, as a new copy of the same
                // account.
                Swap(a, b);
                // Second copy: a toolbar sync must download both tasks with matching data and the
                // new project and context.
                using (App app = new App())
                {
                    Online(port);
                    app.Click("tbtSync");
                    Assert.Equal(new[] { "Call Bob", "Pay rent" }, App.Descriptions());
                    DataRow got = App.Rows("actions").Single(r => r["description"].ToString() == "Call Bob");
                    // These columns carry the task's content; id is left out of the comparison.
                    foreach (string column in new[] { "dueDate", "calDate", "notes", "project", "context", "impor", "extra1", "extra2", "extra3" })
                        Assert.Equal(sent[column], got[column]);
                    // Project rows as stored: the default project is bare, and the one added under
                    // the Projects node carries "|Projects".
                    Assert.Equal(new[] { "EasyTask", "Home|Projects" }, App.Rows("projects").Select(r => r["project"].ToString()).OrderBy(s => s));
                    Assert.Equal(new[] { "Phone" }, App.Rows("context").Select(r => r["context"]));
                }

                // Copy two's files go to B and copy one's come back from A, so the next run is the
                // first copy again.
                Swap(b, a);
                using (App app = new App(false))
                {
                    // In copy one, Pay rent is removed with the confirmation answered Yes and then
                    // synced, so the removal goes up to the server.
                    app.Current("Pay rent");
                    app.ExpectMessage(DialogResult.Yes);
                    app.Click("removeActionToolStripMenuItem");
                    app.Click("syncToolStripMenuItem");
                    Assert.Equal(new[] { "Call Bob" }, App.Descriptions());
                }

                // Back in copy two, a plain sync must drop Pay rent, which shows that the removal
                // travelled through the server.
                Swap(a, b);
                using (App app = new App(false))
                {
                    app.Click("tbtSync");
                    Assert.Equal(new[] { "Call Bob" }, App.Descriptions());
                }
            }
            finally
            {
                // The server is killed before the folder is deleted, so the folder, including its
                // data, is no longer in use.
                server.Kill();
                Directory.Delete(copies, true);
            }
        }

        [Fact]
        public void OutlookSyncExportsTodaysOrAllTasksAndRemovesTasksCompletedThere()
        {
            // Start without the exchange file, so it holds only what this test writes and what the
            // program exports.
            if (File.Exists(Outlook))
                File.Delete(Outlook);
            try
            {
                using (App app = new App())
                {
                    App.Setting("syncEnableOutlook", "Checked");
                    app.AddTask("Today task");
                    // With the start date unchecked, this task does not count as today's. With
                    // syncAllTasks off it must stay out of the export.
                    app.AddTask("Later task", f => App.Field<CheckBox>(f, "chbStartDate").Checked = false);
                    // A task block written as if it was made on the other side. The sync must
                    // import it into actions and keep it in the file.
                    File.WriteAllText(Outlook, "Subject: Made in Outlook\nDueDate: 2030-05-01 00:00:00\nComplete: False\n\n");
                    App.Setting("syncAllTasks", false);
                    app.Click("syncToolStripMenuItem");
                    Assert.Equal(new[] { "Later task", "Made in Outlook", "Today task" }, App.Descriptions());
                    Assert.Equal(new[] { "Made in Outlook", "Today task" }, Subjects());

                    // With syncAllTasks on, the next sync also exports the task that has no start
                    // date.
                    App.Setting("syncAllTasks", true);
                    app.Click("tbtSync");
                    Assert.Equal(new[] { "Later task", "Made in Outlook", "Today task" }, Subjects());

                    // The pattern captures Later task's Subject line plus the single line after
                    // it, then rewrites the Complete line that follows to True. For example,
                    // "Subject: Later task\nDueDate: …\nComplete: False" becomes the same block
                    // ending "Complete: True". It only matches if Complete comes exactly one line
                    // after Subject.
                    File.WriteAllText(Outlook, Regex.Replace(File.ReadAllText(Outlook), "(Subject: Later task\n.*\n)Complete: False", "$1Complete: True"));
                    // A task marked complete in the file must be removed from actions and from the
                    // file on the next sync.
                    app.Click("tbtSync");
                    Assert.Equal(new[] { "Made in Outlook", "Today task" }, App.Descriptions());
                    Assert.Equal(new[] { "Made in Outlook", "Today task" }, Subjects());
                }
            }
            finally
            {
                // Settings outlive the test, so syncAllTasks is reset and the exchange file is
                // removed even when an assertion failed.
                App.Setting("syncAllTasks", false);
                File.Delete(Outlook);
            }
        }

        // All Wi-Fi cases are here: the program closes its listening socket on port 3467 only when Wi-Fi sync is turned off.
        [Fact]
        public void WifiSyncAppliesThePhonesLinesOnTheWindowsThreadAndKeepsListening()
        {
            // Deleting every EasyTask* file in the config folder makes the program start with a
            // new database and no earlier sync state.
            foreach (string file in Directory.GetFiles(App.Config, "EasyTask*"))
                File.Delete(file);
            // Online and file sync are turned off so only the Wi-Fi path runs. The paired-phone
            // setting goes back to its default, so phone1 counts as a first phone.
            App.Setting("syncEnabled", "");
            App.Setting("syncEnableOutlook", "");
            App.Setting("wifiSyncEnabled", "Checked");
            App.Setting("pairediPhone", App.Settings.Properties["pairediPhone"].DefaultValue);
            try
            {
                using (App app = new App(false))
                {
                    // mPublishing must already be true once the window has started, with nothing
                    // else done first.
                    Assert.True(app.Get<bool>("mPublishing"));
                    AddCat(app, "Work", false);
                    AddCat(app, "Errand", true);
                    app.AddTask("Edit me", f => App.Type(f, "cmbProject", "Work"));
                    app.AddTask("Remove me");
                    app.AddTask("Complete me");
                    // The online id of Edit me, read from extra2, lets the phone's T line address
                    // that row by id rather than by description.
                    string oid = App.Rows("actions").Single(r => r["description"].ToString() == "Edit me")["extra2"].ToString();
                    // The window thread's id is recorded. Any change to an actions row that is
                    // raised on another thread sets `elsewhere`, so the assertion after the
                    // session shows that every line was applied on the window's thread.
                    int window = Thread.CurrentThread.ManagedThreadId;
                    bool elsewhere = false;
                    app.Get<easyTaskDataSet>("easyTaskDataSet").actions.RowChanged += (sender, e) => elsewhere |= Thread.CurrentThread.ManagedThreadId != window;

                    // The first phone is paired without a question; a D line after T lines removes the task it names, and C
                    // completes it, while a view that does not show them is open.
                    app.Select("inbox");
                    string answer = Phone(app, "H<:>phone1", "C<:>Complete me<:>",
                        "T<:>Edit me<:>Work<:>Car<:>None<:>1<:>0000-00-00 00:00:00<:>0000-00-00 00:00:00<:>2099-01-01 00:00:00<:>changed<:><:><:>" + oid,
                        "T<:>Phone task<:>Garden<:>Car<:>Someday<:>3<:>2030-05-01 00:00:00<:>0000-00-00 00:00:00<:>2030-01-01 00:00:00<:>from phone<:><:><:>PHONEID00001",
                        "D<:>Remove me<:>", NewTask("Cut short").Substring(0, NewTask("Cut short").Length - 3),
                        "Z<:>Projects<:>Garden", "Z<:>Bob's<:>Sub", "Z<:>Context<:>Car", "X<:>Office<:>Projects<:>Work<:>Projects", "I<:>Errand<:>CONTEXT<:>");
                    Assert.False(elsewhere);
                    Assert.Equal("phone1", App.Settings["pairediPhone"]);
                    Assert.Equal(new[] { "Edit me", "Phone task" }, App.Descriptions());
                    Assert.Equal(new[] { "Complete me" }, App.Descriptions("completed"));
                    DataRow edited = App.Rows("actions").Single(r => r["description"].ToString() == "Edit me");
                    Assert.Equal(new object[] { "changed", "Car", "Office" }, new[] { edited["notes"], edited["context"], edited["project"] });
                    DataRow added = App.Rows("actions").Single(r => r["description"].ToString() == "Phone task");
                    Assert.Equal(new object[] { "Garden", "Car", "Someday", (short)3, "from phone", "PHONEID00001", new DateTime(2030, 5, 1) },
                        new[] { added["project"], added["context"], added["extra3"], added["impor"], added["notes"], added["extra2"], added["dueDate"] });
                    Assert.Equal(new[] { "EasyTask", "Garden|Projects", "Office|Projects", "Sub|Bob's" }, App.Rows("projects").Select(r => r["project"].ToString()).OrderBy(s => s));
                    Assert.Equal(new[] { "Car" }, App.Rows("context").Select(r => r["context"]));

                    // The answer holds the program's own T lines with current values, so Edit me
                    // goes back under its new project, Office.
                    Assert.Contains("T<:>Phone task<:>Garden<:>Car<:>", answer);
                    Assert.Contains("T<:>Edit me<:>Office<:>Car<:>", answer);
                    Assert.DoesNotContain("T<:>Remove me", answer);
                    // The answer's Z lines are checked with the separator that follows them, and
                    // the project line has an extra empty field before it.
                    Assert.Contains("Z<:>Projects<:>Garden<:><:new:>", answer);
                    Assert.Contains("Z<:>Context<:>Car<:new:>", answer);

                    // A phone that skips pairing, or a new phone refused, is sent nothing and closed; the paired phone's next sync is handled.
                    Assert.Equal("", Phone(app, NewTask("Unpaired")));
                    // A second phone prompts a question; answering No refuses it, so its session
                    // gets an empty answer.
                    app.ExpectMessage(DialogResult.No);
                    Assert.Equal("", Phone(app, "H<:>phone2", NewTask("Not mine")));
                    // The paired phone's later session is still answered, and its task is added.
                    Assert.Contains("T<:>Edit me<:>", Phone(app, "H<:>phone1", NewTask("Second")));

                    // Wi-Fi sync turned off closes its listener, turned on again it listens anew.
                    foreach (bool on in new[] { false, true })
                    {
                        // The preferences dialog sets the Wi-Fi box and confirms. While it is off,
                        // connecting fails, and Phone returns the exception text containing
                        // SocketException.
                        app.Expect<frmSyncPrefs>(f => { App.Field<CheckBox>(f, "ckbWifi").Checked = on; App.Ok(f); });
                        app.Click("syncPreferencesToolStripMenuItem");
                        if (!on)
                            Assert.Contains("SocketException", Phone(app, "H<:>phone1", NewTask("Off")));
                    }
                    // After switching it back on, a new session must be handled again. The final
                    // list excludes Unpaired, Not mine, Off and Cut short.
                    Phone(app, "H<:>phone1", NewTask("Third"));
                    Assert.Equal(new[] { "Edit me", "Phone task", "Second", "Third" }, App.Descriptions());
                }
            }
            finally
            {
                // Wi-Fi sync is turned off again so later tests do not start with the listener.
                App.Setting("wifiSyncEnabled", "Unchecked");
            }
        }

        [Fact]
        public void RemoteTaskLinesUpdateByOnlineIdWhenNewerOrByDescriptionAndDeleteOrComplete()
        {
            using (App app = new App())
            {
                app.AddTask("Alpha");
                app.AddTask("Beta");
                app.AddTask("Gamma");
                string id = App.Rows("actions").Single(r => r["description"].ToString() == "Alpha")["extra2"].ToString();

                // The date compared for being newer is older than the row's, so this line,
                // although it matches by id, changes nothing.
                Remote(app, "T", "Alpha renamed", "Old", "", "2000-01-01 00:00:00", "", id);
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, App.Descriptions());
                // With a later date, the line matches Alpha by id and replaces its description,
                // project, context and notes.
                Remote(app, "T", "Alpha renamed", "Work", "Car", "2099-01-01 00:00:00", "new notes", id);
                // No row has this id, so the line matches Beta by description and stores the notes
                // and the given id in extra2.
                Remote(app, "T", "Beta", "", "", "2099-01-01 00:00:00", "beta notes", "BETAID00001");
                DataRow[] rows = App.Rows("actions").OrderBy(r => r["description"]).ToArray();
                Assert.Equal(new object[] { "Alpha renamed", "Work", "Car", "new notes", "DA", "Someday", id },
                    new[] { "description", "project", "context", "notes", "extra1", "extra3", "extra2" }.Select(c => rows[0][c]));
                Assert.Equal(new object[] { "Beta", "beta notes", "BETAID00001", new DateTime(2030, 5, 1) }, new[] { "description", "notes", "extra2", "dueDate" }.Select(c => rows[1][c]));

                // The inbox view is selected, so the rows that are removed and completed are not
                // the ones on display.
                app.Select("inbox");
                // D removes Beta from actions, and C moves Gamma into the completed table.
                Remote(app, "D", "Beta", "", "x");
                Remote(app, "C", "Gamma");
                Assert.Equal(new[] { "Alpha renamed" }, App.Descriptions());
                Assert.Equal(new[] { "Gamma" }, App.Descriptions("completed"));
            }
        }

        [Fact]
        public void RemoteCategoryLinesAddSubProjectsAndContextsOnce()
        {
            using (App app = new App())
            {
                // Each line is applied twice; the second copy must add nothing. A project line
                // stores "child|parent", and Context lines go to the context table.
                foreach (string[] line in new[] { new[] { "Z", "EasyTask", "Sub" }, new[] { "Z", "EasyTask", "Sub" }, new[] { "Z", "Bob's", "Sub" }, new[] { "Z", "Bob's", "Sub" }, new[] { "Z", "Context", "Car" }, new[] { "Z", "Context", "Car" } })
                    App.Call(app.Form, "applyRemoteCategory", new object[] { line });
                Assert.Equal(new[] { "EasyTask", "Sub|Bob's", "Sub|EasyTask" }, App.Rows("projects").Select(r => r["project"].ToString()).OrderBy(s => s));
                Assert.Equal(new[] { "Car" }, App.Rows("context").Select(r => r["context"]));
            }
        }

        /// <summary>
        /// Builds a complete T line for the default project with a fixed due date, a single-space
        /// note and an empty last field.
        /// </summary>
        private static string NewTask(string description)
        {
            return "T<:>" + description + "<:>EasyTask<:>Car<:>None<:>1<:>2030-05-01 00:00:00<:>0000-00-00 00:00:00<:>2030-01-01 00:00:00<:> <:><:><:>";
        }

        // Plays the phone: sends the lines in two parts, then reads the program's answer while the window handles them.
        private static string Phone(App app, params string[] lines)
        {
            string answer = null;
            // The phone runs on its own thread because the window thread has to keep handling
            // messages while the lines are applied there.
            Thread phone = new Thread(() =>
            {
                try
                {
                    // The 5000 ms receive timeout makes a read with no answer end in an exception
                    // rather than hang the test.
                    TcpClient client = new TcpClient("127.0.0.1", 3467) { ReceiveTimeout = 5000 };
                    byte[] bytes = Encoding.ASCII.GetBytes(string.Join("<:new:>", lines));
                    // The bytes are sent in two halves with a pause, so the program has to put
                    // together a message that arrives in pieces. For example, 41 bytes go as 20
                    // and then 21.
                    client.GetStream().Write(bytes, 0, bytes.Length / 2);
                    Thread.Sleep(100);
                    client.GetStream().Write(bytes, bytes.Length / 2, bytes.Length - bytes.Length / 2);
                    // Shutting down the send side marks the end of the message. ReadToEnd then
                    // returns once the program closes the connection.
                    client.Client.Shutdown(SocketShutdown.Send);
                    answer = new StreamReader(client.GetStream()).ReadToEnd();
                    client.Close();
                }
                catch (Exception e)
                {
                    // The exception text becomes the answer; the Wi-Fi-off case looks for
                    // SocketException in it.
                    answer = e.ToString();
                }
            });
            phone.Start();
            // Pumping messages instead of joining the thread keeps the window able to handle the
            // session until the phone is done.
            while (phone.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // A final pump lets the window finish any work the session queued after the connection
            // closed.
            app.Pump();
            return answer;
        }

        // Calls the handler of one line of the server's answer as syncOnline does.
        private static void Remote(App app, string kind, string description, params string[] more)
        {
            // Two views sorted by description and by extra2 let the handlers look up rows either
            // way. AllowEdit lets them change rows through the views.
            easyTaskDataSet data = app.Get<easyTaskDataSet>("easyTaskDataSet");
            DataView byDescription = new DataView(data.actions) { Sort = "description", AllowEdit = true };
            DataView byId = new DataView(data.actions) { Sort = "extra2", AllowEdit = true };
            if (kind == "T")
                App.Call(app.Form, "applyRemoteTask", new[] { kind, description, more[0], more[1], "2", "2030-05-01 00:00:00", "0000-00-00 00:00:00", more[2], more[3], "E", "", more[4], "Someday" }, byDescription, byId);
            if (kind == "D")
                App.Call(app.Form, "applyRemoteDeletion", new[] { kind, description, more[0], more[1] }, byDescription, byId);
            if (kind == "C")
                App.Call(app.Form, "applyRemoteCompletion", new[] { kind, description }, byDescription);
        }

        /// <summary>
        /// Points online sync at the local server on the chosen port, using a fixed account.
        /// </summary>
        private static void Online(int port)
        {
            App.Setting("syncEnabled", "Checked");
            App.Setting("syncID", "tester");
            App.Setting("syncPWD", "se&c+ret");
            App.Setting("syncServer", "http://127.0.0.1:" + port);
        }

        // Moves this copy's files (app-data files named EasyTask...) to 'away' and brings back those kept in 'back'.
        private static void Swap(string away, string back)
        {
            // Creating a directory that already exists does nothing, so a repeated Swap into A or
            // B works.
            Directory.CreateDirectory(away);
            foreach (string file in Directory.GetFiles(App.Config, "EasyTask*"))
                File.Move(file, Path.Combine(away, Path.GetFileName(file)));
            // On the first swap `back` does not exist yet, so the config folder is left empty and
            // the next App starts as a new copy.
            if (Directory.Exists(back))
                foreach (string file in Directory.GetFiles(back))
                    File.Move(file, Path.Combine(App.Config, Path.GetFileName(file)));
        }

        /// <summary>
        /// Selects the Projects node first, then answers the category dialog with the name and the
        /// project or context choice.
        /// </summary>
        private static void AddCat(App app, string name, bool context)
        {
            app.Select("Projects");
            app.Expect<frmAddCat>(f =>
            {
                App.Type(f, "txtName", name);
                App.Field<RadioButton>(f, context ? "rbContext" : "rbProjects").Checked = true;
                App.Ok(f);
            });
            app.Click("addNewCategoryToolStripMenuItem");
        }

        private static string[] Subjects()
        {
            // Substring(9) drops the "Subject: " prefix, which is nine characters long. The names
            // are sorted so they compare with sorted lists.
            return File.ReadAllLines(Outlook).Where(l => l.StartsWith("Subject: ")).Select(l => l.Substring(9)).OrderBy(s => s).ToArray();
        }
    }
}
