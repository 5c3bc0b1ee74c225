// Stand-in for SQL Server Compact's SqlCeEngine: works on the SQLite file that the connection
// string names.
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows
    }

    public class SqlCeEngine : IDisposable
    {
        readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public bool Verify()
        {
            return "ok".Equals(Execute("PRAGMA integrity_check"));
        }

        // Compacts in place: destConnection is not supported.
        public void Compact(string destConnection)
        {
            Execute("VACUUM");
        }

        // Rebuilds the file, which drops free pages and rebuilds every index.
        public void Repair(string connectionString, RepairOption options)
        {
            Execute("VACUUM");
        }

        public void Dispose()
        {
        }

        private object Execute(string sql)
        {
            using (SqlCeConnection connection = new SqlCeConnection(connectionString))
            {
                connection.Open();
                return new SqliteCommand(sql, connection).ExecuteScalar();
            }
        }
    }
}
