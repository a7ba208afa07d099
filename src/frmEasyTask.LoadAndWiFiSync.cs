/*
 * Loads the task database when the form starts and runs Wi-Fi synchronisation with a phone over a
 * TCP socket. On first run it copies an embedded database into the user's application-data folder,
 * then fills the completed, context, projects and actions tables and seeds a default project if
 * none exist. When the setting is on, it listens for connections and advertises the service
 * through Bonjour. Each connection is handled by AcceptConn on the UI thread: it applies the
 * phone's task, delete, complete, rename and category records, replies with pending wifi-file
 * lines plus all actions, projects and contexts, empties that file and waits for the next
 * connection. Two private events carry the refresh and deselect calls back into the form, and the
 * toolbar handlers at the end forward clicks to form methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ZeroconfService;
using System.IO;
using System.Reflection;

namespace EasyTask_Manager
{
	public partial class frmEasyTask : Form
	{
		public DateTime masterToday = new DateTime();

		/// <summary>
		/// AcceptConn replaces this buffer with a 100024-byte array on every connection, so one
		/// sync can bring in at most that many bytes.
		/// </summary>
		private byte[] data = new byte[10024];
		private int size = 10024;

		/// <summary>
		/// Signature for the after-sync notification; the string carries a status message that
		/// OnUpdateUI ignores.
		/// </summary>
		private delegate void UpdateUI(String sMessage);
		private UpdateUI finishedWiFiSyncHandler;
		private deselectUI deselectForWiFiSyncHandler;
		/// <summary>
		/// The explicit accessors store subscribers in finishedWiFiSyncHandler, the field that
		/// AcceptConn passes to Invoke. Load subscribes OnUpdateUI only when Wi-Fi sync is enabled,
		/// and that is also the only case in which a connection can reach AcceptConn.
		/// </summary>
		private event UpdateUI m_finishedWiFiSync
		{
			add { finishedWiFiSyncHandler += value; }
			remove { finishedWiFiSyncHandler -= value; }
		}

		private delegate void deselectUI();
		/// <summary>
		/// Backed by deselectForWiFiSyncHandler in the same way, and subscribed in Load at the same
		/// time as the finished-sync event.
		/// </summary>
		private event deselectUI deselectForWiFiSync
		{
			add { deselectForWiFiSyncHandler += value; }
			remove { deselectForWiFiSyncHandler -= value; }
		}

		/// <summary>
		/// Both arrays are fixed at 350 rows of three columns, so code that fills them must stop at
		/// 350 entries.
		/// </summary>
		public string[,] catsProjects = new string[350, 3];
		public string[,] catsContext = new string[350, 3];
        
		private void frmEasyTask_Load(object sender, EventArgs e)
		{
            // The database lives at ApplicationData\EasyTask\easyTask.mdb under the current user's
            // profile.
            string dbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            dbFolder = Path.Combine(dbFolder, "EasyTask");
            string dbPath = dbFolder+"\\easyTask.mdb";

            if (!Directory.Exists(dbFolder))
            {
                Directory.CreateDirectory(dbFolder);
            }

            // The copy happens only when no file exists yet, so an existing database and its data
            // are never overwritten.
            if (!File.Exists(dbPath))
            {
                try
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    // The resource name is the default namespace followed by the file name. A null
                    // stream here fails on the Length access, and the catch below turns that into
                    // the error message.
                    Stream inStream = assembly.GetManifestResourceStream("EasyTask_Manager.easyTask.mdb");
                    byte[] outByte = new byte[inStream.Length];
                    inStream.Read(outByte, 0, (int)inStream.Length);

                    FileStream fs = new FileStream(dbPath, FileMode.Create);
                    fs.Write(outByte, 0, (int)inStream.Length);
                    fs.Close();
                }
                catch
                {
                    MessageBox.Show("Error accessing resources!");
                }
            }
			// The tables are filled before ProjectsBS.Count is read, because the binding source
			// only reflects rows after the fill.
			this.completedTableAdapter.Fill(this.CompletedDataSet.completed);
			this.contextTableAdapter.Fill(this.ContextDataSet.context);
			this.projectsTableAdapter.Fill(this.ProjectsDataSet.projects);

			int cnt2 = this.ProjectsBS.Count;
			// An empty projects table gets a single "EasyTask" project. The row is saved and the
			// table refilled so that the new row carries its database id.
			if (cnt2 < 1)
			{
				DataRow dr = this.ProjectsDataSet.Tables["projects"].NewRow();
				dr["project"] = "EasyTask";
				this.ProjectsDataSet.Tables["projects"].Rows.Add(dr);
				this.ProjectsBS.EndEdit();
				this.projectsTableAdapter.Update(this.ProjectsDataSet);
				this.projectsTableAdapter.Fill(this.ProjectsDataSet.projects);
			}
			// Actions must be loaded before refreshTree builds the tree from them.
			this.actionsTableAdapter.Fill(this.easyTaskDataSet.actions);

				refreshTree();

            // frmBuy is modal, so loading projects and contexts, starting the sync listener and
            // registering the hotkey all wait until it closes.
            frmBuy frmB = new frmBuy(); 
            frmB.ShowDialog();
            frmB = null;


			loadProjects();
			loadContext();
			// listen for wifi sync
			if (EasyTask_Manager.Properties.Settings.Default.wifiSyncEnabled == "Checked")
			{
				// The socket listens on every IPv4 interface on the same port that DoPublish
				// advertises, with a backlog of five. The listener itself is passed as state so
				// AcceptConn can check it is still the current server.
				server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				IPEndPoint iep = new IPEndPoint(IPAddress.Any, 3467);
				server.Bind(iep);
				server.Listen(5);
				server.BeginAccept(new AsyncCallback(AcceptConn), server);
				// wifiSyncStartStop toggles on mPublishing, so this call starts the Bonjour
				// advertisement only if it is not already running.
				this.wifiSyncStartStop();
				// The handlers are subscribed after BeginAccept, but AcceptConn re-posts itself to
				// the UI thread that is running Load. Both subscriptions are therefore in place
				// before any connection is handled.
				m_finishedWiFiSync += new UpdateUI(OnUpdateUI);
				deselectForWiFiSync += new deselectUI(OnDeselectUI);
			}

			// Registers hotkey id 1 on this form's handle for the T key with the MOD_WIN modifier.
			RegisterHotKey(this.Handle, 1, MOD_WIN, (int)Keys.T);

			// if the case force dates to be in European format (as oposed to American)
			if (EasyTask_Manager.Properties.Settings.Default.nonUSDate == true)
			{
				// Column index 2 switches to day/month order when the nonUSDate setting is true.
				this.dataGridView1.Columns[2].DefaultCellStyle.Format = "dd/MM";
			}
		}
		/// <summary>
		/// Handles one whole sync session. It reads everything the phone sends, applies it record
		/// by record, builds and sends a full reply, reloads the tables and then starts accepting
		/// again. Any early exit (another listener, a refused phone, or no pairing record) closes
		/// the client and re-arms the accept first.
		/// </summary>
		private void AcceptConn(IAsyncResult iar)
		{
			// Accept callbacks arrive on a pool thread. Re-posting to the UI thread keeps every
			// dataset and control change on one thread, but the blocking reads below then freeze
			// the UI for the length of the sync.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(AcceptConn), iar);
				return;
			}
			// Clears the grid and tree selection before rows behind them are changed or deleted.
			this.Invoke(deselectForWiFiSyncHandler);
			Socket oldserver = (Socket)iar.AsyncState;
			// a listener closed since (Wi-Fi sync turned off) accepts nothing more
			if (oldserver != server)
			{
				return;
			}
			Socket client = oldserver.EndAccept(iar);

			data = new byte[100024];
			// The first Receive blocks until the phone sends something.
			int recv = client.Receive(data);
			// the lines may come in several segments: read on until the phone pauses or stops sending
			int more;
			// Poll waits 300000 microseconds (0.3 s) for more data. The loop ends when the phone
			// is silent for that long, closes its side (Receive returns 0) or fills the buffer.
			while (client.Poll(300000, SelectMode.SelectRead) && (more = client.Receive(data, recv, data.Length - recv, SocketFlags.None)) > 0)
			{
				recv += more;
			}
			// ASCII decoding turns any non-ASCII byte into '?', so accented task names arrive
			// altered.
			string stringData = Encoding.ASCII.GetString(data, 0, recv);
			System.Console.Write(stringData);


			int count = 0;
			string taskName = "";
			string checker = "";
			// nothing is applied or answered until the phone has passed the pairing check
			bool paired = false;
			string[] thisStringSplit;
			// Records are separated by "<:new:>" and fields by "<:>". For example,
			// "H<:>id<:new:>T<:>Buy milk<:>…" gives a pairing record followed by a task record,
			// whose fields become splits[0], splits[1] and so on.
			thisStringSplit = stringData.Split(new string[] { "<:new:>" }, StringSplitOptions.None);

			DataTable dt = this.easyTaskDataSet.actions;

			// dv is sorted by description so Find can match a task by its name.
			DataView dv = new DataView(dt);

			dv.Sort = "description";
			dv.AllowEdit = true;


			// dv2 is a second view over the same actions table, sorted by extra2 so Find can match
			// the id that task records carry in field 12.
			DataTable dt2 = this.easyTaskDataSet.actions;

			DataView dv2 = new DataView(dt2);
			dv2.AllowEdit = true;
			dv2.Sort = "extra2";

			String dataResponseString = "";
			String line;

			
			String path;

			StreamReader sr;
			try
			{
				// If the wifi file cannot be opened, an empty one is created and opened instead,
				// so the read below always has a reader.
				path = this.wifiFile();

				sr = File.OpenText(path);
			}
			catch
			{
				path = this.wifiFile();

				StreamWriter tw = new StreamWriter(path);
				tw.Close();

				sr = File.OpenText(path);
			}
			// The lines are joined without separators. This text is used only for Contains checks
			// that skip incoming names already pending locally.
			while ((line = sr.ReadLine()) != null)
			{
				dataResponseString += line;
			}
			sr.Close();
			

			for (int partIndex = 0; partIndex < thisStringSplit.Length; partIndex++)
			{
				if (thisStringSplit[partIndex] != null)
				{
					string thisString = thisStringSplit[partIndex];
					string[] splits;

					splits = thisString.Split(new string[] { "<:>" }, StringSplitOptions.None);

					// A record needs at least two fields. Until an H record has been accepted,
					// every other record is skipped, so records ahead of the H record in the
					// stream are lost.
					if (splits.Length > 1 && (paired || splits[0] == "H"))
					{
						// sync paired
						if (splits[0] == "H")
						{
							// The first phone to sync has its identifier saved as the paired
							// device. A different identifier later needs the user's consent, and
							// saying No ends the session without applying or sending anything.
							if (EasyTask_Manager.Properties.Settings.Default.pairediPhone == "")
							{
								EasyTask_Manager.Properties.Settings.Default.pairediPhone = splits[1];
								EasyTask_Manager.Properties.Settings.Default.Save();
							}
							else
							{
								if (splits[1] != (EasyTask_Manager.Properties.Settings.Default.pairediPhone))
								{
									string result = MessageBox.Show("A new iPhone/iPod is trying to sync? Do you want to allow this connection?", "Allow Connection?", MessageBoxButtons.YesNo, MessageBoxIcon.Question).ToString();

									if (result == "Yes")
									{
										EasyTask_Manager.Properties.Settings.Default.pairediPhone = splits[1];
										EasyTask_Manager.Properties.Settings.Default.Save();
									}
									else
									{
										client.Close();
										oldserver.BeginAccept(new AsyncCallback(AcceptConn), oldserver);
										return;
									}
								}
							}
							paired = true;
						}
						// task sync
						if (splits[0] == "T" && splits.Length > 12)
						{
							taskName = splits[1];
							checker = splits[12];
							if (checker.Length < 5)
							{
								checker = MissingOnlineId;
							}
							// Lookup order: match by id in extra2 first, then by task name, and
							// only if both fail is a new row inserted.
							count = dv2.Find(checker);
							if (count > -1)
							{
								string entered = splits[8];
								DateTime remoteEntered;
								DateTime rowDate;

								// The phone's entry time is compared with the local dateEntered,
								// and only a strictly newer phone copy overwrites the row. The
								// zero timestamp counts as DateTime.MinValue, so it never wins,
								// and a local row with no date is treated as a fixed early date.
								if (entered == "0000-00-00 00:00:00")
								{
									remoteEntered = DateTime.MinValue;
								}
								else
								{
									remoteEntered = Convert.ToDateTime(entered);
								}

								if (dv2[count]["dateEntered"] != DBNull.Value)
								{
									rowDate = Convert.ToDateTime(dv2[count]["dateEntered"]);
								}
								else
								{
									rowDate = Convert.ToDateTime("01/01/1979");
								}

								if (remoteEntered.CompareTo(rowDate) > 0)
								{

									string due = splits[6];
									// An empty due or calendar date becomes the current time,
									// while the zero timestamp is stored below as
									// DateTime.MinValue.
									if (due == "" || due.Length == 0)
									{
										due = System.DateTime.Now.ToString();
									}
									string calD = splits[7];
									if (calD == "" || calD.Length == 0)
									{
										calD = System.DateTime.Now.ToString();
									}

									string notes = splits[9];
									if (notes == "" || notes == null)
									{
										notes = " ";
									}

									string proj = splits[2];
									string context = splits[3];
									string extra3 = splits[4];
									// Field 5 must be a number that fits in a short, otherwise
									// Convert.ToInt16 throws a FormatException or an
									// OverflowException.
									short impo = Convert.ToInt16(splits[5]);
									string action = splits[1];
									string extra11 = "";

									// The view position is turned back into the row id so the
									// typed row can be edited and saved on its own.
									string strID = dv2[count]["id"].ToString();
									int ID = Convert.ToInt32(strID);
									easyTaskDataSet.actionsRow dr = this.easyTaskDataSet.actions.FindByid(ID);

									dr.BeginEdit();

									dr.description = action;
									dr.project = proj;
									if (due == "0000-00-00 00:00:00")
									{
										dr.dueDate = DateTime.MinValue;
									}
									else
									{
										dr.dueDate = Convert.ToDateTime(due);
									}
									if (calD == "0000-00-00 00:00:00")
									{
										dr.calDate = DateTime.MinValue;
									}
									else
									{
										dr.calDate = Convert.ToDateTime(calD);
									}
									dr.notes = notes;
									dr.context = context;
									if (extra11.Length > 0)
									{
										dr.extra1 = extra11;
									}
									if (extra3.Length > 0)
									{
										dr.extra3 = extra3;
									}
									// The local entry time becomes now rather than the phone's
									// time. After this sync the local copy is newer, and the
									// phone's next copy wins only if it was edited later still.
									dr.dateEntered = DateTime.Now;
									dr.impor = impo;
									dr.EndEdit();
									// Only this row is written. AcceptChanges then marks the whole
									// table unchanged.
									actionsTableAdapter.Update(dr);
									dv.Table.AcceptChanges();

								}
							}
							else
							{

								// When the id is unknown but the name matches, project, notes,
								// context, extra3 and the id in extra2 are overwritten only when
								// the phone sent non-empty values. The description stays as it is
								// because it was the match key.
								count = dv.Find(taskName);
								if (count > -1)
								{
									string entered = splits[8];
									DateTime remoteEntered;
									DateTime rowDate;

									if (entered == "0000-00-00 00:00:00")
									{
										remoteEntered = DateTime.MinValue;
									}
									else
									{
										remoteEntered = Convert.ToDateTime(entered);
									}

									if (dv[count]["dateEntered"] != DBNull.Value)
									{
										rowDate = Convert.ToDateTime(dv[count]["dateEntered"]);
									}
									else
									{
										rowDate = Convert.ToDateTime("01/01/1979");
									}

									if (remoteEntered.CompareTo(rowDate) > 0)
									{
										string due = splits[6];
										if (due == "" || due.Length == 0)
										{
											due = System.DateTime.Now.ToString();
										}
										string calD = splits[7];
										if (calD == "" || calD.Length == 0)
										{
											calD = System.DateTime.Now.ToString();
										}
										string notes = splits[9];
										if (notes == "" || notes == null)
										{
											notes = " ";
										}
										string proj = splits[2];
										string context = splits[3];
										string extra3 = splits[4];
										string extra2 = splits[12];
										short impo = Convert.ToInt16(splits[5]);
										string extra11 = "";
										string strID = dv[count]["id"].ToString();
										int ID = Convert.ToInt32(strID);
										easyTaskDataSet.actionsRow dr = this.easyTaskDataSet.actions.FindByid(ID);

										dr.BeginEdit();

										if (proj.Length > 0)
										{
											dr.project = proj;
										}
										if (due == "0000-00-00 00:00:00")
										{
											dr.dueDate = DateTime.MinValue;
										}
										else
										{
											dr.dueDate = Convert.ToDateTime(due);
										}
										if (calD == "0000-00-00 00:00:00")
										{
											dr.calDate = DateTime.MinValue;
										}
										else
										{
											dr.calDate = Convert.ToDateTime(calD);
										}
										if (notes.Length > 0)
										{
											dr.notes = notes;
										}
										if (context.Length > 0)
										{
											dr.context = context;
										}
										if (extra11.Length > 0)
										{
											dr.extra1 = extra11;
										}
										if (extra3.Length > 0)
										{
											dr.extra3 = extra3;
										}
										if (extra2.Length > 0)
										{
											dr.extra2 = extra2;
										}
										dr.dateEntered = DateTime.Now;
										dr.impor = impo;
										dr.EndEdit();
										actionsTableAdapter.Update(dr);
										dv.Table.AcceptChanges();
									}
								}
								else
								{
									// An unmatched task is inserted unless its name appears in the
									// pending wifi-file text. Missing project, context, extra1 and
									// extra3 values default to "None".
									if (splits.Length > 10 && !dataResponseString.Contains(splits[1]))
									{
										string due = splits[6];
										if (due == "" || due.Length == 0)
										{
											due = System.DateTime.Now.ToString();
										}
										string calD = splits[7];
										if (calD == "" || calD.Length == 0)
										{
											calD = System.DateTime.Now.ToString();
										}
										string action = splits[1];
										string notes = splits[9];
										if (notes == "" || notes == null)
										{
											notes = " ";
										}
										string proj = splits[2];
										if (proj == "" || proj == null)
										{
											proj = "None";
										}
										string context = splits[3];
										if (context == "" || context == null)
										{
											context = "None";
										}
										string extra3 = splits[4];
										string extra2 = splits[12];
										string extra11 = "";
										if (extra11.Length == 0)
										{
											extra11 = "None";
										}
										int impo = Convert.ToInt32(splits[5]);
										DataRow logBookRow;
										logBookRow = this.easyTaskDataSet.Tables["actions"].NewRow();

										if (action != "")
										{

											// Dates are assigned as strings, and the DataRow
											// converts them to the column type. The zero timestamp
											// becomes the text of DateTime.MinValue.
											if (due == "0000-00-00 00:00:00" || due == null)
											{
												due = DateTime.MinValue.ToString();
											}

											logBookRow["dueDate"] = due;
											logBookRow["description"] = action;
											logBookRow["project"] = proj;
											logBookRow["context"] = context;
											logBookRow["impor"] = impo;
											if (calD == "0000-00-00 00:00:00" || calD == null)
											{
												calD = DateTime.MinValue.ToString();
											}
											logBookRow["calDate"] = calD;
											logBookRow["notes"] = notes;
											if (extra11.Length > 0)
											{
												logBookRow["extra1"] = extra11;
											}
											if (extra2.Length > 0)
											{
												logBookRow["extra2"] = extra2;
											}
											if (extra3.Length > 0)
											{
												logBookRow["extra3"] = extra3;
											}
											else
											{
												logBookRow["extra3"] = "None";
											}
											logBookRow["dateEntered"] = DateTime.Now;
											this.easyTaskDataSet.Tables["actions"].Rows.Add(logBookRow);
											this.actionsBindingSource.EndEdit();
											// Saving the whole dataset writes the new row to the
											// database along with any other pending changes.
											this.actionsTableAdapter.Update(this.easyTaskDataSet);

										}
									}
								}
							}
						}
						// A delete record tries the id lookup with MissingOnlineId first, then the
						// task name. Failures in the delete or in the save are swallowed so the
						// session goes on.
						if (splits[0] == "D")
						{
							taskName = splits[1];
							checker = MissingOnlineId;
							count = dv2.Find(checker);
							if (count > -1)
							{
								try
								{
									dv2[count].Delete();
								}
								catch
								{

								}
								actionsBindingSource.EndEdit();
								try
								{
									actionsTableAdapter.Update(this.easyTaskDataSet.actions);
								}
								catch
								{

								}
							}
							else
							{

								count = dv.Find(taskName);
								if (count > -1)
								{
									try
									{
										dv[count].Delete();
									}
									catch
									{

									}
									actionsBindingSource.EndEdit();
									try
									{
										actionsTableAdapter.Update(this.easyTaskDataSet.actions);
									}
									catch
									{

									}
								}
							}
						}
						// row has been marked complete
						if (splits[0] == "C")
						{
							// A completed task is found by name only. It is copied into the
							// completed table with today's date, and the action row is then
							// deleted.
							taskName = splits[1];
							count = dv.Find(taskName);
							if (count > -1)
							{
								DataRow logBookRow;
								logBookRow = this.easyTaskDataSet.Tables["completed"].NewRow();
								logBookRow["dueDate"] = dv[count]["dueDate"];
								logBookRow["description"] = dv[count]["description"];
								logBookRow["project"] = dv[count]["project"];
								logBookRow["context"] = dv[count]["context"];
								logBookRow["impor"] = dv[count]["impor"];
								logBookRow["calDate"] = dv[count]["calDate"];
								logBookRow["completed"] = System.DateTime.Today.ToString();
								this.easyTaskDataSet.Tables["completed"].Rows.Add(logBookRow);
								this.CompletedBS.EndEdit();
								// The row is added to and saved from easyTaskDataSet's completed
								// table, and then CompletedDataSet is refilled so the new row
								// shows up.
								this.completedTableAdapter.Update(this.easyTaskDataSet);
								this.completedTableAdapter.Fill(this.CompletedDataSet.completed);

								try
								{
									dv[count].Delete();
								}
								catch
								{

								}
								actionsBindingSource.EndEdit();

								try
								{
									actionsTableAdapter.Update(this.easyTaskDataSet.actions);
								}
								catch
								{

								}

							}
						}
						// Removes a category. "PROJECTS" deletes project "name|Projects",
						// "CONTEXT" deletes context "name", and any other group deletes
						// "name|group". For example, "I<:>Home<:>PROJECTS<:>" removes
						// "Home|Projects".
						if (splits[0] == "I" && splits.Length > 3 && splits[1].Length > 0 && splits[2].Length > 0)
						{
							if (splits[2] == "PROJECTS")
							{
								string nameP = splits[1] + "|Projects";
								count = this.ProjectsBS.Find("project", nameP);

								// The upper bound guards RemoveAt against a position past the end
								// of the binding source.
								if (count > -1 && count < ProjectsBS.Count)
								{
									try
									{
										ProjectsBS.RemoveAt(count);
									}
									catch
									{

									}
									ProjectsBS.EndEdit();
									try
									{
										projectsTableAdapter.Update(this.ProjectsDataSet.projects);
									}
									catch
									{

									}
								}
							}
							else if (splits[2] == "CONTEXT")
							{
								count = this.ContextBS.Find("context", splits[1]);
								if (count > -1 && count < ContextBS.Count)
								{
									try
									{
										ContextBS.RemoveAt(count);
									}
									catch
									{

									}
									ContextBS.EndEdit();
									try
									{
										contextTableAdapter.Update(this.ContextDataSet.context);
									}
									catch
									{

									}
								}
							}
							else
							{
								string nameP = splits[1] + "|" + splits[2];
								count = this.ProjectsBS.Find("project", nameP);

								if (count > -1 && count < ProjectsBS.Count)
								{
									try
									{
										ProjectsBS.RemoveAt(count);
									}
									catch
									{

									}
									ProjectsBS.EndEdit();
									try
									{
										projectsTableAdapter.Update(this.ProjectsDataSet.projects);
									}
									catch
									{

									}
								}
							}
						}
						// Renames a category. splits[1] is the new name and splits[3] the old one,
						// with splits[2] choosing projects or contexts.
						if (splits[0] == "X" && splits.Length > 4)
						{
							if (splits[2] == "Projects")
							{
								string nameP = splits[3] + "|Projects";
								count = this.ProjectsBS.Find("project", nameP);

								if (count > -1 && count < this.ProjectsBS.Count)
								{
									// The position found in ProjectsBS is used directly as an
									// index into the projects table rows, so both must list the
									// rows in the same order.
									DataRow dr = this.ProjectsDataSet.projects.Rows[count];
									string stringID = dr[0].ToString();
									int ID = Convert.ToInt32(stringID);
									easyTaskDataSet.projectsRow pr = this.ProjectsDataSet.projects.FindByid(ID);

									pr.BeginEdit();
									string nameProj = splits[1] + "|Projects";
									pr.project = nameProj;
									pr.EndEdit();

									this.projectsTableAdapter.Update(pr);

									// The new name is passed first and the old one second.
									actionsTableAdapter.UpdateProjects(splits[1], splits[3]);
								}
							}
							else if (splits[2] == "Context")
							{
								string nameC = splits[3];

								count = this.ContextBS.Find("context", nameC);
								if (count > -1 && count < this.ContextBS.Count)
								{
									DataRow dr = this.ContextDataSet.context.Rows[count];
									string stringID = dr[0].ToString();
									int ID = Convert.ToInt32(stringID);
									easyTaskDataSet.contextRow pr = this.ContextDataSet.context.FindByid(ID);

									pr.BeginEdit();
									string nameProj = splits[1];
									pr.context = nameProj;
									pr.EndEdit();

									this.contextTableAdapter.Update(pr);

									actionsTableAdapter.UpdateContext(splits[1], splits[3]);
								}
							}
						}
						// Adds a project or context that is missing. The name tested against the
						// pending wifi file is splits[3] when there are more than four fields,
						// otherwise splits[2].
						if (splits[0] == "Z")
						{
							string name;

							if (splits.Length > 4)
							{
								name = splits[3];
							}
							else
							{
								name = splits[2];
							}
							
							if (!dataResponseString.Contains(name))
							{
								if (splits[1] == "Projects")
								{
									// Apostrophes become backticks so the name cannot break the
									// quoted Select filter. A project counts as existing if it is
									// stored either as "name|Projects" or as the plain name.
									name = splits[2].Replace("'", "`");

									string expression;

									expression = "project = '" + name.Trim() + "|" +splits[1].Trim()+"'";
									
									DataRow[] foundRows;
									foundRows = this.ProjectsDataSet.projects.Select(expression);

									expression = "project = '" + name.Trim() + "'";
										
									DataRow[] foundPlainRows;
									foundPlainRows = this.ProjectsDataSet.projects.Select(expression);

									if (foundRows.Length < 1 && foundPlainRows.Length < 1)
									{
										DataRow logBookRow;
										logBookRow = this.ProjectsDataSet.Tables["projects"].NewRow();
										logBookRow["project"] = name.Trim() +"|"+ splits[1].Trim();
										this.ProjectsDataSet.Tables["projects"].Rows.Add(logBookRow);
										this.ProjectsBS.EndEdit();
										this.projectsTableAdapter.Update(this.ProjectsDataSet);
										this.projectsTableAdapter.Fill(this.ProjectsDataSet.projects);
									}
								}
								else if (splits[1] == "Context")
								{
									name = splits[2].Replace("'", "`");
									string expression;
									// LIKE with no wildcards matches the whole context name.
									expression = "context like '" + name + "'";
									DataRow[] foundRows;
									foundRows = this.ContextDataSet.context.Select(expression);
									if (foundRows.Length < 1)
									{
										DataRow logBookRow;
										logBookRow = this.ContextDataSet.Tables["context"].NewRow();
										logBookRow["context"] = name.Trim();
										this.ContextDataSet.Tables["context"].Rows.Add(logBookRow);
										this.ContextBS.EndEdit();
										this.contextTableAdapter.Update(this.ContextDataSet);
										this.contextTableAdapter.Fill(this.ContextDataSet.context);
									}
								}
								else
								{
									name = splits[2].Replace("'", "`");

									// For any other group the name is stored as "name|group". For
									// example, "Z<:>Work<:>Reports<:>" looks for and adds
									// "Reports|Work".
									string expression = "project = '" + (name.Trim() + "|" + splits[1].Trim()).Replace("'", "''") +"'";

									DataRow[] foundRows;
									foundRows = this.ProjectsDataSet.projects.Select(expression);

									if (foundRows.Length < 1)
									{
										DataRow logBookRow;
										logBookRow = this.ProjectsDataSet.Tables["projects"].NewRow();
										logBookRow["project"] = name.Trim() + "|" + splits[1].Trim();
										this.ProjectsDataSet.Tables["projects"].Rows.Add(logBookRow);
										this.ProjectsBS.EndEdit();
										this.projectsTableAdapter.Update(this.ProjectsDataSet);
										this.projectsTableAdapter.Fill(this.ProjectsDataSet.projects);
									}
								}
							}
						}
					}
				}
			}


			// A session that never sent an accepted H record gets no reply at all.
			if (!paired)
			{
				client.Close();
				oldserver.BeginAccept(new AsyncCallback(AcceptConn), oldserver);
				return;
			}

			string logOut = "";
			string mySQLOut = "";
			DateTime inDate = new DateTime();
			DateTime outDate = new DateTime();
			DateTime locintoday;
			DateTime earlyDate = Convert.ToDateTime("01/01/1971");
			DateTime checkDate = new DateTime();
			DateTime checkDate1 = new DateTime();

			string path2;
			StreamReader sr2;
			try
			{
				path2 = this.wifiFile();

				sr2 = File.OpenText(path2);
			}
			catch
			{
				path2 = this.wifiFile();

				StreamWriter tw = new StreamWriter(path2);
				tw.Close();

				sr2 = File.OpenText(path2);
			}
			while ((line = sr2.ReadLine()) != null)
			{
				if (line.Length > 0)
				{
					// The reply starts with every non-empty pending line from the wifi file, each
					// ending with a record separator.
					mySQLOut = mySQLOut + line + "<:new:>";
				}
			}
			

			string calendarText = "";
			string dueText = "";
			string enteredText = "";
			// GetData reads fresh from the database, so the reply includes the writes made above.
			DataTable logbook = this.actionsTableAdapter.GetData();
			DataTableReader reader = logbook.CreateDataReader();
			while (reader.Read())
			{
				dueText = calendarText = enteredText = "";
				if (reader[2].ToString() == "from ical")
				{
					Console.WriteLine("here");
				}
				if (reader[1] != null && reader[1].ToString() != "")
				{
					checkDate = Convert.ToDateTime(reader[1].ToString());
					// Dates before the early cutoff go out as the zero timestamp, which mirrors
					// the inbound rule. Later dates use the pattern "yyyy-MM-dd HH:mm:ss zz00",
					// where zz is the signed hour offset, so a UTC+2 time ends in "+0200".
					if (checkDate < earlyDate)
					{
						dueText = "0000-00-00 00:00:00";
					}
					else
					{
						locintoday = Convert.ToDateTime(reader[1].ToString());
						dueText = locintoday.ToString("yyyy-MM-dd HH:mm:ss zz00");
					}

				}
				if (reader[12] != null && reader[12].ToString() != "")
				{
					checkDate1 = Convert.ToDateTime(reader[12].ToString());
					if (checkDate1 < earlyDate)
					{
						calendarText = "0000-00-00 00:00:00";
					}
					else
					{
						outDate = Convert.ToDateTime(reader[12].ToString());
						calendarText = outDate.ToString("yyyy-MM-dd HH:mm:ss zz00");
					}
				}
				if (reader[3] != null && reader[3].ToString() != "")
				{
					string test = reader[3].ToString();
					DateTime dt1 = DateTime.MinValue;
					// An entry time equal to the text of DateTime.MinValue is sent as the zero
					// timestamp.
					if (test == dt1.ToString())
					{
						enteredText = "0000-00-00 00:00:00";
					}
					else
					{

						inDate = Convert.ToDateTime(reader[3].ToString());
						enteredText = inDate.ToString("yyyy-MM-dd HH:mm:ss zz00");
					}
				}
				string notes = reader[4].ToString();
				// The fields follow the inbound task layout: description, project, context, an
				// empty field, importance, due, calendar, entered and notes. Two empty fields come
				// next, and column 10 goes last in position 12, where incoming records carry their
				// id.
				logOut = "T<:>" + reader[2].ToString() + "<:>" + reader[6].ToString() + "<:>" + reader[7].ToString() + "<:><:>" + reader[8].ToString() + "<:>" + dueText + "<:>" + calendarText + "<:>" + enteredText + "<:>" + notes + "<:><:><:>" + reader[10].ToString() + "<:>";
				mySQLOut = mySQLOut + logOut + "<:new:>";
			}
			DataTable projTable = this.projectsTableAdapter.GetData();
			DataTableReader reader2 = projTable.CreateDataReader();
			while (reader2.Read())
			{
				if (reader2[1] != null || reader2[1] != "")
				{
					reader2[1].ToString();
					char[] splitchar = { '|' };

					// Projects stored as "name|group" go out as "Z<:>group<:>name<:>", and names
					// without a pipe go out under the Projects group, which matches the inbound Z
					// parsing.
					string[] splitString = reader2[1].ToString().Split(splitchar);

					if (splitString.Length > 1)
					{
						logOut = "Z<:>" + splitString[1] + "<:>" + splitString[0] + "<:>";
					}
					else
					{
						logOut = "Z<:>Projects<:>" + reader2[1].ToString();
					}
					mySQLOut = mySQLOut + logOut + "<:new:>";
				}
			}
			DataTable cont = this.contextTableAdapter.GetData();
			DataTableReader reader3 = cont.CreateDataReader();
			while (reader3.Read())
			{
				if (reader3[1] != null || reader3[1] != "")
				{
					// Every context is sent as a Z record in the Context group.
					logOut = "Z<:>Context<:>" + reader3[1].ToString();
					mySQLOut = mySQLOut + logOut + "<:new:>";
				}
			}


			sr2.Close();
			Byte[] sendData = Encoding.ASCII.GetBytes(mySQLOut);
			int sent2 = 0;
			// Under ASCII the string length equals the byte count.
			int dataLength = mySQLOut.Length;

			int datasize = dataLength;

			// Send may accept fewer bytes than asked. The offset moves forward and the remaining
			// count shrinks until every byte has been sent.
			while (sent2 < dataLength)
			{
				int sent3 = client.Send(sendData, sent2, datasize, SocketFlags.None);
				sent2 += sent3;
				datasize -= sent3;
			}


			// Closing the socket marks the end of the reply for the phone.
			client.Close();

			reader.Close();
			reader2.Close();
			reader3.Close();

			this.easyTaskDataSet.AcceptChanges();
			actionsTableAdapter.Update(this.easyTaskDataSet.actions);
			projectsTableAdapter.Update(this.easyTaskDataSet.projects);


			// The tables are reloaded so that the views and binding sources reflect the database
			// after every change in this sync.
			actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
			contextTableAdapter.Fill(this.ContextDataSet.context);
			projectsTableAdapter.Fill(this.ProjectsDataSet.projects);
			this.completedTableAdapter.Fill(this.CompletedDataSet.completed);

			string path3;
			path3 = this.wifiFile();


			// Truncates the wifi file now that its lines have gone out in this reply, so the next
			// sync does not send them again.
			StreamWriter tw2 = new StreamWriter(path3);
			tw2.Close();

			string informEtUI = "wifi completed ok";
			// OnUpdateUI rebuilds the tree, projects and contexts and repaints the grid.
			this.Invoke(finishedWiFiSyncHandler, new string[] { informEtUI });
			// Accepting again only after the whole session means connections are handled one at a
			// time.
			oldserver.BeginAccept(new AsyncCallback(AcceptConn), oldserver);
		}
		/// <summary>
		/// The message argument is ignored; every call refreshes all views.
		/// </summary>
		public void OnUpdateUI(String sMessage)
		{
			this.refreshTree();
			this.loadProjects();
			this.loadContext();
			this.dataGridView1.Refresh();
		}
		public void OnDeselectUI()
		{
			dataGridView1.ClearSelection();
			this.tvCats.SelectedNode = null;
		}
		/// <summary>
		/// Advertises the sync service over Bonjour on the same port as the listener, with an empty
		/// domain standing for the default domain. mPublishing is set before the result is known,
		/// and the failure callback clears it again.
		/// </summary>
		private void DoPublish()
		{
			String domain = ""; // Use default domain
			String type = "_EasyTaskSyncService._tcp.";
			String name = "ETM Sync";
			int port = 3467;

			publishService = new NetService(domain, type, name, port);
			publishService.DidPublishService += new NetService.ServicePublished(publishService_DidPublishService);
			publishService.DidNotPublishService += new NetService.ServiceNotPublished(publishService_DidNotPublishService);

			// Publishing is asyncronous.
			publishService.Publish();

			mPublishing = true;
		}

		void publishService_DidPublishService(NetService service)
		{
			// Started Listening
			Console.WriteLine("Published Bonjour Service: domain({0}) type({1}) name({2})", service.Domain, service.Type, service.Name);
		}
		/// <summary>
		/// Clearing the flag lets the next call to wifiSyncStartStop try publishing again.
		/// </summary>
		void publishService_DidNotPublishService(NetService service, DNSServiceException exception)
		{
			// Something went wrong
			MessageBox.Show(String.Format("A DNSServiceException occured: {0}", exception.Message), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			this.mPublishing = false;
		}
		/// <summary>
		/// The flag is cleared even when no service was ever created.
		/// </summary>
		private void StopPublish()
		{
			if (publishService != null)
				this.publishService.Stop();

			this.mPublishing = false;
		}
		/// <summary>
		/// Each call flips the state: it publishes when idle and stops when publishing.
		/// </summary>
		private void wifiSyncStartStop()
		{
			if (!this.mPublishing)
				DoPublish();
			else
				StopPublish();
		}
		/// <summary>
		/// The toolbar handlers from here on each forward the click to one form method and do no
		/// checks of their own.
		/// </summary>
		private void tbtAddAction_Click(object sender, EventArgs e)
		{
			this.addAction();
		}
		private void tbtEditAction_Click(object sender, EventArgs e)
		{
			this.editAction();
		}

		private void tbtRemoveAction_Click(object sender, EventArgs e)
		{
			this.removeAction();
		}

		private void tbtAddCat_Click(object sender, EventArgs e)
		{
			this.addCat();
		}

		private void tbtEditCat_Click(object sender, EventArgs e)
		{
			this.editCat();
		}

		private void tbtDelCat_Click(object sender, EventArgs e)
		{
			this.removeCat();
		}

		private void tbtPrint_Click(object sender, EventArgs e)
		{
			this.print();
		}

		private void tbtSync_Click(object sender, EventArgs e)
		{
			this.syncNow();
		}

		private void tbtCompleted_Click(object sender, EventArgs e)
		{
			this.completeAction();
		}
	}
}
