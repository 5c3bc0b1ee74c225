/*
 * The main window of a SQL CE database viewer and editor. It opens a .sdf file through dbHandler,
 * fills a tree with the database's tables and indexes, and shows the selected node in a data grid;
 * only table rows can be edited. A recent-files list is kept in application settings: a
 * BackgroundWorker builds menu items for the entries whose files still exist, and its completion
 * handler swaps them into the Open button's drop-down. A collapsible query pane runs typed SQL
 * through dbHandler, reports the elapsed time and row count, and re-colors its own text on every
 * edit. CleanForClosing is the shared reset step before opening a database, launching the tools
 * dialog, or closing the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using SQLParser;
using System.Collections.Specialized;
using System.IO;
using SqlCeEditor;

namespace SqlCeViewer2
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// form title
        /// </summary>
        const string FORMTEXT = "SQL CE Database Editor";
        // keep record of recent files
        StringCollection RecentFiles = new StringCollection();
        /// <summary>
        /// Menu items built by backgroundWorker1_DoWork and read by
        /// backgroundWorker1_RunWorkerCompleted. The list is cleared at the start of every run, so
        /// it only ever holds the latest batch.
        /// </summary>
        ArrayList tsiCollection = new ArrayList();
        // Syntax coloring
        // Color table
        static string colorTable = @"{\colortbl;" +
                            ConvertColor(Color.Blue) +
                            ConvertColor(Color.Black) +
                            ConvertColor(Color.Green) +
                            ConvertColor(Color.Black) +
                            ConvertColor(Color.FromArgb(75,75,75)) +
                            ConvertColor(Color.Red) +
                            ConvertColor(Color.OrangeRed) +
                            ConvertColor(Color.Gray) +
                            ConvertColor(Color.Black) +
                            ConvertColor(Color.Black) +
                            "}";
        // parser
        SQLParser.SQLParser parser = new SQLParser.SQLParser();

        /// <summary>
        /// Stored boxed in an image cell's Tag so that repeated double-clicks toggle between a
        /// zoomed size and the size the cell had before.
        /// </summary>
        private struct cellInfo {
            /// <summary>
            /// Row height saved before zooming, restored on the next double-click.
            /// </summary>
            public int      gHeight;
            /// <summary>
            /// Column width saved before zooming, restored on the next double-click.
            /// </summary>
            public int      gWidth;
            /// <summary>
            /// True while the cell is zoomed; it decides which branch the next double-click takes.
            /// </summary>
            public bool     resized;
        }

        /// <summary>
        /// main form constructor
        /// </summary>
        public mainForm(string cmdLine)
        {
            // Must run first, because every later step uses controls it creates (treeDb,
            // backgroundWorker1).
            InitializeComponent();
            // set form title
            this.Text = FORMTEXT;
            // restore recent files
            if (SqlCeEditor.Properties.Settings.Default.RecentFiles != null)
            {
                // Replaces the empty default collection only when the settings actually hold a
                // list.
                RecentFiles = SqlCeEditor.Properties.Settings.Default.RecentFiles;
            }
            // rebuild menu
            if (RecentFiles.Count > 0)
            {
                // Passes a copy, so the worker iterates a snapshot rather than the live list that
                // AddToRecentFiles changes.
                this.backgroundWorker1.RunWorkerAsync(new ArrayList(RecentFiles));
            }
            // expand tree
            treeDb.ExpandAll();
            // open database if defined
            if (!String.IsNullOrEmpty(cmdLine))
            {
                // A database named on the command line is opened with no password.
                this.LoadDatabase(cmdLine);
            }
        }

        private void btQuery_Click(object sender, EventArgs e)
        {
            // The chained assignment gives both properties the same value. Checking the button
            // shows the query pane and frees its splitter; unchecking collapses the pane and fixes
            // the splitter again.
            splitterHorizontal.Panel1Collapsed = splitterHorizontal.IsSplitterFixed = !btQuery.Checked;
            edQuery.Select();
        }

        private void btTools_Click(object sender, EventArgs e)
        {
         // Captured first, because CleanForClosing then closes the connection. The database is not
         // reopened after the dialog closes.
         string dbFileName = dbHandler.dbFilename;

         CleanForClosing();
         Tools t = new Tools(dbFileName);
         t.ShowDialog();
        }

        private void LoadDatabase(string fileName)
        {
            // Opens with an empty password.
            LoadDatabase(fileName, String.Empty);
        }

        private void LoadDatabase(string fileName, string password)
        {
            // Resets first, so a failed open never leaves the previous database on screen.
            CleanForClosing();

            try
            {
                // check file exists ...
                if (!File.Exists(fileName))
                {
                    // Thrown so that a missing file goes through the same message box and reset
                    // path in the catch block.
                    throw new Exception(String.Format("File not found:\r\n\r\n{0}", fileName));
                }

                // ok
                this.Cursor = Cursors.WaitCursor;
                // Added before the open is attempted, so a file that exists but fails to open
                // still enters the recent list.
                AddToRecentFiles(fileName); // adds filename to the recent file list ...

                dbHandler.dbPass = password;

                // The assignment inside the condition enables the query button exactly when
                // OpenConnection returns true.
                if (btQuery.Enabled = dbHandler.OpenConnection(fileName))
                {
                    treeDb.Nodes[0].Text = System.IO.Path.GetFileNameWithoutExtension(dbHandler.dbFilename);
                    // set form title
                    this.Text = FORMTEXT + " - " + dbHandler.dbFilename;
                    // fill info into database tree ...
                    this.LoadDatabaseToTree();
                }
                else
                {
                    // A failed open resets the UI a second time, undoing the AddToRecentFiles side
                    // effects on nothing but the form state.
                    this.CleanForClosing();
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Restored here as well, because an exception skips the normal restore in the try
                // block.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Unable to open the database");
                btQuery.Enabled = false;
            }
        }

        /// <summary>
        /// Clears only the Tables and Indexes nodes, which are the first two children of the root.
        /// The query pane follows the button's checked state, which this method does not change, so
        /// an open pane stays open while the button is disabled.
        /// </summary>
        private void CleanForClosing()
        {
            dataGrid.DataSource = null;                             // unbind datasource
            treeDb.Nodes[0].Text = "Database";                      // reset database string
            // clear tree
            treeDb.BeginUpdate();
            treeDb.Nodes[0].Nodes[0].Nodes.Clear();
            treeDb.Nodes[0].Nodes[1].Nodes.Clear();
            treeDb.EndUpdate();
            btQuery.Enabled = false;                                // disable query button
            splitterHorizontal.Panel1Collapsed =
                splitterHorizontal.IsSplitterFixed = !btQuery.Checked;  // close querybox
            dbHandler.CloseConnection();                            // close open connection
            this.Text = FORMTEXT;                                   // reset form text
        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            // check whether the dropdown has been shown
            if (btOpen.DropDown.Visible == false)
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    LoadDatabase(openFileDialog1.FileName);
                }
            }
        }

        private void mainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The window is hidden first, then the recent list is saved, then the connection is
            // closed. Any exception is swallowed so that closing always proceeds.
            try
            {
                // close window to mask the following closing ...
                this.Visible = false;
                // save recent files to settings
                SqlCeEditor.Properties.Settings.Default.RecentFiles = RecentFiles;
                SqlCeEditor.Properties.Settings.Default.Save();
                // --
                this.CleanForClosing();
            }
            catch { }
        }

        // get database information from database ...
        private void LoadDatabaseToTree()
        {
            // fill the treeview ...
            treeDb.BeginUpdate();
            // Filled nodes are the Tables and Indexes categories, at positions 0 and 1 under the
            // root.
            dbHandler.FillTreeInfo(treeDb.Nodes[0].Nodes[0], treeDb.Nodes[0].Nodes[1]);
            treeDb.EndUpdate();
            // show the first table in the treeview
            treeDb.Nodes[0].Nodes[0].Expand();

            // Calls the handler directly with the root node so the grid opens on the database
            // summary. The null sender is never read.
            treeDb_AfterSelect(null, new TreeViewEventArgs(treeDb.Nodes[0]));
        }

        private void treeDb_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Without an open connection, selecting a node leaves the grid unchanged.
            if (!dbHandler.isConnectionOpen)
            {
                return;
            }

            // Node depth picks the view. The root shows a summary; a category shows that
            // category's list; a leaf is matched by its parent's text. For example, a table
            // "Orders" under "Tables" loads LoadTableData("Orders") with editing on.
            if (e.Node.Parent == null)
            {
                // object can only be modified through dropping/creating it
                dataGrid.ReadOnly = true;
                dataGrid.AllowUserToAddRows = dataGrid.AllowUserToDeleteRows = false;
                // load summary into grid ...
                dataGrid.DataSource = dbHandler.GetDatabaseInfo();
                return;
            }

            if (e.Node.Parent.Parent == null)
            {
                // object can only be modified through dropping/creating it
                dataGrid.ReadOnly = true;
                dataGrid.AllowUserToAddRows = dataGrid.AllowUserToDeleteRows = false;
                // load meta information into grid ...
                dataGrid.SuspendLayout();
                // Matches on display text, so renaming the designer's category nodes would stop
                // these cases matching. Text that matches no case leaves the previous data in
                // place.
                switch (e.Node.Text)
                {
                    case "Tables":
                        dataGrid.DataSource = dbHandler.GetAllTableInfo();
                        break;
                    case "Indexes":
                        dataGrid.DataSource = dbHandler.GetAllIndexesInfo();
                        break;
                    case "Keys":
                        dataGrid.DataSource = dbHandler.GetAllKeysInfo();
                        break;
                    case "Constraints":
                        dataGrid.DataSource = dbHandler.GetAllConstraintsInfo();
                        break;
                }
                dataGrid.ResumeLayout();
                return;
            }

            switch (e.Node.Parent.Text)
            {
                case "Tables":
                    dataGrid.SuspendLayout();
                    // Table data is the only view where the grid allows editing, adding and
                    // deleting rows.
                    dataGrid.DataSource = dbHandler.LoadTableData(e.Node.Text); // display all columns in selected table ...
                    dataGrid.ReadOnly = false;
                    dataGrid.AllowUserToAddRows = dataGrid.AllowUserToDeleteRows = true;
                    dataGrid.ResumeLayout();
                    break;
                case "Indexes":
                    // Index details are shown read-only.
                    dataGrid.ReadOnly = true;
                    dataGrid.AllowUserToAddRows = dataGrid.AllowUserToDeleteRows = false;
                    dataGrid.DataSource = dbHandler.GetIndexInfo(e.Node.Text);
                    break;
            }
        }

        private void dataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Uses the selected tree node's text as the table name for the failing column's type
            // lookup.
            string sColumnType = dbHandler.GetColumnType(treeDb.SelectedNode.Text, dataGrid.Columns[e.ColumnIndex].Name);

            MessageBox.Show("Error changing the data\r\n\r\n" + sColumnType + System.Environment.NewLine + System.Environment.NewLine + e.Exception.Message + System.Environment.NewLine + System.Environment.NewLine + e.Context.ToString(), "Data error");
            // Setting Cancel stops the failing operation once the message has been shown.
            e.Cancel = true;
        }

        // handle row doubleclick for images ...
        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Picks image cells by the name of the formatted value type. Headers and cells with no
            // picture are left alone.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGrid.CurrentCell.FormattedValueType.ToString().Contains("Image") && dataGrid.CurrentCell.Value is byte[])
            {
                // The check above means the current cell shows an image and holds a byte array.
                DataGridViewImageCell cell = (DataGridViewImageCell)dataGrid.CurrentCell;
                // create a default cellInfo ...
                cellInfo lCellInfo = new cellInfo();
                if (cell.Tag != null)
                {
                    // A Tag set by an earlier double-click carries that cell's saved sizes and
                    // state.
                    lCellInfo = (cellInfo)cell.Tag;
                }

                // The first double-click, or one made while the cell is at its normal size, zooms;
                // otherwise the cell is restored.
                if (cell.Tag == null || lCellInfo.resized == false)
                {
                    // caculate cell image bounds
                    Int32 lowerBound = (Int32)Math.Floor(Math.Sqrt(((byte[])cell.Value).Length));
                    // set current row height to that of the lower bounds
                    lCellInfo.gHeight = dataGrid.CurrentRow.Height;
                    // Side length is the square root of the byte count, rounded down. For example,
                    // a 10,000-byte value gives 100, so the row becomes 100 pixels high and the
                    // column 100 pixels wide, whatever the image's real shape.
                    dataGrid.CurrentRow.Height = lowerBound;
                    // set current column width to that of the lower bounds
                    lCellInfo.gWidth = dataGrid.Columns[e.ColumnIndex].Width;
                    dataGrid.Columns[e.ColumnIndex].Width = lowerBound;
                    // stretch image to the current cell ...
                    cell.ImageLayout = DataGridViewImageCellLayout.Zoom;
                    // rebuild cell info structure
                    lCellInfo.resized = true;
                }
                else
                {
                    // reset image cell to original size
                    dataGrid.CurrentRow.Height = lCellInfo.gHeight;
                    // Restores the height and width saved by the zooming click.
                    dataGrid.Columns[e.ColumnIndex].Width = lCellInfo.gWidth;
                    // reset image layout to normal
                    cell.ImageLayout = DataGridViewImageCellLayout.Normal;
                    // rebuild cell info structure
                    lCellInfo.resized = false;
                }

                // store structure to tag
                cell.Tag = lCellInfo;
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            edQuery.Clear();
        }

        private void btExecute_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only query text does nothing.
            if (edQuery.Text.Trim().Length == 0)
            {
                return;
            }

            // if this is an output query, display results in the grid
            dataGrid.DataSource = null;
            Exception exError;

            // start timer
            long startTicks = DateTime.Now.Ticks;

            // Receives the trimmed text; exError reports any failure instead of an exception.
            this.dataGrid.DataSource = dbHandler.ExecuteManualQuery(edQuery.Text.Trim(), out exError, false);

            if (exError != null)
            {
                // error
                lbResultInfo.ForeColor = Color.Red;
                // On error the grid is already cleared and the message is shown in red.
                lbResultInfo.Text = exError.Message;
                return;
            }

            // no error ...
            lbResultInfo.ForeColor = Color.Black;
            // Ticks are 100-nanosecond units. For example, a difference of 15,000,000 ticks is
            // 1,500 milliseconds.
            TimeSpan resDate = new TimeSpan(DateTime.Now.Ticks - startTicks);
            // Reads the row count from the bound DataTable.
            lbResultInfo.Text = string.Format("Query took {0} milliseconds.\r\n\r\n{1} rows", (long)resDate.TotalMilliseconds, ((DataTable)dataGrid.DataSource).Rows.Count);
            
        }

        private void treeDb_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // With Ctrl held, focus moves to the query editor so that the node text inserted by
            // NodeMouseClick lands at the editor's caret.
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
            {
                ActiveControl = edQuery;
            }
        }

        /// <summary>
        /// Adds the specified text to the query edit control.
        /// </summary>
        /// <param name="sText"></param>
        private void AddTextToQuery(string sText)
        {
            // Replaces the current selection, or inserts at the caret. For example, "Orders"
            // becomes "[Orders]".
            edQuery.SelectedText = '[' + sText + ']';
        }

        // add node contents to query when the control key is pressed
        private void treeDb_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
            {
                // Ctrl+click inserts the node's text (a table, index or category name) into the
                // query.
                AddTextToQuery(e.Node.Text);
            }
        }

        private void treeDb_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // error checking ...
            if (e.Node == null || e.Node.Parent == null || e.Node.Parent.Text != "Tables")
            {
                return;
            }

            // if a table has been expanded, add the expansion information to the datagrid
            dataGrid.ReadOnly = true;
            dataGrid.AllowUserToAddRows = dataGrid.AllowUserToDeleteRows = false;
            // Expanding a table replaces the grid contents with that table's columns, read-only.
            dataGrid.DataSource = dbHandler.GetTableColumns(e.Node);
        }


        // Create the recent file tree
        /// <summary>
        /// Background process to populate the list of recent files.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // clear list
            tsiCollection.Clear();

            // Files that no longer exist are left out of the menu but stay in RecentFiles.
            foreach (string filename in (ArrayList)e.Argument)
            {
                if (File.Exists(filename))
                {
                    // create menu entry ...
                    System.Windows.Forms.ToolStripMenuItem tsItem = new System.Windows.Forms.ToolStripMenuItem(filename, iconImages.Images[0]);
                    // The click handler reopens the file by treating the item's text as its path.
                    tsItem.Click += new EventHandler(tsItem_Click);
                    tsiCollection.Add(tsItem);
                }
            }
        }


        private void tsItem_Click(object sender, EventArgs e)
        {
            // open used ...
            LoadDatabase(((System.Windows.Forms.ToolStripMenuItem)sender).Text);
        }

        private void AddToRecentFiles(string sFilename)
        {
            // A file already in the list is ignored and not moved to the front.
            if (RecentFiles.Contains(sFilename))
            {
                return;
            }

            // ensure we only have10 entries
            if (RecentFiles.Count >= 10)
            {
                // At 10 entries the last (oldest) is removed before inserting at the front. For
                // example, 10 entries become 9, then 10 again.
                RecentFiles.RemoveAt(RecentFiles.Count - 1);
            }

            RecentFiles.Insert(0, sFilename);
            // When a rebuild is already running, the menu keeps the older snapshot until the next
            // file is added.
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync(new ArrayList(RecentFiles));
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread and replaces the drop-down items with the freshly built ones.
            btOpen.DropDownItems.Clear();
            btOpen.DropDownItems.AddRange((System.Windows.Forms.ToolStripMenuItem[])tsiCollection.ToArray(typeof(System.Windows.Forms.ToolStripMenuItem)));
        }

        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see F5 first. F5 runs the query only while the query pane
            // is visible.
            if (e.KeyData == Keys.F5 && !splitterHorizontal.Panel1Collapsed)   // run the query ...
            {
                this.btExecute_Click(null, null);
            }
        }

        private void btAbout_Click(object sender, EventArgs e)
        {
            // Shown modally.
            new SqlCeEditor.AboutBox1().ShowDialog();
        }

        #region SQL Parsing and Syntax Highlighting code ...
        
        // convert color to rtf string entry
        private static string ConvertColor(Color color)
        {
            // Builds one RTF color table entry. For example, Color.Blue gives
            // "\red0\green0\blue255;".
            return @"\red" + color.R + @"\green" + color.G + @"\blue" + color.B + ";";
        }

        /// <summary>
        /// Applies syntax highlighting ...
        /// </summary>
        private void ColorSqlSyntax()
        {
            // Rebuilds the whole content as RTF: the color table followed by the parser's colored
            // output. This resets the caret position.
            edQuery.Rtf = @"{\rtf1" + colorTable + parser.Parse(edQuery.Text, SyntaxConstants.SqlServer) + "}";
        }

        private void edQuery_TextChanged(object sender, EventArgs e)
        {

            // Detached because setting Rtf raises TextChanged again, which would otherwise
            // recurse.
            edQuery.TextChanged -= new System.EventHandler(this.edQuery_TextChanged);
            // The caret is saved as a character offset and restored after recoloring, because the
            // rebuild moves it.
            int cursorPosition = edQuery.SelectionStart;
            this.ColorSqlSyntax();
            edQuery.SelectionStart = cursorPosition;
            edQuery.TextChanged += new System.EventHandler(this.edQuery_TextChanged);

        }
        #endregion
    }
}
