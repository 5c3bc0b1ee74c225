/*
 * Keeps one shared database connection in static fields and serves the main window with it.
 * OpenConnection replaces any open connection, and every other method runs its SQL on that
 * connection, so each needs a successful OpenConnection first. Schema lookups read
 * INFORMATION_SCHEMA views through Query, which binds its values as @p0, @p1 and so on, and Fill,
 * which returns a new DataTable. ExecuteManualQuery runs the user's text and catches its failure,
 * while LoadTableData returns a table that writes each row change straight back. FillTreeInfo
 * builds the tree from GetAllTableInfo and GetTableColumns.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace SqlCeEditor
{
    /// <summary>
    /// Holds the open database and reads and writes it for the main window.
    /// </summary>
    public static class dbHandler
    {
        /// <summary>
        /// file of the open database, null when none is open
        /// </summary>
        public static string dbFilename;
        /// <summary>
        /// password used by the next OpenConnection
        /// </summary>
        public static string dbPass;
        /// <summary>
        /// True only when Open left the connection in the Open state; CloseConnection resets it.
        /// </summary>
        public static bool isConnectionOpen;

        /// <summary>
        /// The single connection that every query here runs on; null when none is open.
        /// </summary>
        static SqlCeConnection connection;

        public static bool OpenConnection(string fileName)
        {
            // Closing first means that if Open below throws, the exception reaches the caller with
            // dbFilename null and isConnectionOpen false.
            CloseConnection();

            // The builder quotes values where needed, so a file name or password holding ';' or
            // '=' stays one value.
            DbConnectionStringBuilder connectionString = new DbConnectionStringBuilder();
            connectionString["Data Source"] = fileName;
            // A null or empty password adds no Password key at all.
            if (!String.IsNullOrEmpty(dbPass))
            {
                connectionString["Password"] = dbPass;
            }

            connection = new SqlCeConnection(connectionString.ConnectionString);
            connection.Open();
            // Set only once Open has returned without throwing.
            dbFilename = fileName;
            isConnectionOpen = connection.State == ConnectionState.Open;
            return isConnectionOpen;
        }

        public static void CloseConnection()
        {
            // May be called with nothing open; then it only resets the two fields.
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
            dbFilename = null;
            isConnectionOpen = false;
        }

        /// <summary>
        /// Adds a node for each table, with its columns below it, and a node for each index.
        /// </summary>
        public static void FillTreeInfo(TreeNode tablesNode, TreeNode indexesNode)
        {
            // Tables come in name order; each then costs one more query for its columns, which
            // come in ordinal order.
            foreach (DataRow table in GetAllTableInfo().Rows)
            {
                string tableName = (string)table["TABLE_NAME"];
                TreeNode tableNode = tablesNode.Nodes.Add(tableName, tableName, "table", "table");
                foreach (DataRow column in GetTableColumns(tableNode).Rows)
                {
                    string columnName = (string)column["COLUMN_NAME"];
                    tableNode.Nodes.Add(columnName, columnName, "bullet", "bullet");
                }
            }

            // INDEXES has one row per indexed column, so without DISTINCT an index on two columns
            // would give two nodes.
            foreach (DataRow index in Query("SELECT DISTINCT INDEX_NAME FROM INFORMATION_SCHEMA.INDEXES ORDER BY INDEX_NAME").Rows)
            {
                string indexName = (string)index["INDEX_NAME"];
                indexesNode.Nodes.Add(indexName, indexName, "index.png", "index.png");
            }
        }

        /// <summary>
        /// Summary of the open database and its file.
        /// </summary>
        public static DataTable GetDatabaseInfo()
        {
            // Needs dbFilename set; with no database open, FileInfo gets null and throws.
            FileInfo file = new FileInfo(dbFilename);
            DataTable info = new DataTable();
            info.Columns.Add("Property");
            info.Columns.Add("Value");
            info.Rows.Add("File", file.FullName);
            info.Rows.Add("Size", file.Length + " bytes");
            info.Rows.Add("Created", file.CreationTime);
            info.Rows.Add("Modified", file.LastWriteTime);
            // COUNT gives one row of one value, read as Rows[0][0].
            info.Rows.Add("Tables", Query("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES").Rows[0][0]);
            // Counts indexes rather than index columns, for the same reason as in FillTreeInfo.
            info.Rows.Add("Indexes", Query("SELECT COUNT(DISTINCT INDEX_NAME) FROM INFORMATION_SCHEMA.INDEXES").Rows[0][0]);
            info.Rows.Add("Engine version", connection.ServerVersion);
            return info;
        }

        public static DataTable GetAllTableInfo()
        {
            return Query("SELECT TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_NAME");
        }

        public static DataTable GetAllIndexesInfo()
        {
            return Query("SELECT INDEX_NAME, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, PRIMARY_KEY, [UNIQUE] FROM INFORMATION_SCHEMA.INDEXES ORDER BY TABLE_NAME, INDEX_NAME, ORDINAL_POSITION");
        }

        public static DataTable GetAllKeysInfo()
        {
            return Query("SELECT CONSTRAINT_NAME, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE ORDER BY TABLE_NAME, CONSTRAINT_NAME, ORDINAL_POSITION");
        }

        public static DataTable GetAllConstraintsInfo()
        {
            return Query("SELECT CONSTRAINT_NAME, TABLE_NAME, CONSTRAINT_TYPE FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS ORDER BY TABLE_NAME, CONSTRAINT_NAME");
        }

        /// <summary>
        /// The table's rows. Each row changed, added or deleted in the returned table is written
        /// to the database at once.
        /// </summary>
        public static DataTable LoadTableData(string tableName)
        {
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM [" + tableName + "]", connection));
            // builds the INSERT, UPDATE and DELETE commands for the adapter
            new SqlCeCommandBuilder(adapter);
            DataTable data = new DataTable(tableName);
            // Rows are loaded before the handlers are attached, so filling writes nothing back.
            adapter.Fill(data);

            DataRowChangeEventHandler saveRow = delegate(object sender, DataRowChangeEventArgs e)
            {
                // Update's own AcceptChanges raises a Commit, which has nothing to write.
                if (e.Action != DataRowAction.Commit)
                {
                    // Updating one row runs the command built for its state (insert, update or
                    // delete), then accepts it, which raises the Commit skipped above.
                    adapter.Update(new DataRow[] { e.Row });
                }
            };
            // RowChanged brings additions and edits, RowDeleted brings deletions.
            data.RowChanged += saveRow;
            data.RowDeleted += saveRow;
            return data;
        }

        public static DataTable GetIndexInfo(string indexName)
        {
            return Query("SELECT TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, PRIMARY_KEY, [UNIQUE] FROM INFORMATION_SCHEMA.INDEXES WHERE INDEX_NAME = @p0 ORDER BY ORDINAL_POSITION", indexName);
        }

        public static DataTable GetTableColumns(TreeNode tableNode)
        {
            // The node's Text is taken as the table name, as FillTreeInfo gives table nodes.
            return Query("SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE, COLUMN_DEFAULT FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @p0 ORDER BY ORDINAL_POSITION", tableNode.Text);
        }

        public static string GetColumnType(string tableName, string columnName)
        {
            DataTable type = Query("SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1", tableName, columnName);
            // An unknown table or column gives no row, and so an empty string.
            return type.Rows.Count > 0 ? (string)type.Rows[0][0] : String.Empty;
        }

        /// <summary>
        /// Runs the user's SQL. Rows come back for the grid, unless nonQuery is set; a failure
        /// comes back in error, with null.
        /// </summary>
        public static DataTable ExecuteManualQuery(string sql, out Exception error, bool nonQuery)
        {
            // Cleared first, so that on success error is always null.
            error = null;
            try
            {
                SqlCeCommand command = new SqlCeCommand(sql, connection);
                if (nonQuery)
                {
                    command.ExecuteNonQuery();
                    // A successful non-query also returns null, so callers tell success from
                    // failure by error alone.
                    return null;
                }
                return Fill(command);
            }
            catch (Exception ex)
            {
                error = ex;
                return null;
            }
        }

        // runs a query whose values are passed as @p0, @p1, ...
        private static DataTable Query(string sql, params object[] values)
        {
            SqlCeCommand command = new SqlCeCommand(sql, connection);
            // Example: Query(sql, "Orders", "Id") binds @p0 = "Orders" and @p1 = "Id", so the SQL
            // must name its values in that order.
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return Fill(command);
        }

        private static DataTable Fill(SqlCeCommand command)
        {
            // A new table on each call, so callers may change or keep the result.
            DataTable result = new DataTable();
            new SqlCeDataAdapter(command).Fill(result);
            return result;
        }
    }
}
