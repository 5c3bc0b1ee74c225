// Stand-in for SQL Server Compact's SqlCeConnection and SqlCeCommand: the database is kept in an
// SQLite file, and INFORMATION_SCHEMA is computed live from SQLite's catalog.
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : SqliteConnection
    {
        // The INFORMATION_SCHEMA views that the editor reads, with SQL Server Compact's column
        // names. SQLite keeps no constraint names, so they are made from the table's name. The
        // empty COLUMN_TYPES ends a union, whose last part declares the types of columns that may
        // start with NULL to the reader.
        const string InformationSchema = @"
SELECT count(*) FROM sqlite_master;
ATTACH ':memory:' AS INFORMATION_SCHEMA;
CREATE VIEW INFORMATION_SCHEMA.TABLES AS SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE
 FROM pragma_table_list WHERE schema = 'main' AND type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!';
CREATE TABLE INFORMATION_SCHEMA.COLUMN_TYPES (TABLE_NAME nvarchar, COLUMN_NAME nvarchar, ORDINAL_POSITION int,
 DATA_TYPE nvarchar, CHARACTER_MAXIMUM_LENGTH int, IS_NULLABLE nvarchar, COLUMN_DEFAULT nvarchar);
CREATE VIEW INFORMATION_SCHEMA.COLUMNS AS SELECT t.TABLE_NAME, c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION,
 lower(trim(CASE WHEN instr(c.type, '(') THEN substr(c.type, 1, instr(c.type, '(') - 1) ELSE c.type END)) AS DATA_TYPE,
 CASE WHEN instr(c.type, '(') THEN CAST(substr(c.type, instr(c.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH,
 CASE WHEN c.""notnull"" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, c.dflt_value AS COLUMN_DEFAULT
 FROM TABLES t JOIN pragma_table_info(t.TABLE_NAME, 'main') c UNION ALL SELECT * FROM COLUMN_TYPES;
CREATE VIEW INFORMATION_SCHEMA.INDEXES AS SELECT t.TABLE_NAME, l.name AS INDEX_NAME, l.origin = 'pk' AS PRIMARY_KEY,
 l.""unique"" AS ""UNIQUE"", i.seqno + 1 AS ORDINAL_POSITION, i.name AS COLUMN_NAME
 FROM TABLES t JOIN pragma_index_list(t.TABLE_NAME, 'main') l JOIN pragma_index_info(l.name, 'main') i;
CREATE VIEW INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS
 SELECT 'PK_' || t.TABLE_NAME AS CONSTRAINT_NAME, t.TABLE_NAME, c.name AS COLUMN_NAME, c.pk AS ORDINAL_POSITION
 FROM TABLES t JOIN pragma_table_info(t.TABLE_NAME, 'main') c WHERE c.pk > 0
 UNION ALL SELECT 'FK_' || t.TABLE_NAME || '_' || f.id, t.TABLE_NAME, f.""from"", f.seq + 1
 FROM TABLES t JOIN pragma_foreign_key_list(t.TABLE_NAME, 'main') f
 UNION ALL SELECT 'UQ_' || l.name, t.TABLE_NAME, i.name, i.seqno + 1
 FROM TABLES t JOIN pragma_index_list(t.TABLE_NAME, 'main') l JOIN pragma_index_info(l.name, 'main') i WHERE l.origin = 'u';
CREATE VIEW INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS SELECT DISTINCT CONSTRAINT_NAME, TABLE_NAME,
 CASE substr(CONSTRAINT_NAME, 1, 3) WHEN 'PK_' THEN 'PRIMARY KEY' WHEN 'FK_' THEN 'FOREIGN KEY' ELSE 'UNIQUE' END AS CONSTRAINT_TYPE
 FROM KEY_COLUMN_USAGE;";

        public SqlCeConnection(string connectionString)
            : base(new SqliteConnectionStringBuilder(connectionString) { Pooling = false }.ToString())
        {
        }

        public override void Open()
        {
            // SQLite would make a new file; SQL Server Compact opens only one that exists.
            if (!File.Exists(DataSource))
            {
                throw new FileNotFoundException("The database file was not found: " + DataSource, DataSource);
            }

            base.Open();
            try
            {
                // Reading the catalog first makes a file that is no database fail here.
                new SqliteCommand(InformationSchema, this).ExecuteNonQuery();
            }
            catch
            {
                Close();
                throw;
            }
        }
    }

    public class SqlCeCommand : SqliteCommand
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
            : base(commandText, connection)
        {
        }
    }
}
