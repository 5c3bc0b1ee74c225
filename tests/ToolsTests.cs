/*
 * Checks the tools dialog opened from btTools against a database file. One test grows the file
 * with 5000 rows through a direct SQLite connection and deletes most of them in the editor. It
 * then verifies, compacts and repairs the file, expecting it to shrink below a quarter, the
 * connection to be closed and the data to reopen from the recent files. The other test runs verify
 * with no database and expects the engine's error.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using Xunit;

namespace SqlCeEditor.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Buttons are looked up by name among the dialog's top-level controls.
        /// </summary>
        static void Click(Form dialog, string button)
        {
            ((Button)dialog.Controls[button]).PerformClick();
        }

        [Fact]
        public void Tools_VerifiesCompactsAndRepairsTheClosedDatabase()
        {
            string db = Window.NewDatabase();
            // Pooling=False makes disposing really close the file, so the window and the tools
            // later work on it alone.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + db + ";Pooling=False"))
            {
                connection.Open();
                // The recursive CTE counts 1 to 5000 and inserts one product per number, so the
                // deletion below frees many pages for compaction to reclaim.
                new SqliteCommand("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 5000) INSERT INTO Products (Name, CategoryId) SELECT 'Item ' || i, 1 FROM n", connection).ExecuteNonQuery();
            }
            using (Window w = new Window(null))
            {
                w.Call("LoadDatabase", db);
                // Waiting lets the opened path reach the btOpen drop-down that is clicked at the
                // end.
                w.WaitForRecentFiles();
                w.Get<ToolStripButton>("btQuery").PerformClick();
                w.Get<RichTextBox>("edQuery").Text = "DELETE FROM Products WHERE ProductId > 4";
                w.Get<Button>("btExecute").PerformClick();
                long size = new FileInfo(db).Length;

                // The returned list holds the texts shown while the dialog is answered: a header
                // containing the path, then one line per tool.
                var shown = Window.Answering(() => w.Get<ToolStripButton>("btTools").PerformClick(), dialog =>
                {
                    Click(dialog, "btVerify");
                    Click(dialog, "btCompact");
                    Click(dialog, "btRepair");
                    Click(dialog, "btClose");
                });
                Assert.Equal(4, shown.Count);
                Assert.Contains(db, shown[0]);
                Assert.Equal("Verify: The database is sound.", shown[1]);
                // The length is read after compaction, so the message must report the file's
                // current size.
                Assert.Equal("Compact: The database was compacted to " + new FileInfo(db).Length + " bytes.", shown[2]);
                Assert.Equal("Repair: The database was repaired.", shown[3]);
                Assert.True(new FileInfo(db).Length < size / 4);
                Assert.False(dbHandler.isConnectionOpen);

                w.Get<ToolStripSplitButton>("btOpen").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == db).PerformClick();
                w.Select("Tables", "Products");
                Assert.Equal(4, ((DataTable)w.Grid.DataSource).Rows.Count);
            }
        }

        [Fact]
        public void Tools_WithNoDatabaseReportsTheEnginesError()
        {
            using (Window w = new Window(null))
            {
                var shown = Window.Answering(() => w.Get<ToolStripButton>("btTools").PerformClick(), dialog =>
                {
                    Click(dialog, "btVerify");
                    Click(dialog, "btClose");
                });
                // Index 0 is the header, so the verify message is at index 1.
                Assert.StartsWith("Verify failed: The database file was not found", shown[1]);
            }
        }
    }
}
