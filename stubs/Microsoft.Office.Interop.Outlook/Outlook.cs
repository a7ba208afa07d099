// A stand-in for Outlook's interop library (Microsoft.Office.Interop.Outlook), which can't be had
// here: there is no Outlook and no COM. Instead of Outlook's Tasks folder it keeps the tasks in a
// plain text file, <app-data>/EasyTask/outlookTasks.txt (on Linux ~/.config/EasyTask/outlookTasks.txt),
// one block of "Field: value" lines per task, blocks separated by a blank line:
//
//   Subject: Buy milk
//   DueDate: 2024-05-01 00:00:00
//   Complete: False
//   Importance: olImportanceHigh
//   CardData: 12
//   Body: first line of the notes
//   Body: second line of the notes
//
// A person can read and edit it (e.g. change "Complete: False" to "Complete: True"). Saving a new
// task appends its block; removing a task rewrites the file without it. A task with no CardData line
// never had one, as one made in Outlook: its CardData is empty. Only the members that EasyTask Manager
// uses are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderTasks }

    public enum OlItemType { olTaskItem }

    public enum OlImportance { olImportanceLow, olImportanceNormal, olImportanceHigh }

    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            return new TaskItem();
        }

        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }
    }

    public class NameSpace
    {
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return new MAPIFolder();
        }

        public void Logoff()
        {
        }
    }

    public class MAPIFolder
    {
        public Items Items
        {
            get { return new Items(); }
        }
    }

    /// <summary>
    /// The tasks of the file, read afresh by every member.
    /// </summary>
    public class Items
    {
        internal static string FilePath
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EasyTask");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "outlookTasks.txt");
            }
        }

        public int Count
        {
            get { return Load().Count; }
        }

        public object GetFirst()
        {
            List<TaskItem> tasks = Load();
            return tasks.Count > 0 ? tasks[0] : null;
        }

        /// <summary>
        /// Removes the task at the 1-based index from the file.
        /// </summary>
        public void Remove(int index)
        {
            List<TaskItem> tasks = Load();
            tasks.RemoveAt(index - 1);
            string text = "";
            foreach (TaskItem task in tasks)
                text += task.ToText();
            File.WriteAllText(FilePath, text);
        }

        private static List<TaskItem> Load()
        {
            List<TaskItem> tasks = new List<TaskItem>();
            if (!File.Exists(FilePath))
                return tasks;

            TaskItem task = null;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                if (line.Trim() == "")
                {
                    task = null;
                    continue;
                }
                if (task == null)
                {
                    task = new TaskItem();
                    tasks.Add(task);
                }
                int colon = line.IndexOf(':');
                string field = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1);
                if (value.StartsWith(" "))
                    value = value.Substring(1);
                switch (field)
                {
                    case "Subject": task.Subject = value; break;
                    case "Body": task.Body = task.Body == null ? value : task.Body + Environment.NewLine + value; break;
                    case "DueDate": task.DueDate = DateTime.Parse(value, CultureInfo.InvariantCulture); break;
                    case "Complete": task.Complete = bool.Parse(value); break;
                    case "Importance": task.Importance = (OlImportance)Enum.Parse(typeof(OlImportance), value); break;
                    case "CardData": task.CardData = value; break;
                }
            }
            return tasks;
        }
    }

    public class TaskItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime DueDate { get; set; }
        public bool Complete { get; set; }
        public OlImportance Importance { get; set; } = OlImportance.olImportanceNormal;

        public string CardData { get; set; } = "";

        /// <summary>
        /// Appends the task to the file.
        /// </summary>
        public void Save()
        {
            File.AppendAllText(Items.FilePath, ToText());
        }

        internal string ToText()
        {
            string text = "Subject: " + Subject + Environment.NewLine
                + "DueDate: " + DueDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + Environment.NewLine
                + "Complete: " + Complete + Environment.NewLine
                + "Importance: " + Importance + Environment.NewLine;
            if (CardData != "")
                text += "CardData: " + CardData + Environment.NewLine;
            if (Body != null)
                foreach (string line in Body.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                    text += "Body: " + line + Environment.NewLine;
            return text + Environment.NewLine;
        }
    }
}
