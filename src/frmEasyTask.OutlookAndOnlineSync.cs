/*
 * Synchronises the actions table two ways: with Outlook, and with an online account through two
 * HTTP form posts. Outlook tasks are imported and removed from Outlook, then local actions are
 * written back as fresh Outlook tasks. For the online account, actions, projects, contexts and
 * queued deletions are serialised as records of "<:>"-separated fields ending in "<:new:>". The
 * payload is posted to an import URL and then to an export URL. Each response record's first field
 * (T, D, C or Z) picks a handler, and the handlers share two DataViews over the actions table.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace EasyTask_Manager
{
	public partial class frmEasyTask : Form
	{
		/// <summary>
		/// Wire value for an absent date: toSyncText emits it for dates before the cutoff, and
		/// parseSyncDate turns it back into DateTime.MinValue.
		/// </summary>
		private const string NoDate = "0000-00-00 00:00:00";
		/// <summary>
		/// "zz" gives the signed two-digit hour offset and the literal "00" follows, so an offset
		/// of +2 hours is written as "+0200" and -5 hours as "-0500".
		/// </summary>
		private const string SyncDateFormat = "yyyy-MM-dd HH:mm:ss zz00";
		/// <summary>
		/// Replaces any incoming online id shorter than five characters, so the Find on extra2
		/// matches only rows that hold this exact text.
		/// </summary>
		private const string MissingOnlineId = "nooidonlinenone";
		/// <summary>
		/// Built from the syncServer setting on every access, so a changed setting takes effect on
		/// the next sync.
		/// </summary>
		private static string ImportUrl { get { return EasyTask_Manager.Properties.Settings.Default.syncServer + "/api/winImportFileV5.php"; } }
		private static string ExportUrl { get { return EasyTask_Manager.Properties.Settings.Default.syncServer + "/api/winExportFileV7.php"; } }

		/// <summary>
		/// Synchronises the task list with Outlook and with the online account,
		/// then reloads all tables and refreshes the views.
		/// </summary>
		private void syncNow()
		{
			// The settings hold the checkbox state as text, so only the exact string "Checked"
			// enables each step.
			if (EasyTask_Manager.Properties.Settings.Default.syncEnableOutlook == "Checked")
			{
				syncWithOutlook();
			}

			if (EasyTask_Manager.Properties.Settings.Default.syncEnabled == "Checked")
			{
				syncOnline();
			}

			this.easyTaskDataSet.AcceptChanges();
			actionsTableAdapter.Update(this.easyTaskDataSet.actions);
			// Refilling from the database shows in the grids what the import handlers stored,
			// including ids assigned on insert.
			actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
			contextTableAdapter.Fill(ContextDataSet.context);
			projectsTableAdapter.Fill(ProjectsDataSet.projects);
			completedTableAdapter.Fill(CompletedDataSet.completed);
			refreshTree();
			loadProjects();
			loadContext();
		}

		private void syncWithOutlook()
		{
			// Due dates at or before this are treated as unset and are not copied onto exported
			// Outlook tasks.
			DateTime minDueDate = new DateTime(1971, 1, 1);
			Outlook.Application outlook = new Outlook.Application();
			Outlook.NameSpace mapi = outlook.GetNamespace("mapi");
			Outlook.MAPIFolder taskFolder = mapi.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
			Outlook.Items outlookTasks = taskFolder.Items;
			// The count is taken once, and every path through the loop removes item 1, so the loop
			// visits each task that was present at the start exactly once.
			int taskCount = outlookTasks.Count;

			// import the tasks found in Outlook, removing them from Outlook as they are handled
			if (taskCount > 0)
			{
				DataView actionsByDescription = new DataView(this.easyTaskDataSet.actions);
				actionsByDescription.Sort = "description";
				DataView completedByDescription = new DataView(CompletedDataSet.completed);
				completedByDescription.Sort = "description";

				for (int i = 0; i < taskCount; i++)
				{
					// GetFirst is used rather than index i because the item just handled has
					// always been removed.
					Outlook.TaskItem task = (Outlook.TaskItem)outlookTasks.GetFirst();
					string subject = task.Subject;
					string cardData;
					try
					{
						// CardData carries the local action id written on export; a read failure
						// marks the task so it is skipped.
						cardData = task.CardData;
					}
					catch
					{
						cardData = "badIndex";
					}
					if (cardData == "badIndex")
					{
						// skipped, and taken out of the way so that the next task comes first
						outlookTasks.Remove(1);
						continue;
					}

					// a task made in Outlook has no card data yet
					int id = cardData == "" ? 0 : Convert.ToInt32(cardData);

					// Matching is by subject text against the sorted description view, and Find
					// returns -1 when no action has that description.
					if (actionsByDescription.Find(subject) < 0)
					{
						// A subject already in the completed table is not imported again, but the
						// task is still removed from Outlook below.
						if (completedByDescription.Find(subject) < 0)
						{
							string dueDate = task.DueDate.ToString();
							string calDate = DateTime.Now.ToShortDateString();
							string notes = " ";
							if (task.Body != null)
								notes = task.Body.ToString();

							DataRow newRow = this.easyTaskDataSet.Tables["actions"].NewRow();
							// A blank subject leaves the new row unadded, so nothing is stored for
							// it.
							if (subject != "")
							{
								newRow["dueDate"] = dueDate;
								newRow["description"] = subject;
								newRow["project"] = "None";
								newRow["context"] = "None";
								newRow["impor"] = 1;
								newRow["calDate"] = calDate;
								newRow["notes"] = notes;
								this.easyTaskDataSet.Tables["actions"].Rows.Add(newRow);
								actionsBindingSource.EndEdit();
								// Each imported row is written to the database straight away, so
								// an exception on a later task does not lose it.
								actionsTableAdapter.Update(this.easyTaskDataSet);
							}
						}
						outlookTasks.Remove(1);
					}
					else
					{
						// The task already exists locally: if it was ticked off in Outlook, the
						// action with the CardData id is deleted. Otherwise the task is removed
						// and recreated by the export below.
						if (task.Complete)
						{
							actionsTableAdapter.DeleteRecord(id);
							actionsTableAdapter.Fill(this.easyTaskDataSet.actions);
						}
						outlookTasks.Remove(1);
					}
				}
			}

			// export all tasks, or only today's, to Outlook
			string today = DateTime.Now.ToShortDateString();
			// Read fresh from the database so the export sees the rows just imported and deleted.
			DataTable actions = actionsTableAdapter.GetData();
			DataTableReader actionReader = actions.CreateDataReader();
			while (actionReader.Read())
			{
				// Column 12 is the calendar date; the text before the first space is compared with
				// today's short date, and both use the current culture.
				string[] calendarParts = actionReader[12].ToString().Split(' ');
				if (EasyTask_Manager.Properties.Settings.Default.syncAllTasks || calendarParts[0] == today)
				{
					Outlook.TaskItem task = (Outlook.TaskItem)outlook.CreateItem(Outlook.OlItemType.olTaskItem);
					task.Body = actionReader[4].ToString();
					DateTime dueDate = Convert.ToDateTime(actionReader[1].ToString());
					if (dueDate > minDueDate)
						task.DueDate = dueDate;
					task.Importance = Outlook.OlImportance.olImportanceHigh;
					task.Subject = actionReader[2].ToString();
					// Storing the local id lets a later import find the action to delete when this
					// task is completed in Outlook.
					task.CardData = actionReader[0].ToString();
					task.Save();
				}
			}

			// Logoff is the last step, after the import loop and the export are both done.
			mapi.Logoff();
		}

		private void syncOnline()
		{
			DateTime cutoff = new DateTime(1971, 1, 1);
			// Every sent deletion line is also copied here; the file is overwritten on each sync.
			StreamWriter backupWriter = new StreamWriter(onlineSyncFile());
			string syncId = EasyTask_Manager.Properties.Settings.Default.syncID;
			string syncPassword = EasyTask_Manager.Properties.Settings.Default.syncPWD;

			StreamReader deletedReader;
			try
			{
				// The deletion file holds records queued between syncs; if it cannot be opened, an
				// empty one is created, so the loop below reads nothing.
				deletedReader = File.OpenText(delFile());
			}
			catch
			{
				string deletedPath = delFile();
				new StreamWriter(deletedPath).Close();
				deletedReader = File.OpenText(deletedPath);
			}

			StringBuilder payload = new StringBuilder();

			// tasks
			string dueText = "";
			string calendarText = "";
			string enteredText = "";
			DataTable actions = actionsTableAdapter.GetData();
			DataTableReader actionReader = actions.CreateDataReader();
			// Each action becomes one N record whose column order (10, 2, 6, 7, 11, 8, then the
			// dates, notes and recurrence) is what the server reads by position.
			while (actionReader.Read())
			{
				// Dates before 1971 are sent as NoDate; later ones use SyncDateFormat.
				dueText = toSyncText(Convert.ToDateTime(actionReader[1].ToString()), cutoff);
				calendarText = toSyncText(Convert.ToDateTime(actionReader[12].ToString()), cutoff);

				enteredText = "";
				if (actionReader[3] != null && actionReader[3].ToString() != "")
				{
					// An entry date equal to DateTime.MinValue's text is sent as NoDate, and an
					// empty one is sent as empty text.
					if (actionReader[3].ToString() == DateTime.MinValue.ToString())
						enteredText = NoDate;
					else
						enteredText = Convert.ToDateTime(actionReader[3].ToString()).ToString(SyncDateFormat);
				}

				string recurrence = translateRecCodeToMac(actionReader[9].ToString());
				// Notes are URL-encoded, so separators or line breaks typed into a note cannot
				// split the record.
				string notes = HttpUtility.UrlEncode(actionReader[4].ToString());

				// With two empty dates, a record looks like "N<:>…<:>0000-00-00
				// 00:00:00<:>0000-00-00 00:00:00<:>…<:><:new:>". The trailing "<:>" leaves an
				// empty last field.
				payload.Append("N<:>")
					.Append(actionReader[10]).Append("<:>")
					.Append(actionReader[2]).Append("<:>")
					.Append(actionReader[6]).Append("<:>")
					.Append(actionReader[7]).Append("<:>")
					.Append(actionReader[11]).Append("<:>")
					.Append(actionReader[8]).Append("<:>")
					.Append(dueText).Append("<:>")
					.Append(calendarText).Append("<:>")
					.Append(enteredText).Append("<:>")
					.Append(notes).Append("<:>")
					.Append(recurrence).Append("<:>")
					.Append("<:new:>");
			}

			// projects
			DataTable projects = projectsTableAdapter.GetData();
			DataTableReader projectReader = projects.CreateDataReader();
			while (projectReader.Read())
			{
				// Projects are stored as "name|category" and sent category first: "Home|Areas"
				// becomes "O<:>Areas<:>Home<:><:new:>", while a plain "Home" becomes
				// "O<:>Projects<:>Home<:new:>".
				string[] projectParts = projectReader[1].ToString().Split('|');
				if (projectParts.Length > 1)
					payload.Append("O<:>").Append(projectParts[1]).Append("<:>").Append(projectParts[0]).Append("<:>");
				else
					payload.Append("O<:>Projects<:>").Append(projectReader[1]);
				payload.Append("<:new:>");
			}

			// contexts
			DataTable contexts = contextTableAdapter.GetData();
			DataTableReader contextReader = contexts.CreateDataReader();
			while (contextReader.Read())
			{
				// Contexts always go out under the fixed category Context.
				payload.Append("O<:>Context<:>").Append(contextReader[1]).Append("<:new:>");
			}

			// deletions recorded since the last sync
			string deletedLine;
			// Deletion lines are already in record form, so they are appended verbatim.
			while ((deletedLine = deletedReader.ReadLine()) != null)
			{
				backupWriter.WriteLine(deletedLine);
				payload.Append(deletedLine).Append("<:new:>");
			}
			deletedReader.Close();
			backupWriter.Close();

			string data = payload.ToString();

			// upload
			string importBody = "data=U<:>" + syncId + "<:>" + syncPassword + "<:new:>" + data;
			importBody = importBody.Replace("&", "%26");
			importBody = importBody.Replace("?", "%3f");
			WebRequest importRequest = postForm(ImportUrl, importBody);
			try
			{
				// The import reply is read and discarded, and a WebException is ignored so the
				// export is still attempted.
				WebResponse importResponse = importRequest.GetResponse();
				StreamReader importReader = new StreamReader(importResponse.GetResponseStream());
				importReader.ReadToEnd();
				importReader.Close();
			}
			catch (WebException)
			{
			}

			// download
			string exportBody = "email=" + HttpUtility.UrlEncode(syncId) + "&password=" + HttpUtility.UrlEncode(syncPassword) + "&data=" + HttpUtility.UrlEncode(data);
			WebRequest exportRequest = postForm(ExportUrl, exportBody);
			try
			{
				// Any WebException jumps past the truncation of the deletion file, so the queued
				// deletions are kept and sent again on the next sync.
				WebResponse exportResponse = exportRequest.GetResponse();
				// Decoded with Encoding.Default, the same encoding postForm uses for the request
				// bytes.
				StreamReader exportReader = new StreamReader(exportResponse.GetResponseStream(), Encoding.Default);
				string response = exportReader.ReadToEnd();
				// Undoes the & and ? escaping before the response is split into records.
				response = response.Replace("%26", "&");
				response = response.Replace("%3f", "?");
				string[] lines = response.Split(new string[] { "<:new:>" }, StringSplitOptions.None);

				// Both views sit over the same actions table, so a row edited or deleted through
				// one is seen by the other. Each Find relies on its view's sort column.
				DataView byDescription = new DataView(this.easyTaskDataSet.actions);
				byDescription.Sort = "description";
				byDescription.AllowEdit = true;
				DataView byOnlineId = new DataView(this.easyTaskDataSet.actions);
				byOnlineId.AllowEdit = true;
				byOnlineId.Sort = "extra2";

				foreach (string line in lines)
				{
					string[] fields = line.Split(new string[] { "<:>" }, StringSplitOptions.None);
					// Skips empty or separator-free lines, such as the empty string after the
					// final "<:new:>".
					if (fields.Length <= 1)
						continue;

					if (fields[0] == "T")
						applyRemoteTask(fields, byDescription, byOnlineId);
					else if (fields[0] == "D")
						applyRemoteDeletion(fields, byDescription, byOnlineId);
					else if (fields[0] == "C")
						applyRemoteCompletion(fields, byDescription);
					else if (fields[0] == "Z")
						applyRemoteCategory(fields);
				}

				// the deletions have been sent, start a new list
				new StreamWriter(delFile()).Close();
				actionReader.Close();
				projectReader.Close();
				contextReader.Close();
				importRequest.Abort();
				exportRequest.Abort();
				exportReader.Close();
			}
			catch (WebException)
			{
			}
		}

		/// <summary>
		/// Writes the body as Encoding.Default bytes with a matching Content-Length. A WebException
		/// while writing is swallowed, and the request is still returned, so the caller's
		/// GetResponse decides the outcome.
		/// </summary>
		private static WebRequest postForm(string url, string body)
		{
			WebRequest request = WebRequest.Create(url);
			request.ContentType = "application/x-www-form-urlencoded";
			request.Method = "POST";
			byte[] bytes = Encoding.Default.GetBytes(body);
			Stream requestStream = null;
			try
			{
				request.ContentLength = bytes.Length;
				requestStream = request.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
			}
			catch (WebException)
			{
			}
			finally
			{
				if (requestStream != null)
					requestStream.Close();
			}
			return request;
		}

		private static string toSyncText(DateTime value, DateTime cutoff)
		{
			// For example, 1970-06-01 with a cutoff of 1971-01-01 gives NoDate; any later date is
			// formatted with its offset.
			return value < cutoff ? NoDate : value.ToString(SyncDateFormat);
		}

		private static DateTime parseSyncDate(string value)
		{
			// The inverse of toSyncText for NoDate; any other text is parsed with
			// Convert.ToDateTime in the current culture.
			return value == NoDate ? DateTime.MinValue : Convert.ToDateTime(value);
		}

		private static string textOrNow(string value)
		{
			// An empty incoming date becomes the current time, so a remote task without a due date
			// gets today.
			return value.Length == 0 ? DateTime.Now.ToString() : value;
		}

		private static string decodeNotes(string value)
		{
			// Empty notes become a single space, the same default the Outlook import uses, and
			// HTML entities are then decoded.
			return HttpUtility.HtmlDecode(string.IsNullOrEmpty(value) ? " " : value);
		}

		private static DateTime lastEntered(DataRowView row)
		{
			if (row["dateEntered"] != DBNull.Value)
				return Convert.ToDateTime(row["dateEntered"]);
			// A row without an entry date counts as entered in 1979, so any real remote entry date
			// is newer and wins.
			return new DateTime(1979, 1, 1);
		}

		/// <summary>
		/// T record fields used here: 1 description, 2 project, 3 context, 4 importance, 5 due, 6
		/// calendar, 7 entered, 8 notes, 9 recurrence, 11 online id, 12 extra3. A match on online
		/// id (extra2) is tried first, then one on description, and otherwise a new row is
		/// inserted.
		/// </summary>
		private void applyRemoteTask(string[] fields, DataView byDescription, DataView byOnlineId)
		{
			string description = fields[1];
			string onlineId = fields[11];
			if (onlineId.Length < 5)
				onlineId = MissingOnlineId;

			int index = byOnlineId.Find(onlineId);
			if (index > -1)
			{
				// Applied only when the remote entry date is later than the local one. A remote
				// NoDate parses to MinValue and never wins.
				if (parseSyncDate(fields[7]).CompareTo(lastEntered(byOnlineId[index])) > 0)
				{
					string dueDate = textOrNow(fields[5]);
					string calDate = textOrNow(fields[6]);
					string notes = decodeNotes(fields[8]);
					string extra3 = fields[12];
					short importance = Convert.ToInt16(fields[4]);
					string recurrence = translateRecCodeToWin(fields[9]);
					int id = Convert.ToInt32(byOnlineId[index]["id"].ToString());

					easyTaskDataSet.actionsRow row = this.easyTaskDataSet.actions.FindByid(id);
					row.BeginEdit();
					row.description = description;
					row.project = fields[2];
					row.dueDate = parseSyncDate(dueDate);
					row.calDate = parseSyncDate(calDate);
					row.notes = notes;
					row.context = fields[3];
					if (recurrence.Length > 0)
						row.extra1 = recurrence;
					if (extra3.Length > 0)
						row.extra3 = extra3;
					// Stamping the current time means the next sync needs a newer remote edit to
					// overwrite this row.
					row.dateEntered = DateTime.Now;
					row.impor = importance;
					row.EndEdit();
					actionsTableAdapter.Update(row);
					// Accepting changes after the per-row Update keeps the row from being written
					// again by later table-wide Updates.
					byDescription.Table.AcceptChanges();
				}
				return;
			}

			// On a description match, empty remote fields keep the local values, and the online id
			// is stored in extra2 so later syncs match by id.
			index = byDescription.Find(description);
			if (index > -1)
			{
				if (parseSyncDate(fields[7]).CompareTo(lastEntered(byDescription[index])) > 0)
				{
					string dueDate = textOrNow(fields[5]);
					string calDate = textOrNow(fields[6]);
					string notes = decodeNotes(fields[8]);
					string project = fields[2];
					string context = fields[3];
					string extra3 = fields[12];
					string extra2 = fields[11];
					short importance = Convert.ToInt16(fields[4]);
					string recurrence = translateRecCodeToWin(fields[9]);
					int id = Convert.ToInt32(byDescription[index]["id"].ToString());

					easyTaskDataSet.actionsRow row = this.easyTaskDataSet.actions.FindByid(id);
					row.BeginEdit();
					if (project.Length > 0)
						row.project = project;
					row.dueDate = parseSyncDate(dueDate);
					row.calDate = parseSyncDate(calDate);
					if (notes.Length > 0)
						row.notes = notes;
					if (context.Length > 0)
						row.context = context;
					if (recurrence.Length > 0)
						row.extra1 = recurrence;
					if (extra3.Length > 0)
						row.extra3 = extra3;
					if (extra2.Length > 0)
						row.extra2 = extra2;
					row.dateEntered = DateTime.Now;
					row.impor = importance;
					row.EndEdit();
					actionsTableAdapter.Update(row);
					byDescription.Table.AcceptChanges();
				}
				return;
			}

			if (fields.Length > 10)
			{
				string dueDate = textOrNow(fields[5]);
				string calDate = textOrNow(fields[6]);
				string notes = decodeNotes(fields[8]);
				// Empty project or context, and an empty recurrence below, fall back to "None" for
				// new rows.
				string project = string.IsNullOrEmpty(fields[2]) ? "None" : fields[2];
				string context = string.IsNullOrEmpty(fields[3]) ? "None" : fields[3];
				string extra3 = fields[12];
				string extra2 = fields[11];
				string recurrence = translateRecCodeToWin(fields[9]);
				if (recurrence.Length == 0)
					recurrence = "None";
				int importance = Convert.ToInt32(fields[4]);

				DataRow newRow = this.easyTaskDataSet.Tables["actions"].NewRow();
				if (description != "")
				{
					// NoDate is turned into DateTime.MinValue's text so the column receives a
					// parseable date.
					if (dueDate == NoDate)
						dueDate = DateTime.MinValue.ToString();
					newRow["dueDate"] = dueDate;
					newRow["description"] = description;
					newRow["project"] = project;
					newRow["context"] = context;
					newRow["impor"] = importance;
					if (calDate == NoDate)
						calDate = DateTime.MinValue.ToString();
					newRow["calDate"] = calDate;
					newRow["notes"] = notes;
					newRow["extra1"] = recurrence;
					if (extra2.Length > 0)
						newRow["extra2"] = extra2;
					newRow["extra3"] = extra3.Length > 0 ? extra3 : "None";
					newRow["dateEntered"] = DateTime.Now;
					this.easyTaskDataSet.Tables["actions"].Rows.Add(newRow);
					actionsBindingSource.EndEdit();
					actionsTableAdapter.Update(this.easyTaskDataSet);
				}
			}
		}

		private void applyRemoteDeletion(string[] fields, DataView byDescription, DataView byOnlineId)
		{
			string description = fields[1];
			// D records carry the online id in field 3 rather than field 11.
			string onlineId = fields[3];
			if (onlineId.Length < 5)
				onlineId = MissingOnlineId;

			// The id match is preferred; the description is used only when no row has that id.
			if (byOnlineId.Find(onlineId) > -1)
				removeAction(byOnlineId, onlineId);
			else if (byDescription.Find(description) > -1)
				removeAction(byDescription, description);
		}

		/// <summary>
		/// Deletes the first row the sorted view finds for the key and writes the table back.
		/// Exceptions from the delete and the update are swallowed so the remaining records are
		/// still processed.
		/// </summary>
		private void removeAction(DataView view, string key)
		{
			int position = view.Find(key);
			if (position > -1)
			{
				try
				{
					view[position].Delete();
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

		/// <summary>
		/// C records are matched by description only. The action is copied into the completed table
		/// with today's date, then deleted from actions.
		/// </summary>
		private void applyRemoteCompletion(string[] fields, DataView byDescription)
		{
			string description = fields[1];
			int index = byDescription.Find(description);
			if (index < 0)
				return;

			DataRow completedRow = this.easyTaskDataSet.Tables["completed"].NewRow();
			completedRow["dueDate"] = byDescription[index]["dueDate"];
			completedRow["description"] = byDescription[index]["description"];
			completedRow["project"] = byDescription[index]["project"];
			completedRow["context"] = byDescription[index]["context"];
			completedRow["impor"] = byDescription[index]["impor"];
			completedRow["calDate"] = byDescription[index]["calDate"];
			completedRow["completed"] = DateTime.Today.ToString();
			this.easyTaskDataSet.Tables["completed"].Rows.Add(completedRow);
			CompletedBS.EndEdit();
			completedTableAdapter.Update(this.easyTaskDataSet);
			// Refilled so the completed view shows the stored row with its database values.
			completedTableAdapter.Fill(CompletedDataSet.completed);

			try
			{
				byDescription[index].Delete();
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

		/// <summary>
		/// Z records: field 1 is the category and field 2 the name. Apostrophes become backticks
		/// before the name is used in a Select filter.
		/// </summary>
		private void applyRemoteCategory(string[] fields)
		{
			string category = fields[1];
			string name = fields[2].Replace("'", "`");

			if (category == "Context")
			{
				// A "like" filter without wildcards acts as an equality test on the context name.
				DataRow[] existing = ContextDataSet.context.Select("context like '" + name + "'");
				if (existing.Length < 1)
				{
					DataRow newRow = ContextDataSet.Tables["context"].NewRow();
					newRow["context"] = name.Trim();
					ContextDataSet.Tables["context"].Rows.Add(newRow);
					ContextBS.EndEdit();
					contextTableAdapter.Update(ContextDataSet);
					contextTableAdapter.Fill(ContextDataSet.context);
				}
				return;
			}

			// Stored as "name|category", the same shape the export splits at the bar.
			string fullName = name.Trim() + "|" + category.Trim();
			DataRow[] withCategory = ProjectsDataSet.projects.Select("project = '" + fullName.Replace("'", "''") + "'");
			bool exists = withCategory.Length > 0;
			// Plain project names are exported under the Projects category, so a plain name also
			// counts as existing for that category.
			if (category == "Projects")
			{
				DataRow[] plain = ProjectsDataSet.projects.Select("project = '" + name.Trim() + "'");
				exists = exists || plain.Length > 0;
			}

			if (!exists)
			{
				DataRow newRow = ProjectsDataSet.Tables["projects"].NewRow();
				newRow["project"] = fullName;
				ProjectsDataSet.Tables["projects"].Rows.Add(newRow);
				ProjectsBS.EndEdit();
				projectsTableAdapter.Update(ProjectsDataSet);
				projectsTableAdapter.Fill(ProjectsDataSet.projects);
			}
		}
	}
}
