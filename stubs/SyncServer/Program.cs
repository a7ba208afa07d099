// A stand-in for the online sync server that frmEasyTask.syncOnline talks to
// (<syncServer>/api/winImportFileV5.php and <syncServer>/api/winExportFileV7.php).
// Start: mono SyncServer.exe [port] [data folder]   (port 8765, folder of the exe by default),
// then set the program's syncServer setting to http://127.0.0.1:<port>. Only 127.0.0.1 is served.
//
// Import: the body is "data=U<:>id<:>password<:new:>" and the client's lines, joined by "<:new:>":
//   N<:>onlineId<:>description<:>project<:>context<:>status<:>importance<:>due<:>cal<:>entered<:>notes<:>repeat<:>
//   O<:>parent<:>name            (parent is Projects, Context, or a parent project)
//   D<:>description<:>project<:>time<:><:>   C<:>... (same)   from the deletion log
//   I<:>name<:>parent<:>         X<:>newName<:>parent<:>oldName<:>parent<:>
// The client turned & into %26 and ? into %3f, and url-encoded the notes; that is undone here.
// A new id makes an account with that password; a wrong password for a known id gets nothing.
// A task is known by its online id (by its description when the id is shorter than 5 characters);
// a known task is replaced when the incoming entered date is newer. D and C remove the task and are
// remembered, and a task removed so is not taken back in from a copy that still has it.
//
// Export (a url-encoded form body: email, password, and data, the client's lines as in the import):
// the account's lines joined by "<:new:>":
//   Z<:>parent<:>name
//   T<:>description<:>project<:>context<:>importance<:>due<:>cal<:>entered<:>notes (html-encoded)<:>repeat<:><:>onlineId<:>status
//   D<:>description<:>project<:>onlineId    C<:>description<:>project<:>onlineId
// A D or C line goes only to a copy whose lines still hold that task.
//
// Data is kept in <data folder>/syncdata.txt: for each account "A<:>id<:>password", then its Z, T,
// D and C lines as above, records separated by "<:new:>" and a line break.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace SyncServer
{
    class Account
    {
        public string Password;
        public List<string[]> Categories = new List<string[]>();
        public List<string[]> Tasks = new List<string[]>();
        public List<string[]> Removed = new List<string[]>();
    }

    class Program
    {
        private const string NoDate = "0000-00-00 00:00:00";
        private static readonly string[] NewLine = { "<:new:>" };
        private static readonly string[] Field = { "<:>" };
        private static Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private static string dataFile;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 8765;
            string folder = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(folder);
            dataFile = Path.Combine(folder, "syncdata.txt");
            load();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Sync server on http://127.0.0.1:" + port + "/, data in " + dataFile);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                HttpListenerRequest request = context.Request;
                string body = new StreamReader(request.InputStream, Encoding.Default).ReadToEnd();
                string answer = "";
                if (request.Url.AbsolutePath.EndsWith("/winImportFileV5.php"))
                    answer = import(body);
                else if (request.Url.AbsolutePath.EndsWith("/winExportFileV7.php"))
                    answer = export(body);
                else
                    context.Response.StatusCode = 404;
                Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + ": " + answer.Length + " characters");

                byte[] bytes = Encoding.Default.GetBytes(answer);
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string import(string body)
        {
            if (body.StartsWith("data="))
                body = body.Substring(5);
            string[] lines = body.Split(NewLine, StringSplitOptions.None);
            string[] user = lines[0].Split(Field, StringSplitOptions.None);
            if (user[0] != "U" || user.Length < 3)
                return "";

            Account account;
            if (!accounts.TryGetValue(text(user[1]), out account))
            {
                account = new Account();
                account.Password = text(user[2]);
                accounts[text(user[1])] = account;
            }
            if (account.Password != text(user[2]))
                return "";

            // what the copy still has: a logged deletion never takes away one of these
            HashSet<string> sent = new HashSet<string>();
            foreach (string line in lines)
            {
                string[] f = line.Split(Field, StringSplitOptions.None);
                if (f[0] == "N" && f.Length > 11)
                {
                    sent.Add(key(text(f[1]), text(f[2])));
                    addTask(account, f);
                }
                else if (f[0] == "O" && f.Length > 2)
                    addCategory(account, text(f[1]), text(f[2]));
                else if ((f[0] == "D" || f[0] == "C") && f.Length > 2)
                    removeTask(account, f[0], text(f[1]), text(f[2]), sent);
                else if (f[0] == "I" && f.Length > 2)
                    account.Categories.RemoveAll(c => c[1] == text(f[2]) && c[2] == text(f[1]));
                else if (f[0] == "X" && f.Length > 3)
                    renameCategory(account, text(f[2]), text(f[3]), text(f[1]));
            }
            save();
            return "OK";
        }

        private static void addTask(Account account, string[] f)
        {
            string onlineId = text(f[1]);
            string description = text(f[2]);
            string entered = f[9].Length == 0 ? NoDate : text(f[9]);
            string[] task = { "T", description, text(f[3]), text(f[4]), f[6].Length == 0 ? "0" : text(f[6]),
                text(f[7]), text(f[8]), entered, WebUtility.HtmlEncode(WebUtility.UrlDecode(f[10])), text(f[11]), "",
                onlineId, text(f[5]) };

            string taskKey = key(onlineId, description);
            if (account.Removed.Exists(r => key(r[3], r[1]) == taskKey))
                return;
            int index = account.Tasks.FindIndex(t => key(t[11], t[1]) == taskKey);
            if (index < 0)
                account.Tasks.Add(task);
            else if (date(entered) > date(account.Tasks[index][7]))
                account.Tasks[index] = task;
        }

        private static void removeTask(Account account, string kind, string description, string project, HashSet<string> sent)
        {
            int index = account.Tasks.FindIndex(t => t[1] == description && t[2] == project && !sent.Contains(key(t[11], t[1])));
            if (index < 0)
                index = account.Tasks.FindIndex(t => t[1] == description && !sent.Contains(key(t[11], t[1])));
            if (index < 0)
                return;
            account.Removed.Add(new string[] { kind, description, project, account.Tasks[index][11] });
            account.Tasks.RemoveAt(index);
        }

        private static void addCategory(Account account, string parent, string name)
        {
            if (!account.Categories.Exists(c => c[1] == parent && c[2] == name))
                account.Categories.Add(new string[] { "Z", parent, name });
        }

        private static void renameCategory(Account account, string parent, string oldName, string newName)
        {
            account.Categories.RemoveAll(c => c[1] == parent && c[2] == oldName);
            addCategory(account, parent, newName);
            if (parent != "Context")
            {
                foreach (string[] c in account.Categories)
                    if (c[1] == oldName)
                        c[1] = newName;
            }
        }

        private static string export(string body)
        {
            string email = "";
            string password = "";
            string data = "";
            foreach (string pair in body.Split('&'))
            {
                if (pair.StartsWith("email="))
                    email = WebUtility.UrlDecode(pair.Substring(6));
                else if (pair.StartsWith("password="))
                    password = WebUtility.UrlDecode(pair.Substring(9));
                else if (pair.StartsWith("data="))
                    data = WebUtility.UrlDecode(pair.Substring(5));
            }

            Account account;
            if (!accounts.TryGetValue(email, out account) || account.Password != password)
                return "";

            // the tasks the asking copy has
            HashSet<string> has = new HashSet<string>();
            foreach (string line in data.Split(NewLine, StringSplitOptions.None))
            {
                string[] f = line.Split(Field, StringSplitOptions.None);
                if (f[0] == "N" && f.Length > 2)
                    has.Add(key(f[1], f[2]));
            }

            List<string> lines = new List<string>();
            foreach (string[] c in account.Categories)
                lines.Add(string.Join("<:>", c));
            foreach (string[] t in account.Tasks)
                lines.Add(string.Join("<:>", t));
            foreach (string[] r in account.Removed)
            {
                if (has.Contains(key(r[3], r[1])))
                    lines.Add(string.Join("<:>", r));
            }
            return string.Join("<:new:>", lines);
        }

        private static string text(string value)
        {
            return value.Replace("%26", "&").Replace("%3f", "?");
        }

        private static string key(string onlineId, string description)
        {
            return onlineId.Length >= 5 ? onlineId : "\n" + description;
        }

        private static DateTime date(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result : DateTime.MinValue;
        }

        private static void load()
        {
            if (!File.Exists(dataFile))
                return;
            Account account = null;
            foreach (string record in File.ReadAllText(dataFile).Split(NewLine, StringSplitOptions.None))
            {
                string[] f = record.TrimStart('\r', '\n').Split(Field, StringSplitOptions.None);
                if (f[0] == "A")
                {
                    account = new Account();
                    account.Password = f[2];
                    accounts[f[1]] = account;
                }
                else if (f[0] == "Z")
                    account.Categories.Add(f);
                else if (f[0] == "T")
                    account.Tasks.Add(f);
                else if (f[0] == "D" || f[0] == "C")
                    account.Removed.Add(f);
            }
        }

        private static void save()
        {
            List<string> records = new List<string>();
            foreach (KeyValuePair<string, Account> account in accounts)
            {
                records.Add("A<:>" + account.Key + "<:>" + account.Value.Password);
                foreach (string[] c in account.Value.Categories)
                    records.Add(string.Join("<:>", c));
                foreach (string[] t in account.Value.Tasks)
                    records.Add(string.Join("<:>", t));
                foreach (string[] r in account.Value.Removed)
                    records.Add(string.Join("<:>", r));
            }
            File.WriteAllText(dataFile, string.Join("<:new:>" + Environment.NewLine, records));
        }
    }
}
