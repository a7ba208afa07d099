using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyTask_Manager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The program's main window as Program.Main starts it, with the modal dialogs that a test
    /// expects answered in order as they open. Each test starts from an empty app-data folder
    /// unless it asks to keep it.
    /// </summary>
    public sealed class App : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly Queue<KeyValuePair<string, Action<Form>>> answers = new Queue<KeyValuePair<string, Action<Form>>>();
        private readonly List<Form> answered = new List<Form>();
        private readonly Timer timer = new Timer();
        public readonly List<string> Unexpected = new List<string>();
        public readonly frmEasyTask Form;

        static App()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // What the program opens (pages, files) is recorded by an xdg-open of the tests' own.
            string bin = Path.Combine(Path.GetTempPath(), "opener" + Environment.TickCount);
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + Opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>The file where each page or file that the program opened is listed.</summary>
        public static readonly string Opened = Path.Combine(Path.GetTempPath(), "opened" + Environment.TickCount + ".txt");

        /// <summary>Whether the program opened target, waiting a little for the opener to list it.</summary>
        public static bool WasOpened(string target)
        {
            for (int i = 0; i < 50; i++)
            {
                if (File.Exists(Opened) && File.ReadAllLines(Opened).Contains(target))
                    return true;
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        public App(bool fresh = true)
        {
            if (fresh)
            {
                foreach (string file in Directory.GetFiles(Config, "EasyTask*"))
                    File.Delete(file);
                Setting("syncEnabled", "");
                Setting("syncEnableOutlook", "");
                Setting("wifiSyncEnabled", "Unchecked");
                Setting("printer", "");
            }
            timer.Interval = 50;
            timer.Tick += answer;
            timer.Start();
            Expect<frmBuy>(f => f.Close());
            Form = new frmEasyTask();
            Form.Show();
            Pump();
        }

        public static string Config
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>A file of the program's app-data folder, named as the program names it.</summary>
        public static string DataFile(string name)
        {
            return Path.Combine(Config, "EasyTask") + "\\" + name;
        }

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(frmEasyTask).Assembly.GetType("EasyTask_Manager.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public static void Setting(string name, object value)
        {
            Settings[name] = value;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public T Get<T>(string field)
        {
            return Field<T>(Form, field);
        }

        public object Call(string method, params object[] args)
        {
            return Call(Form, method, args);
        }

        /// <summary>The next modal dialog to open must be a T; act answers it.</summary>
        public void Expect<T>(Action<T> act) where T : Form
        {
            answers.Enqueue(new KeyValuePair<string, Action<Form>>(typeof(T).Name, f => act((T)f)));
        }

        /// <summary>The next modal dialog must be a message box; it is answered with result.</summary>
        public void ExpectMessage(DialogResult result)
        {
            answers.Enqueue(new KeyValuePair<string, Action<Form>>("MessageBoxForm", f => f.DialogResult = result));
        }

        /// <summary>Clicks a menu item or tool-bar button of the main window.</summary>
        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Pump();
        }

        /// <summary>Clicks OK (or the button named) of a dialog after setting its text boxes.</summary>
        public static void Ok(Form dialog, string button = "cmdOk")
        {
            Field<Button>(dialog, button).PerformClick();
        }

        public static void Type(Form dialog, string box, string text)
        {
            Field<Control>(dialog, box).Text = text;
        }

        public void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        public void Select(string nodeName)
        {
            TreeView tree = Get<TreeView>("tvCats");
            tree.SelectedNode = tree.Nodes.Find(nodeName, true)[0];
            Pump();
        }

        public TreeNode Node(string text)
        {
            return Find(Get<TreeView>("tvCats").Nodes, text);
        }

        private static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        public DataGridView Grid
        {
            get { return Get<DataGridView>("dataGridView1"); }
        }

        /// <summary>The rows of a table as the database holds them now.</summary>
        public static DataRow[] Rows(string table)
        {
            easyTaskDataSet data = new easyTaskDataSet();
            if (table == "actions")
                new EasyTask_Manager.easyTaskDataSetTableAdapters.actionsTableAdapter().Fill(data.actions);
            if (table == "completed")
                new EasyTask_Manager.easyTaskDataSetTableAdapters.completedTableAdapter().Fill(data.completed);
            if (table == "projects")
                new EasyTask_Manager.easyTaskDataSetTableAdapters.projectsTableAdapter().Fill(data.projects);
            if (table == "context")
                new EasyTask_Manager.easyTaskDataSetTableAdapters.contextTableAdapter().Fill(data.context);
            return data.Tables[table].Select();
        }

        public static string[] Descriptions(string table = "actions")
        {
            return Rows(table).Select(r => r["description"].ToString()).OrderBy(s => s).ToArray();
        }

        /// <summary>Adds a task through Edit > Add New Action and the task dialog.</summary>
        public void AddTask(string description, Action<frmAddAction> more = null)
        {
            Expect<frmAddAction>(f =>
            {
                Type(f, "txtAction", description);
                if (more != null)
                    more(f);
                Ok(f);
            });
            Click("addNewActionToolStripMenuItem");
        }

        /// <summary>Makes the row of the grid whose description is given the current one.</summary>
        public void Current(string description)
        {
            foreach (DataGridViewRow row in Grid.Rows)
            {
                if (row.Cells[3].Value.ToString() == description)
                {
                    Grid.CurrentCell = row.Cells[3];
                    Pump();
                    return;
                }
            }
            throw new InvalidOperationException("no row " + description);
        }

        private void answer(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
            if (dialog == null)
                return;
            answered.Add(dialog);
            if (answers.Count > 0 && answers.Peek().Key == dialog.GetType().Name)
            {
                // Answered after this tick, so that the timer can answer a dialog that this one opens.
                Action<Form> act = answers.Dequeue().Value;
                dialog.BeginInvoke((MethodInvoker)delegate { act(dialog); });
            }
            else
            {
                Unexpected.Add(dialog.GetType().Name + " " + dialog.Text);
                dialog.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            timer.Stop();
            timer.Dispose();
            Pump();
            Assert.Empty(Unexpected);
            Assert.Empty(answers);
        }
    }
}
