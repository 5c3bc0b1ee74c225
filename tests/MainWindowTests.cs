/*
 * Drives the editor's main form through the Window helper to check each behaviour the user sees.
 * The tests cover starting with or without a database, the recent-files list kept in Settings, the
 * About box, closing, browsing the tree and grid, edits that must survive reopening, refused input
 * and the picture toggle. Each test makes its own database with Window.NewDatabase. The tests
 * share Settings.Default and dbHandler.isConnectionOpen, which is read on the type rather than on
 * a window. Message boxes are captured through Window.Answering, which returns the texts that were
 * shown.
 */
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SqlCeEditor.Properties;
using Xunit;

namespace SqlCeEditor.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Start_OpensTheDatabaseGivenOrNone()
        {
            string db = Window.NewDatabase();
            using (Window w = new Window(db))
            {
                Assert.Equal("SQL CE Database Editor - " + db, w.Form.Text);
                Assert.True(w.Get<ToolStripButton>("btQuery").Enabled);
                // every category node finds its picture
                ImageList images = w.Get<ImageList>("iconImages");
                // Nodes with an empty ImageKey are skipped. The node's text is passed as the
                // failure message, so a failure names the node that lacks a picture.
                Assert.All(w.Node().Nodes.Cast<TreeNode>().Where(n => n.ImageKey != ""), n => Assert.True(images.Images.ContainsKey(n.ImageKey), n.Text));
            }
            using (Window w = new Window(null))
            {
                Assert.Equal("SQL CE Database Editor", w.Form.Text);
                Assert.False(w.Get<ToolStripButton>("btQuery").Enabled);
                // This is read after the first window has been disposed, so it shows that starting
                // with no path leaves nothing open.
                Assert.False(dbHandler.isConnectionOpen);
            }
        }

        [Fact]
        public void RecentFiles_KeepsTheTenNewestAcrossStartsAndOpensThem()
        {
            // Eleven databases are made, one more than the list keeps, so the oldest must fall
            // off.
            string[] dbs = Enumerable.Range(0, 11).Select(i => Window.NewDatabase()).ToArray();
            using (Window w = new Window(null))
            {
                // Cleared first because the saved list persists between runs and between tests.
                w.Get<StringCollection>("RecentFiles").Clear();
                foreach (string db in dbs)
                {
                    w.Call("LoadDatabase", db);
                }
                // Newest first: dbs[10] down to dbs[1], with dbs[0] dropped.
                Assert.Equal(dbs.Reverse().Take(10), w.Get<StringCollection>("RecentFiles").Cast<string>());
            }
            File.Delete(dbs[5]);
            // Reload rereads what the first window saved when it closed. The second window's list
            // therefore comes from storage, not from memory.
            Settings.Default.Reload();

            using (Window w = new Window(null))
            {
                ToolStripItemCollection items = w.Get<ToolStripSplitButton>("btOpen").DropDownItems;
                // The deleted dbs[5] is left out of the drop-down, so nine items are expected:
                // dbs[10] to dbs[6], then dbs[4] to dbs[1].
                Assert.Equal(dbs.Reverse().Take(10).Where(File.Exists), items.Cast<ToolStripItem>().Select(i => i.Text));
                items.Cast<ToolStripItem>().Single(i => i.Text == dbs[3]).PerformClick();
                Assert.Equal("SQL CE Database Editor - " + dbs[3], w.Form.Text);
            }
        }

        [Fact]
        public void About_ShowsNameAndVersionAndClosesWithOk()
        {
            using (Window w = new Window(null))
            {
                // The responder clicks the dialog's AcceptButton to close it. Exactly one shown
                // text is expected, holding both the product name and the version.
                var shown = Window.Answering(() => w.Get<ToolStripButton>("btAbout").PerformClick(), dialog => ((Button)dialog.AcceptButton).PerformClick());
                Assert.Single(shown);
                Assert.Contains("SQL CE Database Editor", shown[0]);
                Assert.Contains("Version 2.0.0", shown[0]);
            }
        }

        [Fact]
        public void Close_SavesRecentFilesAndClosesTheDatabase()
        {
            string db = Window.NewDatabase();
            // Opening and at once disposing the window must save the recent files and close the
            // connection.
            new Window(db).Dispose();
            Assert.False(dbHandler.isConnectionOpen);
            // The file is deleted before Reload, so the check rests on the saved list alone; index
            // 0 is the newest entry.
            File.Delete(db);
            Settings.Default.Reload();
            Assert.Equal(db, Settings.Default.RecentFiles[0]);
        }

        [Fact]
        public void Open_ListsTablesWithColumnsAndIndexes()
        {
            string db = Window.NewDatabase();
            using (Window w = new Window(null))
            {
                w.Call("LoadDatabase", db);
                Assert.Equal("SQL CE Database Editor - " + db, w.Form.Text);
                Assert.Equal(new[] { "Categories", "Products" }, w.Node("Tables").Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "ProductId", "Name", "Price", "CategoryId" }, w.Node("Tables", "Products").Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Contains("IX_Products_CategoryId", w.Node("Indexes").Nodes.Cast<TreeNode>().Select(n => n.Text));
                DataTable summary = (DataTable)w.Grid.DataSource;
                // The summary's Value column holds text, so the table count is compared as the
                // string "2".
                Assert.Equal("2", summary.Select("Property = 'Tables'")[0]["Value"]);
            }
        }

        [Fact]
        public void Open_MissingFileIsReportedAndLeavesNothingOpen()
        {
            using (Window w = new Window(Window.NewDatabase()))
            {
                // The missing path is loaded while another database is already open. The
                // assertions below expect one message, the old database closed, Query disabled and
                // the Tables node emptied.
                var shown = Window.Answering(() => w.Call("LoadDatabase", "/no/such/file.sdf"));
                Assert.Single(shown);
                Assert.StartsWith("Unable to open the database: File not found", shown[0]);
                Assert.False(dbHandler.isConnectionOpen);
                Assert.False(w.Get<ToolStripButton>("btQuery").Enabled);
                Assert.Empty(w.Node("Tables").Nodes);
            }
        }

        [Fact]
        public void Browse_EachNodeShowsItsList()
        {
            using (Window w = new Window(Window.NewDatabase()))
            {
                w.Select("Tables");
                Assert.Equal(2, w.Grid.RowCount);
                w.Select("Indexes");
                Assert.Contains("IX_Products_CategoryId", Column(w, "INDEX_NAME"));
                w.Select("Keys");
                Assert.Equal(new[] { "CategoryId", "Name", "CategoryId", "ProductId" }, Column(w, "COLUMN_NAME"));
                w.Select("Constraints");
                Assert.Equal(new[] { "PRIMARY KEY", "UNIQUE", "FOREIGN KEY", "PRIMARY KEY" }, Column(w, "CONSTRAINT_TYPE"));
                w.Select("Tables", "Products");
                // Products has four rows in the sample, and the grid for a table is editable.
                Assert.Equal(4, ((DataTable)w.Grid.DataSource).Rows.Count);
                Assert.False(w.Grid.ReadOnly);
                w.Select("Indexes", "IX_Products_CategoryId");
                Assert.Equal(new[] { "CategoryId" }, Column(w, "COLUMN_NAME"));
                // Expanding the table node, rather than selecting a table, puts its column schema
                // in the grid.
                w.Node("Tables", "Products").Expand();
                Assert.Equal(new[] { "integer", "nvarchar", "money", "int" }, Column(w, "DATA_TYPE"));
                // The second column is an nvarchar of length 100. The value is a boxed long, so it
                // is compared with 100L.
                Assert.Equal(100L, ((DataTable)w.Grid.DataSource).Rows[1]["CHARACTER_MAXIMUM_LENGTH"]);
                // With no path the root node is selected, and its first row holds the full path.
                // The title shows the path as it was given, so GetFullPath is applied to it before
                // comparing.
                w.Select();
                Assert.Equal(Path.GetFullPath(w.Form.Text.Substring("SQL CE Database Editor - ".Length)), Column(w, "Value")[0]);
            }
        }

        [Fact]
        public void Edit_ChangedAddedAndDeletedRowsAreInTheFileAfterReopening()
        {
            string db = Window.NewDatabase();
            using (Window w = new Window(db))
            {
                w.Select("Tables", "Products");
                DataGridView g = w.Grid;
                Edit(g, 0, "Name", "Tea");
                // Moving to another row ends the edit on row 0 before a row is added.
                g.CurrentCell = g.Rows[1].Cells[0];
                // added as the grid's binding adds a row: Mono's grid fails on its own new row
                DataRowView added = ((DataTable)g.DataSource).DefaultView.AddNew();
                added["Name"] = "Tofu";
                added["CategoryId"] = 2;
                added.EndEdit();
                g.CurrentCell = g.Rows[2].Cells[0];
                g.Rows[2].Selected = true;
                // ProcessDeleteKey is the grid's non-public handler for the Delete key, so the
                // selected row 2 is removed as a key press would remove it. The four rows plus the
                // one added, minus this one, leave the four names checked after reopening.
                typeof(DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { Keys.Delete });
            }
            using (Window w = new Window(db))
            {
                w.Select("Tables", "Products");
                Assert.Equal(new[] { "Tea", "Chang", "Cajun Seasoning", "Tofu" }, Column(w, "Name"));
            }
        }

        [Fact]
        public void Edit_TextInANumberColumnIsRefusedNamingItsType()
        {
            string db = Window.NewDatabase();
            using (Window w = new Window(db))
            {
                w.Select("Tables", "Products");
                // "abc" cannot become a money value, so exactly one message is expected; after its
                // prefix it names the column's type.
                var shown = Window.Answering(() => Edit(w.Grid, 1, "Price", "abc"));
                Assert.Single(shown);
                Assert.StartsWith("Data error: Error changing the data\r\n\r\nmoney", shown[0]);
                // Cancelling drops the refused text from the cell. The reopened file must still
                // hold the old price, 19, in row 1.
                w.Grid.CancelEdit();
            }
            using (Window w = new Window(db))
            {
                w.Select("Tables", "Products");
                Assert.Equal("19", Column(w, "Price")[1]);
            }
        }

        [Fact]
        public void Pictures_DoubleClickFitsThePictureAndAgainRestores()
        {
            using (Window w = new Window(Window.NewDatabase()))
            {
                w.Select("Tables", "Categories");
                DataGridView g = w.Grid;
                // .NET's grid makes an image column for a byte[] one, where Mono's makes none
                if (g.Columns["Picture"] == null)
                {
                    g.Columns.Add(new DataGridViewImageColumn { Name = "Picture", DataPropertyName = "Picture" });
                }
                DataGridViewColumn column = g.Columns["Picture"];
                g.CurrentCell = g.Rows[0].Cells[column.Index];
                // The row's height and the column's width are kept so the second double-click can
                // be checked against them.
                int height = g.Rows[0].Height, width = column.Width;
                MethodInfo doubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                doubleClick.Invoke(g, new object[] { new DataGridViewCellEventArgs(column.Index, 0) });
                // the sample's picture takes 176 bytes
                Assert.Equal(new[] { 13, 13 }, new[] { g.Rows[0].Height, column.Width });
                // A second double-click on the same cell restores the size recorded before the
                // first.
                doubleClick.Invoke(g, new object[] { new DataGridViewCellEventArgs(column.Index, 0) });
                Assert.Equal(new[] { height, width }, new[] { g.Rows[0].Height, column.Width });
                // a row without a picture is left as it is
                g.CurrentCell = g.Rows[1].Cells[column.Index];
                // The test passes if this double-click raises nothing.
                doubleClick.Invoke(g, new object[] { new DataGridViewCellEventArgs(column.Index, 1) });
            }
        }

        /// <summary>
        /// Goes through the grid's editing control rather than setting the cell value, so EndEdit
        /// runs the grid's own parsing and its data-error handling.
        /// </summary>
        static void Edit(DataGridView grid, int row, string column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(false);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Every value is turned into text with ToString, so 19 becomes "19" and a DBNull value
        /// becomes an empty string.
        /// </summary>
        static string[] Column(Window w, string name)
        {
            return ((DataTable)w.Grid.DataSource).Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
        }
    }
}
