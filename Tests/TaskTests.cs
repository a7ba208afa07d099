using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyTask_Manager;
using Xunit;

namespace Tests
{
    public class TaskTests
    {
        [Fact]
        public void StartCreatesTheDatabaseWithTheDefaultProjectAndTheTree()
        {
            using (App app = new App())
            {
                Assert.True(File.Exists(App.DataFile("easyTask.mdb")));
                Assert.Equal(new[] { "EasyTask" }, App.Rows("projects").Select(r => r["project"].ToString()));
                TreeView tree = app.Get<TreeView>("tvCats");
                Assert.Equal(new[] { "Projects", "Context", "Categories" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("EasyTask", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal(8, tree.Nodes[2].Nodes.Count);
            }
        }

        [Fact]
        public void AddTaskSavesItAndAnEmptyDescriptionIsRefused()
        {
            using (App app = new App())
            {
                app.AddTask("Buy milk");
                Assert.Equal(new[] { "Buy milk" }, App.Descriptions());
                Assert.Equal(1, app.Grid.RowCount);

                app.Expect<frmAddAction>(f => App.Ok(f));
                app.ExpectMessage(DialogResult.OK);
                app.Click("addNewActionToolStripMenuItem");
                Assert.Equal(new[] { "Buy milk" }, App.Descriptions());
            }
        }
    }
}
