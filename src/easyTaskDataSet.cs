/*
 * Holds four in-memory tables and moves them to and from a SQLite database through
 * Mono.Data.Sqlite. Each adapter subclass passes its table name and column list to TableAdapter,
 * which on first use builds select, insert, update and delete commands from them. Fill loads rows,
 * Update writes each changed row back according to its RowState, and Execute runs one-off
 * statements. An inserted row gets its database id back from the insert command's trailing select,
 * replacing the negative id the table gave it.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace EasyTask_Manager
{
    /// <summary>
    /// The tasks (actions), the completed tasks, the projects and the contexts. The columns stand
    /// in the order that the code reads them by index. Ids of rows not yet saved are negative
    /// until the table adapter's Update stores them and reads back the database's id.
    /// </summary>
    public class easyTaskDataSet : DataSet
    {
        /// <summary>
        /// completed shares the actions schema, so it must be renamed before Tables.Add: a DataSet
        /// rejects two tables with the same name, and completedTableAdapter.Update(DataSet) finds
        /// its table by the name "completed".
        /// </summary>
        public easyTaskDataSet()
        {
            actions = new actionsDataTable();
            completed = new actionsDataTable();
            completed.TableName = "completed";
            projects = new projectsDataTable();
            context = new contextDataTable();
            Tables.Add(actions);
            Tables.Add(completed);
            Tables.Add(projects);
            Tables.Add(context);
        }

        public actionsDataTable actions { get; private set; }
        public actionsDataTable completed { get; private set; }
        public projectsDataTable projects { get; private set; }
        public contextDataTable context { get; private set; }

        /// <summary>
        /// Seed -1 and step -1 number new rows -1, -2, -3 and so on, so they cannot clash with the
        /// positive ids loaded from the database. The primary key is what Rows.Find in each
        /// FindByid needs.
        /// </summary>
        private static void addKey(DataTable table)
        {
            DataColumn id = table.Columns.Add("id", typeof(int));
            id.AutoIncrement = true;
            id.AutoIncrementSeed = -1;
            id.AutoIncrementStep = -1;
            table.PrimaryKey = new DataColumn[] { id };
        }

        /// <summary>
        /// The columns after id are in the same order as the list passed by actionsTableAdapter and
        /// completedTableAdapter.
        /// </summary>
        public class actionsDataTable : DataTable
        {
            public actionsDataTable() : base("actions")
            {
                addKey(this);
                Columns.Add("dueDate", typeof(DateTime));
                Columns.Add("description", typeof(string));
                Columns.Add("dateEntered", typeof(DateTime));
                Columns.Add("notes", typeof(string));
                Columns.Add("completed", typeof(string));
                Columns.Add("project", typeof(string));
                Columns.Add("context", typeof(string));
                Columns.Add("impor", typeof(short));
                Columns.Add("extra1", typeof(string));
                Columns.Add("extra2", typeof(string));
                Columns.Add("extra3", typeof(string));
                Columns.Add("calDate", typeof(DateTime));
            }

            /// <summary>
            /// Returns null when no row has that id.
            /// </summary>
            public actionsRow FindByid(int id)
            {
                return (actionsRow)Rows.Find(id);
            }

            /// <summary>
            /// Together with NewRowFromBuilder this makes NewRow and Fill create actionsRow
            /// objects, so the casts in FindByid succeed.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(actionsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new actionsRow(builder);
            }
        }

        public class projectsDataTable : DataTable
        {
            public projectsDataTable() : base("projects")
            {
                addKey(this);
                Columns.Add("project", typeof(string));
            }

            public projectsRow FindByid(int id)
            {
                return (projectsRow)Rows.Find(id);
            }

            protected override Type GetRowType()
            {
                return typeof(projectsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new projectsRow(builder);
            }
        }

        public class contextDataTable : DataTable
        {
            public contextDataTable() : base("context")
            {
                addKey(this);
                Columns.Add("context", typeof(string));
            }

            public contextRow FindByid(int id)
            {
                return (contextRow)Rows.Find(id);
            }

            protected override Type GetRowType()
            {
                return typeof(contextRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new contextRow(builder);
            }
        }

        /// <summary>
        /// Setters only; values are read back through the DataRow indexer. The completed column has
        /// no property and is set by name.
        /// </summary>
        public class actionsRow : DataRow
        {
            internal actionsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public DateTime dueDate { set { this["dueDate"] = value; } }
            public string description { set { this["description"] = value; } }
            public DateTime dateEntered { set { this["dateEntered"] = value; } }
            public string notes { set { this["notes"] = value; } }
            public string project { set { this["project"] = value; } }
            public string context { set { this["context"] = value; } }
            public short impor { set { this["impor"] = value; } }
            public string extra1 { set { this["extra1"] = value; } }
            public string extra2 { set { this["extra2"] = value; } }
            public string extra3 { set { this["extra3"] = value; } }
            public DateTime calDate { set { this["calDate"] = value; } }
        }

        public class projectsRow : DataRow
        {
            internal projectsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string project { set { this["project"] = value; } }
        }

        public class contextRow : DataRow
        {
            internal contextRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string context { set { this["context"] = value; } }
        }
    }
}

namespace EasyTask_Manager.easyTaskDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes one table of the SQLite file named by the easyTaskConnectionString
    /// setting. The connection is made at the first use, and each call opens and closes it.
    /// </summary>
    public abstract class TableAdapter
    {
        /// <summary>
        /// Table and column names are joined straight into the SQL text, so they must be plain
        /// identifiers; every subclass passes fixed strings.
        /// </summary>
        private readonly string table;
        /// <summary>
        /// Excludes id, which the select adds itself and the update and delete commands use only in
        /// their WHERE clause.
        /// </summary>
        private readonly string[] columns;
        private SqliteDataAdapter adapter;

        protected TableAdapter(string table, params string[] columns)
        {
            this.table = table;
            this.columns = columns;
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        private SqliteDataAdapter Adapter
        {
            get
            {
                if (adapter == null)
                {
                    SqliteConnection connection = new SqliteConnection(EasyTask_Manager.Properties.Settings.Default.easyTaskConnectionString);
                    string names = string.Join(", ", columns);
                    string values = "@" + string.Join(", @", columns);
                    string sets = "";
                    foreach (string column in columns)
                    {
                        sets += (sets == "" ? "" : ", ") + column + " = @" + column;
                    }
                    adapter = new SqliteDataAdapter("SELECT id, " + names + " FROM " + table, connection);
                    // The trailing select returns the new row's id, and FirstReturnedRecord copies
                    // it into the row in place of its negative id.
                    adapter.InsertCommand = command(connection, "INSERT INTO " + table + " (" + names + ") VALUES (" + values + "); SELECT last_insert_rowid() AS id", true, false);
                    adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
                    // The id parameter reads the row's Original version, so the row is matched by
                    // the id it was loaded or inserted with.
                    adapter.UpdateCommand = command(connection, "UPDATE " + table + " SET " + sets + " WHERE id = @id", true, true);
                    // A deleted row only has an Original version, so reading its id from Current
                    // here would throw.
                    adapter.DeleteCommand = command(connection, "DELETE FROM " + table + " WHERE id = @id", false, true);
                }
                return adapter;
            }
        }

        /// <summary>
        /// DbType.Object lets each column's value pass through as it is; SourceColumn makes the
        /// adapter fill each parameter from the matching column of the row being saved.
        /// </summary>
        private SqliteCommand command(SqliteConnection connection, string sql, bool withColumns, bool withId)
        {
            SqliteCommand result = new SqliteCommand(sql, connection);
            if (withColumns)
            {
                foreach (string column in columns)
                {
                    result.Parameters.Add("@" + column, DbType.Object).SourceColumn = column;
                }
            }
            if (withId)
            {
                SqliteParameter id = result.Parameters.Add("@id", DbType.Int32);
                id.SourceColumn = "id";
                id.SourceVersion = DataRowVersion.Original;
            }
            return result;
        }

        /// <summary>
        /// Returns the number of rows loaded. With ClearBeforeFill off, the primary key makes rows
        /// with an existing id get refreshed in place rather than added twice.
        /// </summary>
        protected int FillTable(DataTable dataTable)
        {
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            return Adapter.Fill(dataTable);
        }

        /// <summary>
        /// Only the table named by this adapter is written; rows are inserted, updated or deleted
        /// by RowState and accepted after each succeeds.
        /// </summary>
        public int Update(DataSet dataSet)
        {
            return Adapter.Update(dataSet, table);
        }

        public int Update(DataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public int Update(DataRow dataRow)
        {
            return Adapter.Update(new DataRow[] { dataRow });
        }

        /// <summary>
        /// Runs one statement whose values are given in order as the parameters @p0, @p1, ...
        /// and returns the number of rows it changed.
        /// </summary>
        protected int Execute(string sql, params object[] values)
        {
            // Reading Adapter builds the adapter and connection if needed, so Execute also works
            // before any Fill.
            SqliteConnection connection = Adapter.SelectCommand.Connection;
            using (SqliteCommand statement = new SqliteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    statement.Parameters.AddWithValue("@p" + i, values[i]);
                }
                // The finally closes the connection whether the statement succeeds or throws.
                connection.Open();
                try
                {
                    return statement.ExecuteNonQuery();
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// A deletion or rename made through the statements below changes only the database; a table
    /// already filled keeps its old rows until the next Fill.
    /// </summary>
    public class actionsTableAdapter : TableAdapter
    {
        public actionsTableAdapter()
            : base("actions", "dueDate", "description", "dateEntered", "notes", "completed", "project", "context", "impor", "extra1", "extra2", "extra3", "calDate")
        {
        }

        public int Fill(easyTaskDataSet.actionsDataTable dataTable)
        {
            return FillTable(dataTable);
        }

        public easyTaskDataSet.actionsDataTable GetData()
        {
            easyTaskDataSet.actionsDataTable dataTable = new easyTaskDataSet.actionsDataTable();
            FillTable(dataTable);
            return dataTable;
        }

        public int DeleteCompleted()
        {
            // Compares the text of the completed column with "-1"; returns how many tasks were
            // removed.
            return Execute("DELETE FROM actions WHERE completed = '-1'");
        }

        public int DeleteRecord(int id)
        {
            return Execute("DELETE FROM actions WHERE id = @p0", id);
        }

        public int UpdateProjects(string newName, string oldName)
        {
            // Note the new name comes first: UpdateProjects("Home", "Work") moves every task filed
            // under exactly "Work" to "Home".
            return Execute("UPDATE actions SET project = @p0 WHERE project = @p1", newName, oldName);
        }

        public int UpdateContext(string newName, string oldName)
        {
            return Execute("UPDATE actions SET context = @p0 WHERE context = @p1", newName, oldName);
        }
    }

    /// <summary>
    /// Uses the actions schema, so its rows load into easyTaskDataSet.completed.
    /// </summary>
    public class completedTableAdapter : TableAdapter
    {
        public completedTableAdapter()
            : base("completed", "dueDate", "description", "dateEntered", "notes", "completed", "project", "context", "impor", "extra1", "extra2", "extra3", "calDate")
        {
        }

        public int Fill(easyTaskDataSet.actionsDataTable dataTable)
        {
            return FillTable(dataTable);
        }

        public int deleteAll()
        {
            // Empties the completed table in the database and returns how many rows went.
            return Execute("DELETE FROM completed");
        }
    }

    public class projectsTableAdapter : TableAdapter
    {
        public projectsTableAdapter() : base("projects", "project")
        {
        }

        public int Fill(easyTaskDataSet.projectsDataTable dataTable)
        {
            return FillTable(dataTable);
        }

        public easyTaskDataSet.projectsDataTable GetData()
        {
            easyTaskDataSet.projectsDataTable dataTable = new easyTaskDataSet.projectsDataTable();
            FillTable(dataTable);
            return dataTable;
        }

        public int Delete(int id, string project)
        {
            // Both id and name must match, so if either has changed in the database nothing is
            // deleted and 0 is returned.
            return Execute("DELETE FROM projects WHERE id = @p0 AND project = @p1", id, project);
        }

        public int UpdateProject(string newValue, string oldValue)
        {
            // Renames every project row named oldValue; tasks that store the old name are changed
            // separately through actionsTableAdapter.UpdateProjects.
            return Execute("UPDATE projects SET project = @p0 WHERE project = @p1", newValue, oldValue);
        }
    }

    public class contextTableAdapter : TableAdapter
    {
        public contextTableAdapter() : base("context", "context")
        {
        }

        public int Fill(easyTaskDataSet.contextDataTable dataTable)
        {
            return FillTable(dataTable);
        }

        public easyTaskDataSet.contextDataTable GetData()
        {
            easyTaskDataSet.contextDataTable dataTable = new easyTaskDataSet.contextDataTable();
            FillTable(dataTable);
            return dataTable;
        }

        public int Delete(int id, string context)
        {
            // As with projects, a row is deleted only when both id and name still match.
            return Execute("DELETE FROM context WHERE id = @p0 AND context = @p1", id, context);
        }
    }
}
