/*
 * Gives the user three maintenance actions on one database file. Each button passes a small
 * delegate to RunEngine, which builds the connection string, creates an engine, runs the delegate
 * and shows the text it returns. Errors are shown in the same way, under a "failed" title.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace SqlCeEditor
{
    /// <summary>
    /// Verifies, compacts and repairs a database file while no connection to it is open.
    /// </summary>
    public partial class Tools : Form
    {
        /// <summary>
        /// The path the caller opened the dialog with. It is shown in lbFile and used both for the
        /// engine and for reading the file's size after compacting.
        /// </summary>
        readonly string dbFileName;

        public Tools(string dbFileName)
        {
            InitializeComponent();
            this.dbFileName = dbFileName;
            lbFile.Text = dbFileName;
        }

        private void btVerify_Click(object sender, EventArgs e)
        {
            RunEngine("Verify", delegate(SqlCeEngine engine)
            {
                return engine.Verify() ? "The database is sound." : "The database is damaged. Repair may mend it.";
            });
        }

        private void btCompact_Click(object sender, EventArgs e)
        {
            RunEngine("Compact", delegate(SqlCeEngine engine)
            {
                engine.Compact(null);
                // The size is read after Compact returns, so the message reports the file's new
                // length in bytes.
                return String.Format("The database was compacted to {0} bytes.", new FileInfo(dbFileName).Length);
            });
        }

        private void btRepair_Click(object sender, EventArgs e)
        {
            RunEngine("Repair", delegate(SqlCeEngine engine)
            {
                engine.Repair(null, RepairOption.DeleteCorruptedRows);
                return "The database was repaired.";
            });
        }

        // runs the engine on the file and reports its outcome, or its error
        private void RunEngine(string title, Func<SqlCeEngine, string> work)
        {
            // DbConnectionStringBuilder quotes a value that holds characters such as ';' or '=',
            // so such a path cannot split the connection string.
            DbConnectionStringBuilder connectionString = new DbConnectionStringBuilder();
            connectionString["Data Source"] = dbFileName;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The using block disposes the engine even when the delegate throws.
                using (SqlCeEngine engine = new SqlCeEngine(connectionString.ConnectionString))
                {
                    MessageBox.Show(work(engine), title);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one for a missing file, is shown with the action's
                // name, for example "Compact failed".
                MessageBox.Show(ex.Message, title + " failed");
            }
            // The catch swallows every exception, so this line is reached on success and on
            // failure alike.
            this.Cursor = Cursors.Default;
        }
    }
}
