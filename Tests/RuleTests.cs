/*
 * Checks the recurrence rules of the main window by calling getNextDueDate, translateRecCodeToMac
 * and translateRecCodeToWin through App.Call, and checks the data-layer adapters directly against
 * the database. Recurrence codes begin with their kind: D with A or a day count, W with a week
 * count and seven day flags, M1 with a day and a month interval, and M2 with an ordinal, a weekday
 * and a month interval. Each test builds an App so that the program starts from a fresh data
 * folder; the data test then uses only the adapters.
 */
using System;
using System.Data;
using System.Linq;
using EasyTask_Manager;
using EasyTask_Manager.easyTaskDataSetTableAdapters;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        // The next due date as the program gives it (in UTC, formatted for the current culture).
        private static DateTime Next(App app, string code, DateTime due)
        {
            // The due date goes in as a current-culture string and comes back as one, so the call
            // and the parse rely on the same culture.
            return DateTime.Parse((string)app.Call("getNextDueDate", code, due.ToString()));
        }

        private static int Months(DateTime from, DateTime to)
        {
            // Counts calendar months and ignores days: from 30 November 2020 to 1 January 2021
            // gives 2.
            return (to.Year - from.Year) * 12 + to.Month - from.Month;
        }

        [Fact]
        public void DailyAndMonthlyCodesMoveAPastDueDateToTheFirstOccurrenceAfterNow()
        {
            using (App app = new App())
            {
                // Compared with times parsed from the program's UTC output, so it must be UtcNow;
                // the comparisons use ticks and ignore Kind.
                DateTime now = DateTime.UtcNow;
                DateTime due = DateTime.Now.AddDays(-10);
                // The round trip through ToString drops the sub-second part, as the program sees
                // it, so the difference below can be a whole multiple of 12 days.
                DateTime dueUtc = DateTime.Parse(due.ToString()).ToUniversalTime();

                DateTime next = Next(app, "DA", due);
                // Steps back one day and then past any weekend day, e.g. a Monday next gives the
                // Friday before, so DA must give the first weekday not before now.
                DateTime before = next.AddDays(-1);
                while (before.DayOfWeek == DayOfWeek.Saturday || before.DayOfWeek == DayOfWeek.Sunday)
                    before = before.AddDays(-1);
                Assert.True(next >= now && before < now, next + " / " + now);
                Assert.NotEqual(DayOfWeek.Saturday, next.DayOfWeek);
                Assert.NotEqual(DayOfWeek.Sunday, next.DayOfWeek);

                next = Next(app, "D12", due);
                Assert.True(next >= now && next.AddDays(-12) < now, next + " / " + now);
                // Steps of whole days from the due date keep its time of day, so the remainder is
                // exactly zero.
                Assert.Equal(0, (next - dueUtc).TotalDays % 12);

                // Day 15 every 12 months, from a due date on the 15th and from one on the 10th.
                DateTime month = DateTime.Now.AddMonths(-5);
                // Both due dates lie five months back, so the next day 15 a whole 12 months on
                // falls seven months ahead; the due date on the 10th checks that the day moves to
                // 15.
                foreach (int day in new[] { 15, 10 })
                {
                    due = new DateTime(month.Year, month.Month, day, 12, 0, 0);
                    next = Next(app, "M11512", due);
                    Assert.Equal(15, next.Day);
                    Assert.Equal(0, Months(due, next) % 12);
                    Assert.True(next > now && next.AddMonths(-12) <= now, next + " / " + now);
                }

                // The 3rd Wednesday every 12 months.
                next = Next(app, "M23Wed12", due);
                // due is still the 10th left by the last loop run; the asserts use only its month.
                Assert.Equal(DayOfWeek.Wednesday, next.DayOfWeek);
                // Turns the day of the month into its week of the month, e.g. day 17 gives 16/7 =
                // 2, plus 1: the third.
                Assert.Equal(3, (next.Day - 1) / 7 + 1);
                Assert.Equal(0, Months(due, next) % 12);
                Assert.True(next > now && Months(now, next) <= 12, next + " / " + now);
            }
        }

        [Fact]
        public void WeeklyCodeGoesToTheTickedDayAfterTheShiftedWeek()
        {
            using (App app = new App())
            {
                // 1/6/2020 is a Monday, day 6 of the year: a week on is day 7 (Tuesday 1/7), two are day 14.
                DateTime due = new DateTime(2020, 1, 6, 12, 0, 0);
                // The seven flags run Monday to Sunday, as these cases show: the third flag gives
                // Wednesday 1/8, and the last gives Sunday 1/12.
                Assert.Equal(new DateTime(2020, 1, 8), Next(app, "W1FFTFFFF", due).Date);
                Assert.Equal(new DateTime(2020, 1, 15), Next(app, "W2FFTFFFF", due).Date);
                // Ten weeks on is day 70 (Tuesday 3/10).
                Assert.Equal(new DateTime(2020, 3, 11), Next(app, "W10FFTFFFF", due).Date);
                Assert.Equal(new DateTime(2020, 1, 12), Next(app, "W1FFFFFFT", due).Date);
                // No day ticked: the 200-day scan runs out and its last date is returned.
                Assert.Equal(new DateTime(2020, 1, 7).AddDays(200), Next(app, "W1FFFFFFF", due).Date);
            }
        }

        /// <summary>
        /// The Mac weekly form is W, the week count, then one number per flag: 8 when unticked, and
        /// for ticked days Monday 1 up to Sunday 0, so W1TFTFTFF ticks Monday, Wednesday and
        /// Friday; a bare M1 translates to None.
        /// </summary>
        [Theory]
        [InlineData("DA", "E")]
        [InlineData("D3", "D:3")]
        [InlineData("W1TFTFTFF", "W:1:8:1:8:3:8:5:8")]
        [InlineData("W2FFFFFFT", "W:2:0:8:8:8:8:8:8")]
        [InlineData("M22Mon1", "N:2:1:Monday")]
        [InlineData("M1154", "M:15:4")]
        [InlineData("", "None")]
        [InlineData("None", "None")]
        [InlineData("M1", "None")]
        public void TranslateRecCodeToMac(string code, string mac)
        {
            using (App app = new App())
                Assert.Equal(mac, app.Call("translateRecCodeToMac", code));
        }

        [Theory]
        [InlineData("E", "DA")]
        [InlineData("D:3", "D3")]
        [InlineData("W:1:8:1:8:3:8:5:8", "W1TFTFTFF")]
        [InlineData("W:2:0:8:8:8:8:8:8", "W2FFFFFFT")]
        [InlineData("N:2:1:Monday", "M22Mon1")]
        [InlineData("M:15:4", "M1154")]
        [InlineData("", "None")]
        [InlineData("None", "None")]
        public void TranslateRecCodeToWin(string mac, string code)
        {
            using (App app = new App())
                Assert.Equal(code, app.Call("translateRecCodeToWin", mac));
        }

        [Fact]
        public void CodesOfTheTaskDialogSurviveTheRoundTrip()
        {
            // Each code the task dialog can build, from weekday-daily to monthly by weekday, must
            // come back unchanged after going to the Mac form and back.
            using (App app = new App())
                foreach (string code in new[] { "DA", "D12", "W10TFFFTFF", "W1FFFFFFT", "M10512", "M23Wed12", "M24Sun3" })
                    Assert.Equal(code, app.Call("translateRecCodeToWin", app.Call("translateRecCodeToMac", code)));
        }

        private static DataRow Task(DataTable table, string description, string completed, string project, string context)
        {
            // Nine values fill the leading columns that actions and completed share; completed
            // takes -1 or 0 as a string, and importance takes a short.
            return table.Rows.Add(null, DateTime.Today, description, DateTime.Today, "", completed, project, context, (short)1);
        }

        private static string[] Where(string table, string column, string value)
        {
            // Descriptions of the stored rows whose column equals value, sorted for comparison.
            return App.Rows(table).Where(r => r[column].ToString() == value).Select(r => r["description"].ToString()).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void DataLayerQueriesChangeExactlyTheRowsTheyName()
        {
            using (new App())
            {
                actionsTableAdapter actions = new actionsTableAdapter();
                easyTaskDataSet data = new easyTaskDataSet();
                // Names with an apostrophe and an ampersand check that the adapters' queries carry
                // such text through unchanged.
                Task(data.actions, "a", "-1", "Home", "O'Neil");
                Task(data.actions, "b", "0", "O'Neil", "Phone");
                Task(data.actions, "c", "-1", "Work", "Phone");
                DataRow d = Task(data.actions, "d", "0", "Home", "O'Neil");
                DataRow e = Task(data.actions, "e", "0", "Home", "Phone");
                // The insert returns the count of new rows and puts each stored id back into its
                // local row, which the loop checks id by id.
                Assert.Equal(5, actions.Update(data));
                DataRow[] stored = App.Rows("actions");
                foreach (DataRow row in data.actions.Rows)
                    Assert.Equal(row["description"], stored.Single(r => (int)r["id"] == (int)row["id"])["description"]);

                d["description"] = "d2";
                // Updating one changed row writes only that row; e's deletion is then sent by
                // updating the whole table, which holds no other pending change.
                Assert.Equal(1, actions.Update(d));
                e.Delete();
                Assert.Equal(1, actions.Update(data.actions));
                Assert.Equal(new[] { "a", "b", "c", "d2" }, App.Descriptions());

                // UpdateProjects takes the new name first and the old one second; Home is held by
                // a and d2 once e is deleted, so 2 rows change.
                Assert.Equal(2, actions.UpdateProjects("O'Neil & Co", "Home"));
                Assert.Equal(new[] { "a", "d2" }, Where("actions", "project", "O'Neil & Co"));
                Assert.Equal(1, actions.UpdateProjects("Home", "O'Neil"));
                Assert.Equal(new[] { "b" }, Where("actions", "project", "Home"));
                Assert.Equal(2, actions.UpdateContext("Mail", "O'Neil"));
                Assert.Equal(new[] { "a", "d2" }, Where("actions", "context", "Mail"));
                Assert.Equal(new[] { "b", "c" }, Where("actions", "context", "Phone"));

                // No row has id -5, so nothing is deleted; DeleteCompleted then removes a and c,
                // the two rows stored with -1 as completed, leaving b.
                Assert.Equal(0, actions.DeleteRecord(-5));
                Assert.Equal(1, actions.DeleteRecord((int)d["id"]));
                Assert.Equal(2, actions.DeleteCompleted());
                Assert.Equal(new[] { "b" }, App.Descriptions());

                projectsTableAdapter projects = new projectsTableAdapter();
                DataRow project = data.projects.Rows.Add(null, "O'Neil");
                Assert.Equal(1, projects.Update(project));
                // Delete needs both the id and the name to match a row, so the wrong name deletes
                // nothing; UpdateProject renames the EasyTask row of the fresh database to Home.
                Assert.Equal(0, projects.Delete((int)project["id"], "EasyTask"));
                Assert.Equal(1, projects.UpdateProject("Home", "EasyTask"));
                Assert.Equal(1, projects.Delete((int)project["id"], "O'Neil"));
                Assert.Equal(new[] { "Home" }, App.Rows("projects").Select(r => r["project"].ToString()));

                contextTableAdapter context = new contextTableAdapter();
                DataRow mail = data.context.Rows.Add(null, "O'Neil");
                data.context.Rows.Add(null, "Phone");
                Assert.Equal(2, context.Update(data.context));
                // Same rule for contexts: the id of O'Neil paired with Phone deletes nothing.
                Assert.Equal(0, context.Delete((int)mail["id"], "Phone"));
                Assert.Equal(1, context.Delete((int)mail["id"], "O'Neil"));
                Assert.Equal(new[] { "Phone" }, App.Rows("context").Select(r => r["context"].ToString()));

                completedTableAdapter completed = new completedTableAdapter();
                Task(data.completed, "x", "-1", "Home", "");
                Task(data.completed, "y", "-1", "Home", "");
                Assert.Equal(2, completed.Update(data.completed));
                Assert.Equal(new[] { "x", "y" }, App.Descriptions("completed"));
                // deleteAll clears the completed table and returns how many rows it removed.
                Assert.Equal(2, completed.deleteAll());
                Assert.Empty(App.Rows("completed"));
            }
        }
    }
}
