/*
 * Reads, writes and upgrades SQLite database files. Most public methods take the database path and
 * an error-log path, and each call opens its own connection and closes it before returning, so the
 * only shared data is the static SchemaDefinitions array. The query helpers catch failures, log
 * them through HelperAPI, show a message box and return a fallback value, while the two batch
 * writers roll back their transaction and rethrow. CreateTempTable builds a new file from
 * SchemaDefinitions and the per-area table creators and then seeds it. MigrateSchema,
 * RenameTableIfLegacy, EnsureFEATableDataBaseExists and the column helpers upgrade existing files.
 */
using TalroNix.Common.HelperFunction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using ETABSv1;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TalroNix.Common.GraphicsData;
using System.Data.SQLite;
using System.Drawing.Printing;
using TalroNix.Common.FEAccess;
using TalroNix.Common.FEAccess.SQLFunction;

namespace TalroNix.Common.FEAccess.SQLFunction
{
    /// <summary>
    /// Holds no fields, so an instance can be created wherever one is needed. Its public methods
    /// reopen the database from the path they are given, using the connection string form
    /// "URI=file:&lt;path&gt;". CreateTempTable is the exception: it builds a "Data Source" string
    /// right after creating the file.
    /// </summary>
    public class SQLCommandLibrary
    {
        #region Section GetDataTable1
        public DataTable GetDataTable(string saveLocation, string errorLocation, string sql, Dictionary<string, object> parameters = null)
        {
            // Whitespace-only paths are rejected as well as null and empty ones, because the value
            // goes straight into the connection string.
            if (string.IsNullOrWhiteSpace(saveLocation))
                throw new ArgumentException("Database path cannot be null or empty.", nameof(saveLocation));

            if (string.IsNullOrWhiteSpace(sql))
                throw new ArgumentException("SQL query cannot be null or empty.", nameof(sql));

            // Created before the try so that both catch blocks can return this same object.
            DataTable results = new DataTable();
            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();
            // Entered before the try so the finally block below always has a held read lock to
            // release; the lock object belongs to this call alone.
            rwLock.EnterReadLock();

            try
            {

                // With default connection settings SQLite creates an empty file when the path does
                // not exist. A wrong path therefore shows up as a query error rather than an error
                // on open.
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                    {
                        // Add parameters if provided
                        if (parameters != null)
                        {
                            // Each dictionary entry becomes one named parameter, and dictionary
                            // keys are unique, so no placeholder is bound twice.
                            foreach (var param in parameters)
                            {
                                // Null values are replaced by DBNull.Value so that the parameter
                                // is bound as SQL NULL.
                                command.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
                            }
                        }

                        // DataTable.Load reads the reader to its end, so every row is materialised
                        // before the reader and connection are disposed. A statement that returns
                        // no rows yields a table with columns but no rows.
                        using (SQLiteDataReader Loc_SQLiteDataReader = command.ExecuteReader())
                        {
                            results.Load(Loc_SQLiteDataReader);
                        }
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // SQLite engine errors, such as a missing table or a syntax error, are caught
                // first so their message is labelled as a database error. The exception is also
                // passed with errorLocation to HelperAPI.LogErrorToFile.
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Database error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return results; // Return empty DataTable on failure
            }
            catch (Exception ex)
            {
                // Any other exception type takes this branch. The handling is the same as above
                // except for the message text.
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"An error occurred: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return results; // Return empty DataTable on failure
            }
            finally
            {
                rwLock.ExitReadLock();
            }

            // Reached only when both the query and the load succeed.
            return results;
        }
        #endregion Section GetDataTable1

        #region Section StringScalar
        /// <summary>
        /// Returns the first column of the first row as a string. "0" stands in for an absent or
        /// blank value, and null is returned only when an exception was caught, so callers can tell
        /// a failed query (null) from an empty result ("0"). For example, SELECT Value for a key
        /// that matches no row gives "0" through the fallback.
        /// </summary>
        public string StringScalar(string saveLocation, string errorLocation, string sql, Dictionary<string, object> parameters = null)
        {
            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();
            rwLock.EnterReadLock();
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                    {
                        // Add parameters if provided
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                command.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
                            }
                        }

                        // ExecuteScalar yields null when the statement returns no row, and
                        // DBNull.Value when the first cell holds SQL NULL.
                        object result = command.ExecuteScalar();

                        // Three cases collapse to "0": no row, a NULL cell, and a value whose text
                        // is empty or whitespace. A stored 12.5 comes back as "12.5" through its
                        // own ToString.
                        return result != null && result != DBNull.Value && !string.IsNullOrWhiteSpace(result.ToString())
                            ? result.ToString()
                            : "0"; // Return 0 if null, DBNull, or empty string
                    }
                }
            }
            catch (Exception ex)
            {
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Database error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Null is the error signal, so a caller that converts the result must check for it
                // first.
                return null;
            }
            finally
            {
                rwLock.ExitReadLock();
            }
        }
        #endregion Section StringScalar

        #region Section CRUD Method No.1
        /// <summary>
        /// Runs a list of statements, each with its own optional parameter dictionary, on one
        /// connection inside one transaction, so either every statement takes effect or none does.
        /// A single command object is reused and its parameters are rebuilt for each entry. On the
        /// first failure the transaction is rolled back, the exception is logged and then rethrown,
        /// unlike the read helpers, which keep the error to themselves.
        /// </summary>
        public void Execute_CRUDBatch(
            string saveLocation,
            string errorLocation,
            List<(string Sql, Dictionary<string, object> Params)> commands)
        {
            // A null or empty list returns before any connection is opened, so no file is touched
            // or created.
            if (commands == null || commands.Count == 0)
                return;

            using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
            {
                connection.Open();

                // 1) One-time pragmas (call open, not per command)
                using (var pragmaCmd = connection.CreateCommand())
                {
                    // These settings apply to this connection only. Synchronous OFF skips waiting
                    // for the disk after writes, and the two MEMORY modes keep the rollback
                    // journal and temporary storage in RAM. This trades durability after a crash
                    // for the speed of large batches.
                    pragmaCmd.CommandText = @"
                PRAGMA synchronous = OFF;
                PRAGMA journal_mode = MEMORY;
                PRAGMA temp_store = MEMORY;";
                    pragmaCmd.ExecuteNonQuery();
                }

                // 2) Wrap all work in one transaction
                using (var transaction = connection.BeginTransaction())
                {
                    // 3) Reuse a single command object
                    using (var cmd = connection.CreateCommand())
                    {
                        // A command run inside an open transaction must be bound to it; the
                        // binding stays in place each time CommandText is replaced below.
                        cmd.Transaction = transaction;
                        try
                        {
                            // Statements run in list order, so a later entry can rely on rows
                            // written by an earlier one within the same transaction.
                            foreach (var (sql, parameters) in commands)
                            {
                                cmd.CommandText = sql;
                                // Without this, the previous entry's parameters would stay bound,
                                // and a statement with fewer placeholders would still carry the
                                // old names.
                                cmd.Parameters.Clear(); // reset parameters between runs

                                if (parameters != null)
                                {
                                    foreach (var kv in parameters)
                                    {
                                        // 4) Pre-create parameters instead of AddWithValue in a tight loop
                                        var p = cmd.CreateParameter();
                                        p.ParameterName = kv.Key;       // e.g. "@Column_Option"
                                        // The key is used exactly as given, so it must include the
                                        // prefix that the SQL text uses; null values are stored as
                                        // SQL NULL.
                                        p.Value = kv.Value ?? DBNull.Value;
                                        cmd.Parameters.Add(p);
                                    }
                                }

                                // Any failure here skips the remaining entries and jumps to the
                                // catch, leaving the transaction uncommitted.
                                cmd.ExecuteNonQuery();
                            }

                            // Commit happens once, after the whole list, so nothing is visible to
                            // other connections until every entry has run.
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes every statement already run in this batch, and
                            // throw; passes the original exception and stack trace to the caller
                            // after logging.
                            transaction.Rollback();
                            HelperAPI helper = new HelperAPI();
                            helper.LogErrorToFile(ex, errorLocation);
                            throw;
                        }
                    }
                }
            }
        }

        public void Execute_CRUD_Batch(string saveLocation, string errorLocation, List<(string Sql, object Params)> parameters = null)
        {
            using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
            {
                connection.Open();

                using (SQLiteCommand synchronousCommand = connection.CreateCommand())
                {
                    // Applies to this connection only and is set before the transaction begins.
                    synchronousCommand.CommandText = "PRAGMA synchronous = OFF;";
                    synchronousCommand.ExecuteNonQuery();
                }
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Entries run in list order inside the single transaction.
                        foreach (var item in parameters)
                        {
                            string sql = item.Sql;
                            object paramData = item.Params;

                            // A new command for each entry means each one starts with no
                            // parameters left over from the previous entry.
                            using (SQLiteCommand Loc_SQLiteCommand = connection.CreateCommand())
                            {
                                Loc_SQLiteCommand.CommandText = sql;
                                Loc_SQLiteCommand.Transaction = transaction; // <--- REQUIRED!
                                Loc_SQLiteCommand.Parameters.Clear();

                                if (paramData != null)
                                {
                                    // Property names become parameter names, with an @ prefix
                                    // added unless one is already present. A null Params entry
                                    // runs its SQL without parameters.
                                    Dictionary<string, object> Loc_DictionaryParam = ToPropertyDictionary(paramData);

                                    foreach (var param in Loc_DictionaryParam)
                                    {
                                        Loc_SQLiteCommand.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
                                    }
                                }

                                Loc_SQLiteCommand.ExecuteNonQuery();
                            }
                        }

                        // Commits only after every entry has succeeded.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back all entries, logs, and rethrows so the caller sees the
                        // failure.
                        transaction.Rollback();
                        HelperAPI helper = new HelperAPI();
                        helper.LogErrorToFile(ex, errorLocation);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs one statement inside its own transaction. Unlike the batch methods, a failure is
        /// rolled back, shown in a message box and logged, but not rethrown, so the caller returns
        /// normally either way. CreateTempTable relies on this when it seeds its starting rows.
        /// </summary>
        public void Execute_CRUD(string saveLocation, string errorLocation, string sql, Dictionary<string, object> parameters = null)
        {
            using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
            {
                // The write lock belongs to this call and is taken before the connection opens.
                // The outer finally releases it even when Open throws.
                System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();
                rwLock.EnterWriteLock();
                try
                {


                connection.Open();

                // Gives the statement the same commit-or-rollback handling as the batch methods; a
                // sql string holding several statements is committed or rolled back as a whole.
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        using (SQLiteCommand command = new SQLiteCommand(sql, connection, transaction))
                        {
                            if (parameters != null)
                            {
                                foreach (var param in parameters)
                                {
                                    command.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
                                }
                            }

                            command.ExecuteNonQuery();
                            // Commit comes after ExecuteNonQuery, so it is skipped when the
                            // statement throws.
                            transaction.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // After the rollback, the exception is shown and logged and then ends
                        // here.
                        transaction.Rollback();

                        MessageBox.Show($"{ex.Message}");
                        HelperAPI helper = new HelperAPI();
                        helper.LogErrorToFile(ex, errorLocation);
                    }
                }
                }
                finally
                {
                    rwLock.ExitWriteLock();
                }
            }
        }
        #endregion Section CRUD Method No.1

        #region Section RenameTable
        /// <summary>
        /// Renames the table <paramref name="oldName"/> to <paramref name="newName"/>, but ONLY if the source
        /// table exists and the destination table does not already exist.
        /// SQLite's ALTER TABLE RENAME TO preserves schema, indexes, and data automatically.
        /// </summary>
        public void RenameTableIfLegacy(string saveLocation, string errorLocation, string oldName, string newName)
        {
            // A missing file returns early, so this method never creates a database through the
            // connection below.
            if (string.IsNullOrEmpty(saveLocation) || !File.Exists(saveLocation)) return;
            // Both names are interpolated into ALTER TABLE, which cannot take parameters, so only
            // letters, digits and underscores are accepted. Any other name makes the call do
            // nothing, without a message.
            if (!IsValidSqlIdentifier(oldName) || !IsValidSqlIdentifier(newName)) return;
            try
            {
                using (var con = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    con.Open();

                    bool oldExists;
                    using (var cmd = new SQLiteCommand(
                        "SELECT 1 FROM sqlite_master WHERE type='table' AND name=@n", con))
                    {
                        cmd.Parameters.AddWithValue("@n", oldName);
                        // SELECT 1 yields a row only when sqlite_master lists a table with that
                        // name, and ExecuteScalar returns null when there is no row. The =
                        // comparison is case-sensitive, so the spelling must match the stored
                        // name.
                        oldExists = cmd.ExecuteScalar() != null;
                    }

                    bool newExists;
                    using (var cmd = new SQLiteCommand(
                        "SELECT 1 FROM sqlite_master WHERE type='table' AND name=@n", con))
                    {
                        cmd.Parameters.AddWithValue("@n", newName);
                        newExists = cmd.ExecuteScalar() != null;
                    }

                    // Only rename when the legacy table still exists AND the target doesn't
                    // already (e.g. already migrated on a previous run).
                    if (oldExists && !newExists)
                    {
                        // Running this again after a successful rename finds oldName gone and does
                        // nothing, so the step can be called every time a file is opened.
                        using (var cmd = new SQLiteCommand(
                            $"ALTER TABLE {oldName} RENAME TO {newName}", con))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, with no message box, so the caller is not told that
                // the rename failed.
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
            }
        }
        #endregion Section RenameTable

        #region Section DataHasRows
        public bool DataHasRows(string saveLocation, string errorLocation, string sql, Dictionary<string, object> parameters = null)
        {
            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();
            rwLock.EnterReadLock();
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                    {
                        // Add parameters if provided
                        if (parameters != null)
                        {
                            foreach (var param in parameters)
                            {
                                command.Parameters.AddWithValue(param.Key, param.Value ?? DBNull.Value);
                            }
                        }

                        // Use a SQLiteDataReader to check if data exists
                        using (SQLiteDataReader Loc_SQLiteDataReader = command.ExecuteReader())
                        {
                            // HasRows is known as soon as the reader starts, so the answer is
                            // decided before any row is read.
                            return Loc_SQLiteDataReader.HasRows; // Returns true if data exists
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, then reported as false, which is the same value as
                // an empty result.
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Database error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false; // Return false on failure
            }
            finally
            {
                rwLock.ExitReadLock();
            }
        }
        #endregion Section DataHasRows

        #region Section ClearTable
        /// <summary>
        /// Deletes every row of one table but keeps its definition. The name is looked up in
        /// sqlite_master first, so a wrong name produces a message and false instead of a SQL
        /// error. True means the DELETE ran.
        /// </summary>
        public bool ClearTable(string saveLocation, string errorLocation, string tableName)
        {
            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();

            // Validate tableName
            if (string.IsNullOrWhiteSpace(tableName))
            {
                // Validation problems are reported by message box and a false result rather than
                // by exceptions, like the rest of this method.
                MessageBox.Show("Table name cannot be empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    // The name is bound as a parameter in this lookup, and only a name that
                    // exactly matches an existing table, including case, reaches the DELETE below.
                    using (SQLiteCommand checkCommand = new SQLiteCommand(
                        "SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName;", connection))
                    {
                        checkCommand.Parameters.AddWithValue("@tableName", tableName);

                        var tableExists = checkCommand.ExecuteScalar();
                        if (tableExists == null)
                        {
                            MessageBox.Show($"Table '{tableName}' does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    // Taken only after the existence check and held around the DELETE itself. The
                    // inner finally releases it before the outer catch runs.
                    rwLock.EnterWriteLock();
                    try
                    {
                        // Delete all rows from the table
                        using (SQLiteCommand clearCommand = new SQLiteCommand(
                            $"DELETE FROM \"{tableName}\";", connection))
                        {
                            // The name is wrapped in double quotes in the DELETE, so it refers to
                            // the table exactly as stored.
                            clearCommand.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        rwLock.ExitWriteLock();
                    }
                }

                // Reached after the DELETE completes; on an already empty table it deletes zero
                // rows and still returns true.
                return true;
            }
            catch (Exception ex)
            {
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Failed to clear table: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion Section ClearTable

        #region Section AddColumnIfNotExistsData
        /// <summary>
        /// Adds a column when the table lacks it; if the column already exists, it fills the
        /// column's NULL cells with defaultValue. A new column given a defaultValue gets a DEFAULT
        /// clause, and an UPDATE then writes the value into any rows still NULL. A first call with
        /// null and a second with a value add a plain column and then backfill it, as
        /// EnsureFEATableDataBaseExists does. Errors after validation are logged and shown, not
        /// thrown.
        /// </summary>
        public void AddColumnIfNotExistsData(string saveLocation, string errorLocation, string tableName, string columnName, string columnType, object defaultValue = null)
        {
            // Validate parameters
            if (string.IsNullOrWhiteSpace(saveLocation) ||
                string.IsNullOrWhiteSpace(tableName) ||
                string.IsNullOrWhiteSpace(columnName) ||
                string.IsNullOrWhiteSpace(columnType))
            {
                // Input problems throw before the lock is taken, so the finally block never runs
                // for them.
                throw new ArgumentException("Database, table name, column name, and column type must not be null or empty.");
            }

            // Validate table and column names to prevent SQL injection
            if (!IsValidSqlIdentifier(tableName) || !IsValidSqlIdentifier(columnName))
                throw new ArgumentException("Invalid table or column name.");

            // Belongs to this call and is held from before the connection opens until the finally
            // block.
            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();

            // Acquire write lock before opening the connection
            rwLock.EnterWriteLock();

            try
            {

                // Open connection and perform operations
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    // Query to get table schema
                    string schemaQuery = $"PRAGMA table_info({tableName});";
                    bool columnExists = false;

                    // Check if column already exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand(schemaQuery, connection))
                    {
                        using (SQLiteDataReader Loc_SQLiteDataReader = checkCommand.ExecuteReader())
                        {
                            while (Loc_SQLiteDataReader.Read())
                            {
                                // Names are compared case-insensitively, as SQLite treats column
                                // names, so "webbar" matches an existing "WebBar".
                                if (string.Equals(Loc_SQLiteDataReader["name"].ToString(), columnName, StringComparison.OrdinalIgnoreCase))
                                {
                                    columnExists = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (columnExists)
                    {
                        if (defaultValue != null)
                        {
                            // Example: with defaultValue "None" and three rows holding NULL in
                            // this column, those three become None, while rows that already hold
                            // other values stay as they are.
                            string updateQuery = $@"UPDATE ""{tableName}"" SET ""{columnName}"" = @DefaultValue WHERE ""{columnName}"" IS NULL;";
                            using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, connection))
                            {
                                updateCommand.Parameters.AddWithValue("@DefaultValue", defaultValue);
                                updateCommand.ExecuteNonQuery();
                            }
                        }
                        // Returns without touching the table definition, so a column that already
                        // exists never gets a DEFAULT clause from this method.
                        return;
                    }

                    // Add column if it doesn't exist with or without default value
                    string alterQuery;

                    // Example: defaultValue "Design" gives DEFAULT 'Design'. The object's
                    // ToString() text is what gets written, and any single quote in it is doubled
                    // so the literal stays closed.
                    if (defaultValue != null)
                    {
                        // SQLite takes no parameter in a DEFAULT clause, so the value goes in as a quoted literal.
                        alterQuery = $@"ALTER TABLE ""{tableName}"" ADD COLUMN ""{columnName}"" {columnType} DEFAULT '{defaultValue.ToString().Replace("'", "''")}';";
                    }
                    else
                    {
                        // Without a default, the new column reads NULL in every existing row.
                        alterQuery = $@"ALTER TABLE ""{tableName}"" ADD COLUMN ""{columnName}"" {columnType};";
                    }

                    // columnType is written unquoted and is checked only for being non-blank, so
                    // it must be a valid SQLite type name such as TEXT or NUMERIC.
                    using (SQLiteCommand alterCommand = new SQLiteCommand(alterQuery, connection))
                    {
                        alterCommand.ExecuteNonQuery();
                    }

                    // Update null values with the default value if provided
                    if (defaultValue != null)
                    {
                        // Runs after the ALTER and writes the bound value into any row whose new
                        // column still reads NULL.
                        string updateQuery = $@"UPDATE ""{tableName}"" SET ""{columnName}"" = @DefaultValue WHERE ""{columnName}"" IS NULL;";
                        using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, connection))
                        {
                            updateCommand.Parameters.AddWithValue("@DefaultValue", defaultValue);
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the error and display a message
                HelperAPI helper = new HelperAPI();
                // Errors are logged and shown but not rethrown, so a caller that runs several of
                // these in sequence carries on after a failure.
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Error adding column: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Release the write lock
                rwLock.ExitWriteLock();
            }
        }
        #endregion Section AddColumnIfNotExistsData +

        #region Section AddColumnIfNotExists
        /// <summary>
        /// Narrower variant of AddColumnIfNotExistsData. It adds the column without a DEFAULT
        /// clause and fills NULLs only when it has just added the column. An existing column is
        /// left untouched even when defaultValue is given.
        /// </summary>
        public void AddColumnIfNotExists(string saveLocation, string errorLocation, string tableName, string columnName, string columnType, object defaultValue = null)
        {
            // Validate parameters
            if (string.IsNullOrWhiteSpace(saveLocation) ||
                string.IsNullOrWhiteSpace(tableName) ||
                string.IsNullOrWhiteSpace(columnName) ||
                string.IsNullOrWhiteSpace(columnType))
            {
                throw new ArgumentException("Database, table name, column name, and column type must not be null or empty.");
            }

            // Validate table and column names to prevent SQL injection
            if (!IsSimpleSqlName(tableName) || !IsSimpleSqlName(columnName))
                throw new ArgumentException("Invalid table or column name.");

            System.Threading.ReaderWriterLockSlim rwLock = new System.Threading.ReaderWriterLockSlim();

            // Acquire write lock before opening the connection
            rwLock.EnterWriteLock();

            try
            {
                // Open connection and perform operations
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    // Query to get table schema
                    string schemaQuery = $"PRAGMA table_info({tableName});";
                    bool columnExists = false;

                    // Check if column already exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand(schemaQuery, connection))
                    {
                        using (SQLiteDataReader Loc_SQLiteDataReader = checkCommand.ExecuteReader())
                        {
                            while (Loc_SQLiteDataReader.Read())
                            {
                                if (string.Equals(Loc_SQLiteDataReader["name"].ToString(), columnName, StringComparison.OrdinalIgnoreCase))
                                {
                                    columnExists = true;
                                    break;
                                }
                            }
                        }
                    }

                    // An existing column ends the call here, before any UPDATE; this is the main
                    // difference from AddColumnIfNotExistsData.
                    if (columnExists) return;

                    // Add column if it doesn't exist
                    string alterQuery = $@"ALTER TABLE ""{tableName}"" ADD COLUMN ""{columnName}"" {columnType};";
                    using (SQLiteCommand alterCommand = new SQLiteCommand(alterQuery, connection))
                    {
                        alterCommand.ExecuteNonQuery();
                    }

                    // Update null values with the default value if provided
                    if (defaultValue != null)
                    {
                        // The column has just been added without a DEFAULT, so every existing row
                        // reads NULL and this sets all of them to defaultValue.
                        string updateQuery = $@"UPDATE ""{tableName}"" SET ""{columnName}"" = @DefaultValue WHERE ""{columnName}"" IS NULL;";
                        using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, connection))
                        {
                            updateCommand.Parameters.AddWithValue("@DefaultValue", defaultValue);
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the error and display a message
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);

                MessageBox.Show($"Error adding column: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Release the write lock
                rwLock.ExitWriteLock();
            }
        }
        #endregion Section AddColumnIfNotExists +

        #region Section EnsureTableExists
        /// <summary>
        /// Creates tableName from the given column list when sqlite_master has no table of that
        /// name. An existing table is left as it is, even if its columns differ from tableSchema.
        /// tableSchema is the text that goes between the parentheses of CREATE TABLE, for example
        /// "Location TEXT". Any failure is wrapped in InvalidOperationException and thrown, so one
        /// failing call stops EnsureFEATableDataBaseExists at that point.
        /// </summary>
        private void EnsureTableExists(string tableName, string tableSchema, string saveLocation)
        {
            if (string.IsNullOrWhiteSpace(saveLocation))
                throw new ArgumentException("Database name cannot be null or empty.", nameof(saveLocation));
            // Declared outside the try so the finally block can close it whichever step fails.
            SQLiteConnection connection = null;

            try
            {
                // Open a connection to the database
                connection = new SQLiteConnection($"URI=file:{saveLocation}");
                connection.Open();

                // Check if the table exists
                var checkTableQuery = "SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = @tableName LIMIT 1;";
                bool tableExists;

                using (var command = new SQLiteCommand(checkTableQuery, connection))
                {
                    command.Parameters.AddWithValue("@tableName", tableName);
                    // The lookup compares names case-sensitively against sqlite_master, so the
                    // spelling must match the stored name.
                    tableExists = command.ExecuteScalar() != null;
                }

                // If the table doesn't exist, create it
                if (!tableExists)
                {
                    // Both values are inserted into the statement as text, so a tableSchema with a
                    // syntax error surfaces as the wrapped exception below.
                    var createTableQuery = $"CREATE TABLE {tableName} ({tableSchema});";

                    using (var command = new SQLiteCommand(createTableQuery, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException beneath this generic message.
                throw new InvalidOperationException("Failed to ensure table existence.", ex);
            }
            finally
            {
                // Ensure the connection is properly closed
                if (connection != null)
                {
                    // Close and then Dispose release the connection here, the same effect the
                    // using blocks elsewhere get in one step.
                    connection.Close();
                    connection.Dispose();
                }
            }
        }
        #endregion Section EnsureTableExists

        #region Section CreateTables
        /// <summary>
        /// The canonical table definitions, used by CreateTables, which runs them as written on a
        /// new file, and by MigrateSchema, which parses each one for its table name and column
        /// list. The parsers need each entry to start with CREATE TABLE followed by the name and to
        /// hold a flat, comma-separated list of name and type pairs with no nested parentheses. A
        /// column added here is therefore also added to existing files at the next migration.
        /// </summary>
        private static readonly string[] SchemaDefinitions = new[]
        {
                @"CREATE TABLE Beam_AppliedLoad ( 
                        Mark TEXT, 
                        LoadLocation TEXT, 
                        LeftSide NUMERIC, 
                        MidSide NUMERIC, 
                        RightSide NUMERIC );",
                @"CREATE TABLE Beam_RebarLayer ( 
                        Mark TEXT, 
                        LayerLocation TEXT, 
                        LeftSide NUMERIC, 
                        MidSide NUMERIC, 
                        RightSide NUMERIC );",
                @"CREATE TABLE Beam_SaveDesign ( 
                        Mark TEXT, 
                        MaterialProperties INTEGER, 
                        SectionProperties INTEGER, 
                        MainRebar INTEGER, StirrupRebar INTEGER, TorsionRebar INTEGER, 
                        ShearLegs INTEGER, 
                        Length NUMERIC, 
                        SpanType TEXT, 
                        StirrupMark TEXT, 
                        CodeReference TEXT, 
                        ExposureCondition TEXT, 
                        SMRFCondition TEXT, WebBar TEXT );",
                @"CREATE TABLE Beam_TempAppliedLoad ( 
                        Mark TEXT, 
                        LoadLocation TEXT, 
                        LeftSide NUMERIC, 
                        MidSide NUMERIC,
                        RightSide NUMERIC );",
                @"CREATE TABLE Beam_TempAppliedLoadRatio ( 
                        Mark TEXT, 
                        LoadLocation TEXT, 
                        LeftSide NUMERIC, 
                        MidSide NUMERIC, 
                        RightSide NUMERIC );",
                @"CREATE TABLE Beam_TempRebarLayer ( 
                        Mark TEXT, 
                        LayerLocation TEXT, 
                        LeftSide NUMERIC, 
                        MidSide NUMERIC, 
                        RightSide NUMERIC );",
                @"CREATE TABLE Beam_TempSaveDesign ( 
                        Member TEXT, 
                        Status TEXT, 
                        NodeConnection TEXT, 
                        MemGroup TEXT, 
                        Assign TEXT, 
                        Mark TEXT, 
                        MaterialProperties INTEGER, 
                        SectionProperties INTEGER,
                        MainRebar INTEGER, StirrupRebar INTEGER, 
                        TorsionRebar INTEGER, ShearLegs INTEGER, 
                        Length NUMERIC, 
                        SpanType TEXT, 
                        StirrupMark TEXT, 
                        CodeReference TEXT, 
                        ExposureCondition TEXT, 
                        SMRFCondition TEXT, 
                        WebBar TEXT, GroupName TEXT );",
                @"CREATE TABLE Column_aSaveDesign ( 
                        Mark TEXT, LocationColumn TEXT, 
                        MaterialProperties INTEGER, SectionProperties INTEGER, 
                        Corner_Rebar INTEGER, Corner_RebarDouble TEXT, Side_Rebar INTEGER, Side_RebarDouble TEXT, 
                        Along_x INTEGER, Along_y INTEGER, 
                        Stirrup_Rebar INTEGER, Spacing_Tie NUMERIC, 
                        Confinement NUMERIC, Length NUMERIC, ConcreteCover NUMERIC );",
                @"CREATE TABLE Column_dAppliedLoad (
                    Mark           TEXT,
                    LocationColumn TEXT,
                    Location       TEXT,
                    PUValue        NUMERIC,
                    MomentValueX   NUMERIC,
                    MomentValueY   NUMERIC,
                    ShearValueX    NUMERIC,
                    ShearValueY    NUMERIC
                );",
                @"CREATE TABLE Column_eSlenderDesign (
                    Mark                    TEXT,
                    LocationColumn          TEXT,
                    ConsiderStiffner        TEXT,
                    TypeofFrame             TEXT,
                    Optionßdns              TEXT,
                    CreepFactor             NUMERIC,
                    PuGravity               NUMERIC,
                    ConsiderAutomaticFactor TEXT,
                    ManualKx                NUMERIC,
                    ManualKy                NUMERIC,
                    TopColumnSupport        TEXT,
                    BottomColumnSupport     TEXT
                );",
                @"CREATE TABLE Column_eSlenderDesign_Beam (
                        Mark           TEXT,
                        LocationColumn TEXT,
                        Location       INTEGER,
                        Width          NUMERIC,
                        Height         NUMERIC,
                        Length         NUMERIC
                    );",
                @"CREATE TABLE Column_eSlenderDesign_Column (
                    Mark           TEXT,
                    LocationColumn TEXT,
                    Location       INTEGER,
                    Width          NUMERIC,
                    Height         NUMERIC,
                    Length         NUMERIC
                );",
                @"CREATE TABLE Column_fStirrup_Gridlines ( 
                        Mark TEXT, LocationColumn TEXT, 
                        Gridlines NUMERIC, TypeStirrip TEXT );",
                @"CREATE TABLE Column_TempAppliedLoad ( Member TEXT, Location TEXT, PUValue NUMERIC, MomentValueX NUMERIC, MomentValueY NUMERIC, ShearValueX NUMERIC, ShearValueY NUMERIC );",
                @"CREATE TABLE Column_TempSaveDesign ( Member TEXT, Status TEXT, MemGroup TEXT, Assign TEXT, Mark TEXT, Location TEXT, MaterialProperties INTEGER, SectionProperties INTEGER, Corner_Rebar INTEGER, Corner_RebarDouble TEXT, Side_Rebar INTEGER, Side_RebarDouble TEXT, Along_x INTEGER, Along_y INTEGER, Stirrup_Rebar INTEGER, Spacing_Tie NUMERIC, Confinement NUMERIC, Remark TEXT, GroupPart TEXT, PuPuAllow NUMERIC, Biaxial NUMERIC, MainLength NUMERIC, MainWeight NUMERIC, StirrupLength NUMERIC, StirrupWeight NUMERIC, ConcreteVolume NUMERIC, Formwork NUMERIC );",
                @"CREATE TABLE Column_TempStressResult ( MemberNo INTEGER, LoadCombination TEXT, PuPuAllow NUMERIC, Biaxial NUMERIC );",
                @"CREATE TABLE RetainingWall ( 
                    Mark TEXT, 
                    ConcreteFc NUMERIC, StirrupYieldStrengthFy NUMERIC, 
                    SDA NUMERIC, SoilDensity NUMERIC, SoilDensityBackFill NUMERIC, 
                    FriCoeff NUMERIC, FriAngle NUMERIC, 
                    Ground_Slope NUMERIC, Passive_Height NUMERIC, 
                    Height_OverAll NUMERIC, 
                    Thickness_Footing NUMERIC, Thickness_TopWall NUMERIC, Thickness_BelowWall NUMERIC, 
                    Distance_StemToe NUMERIC, Distance_StemEnd NUMERIC, 
                    Thickness_ShearKey NUMERIC, Depth_ShearKey NUMERIC, 
                    Surcharge_Load NUMERIC, Analysis TEXT, 
                    Sliding_Factor NUMERIC, Overturning_Factor NUMERIC, 
                    DeadLoadFactor NUMERIC, LiveLoadFactor NUMERIC, 
                    MomentTop_BarSize NUMERIC, MomentMid_BarSize NUMERIC, MomentBottom_BarSize NUMERIC, 
                    Temp_Base_BarSize NUMERIC, Temp_StemFrontace_BarSize NUMERIC, Temp_StemBackFace_BarSize NUMERIC, 
                    Shearkey_BarSize NUMERIC 
                );",
                @"CREATE TABLE SteelASD_SaveDesign ( Mark TEXT, ModulusSteelElasticity NUMERIC, SteelYieldStrengthFy NUMERIC, Length NUMERIC, Kx NUMERIC, Ky NUMERIC, Axial NUMERIC, Section TEXT, SDType TEXT, Depth NUMERIC, Width NUMERIC, Thickness NUMERIC );",
                @"CREATE TABLE SteelLRFD_SaveDesign ( Mark TEXT, ModulusSteelElasticity NUMERIC, SteelYieldStrengthFy NUMERIC, UltSteelTensiledStress NUMERIC, Length NUMERIC, Section TEXT, Depth NUMERIC, Bf NUMERIC, tf NUMERIC, tw NUMERIC, Axial NUMERIC, Mx NUMERIC, My NUMERIC, AutoCmxConstant TEXT, KConstant NUMERIC, CmxConstant NUMERIC, CbConstant NUMERIC );",
                @"CREATE TABLE TempSection ( SectionName TEXT, Depth NUMERIC, Bf NUMERIC, tf NUMERIC, tw NUMERIC, Sx NUMERIC, Sy NUMERIC, ratio NUMERIC, kgper_m NUMERIC );",
                @"CREATE TABLE General_Information ( 
                    ProjectData TEXT, 
                    Value TEXT 
                );"
            };

        // Creates every table of the canonical schema on a new database
        private void CreateTables(SQLiteConnection con)
        {
            // The statements have no IF NOT EXISTS, so this must run only on a database that has
            // none of these tables; CreateTempTable calls it right after creating the file. Any
            // existing table stops the loop with an exception.
            foreach (string createStatement in SchemaDefinitions)
            {
                using (SQLiteCommand command = new SQLiteCommand(createStatement, con))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reconciles an existing database's schema against the canonical
        /// <see cref="SchemaDefinitions"/>. For each table in the canonical schema:
        ///   - if the table does not exist yet, it is created from the canonical definition;
        ///   - if it already exists but is missing canonical columns, those columns are
        ///     added with ALTER TABLE ADD COLUMN (preserving existing data).
        /// Never removes columns and never renames tables.
        /// </summary>
        public void MigrateSchema(string saveLocation, string errorLocation)
        {
            // A missing file returns early rather than letting the connection create an empty one.
            if (string.IsNullOrWhiteSpace(saveLocation) || !File.Exists(saveLocation)) return;

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
                {
                    connection.Open();

                    // Each canonical table is handled on its own, in array order.
                    foreach (var createStatement in SchemaDefinitions)
                    {
                        try
                        {
                            MigrateOneTable(connection, createStatement);
                        }
                        catch (Exception exTable)
                        {
                            // Log per-table failures but keep going so one bad table
                            // can't block the rest of the migration.
                            HelperAPI helperTable = new HelperAPI();
                            helperTable.LogErrorToFile(exTable, errorLocation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only connection-level failures, such as failing to open the file, reach this
                // catch. Both levels log without showing a message.
                HelperAPI helper = new HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
            }
        }

        /// <summary>
        /// Brings one table in line with its canonical statement. A missing table is created from
        /// the full statement, and an existing one gains each canonical column it lacks, compared
        /// case-insensitively. Columns outside the canonical list stay in place, and existing
        /// column types are not changed.
        /// </summary>
        private static void MigrateOneTable(SQLiteConnection connection, string createStatement)
        {
            // A statement whose table name cannot be parsed is skipped without any message.
            string tableName = ParseTableName(createStatement);
            if (string.IsNullOrEmpty(tableName)) return;

            if (!TableExists(connection, tableName))
            {
                using (SQLiteCommand createCommand = new SQLiteCommand(createStatement, connection))
                {
                    createCommand.ExecuteNonQuery();
                }
                return;
            }

            // Table exists — add any canonical columns it is missing.
            var existingColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Existing column names are collected first, so each canonical column needs only a set
            // lookup.
            using (SQLiteCommand pragma = new SQLiteCommand($"PRAGMA table_info({tableName});", connection))
            using (SQLiteDataReader reader = pragma.ExecuteReader())
            {
                while (reader.Read()) existingColumns.Add(reader["name"].ToString());
            }

            foreach (var column in ParseColumns(createStatement))
            {
                // Example: a Beam_SaveDesign holding every column except WebBar gets exactly one
                // ALTER adding WebBar TEXT; a second run finds WebBar and adds nothing.
                if (existingColumns.Contains(column.Key)) continue;

                // Plain declarations only (name + type) so
                // ALTER TABLE ... ADD COLUMN is always valid on an existing table.
                string alterSql = $@"ALTER TABLE ""{tableName}"" ADD COLUMN ""{column.Key}"" {column.Value};";
                using (SQLiteCommand alterCommand = new SQLiteCommand(alterSql, connection))
                {
                    alterCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Case-sensitive lookup in sqlite_master with the name bound as a parameter; LIMIT 1 stops
        /// at the first match.
        /// </summary>
        private static bool TableExists(SQLiteConnection connection, string tableName)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(
                "SELECT 1 FROM sqlite_master WHERE type = 'table' AND name = @t LIMIT 1;", connection))
            {
                cmd.Parameters.AddWithValue("@t", tableName);
                return cmd.ExecuteScalar() != null;
            }
        }

        // "CREATE TABLE Beam_SaveDesign ( ..." -> "Beam_SaveDesign"
        private static string ParseTableName(string createStatement)
        {
            // Returns null for blank text or when no TABLE keyword is found, and MigrateOneTable
            // then skips the entry.
            if (string.IsNullOrWhiteSpace(createStatement)) return null;
            // Case-insensitive search for the first TABLE, which in the canonical statements is
            // the keyword right after CREATE.
            int tableIndex = createStatement.IndexOf("TABLE", StringComparison.OrdinalIgnoreCase);
            if (tableIndex < 0) return null;

            // Example: for "CREATE TABLE RetainingWall ( ..." start lands just after TABLE and
            // skips the space. end then advances over RetainingWall up to the space before the
            // parenthesis, giving "RetainingWall".
            int start = tableIndex + "TABLE".Length;
            while (start < createStatement.Length && char.IsWhiteSpace(createStatement[start])) start++;

            int end = start;
            // The name stops at the first character that is not a letter, digit or underscore, so
            // a name that begins with a quote or bracket gives null.
            while (end < createStatement.Length &&
                   (char.IsLetterOrDigit(createStatement[end]) || createStatement[end] == '_'))
                end++;

            return end > start ? createStatement.Substring(start, end - start) : null;
        }

        // Extracts the column declarations from the parenthesised body of a canonical
        // CREATE TABLE statement. Relies on the schema staying flat (no nested "()",
        // e.g. CHECK constraints) so a single ')' marks the end of the table body.
        private static IEnumerable<KeyValuePair<string, string>> ParseColumns(string createStatement)
        {
            // Returns an empty list rather than null for blank input or missing parentheses, so
            // callers can loop over the result without checks.
            var columns = new List<KeyValuePair<string, string>>();
            if (string.IsNullOrEmpty(createStatement)) return columns;

            int open = createStatement.IndexOf('(');
            // LastIndexOf finds the parenthesis just before the closing semicolon. With a flat
            // schema, the text between the first '(' and this ')' is the whole column list.
            int close = createStatement.LastIndexOf(')');
            if (open < 0 || close <= open) return columns;

            // Example: for Column_TempStressResult the body is " MemberNo INTEGER, LoadCombination
            // TEXT, PuPuAllow NUMERIC, Biaxial NUMERIC ", which splits into four name and type
            // pairs.
            string body = createStatement.Substring(open + 1, close - open - 1);
            foreach (string rawPart in body.Split(new[] { ',' }))
            {
                // First whitespace-delimited token is the column name, second is its type
                // (multi-word types like "CHARACTER VARYING" are not used in the canonical schema).
                string[] tokens = rawPart.Split(new[] { ' ', '\t', '\r', '\n' },
                    StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length < 2) continue; // no type declared, can't migrate safely

                // Double quotes and square brackets are stripped from the name. Only the second
                // token is kept as the type, so a declaration such as "Mark TEXT NOT NULL" would
                // yield TEXT alone.
                string colName = tokens[0].Trim('"', '[', ']');
                columns.Add(new KeyValuePair<string, string>(colName, tokens[1]));
            }
            return columns;
        }

        /// <summary>
        /// Builds a new project database only when no file exists at saveLocation; an existing file
        /// is left untouched. The canonical tables come first, then the per-area tables in one
        /// transaction, and finally three Execute_CRUD calls seed General_Information,
        /// FEA_MaterialProperties and FEA_SoilProperties. Each seed opens its own connection after
        /// the first one has been closed.
        /// </summary>
        public void CreateTempTable(string saveLocation, string errorLocation)
        {
            if (!File.Exists(saveLocation))
            {
                // Creates an empty file so the connection below opens a fresh database with no
                // tables, which CreateTables requires.
                SQLiteConnection.CreateFile(saveLocation);

                using (SQLiteConnection connection = new SQLiteConnection($@"Data Source = {saveLocation}"))
                {
                    connection.Open();
                    // Runs outside the transaction below, so these tables stay even if an area
                    // table later fails.
                    CreateTables(connection);

                    // All area tables commit together. If one throws, the using block disposes the
                    // uncommitted transaction, none of them remain, and the exception leaves this
                    // method.
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        LoadCombinationTables(connection, transaction);
                        StressDataTables(connection, transaction);
                        FEADataTables(connection, transaction);
                        SlabDesignTables(connection, transaction);
                        FoundationIsolatedTables(connection, transaction);
                        FoundationCombinedTables(connection, transaction);
                        FoundationStrapTables(connection, transaction);
                        FoundationStripTables(connection, transaction);
                        transaction.Commit();
                    }
                }

                // Each project key gets its own row with an empty Value, so General_Information
                // starts out with every key present.
                string sql = @"INSERT INTO General_Information (ProjectData,Value) 
                                        VALUES 
                                            ('Name',''), 
                                            ('Owner',''), 
                                            ('Location',''), 
                                            ('FrameCeBeam',''), 
                                            ('FrameCeColumn',''), 
                                            ('FrameCeReaction',''), 
                                            ('Checker',''), 
                                            ('FrameCeColumnLineCount',''), 
                                            ('FrameCeColumnLoadCount',''), 
                                            ('FrameCeBeamLineCount',''), 
                                            ('FrameCeBeamLoadCount',''), 
                                            ('FrameCeReactionLineCount',''), 
                                            ('FrameCeReactionLoadCount',''),
                                            ('MIDASNode',''), 
                                            ('MIDASMember',''), 
                                            ('MIDASMaterial',''), 
                                            ('MIDASSection',''), 
                                            ('MIDASLoadCombination',''), 
                                            ('MIDASColumnBeamStress',''), 
                                            ('MIDASReactionStress','')";

                // Execute_CRUD does not rethrow, so a failed seed is shown and logged and the next
                // seed still runs.
                Execute_CRUD(saveLocation, errorLocation, sql);

                // Values are written as quoted text. Under SQLite's type affinity, the REAL and
                // INTEGER columns convert numeric-looking text when it is inserted.
                sql = @"INSERT INTO FEA_MaterialProperties (MaterialNo, MaterialName, ConcreteFc, MainYieldStrengthFy, StirrupYieldStrengthFy, ModulusElasticity, YieldStrainEcu) 
                                VALUES 
                                    ('1','Typical','20.7','414','276','200000','0.003')";

                Execute_CRUD(saveLocation, errorLocation, sql);

                sql = @"INSERT INTO FEA_SoilProperties (MaterialNo, SDA, Density, Coeff, Angle, WaterTable) 
                                VALUES 
                                    ('1','144','18','0.45','30','0')";

                Execute_CRUD(saveLocation, errorLocation, sql);
            }
        }

        // Method to create tables
        private void LoadCombinationTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Several CREATE TABLE statements share one command text. System.Data.SQLite runs them
            // one after another on ExecuteNonQuery, all inside the caller's transaction.
            string sql1 = @"
                CREATE TABLE LoadCombination_Service_Beam (
                    ComboNo   TEXT,
                    ComboName TEXT
                );

                CREATE TABLE LoadCombination_Ultimate_Beam (
                    ComboNo   TEXT,
                    ComboName TEXT
                );

                CREATE TABLE LoadCombination_Ultimate_Column (
                    ComboNo   TEXT,
                    ComboName TEXT
                );

                CREATE TABLE LoadCombination_Service_Footing (
                    ComboNo     TEXT,
                    ComboName   TEXT,
                    ComboFactor NUMERIC
                );

                CREATE TABLE LoadCombination_Ultimate_Footing (
                    ComboNo   TEXT,
                    ComboName TEXT
                );

                CREATE TABLE LoadCombination_Ultimate_Steel (
                    ComboNo   TEXT,
                    ComboName TEXT
                );";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();

        }


        // Method to create tables
        private void StressDataTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The four stress tables are created through one command in the same way.
            // StressList_Beam stores MemberNo as TEXT while the other three use INTEGER.
            string sql1 = @"
                CREATE TABLE StressList_Column ( 
                    MemberNo INTEGER, 
                    LoadCombination TEXT, 
                    AxialLeft NUMERIC,      AxialMid NUMERIC,   AxialRight NUMERIC, 
                    ShearXLeft NUMERIC,     ShearXMid NUMERIC,  ShearXRight NUMERIC, 
                    ShearYLeft NUMERIC,     ShearYMid NUMERIC,  ShearYRight NUMERIC, 
                    TorsionLeft NUMERIC,    TorsionMid NUMERIC, TorsionRight NUMERIC, 
                    MomentXLeft NUMERIC,    MomentXMid NUMERIC, MomentXRight NUMERIC, 
                    MomentYLeft NUMERIC,    MomentYMid NUMERIC, MomentYRight NUMERIC , 
                    NodeConnectionNear TEXT, NodeConnectionFar TEXT, 
                    Width NUMERIC, Height NUMERIC, 
                    BetaAngle NUMERIC, 
                    OffsetNear NUMERIC, OffsetFar NUMERIC, 
                    LevelNo NUMERIC, BeamIncludeNo NUMERIC
                );

                CREATE TABLE StressList_Beam ( 
                    MemberNo TEXT, 
                    LoadCombination TEXT, 
                    AxialLeft NUMERIC,      AxialMid NUMERIC,       AxialRight NUMERIC, 
                    ShearXLeft NUMERIC,     ShearXMid NUMERIC,      ShearXRight NUMERIC, 
                    ShearYLeft NUMERIC,     ShearYMid NUMERIC,      ShearYRight NUMERIC, 
                    TorsionLeft NUMERIC,    TorsionMid NUMERIC,     TorsionRight NUMERIC, 
                    MomentXTopLeft NUMERIC, MomentXTopMid NUMERIC,  MomentXTopRight NUMERIC,  
                    MomentXBotLeft NUMERIC, MomentXBotMid NUMERIC,  MomentXBotRight NUMERIC, 
                    MomentYLeft NUMERIC,    MomentYMid NUMERIC,     MomentYRight NUMERIC,  
                    DisplacementLeft NUMERIC, DisplacementMid NUMERIC, DisplacementRight NUMERIC  ,                         
                    NodeConnectionNear TEXT, NodeConnectionFar TEXT, 
                    Width NUMERIC, Height NUMERIC,                         
                    BetaAngle NUMERIC,  
                    OffsetNear NUMERIC,  OffsetFar NUMERIC, 
                    LevelNo NUMERIC, BeamIncludeNo NUMERIC);

                CREATE TABLE StressList_Steel ( 
                    MemberNo INTEGER, 
                    LoadCombination TEXT, 
                    AxialLeft NUMERIC,      AxialMid NUMERIC,   AxialRight NUMERIC, 
                    ShearXLeft NUMERIC,     ShearXMid NUMERIC,  ShearXRight NUMERIC, 
                    ShearYLeft NUMERIC,     ShearYMid NUMERIC,  ShearYRight NUMERIC, 
                    TorsionLeft NUMERIC,    TorsionMid NUMERIC, TorsionRight NUMERIC, 
                    MomentXLeft NUMERIC,    MomentXMid NUMERIC, MomentXRight NUMERIC, 
                    MomentYLeft NUMERIC,    MomentYMid NUMERIC, MomentYRight NUMERIC , 
                    NodeConnectionNear TEXT, NodeConnectionFar TEXT, 
                    Width NUMERIC, Height NUMERIC, 
                    BetaAngle NUMERIC, 
                    OffsetNear NUMERIC, OffsetFar NUMERIC, 
                    LevelNo NUMERIC, BeamIncludeNo NUMERIC
                );

   
                CREATE TABLE StressList_Reaction ( 
                    SupportNumber INTEGER, 
                    LoadCombination TEXT, 
                    Axial NUMERIC, 
                    MomentX NUMERIC,    MomentY NUMERIC, 
                    ShearX NUMERIC,     ShearY NUMERIC 
                );";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();
        }


        // Method to create tables
        private void FEADataTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Creates the FEA_SoilProperties and FEA_MaterialProperties tables that
            // CreateTempTable seeds after this transaction commits.
            string sql1 = @"
                CREATE TABLE FEA_Nodes (
                    Node         TEXT,
                    X_Coordinate REAL,
                    Y_Coordinate REAL,
                    Z_Coordinate REAL
                );

                CREATE TABLE FEA_Beam_Member (
                    MemberNo  TEXT,
                    NodeStart TEXT,
                    NodeEnd   TEXT
                );

                CREATE TABLE FEA_Column_Member (
                    MemberNo  TEXT,
                    NodeStart TEXT,
                    NodeEnd   TEXT
                );

                CREATE TABLE FEA_Column_Connectivity (
                    MemberNo      INTEGER,
                    Location      TEXT,
                    Mark          TEXT,
                    Width         REAL,
                    Height        REAL,
                    Length        REAL,
                    BeamDirection TEXT
                );

                CREATE TABLE FEA_Levels (
                    LevelNo   INTEGER,
                    LevelName TEXT,
                    Height    REAL,
                    Elevation REAL
                );

                CREATE TABLE FEA_MarkLevel (
                    Location TEXT
                );

                CREATE TABLE FEA_MemberAssign (
                    MemNo       INTEGER,
                    SectionNo   TEXT,
                    DesignType  INTEGER,
                    LevelNo     INTEGER,
                    ElementType TEXT,
                    MemberNo    TEXT,
                    BetaAngle   REAL,
                    OffsetStart REAL,
                    OffsetEnd   REAL
                );

                CREATE TABLE FEA_Sections (
                    SectionNo INTEGER,
                    ShapeType INTEGER,
                    Width     REAL,
                    Height    REAL,                  
                    Tw        REAL,
                    Tf        REAL,
                    Material  TEXT
                );

                CREATE TABLE FEA_MemberMark (
                    MemberNo    TEXT,
                    ElementType TEXT,
                    Mark        TEXT,
                    GroupPart   TEXT,
                    GroupName   TEXT,
                    GroupType   TEXT,
                    GroupColumn TEXT
                );

                CREATE TABLE FEA_SoilProperties (
                    MaterialNo INTEGER,
                    SDA        REAL,
                    Density    REAL,
                    Coeff      REAL,
                    Angle      REAL,
                    WaterTable REAL
                );

                CREATE TABLE FEA_MaterialProperties (
                    MaterialName           TEXT,
                    MaterialNo             INTEGER,
                    ConcreteFc             REAL,
                    MainYieldStrengthFy    REAL,
                    StirrupYieldStrengthFy REAL,
                    ModulusElasticity      REAL,
                    YieldStrainEcu         REAL
                );";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();

        }

        // Method to create tables
        private void SlabDesignTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Slab_PlateElement is the only table here with an AUTOINCREMENT key, so SQLite
            // assigns PlateNo when an insert leaves it out.
            string sql1 = @"
                        CREATE TABLE Slab_PlateAssign (
                            PlateAssignNo        INTEGER,
                            PlateNo              TEXT,
                            LevelNo              INTEGER,
                            ShortSpan            NUMERIC,
                            LongSpan             NUMERIC,
                            SlabType             TEXT,
                            SlabCase             TEXT,
                            Thickness            NUMERIC,
                            DeadLoad             NUMERIC,
                            LiveLoad             NUMERIC,
                            Assign               TEXT,
                            Mark                 TEXT,
                            Status               TEXT,
                            FloorFinishThickness NUMERIC
                        );


                        CREATE TABLE Slab_PlateElement (
                            PlateNo   INTEGER PRIMARY KEY AUTOINCREMENT
                                              NOT NULL,
                            Node1     TEXT    NOT NULL,
                            Node2     TEXT    NOT NULL,
                            Node3     TEXT    NOT NULL,
                            Node4     TEXT    NOT NULL,
                            Thickness REAL,
                            Material  TEXT
                        );

                        CREATE TABLE Slab_SaveDesign (
                            Mark                   TEXT,
                            ConcreteFc             NUMERIC,
                            StirrupYieldStrengthFy NUMERIC,
                            ShortSpan              NUMERIC,
                            LongSpan               NUMERIC,
                            SlabThickness          NUMERIC,
                            FloorFinishThickness   NUMERIC,
                            LiveLoading            NUMERIC,
                            AdditionalLoading      NUMERIC,
                            Deadfactor             NUMERIC,
                            Livefactor             NUMERIC,
                            SlabType               TEXT,
                            SlabCase               TEXT,
                            Stirrup_Rebar          NUMERIC,
                            TopBar_Short_Cont      TEXT,
                            TopBar_Short_Mid       TEXT,
                            TopBar_Short_Dis       TEXT,
                            BottomBar_Short_Cont   TEXT,
                            BottomBar_Short_Mid    TEXT,
                            BottomBar_Short_Dis    TEXT,
                            TopBar_Long_Cont       TEXT,
                            TopBar_Long_Mid        TEXT,
                            TopBar_Long_Dis        TEXT,
                            BottomBar_Long_Cont    TEXT,
                            BottomBar_Long_Mid     TEXT,
                            BottomBar_Long_Dis     TEXT
                        );

                        CREATE TABLE Slab_TempSaveDesign (
                            PlateAssignNo        TEXT,
                            MaterialProperties   INTEGER,
                            Stirrup_Rebar        NUMERIC,
                            TopBar_Short_Cont    TEXT,
                            TopBar_Short_Mid     TEXT,
                            TopBar_Short_Dis     TEXT,
                            BottomBar_Short_Cont TEXT,
                            BottomBar_Short_Mid  TEXT,
                            BottomBar_Short_Dis  TEXT,
                            TopBar_Long_Cont     TEXT,
                            TopBar_Long_Mid      TEXT,
                            TopBar_Long_Dis      TEXT,
                            BottomBar_Long_Cont  TEXT,
                            BottomBar_Long_Mid   TEXT,
                            BottomBar_Long_Dis   TEXT
                        );";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();

        }

        // Method to create tables
        private void FoundationIsolatedTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // FactorValue in Foundation_Isolated_ColumnLoad defaults to 1 when an insert omits it;
            // the Temp variant declares no default.
            string sql1 = @"
                CREATE TABLE Foundation_Isolated_SaveData (
                    Mark               TEXT,
                    MaterialProperties INTEGER,
                    SoilProperties     INTEGER,
                    ColumnLocation     TEXT,
                    ColumnWidth        REAL,
                    ColumnHeight       REAL,
                    OffsetX            REAL,
                    OffsetY            REAL,
                    FootWidth          REAL,
                    FootBase           REAL,
                    FootThickness      REAL,
                    FootDepth          REAL,
                    MainRebar          INTEGER,
                    LayerX             INTEGER,
                    LayerY             INTEGER,
                    Cover              REAL
                );

                CREATE TABLE Foundation_Isolated_ColumnLoad (
                    Mark         TEXT,
                    LoadLocation TEXT,
                    Axial        REAL,
                    MomentX      REAL,
                    MomentY      REAL,
                    ShearX       REAL,
                    ShearY       REAL,
                    FactorValue  REAL DEFAULT 1,
                    ComboName    TEXT
                );

                CREATE TABLE Foundation_Isolated_TempSaveDesign (
                    Support            TEXT,
                    Status             TEXT,
                    Assign             TEXT,
                    Mark               TEXT,
                    MaterialProperties INTEGER,
                    SoilProperties     INTEGER,
                    ColumnLocation     TEXT,
                    ColumnWidth        REAL,
                    ColumnHeight       REAL,
                    OffsetX            REAL,
                    OffsetY            REAL,
                    FootWidth          REAL,
                    FootBase           REAL,
                    FootThickness      REAL,
                    FootDepth          REAL,
                    MainRebar          INTEGER,
                    LayerX             INTEGER,
                    LayerY             INTEGER,
                    Cover              REAL,
                    SoilRatio          REAL,
                    ShearRatio         REAL,
                    GroupDesign        TEXT,
                    FlipX              TEXT,
                    FlipY              TEXT
                );

                CREATE TABLE Foundation_Isolated_TempColumnLoad (
                    Mark         TEXT,
                    LoadLocation TEXT,
                    Axial        NUMERIC,
                    MomentX      NUMERIC,
                    MomentY      NUMERIC,
                    ShearX       NUMERIC,
                    ShearY       NUMERIC,
                    FactorValue  NUMERIC,
                    ComboName    TEXT
                );

                CREATE TABLE Foundation_Isolated_TempSavePressureStress (
                    Support  TEXT,
                    caseType TEXT,
                    zone     TEXT,
                    ex       NUMERIC,
                    ey       NUMERIC,
                    x1       NUMERIC,
                    x2       NUMERIC,
                    y1       NUMERIC,
                    y2       NUMERIC,
                    q1       NUMERIC,
                    q2       NUMERIC,
                    q3       NUMERIC,
                    q4       NUMERIC
                );



";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();
        }

        // Method to create tables
        private void FoundationCombinedTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Unlike the other creators, these statements use IF NOT EXISTS and primary keys. A
            // second row with the same Mark, or the same Mark and ColumnID, therefore fails with a
            // constraint error instead of adding a duplicate.
            string sql1 = @"
                CREATE TABLE IF NOT EXISTS Foundation_Combined_SaveData (
                    Mark               TEXT    NOT NULL PRIMARY KEY,
                    MaterialProperties INTEGER,
                    SoilProperties     INTEGER,
                    Width              REAL,
                    Thickness          REAL,
                    Depth              REAL,
                    TopBar             REAL,
                    TopBarSpacing      REAL,
                    BottomBar          REAL,
                    BottomBarSpacing   REAL,
                    Cover              REAL,
                    LeftedgeRestrict   INTEGER DEFAULT 0,
                    LeftBoundary       REAL    DEFAULT 0,
                    RightedgeRestrict  INTEGER DEFAULT 0,
                    RightBoundary      REAL    DEFAULT 0,
                    CapFootingWidth    INTEGER DEFAULT 0,
                    MaxWidth           REAL    DEFAULT 0);

                CREATE TABLE IF NOT EXISTS Foundation_Combined_ColumnData (
                    Mark      TEXT NOT NULL,
                    ColumnID  TEXT NOT NULL,
                    SupportID TEXT,
                    LocationX REAL,
                    LocationY REAL,
                    Width     REAL,
                    Height    REAL,
                    PRIMARY KEY (Mark, ColumnID));

                CREATE TABLE IF NOT EXISTS Foundation_Combined_ColumnLoad (
                    Mark            TEXT NOT NULL,
                    ColumnID        TEXT NOT NULL,
                    LoadCombination TEXT NOT NULL,
                    Axial           REAL,
                    MomentX         REAL,
                    MomentY         REAL,
                    ShearX          REAL,
                    ShearY          REAL,
                    Factor          REAL DEFAULT 1,
                    PRIMARY KEY (Mark, ColumnID, LoadCombination));";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();
        }

        // Method to create tables
        private void FoundationStrapTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // A single table, created through the caller's transaction like the others.
            string sql1 = @"
                CREATE TABLE Foundation_Strap_SaveData ( 
                        Mark TEXT, 
                        MaterialProperties INTEGER, 
                        SoilProperties INTEGER, 
                        ExtColWidth NUMERIC, ExtColHeight NUMERIC, EdgetoFace NUMERIC, 
                        IntColWidth NUMERIC, IntColHeight NUMERIC, 
                        StrapWidth NUMERIC, StrapHeight NUMERIC, 
                        ExtFootingWidth NUMERIC, ExtFootingHeight NUMERIC, ExtThicknessHeight NUMERIC, 
                        IntFootingWidth NUMERIC, IntFootingHeight NUMERIC, IntThicknessHeight NUMERIC, 
                        Column2Column NUMERIC, FootDepth NUMERIC, 
                        TopBar INTEGER, BotBar INTEGER, 
                        Cover NUMERIC 
                    );";

            using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();
        }

        // Method to create tables
        private void FoundationStripTables(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The last creator called inside CreateTempTable's transaction; the commit follows it.
            string sql1 = @"
                CREATE TABLE Foundation_Strip_SaveData (
                    Mark                 TEXT,
                    Mainfc               NUMERIC,
                    Mainfy               NUMERIC,
                    SDA                  NUMERIC,
                    SoilDensity          NUMERIC,
                    FriCoeff             NUMERIC,
                    FriAngle             NUMERIC,
                    Water_Table          NUMERIC,
                    Width_Footing        NUMERIC,
                    Thickness_Footing    NUMERIC,
                    Thickness_Wall       NUMERIC,
                    Offset_Wall          NUMERIC,
                    PUValueService       NUMERIC,
                    MomentValueXService  NUMERIC,
                    FxService            NUMERIC,
                    PUValueFactored      NUMERIC,
                    MomentValueXFactored NUMERIC,
                    FxFactored           NUMERIC,
                    Bottom_BarSize       NUMERIC,
                    Temp_BarSize         NUMERIC
                );";

        using (var command = new SQLiteCommand(sql1, connection, transaction)) command.ExecuteNonQuery();
    }


        // Method to ensure the FEA and design tables and columns exist
        public void EnsureFEATableDataBaseExists(string saveLocation)
    {
        // Upgrades an existing file in a fixed order. Each EnsureTableExists call creates a table
        // only if it is missing, AddColumnIfNotExistsData adds or backfills columns that older
        // files lack, and AddColumnChangeColumnType rebuilds tables whose column types must
        // change. A table must exist before its columns are patched. EnsureTableExists and
        // AddColumnChangeColumnType throw and end the run, while AddColumnIfNotExistsData reports
        // and continues.
        var tableFEA = "FEA_Column_Member";
        var schemaFEA_FileLocation = $@"
                                MemberNo  TEXT,
                                NodeStart TEXT,
                                NodeEnd   TEXT";

        // The schemas here are column lists without the CREATE TABLE wrapper, which is the form
        // EnsureTableExists expects.
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_MarkLevel";
        schemaFEA_FileLocation = $@"
                                Location TEXT ";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_MemberAssign";
        schemaFEA_FileLocation = $@"
                            MemNo       INTEGER,
                            SectionNo   TEXT,
                            DesignType  INTEGER,
                            LevelNo     INTEGER,
                            ElementType TEXT,
                            MemberNo    TEXT,
                            BetaAngle   NUMERIC,
                            OffsetStart NUMERIC,
                            OffsetEnd   NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_MemberMark";
        schemaFEA_FileLocation = $@"
                                MemberNo    TEXT,
                                ElementType TEXT,
                                Mark        TEXT,
                                GroupPart   TEXT,
                                GroupName   TEXT,
                                GroupType   TEXT,
                                GroupColumn   TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        // Example: an older FEA_MemberMark without GroupType gets the column with DEFAULT
        // 'Design', and the follow-up UPDATE sets its NULL rows to Design. Later calls find the
        // column and fill only rows that are still NULL.
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "FEA_MemberMark", "GroupType", "TEXT", "Design");

        tableFEA = "FEA_Nodes";
        schemaFEA_FileLocation = $@"
                                Node         TEXT,
                                X_Coordinate NUMERIC,
                                Y_Coordinate NUMERIC,
                                Z_Coordinate NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_Sections";
        schemaFEA_FileLocation = $@"
                                SectionNo INTEGER,
                                ShapeType INTEGER,
                                Width     NUMERIC,
                                Height    NUMERIC,
                                Material    TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_MaterialProperties";
        schemaFEA_FileLocation = $@"
                            MaterialNo INTEGER,
                            ConcreteFc NUMERIC,
                            MainYieldStrengthFy NUMERIC,
                            StirrupYieldStrengthFy NUMERIC,
                            ModulusElasticity NUMERIC,
                            YieldStrainEcu NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_SoilProperties";
        schemaFEA_FileLocation = $@"
                            MaterialNo INTEGER,
                            SDA        NUMERIC,
                            Density    NUMERIC,
                            Coeff      NUMERIC,
                            Angle      NUMERIC,
                            WaterTable NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "SteelASD_SaveDesign";
        schemaFEA_FileLocation = $@"
                            Mark                   TEXT,
                            ModulusSteelElasticity NUMERIC,
                            SteelYieldStrengthFy   NUMERIC,
                            Length                 NUMERIC,
                            Kx                     NUMERIC,
                            Ky                     NUMERIC,
                            Axial                  NUMERIC,
                            Section                TEXT,
                            SDType                 TEXT,
                            Depth                  NUMERIC,
                            Width                  NUMERIC,
                            Thickness              NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "SteelLRFD_SaveDesign";
        schemaFEA_FileLocation = $@"
                            Mark                   TEXT,
                            ModulusSteelElasticity NUMERIC,
                            SteelYieldStrengthFy   NUMERIC,
                            UltSteelTensiledStress NUMERIC,
                            Length                 NUMERIC,
                            Section                TEXT,
                            Depth                  NUMERIC,
                            Bf                     NUMERIC,
                            tf                     NUMERIC,
                            tw                     NUMERIC,
                            Axial                  NUMERIC,
                            Mx                     NUMERIC,
                            My                     NUMERIC,
                            AutoCmxConstant        TEXT,
                            KConstant              NUMERIC,
                            CmxConstant            NUMERIC,
                            CbConstant             NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);


        tableFEA = "TempSection";
        schemaFEA_FileLocation = $@"
                            SectionName TEXT,
                            Depth       NUMERIC,
                            Bf          NUMERIC,
                            tf          NUMERIC,
                            tw          NUMERIC,
                            Sx          NUMERIC,
                            Sy          NUMERIC,
                            ratio       NUMERIC,
                            kgper_m     NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);


        // The error log path for these calls comes from GlobalVariable.ErrorLocation, because this
        // method has no errorLocation parameter.
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Beam_SaveDesign", "WebBar", "TEXT", "0");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Beam_TempSaveDesign", "WebBar", "TEXT", "0");

        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "FEA_MemberMark", "GroupName", "TEXT", "None");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "FEA_MemberMark", "GroupType", "TEXT", "Design");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "FEA_MemberMark", "GroupColumn", "TEXT", "None");

        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "FEA_Sections", "Material", "TEXT", "CONCRETE");

        tableFEA = "Column_TempSaveDesign";
        schemaFEA_FileLocation = $@"Member TEXT, Status TEXT, MemGroup TEXT, Assign TEXT, Mark TEXT, Location TEXT, MaterialProperties INTEGER, SectionProperties INTEGER, Corner_Rebar INTEGER, Corner_RebarDouble TEXT, Side_Rebar INTEGER, Side_RebarDouble TEXT, Along_x INTEGER, Along_y INTEGER, Stirrup_Rebar INTEGER, Spacing_Tie NUMERIC, Confinement NUMERIC, Remark TEXT, GroupPart TEXT, PuPuAllow NUMERIC, Biaxial NUMERIC, MainLength NUMERIC, MainWeight NUMERIC, StirrupLength NUMERIC, StirrupWeight NUMERIC, ConcreteVolume NUMERIC, Formwork NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "PuPuAllow", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "Biaxial", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "MainLength", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "MainWeight", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "StirrupLength", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "StirrupWeight", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "ConcreteVolume", "NUMERIC", "0.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "Formwork", "NUMERIC", "0.00");
        // Called first with null and then with "3.00". The first call adds Length with no DEFAULT
        // when it is missing; the second finds the column present and sets every NULL cell to
        // 3.00, leaving rows that hold a value unchanged.
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "Length", "NUMERIC", null);
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "Length", "NUMERIC", "3.00");
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "ConcreteCover", "NUMERIC", null);
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempSaveDesign", "ConcreteCover", "NUMERIC", "40");



        // These calls rebuild the table each time this method runs, because
        // AddColumnChangeColumnType does not compare the current type first. Rows are copied
        // across, and a missing column throws out of this method.
        AddColumnChangeColumnType(saveLocation, "Column_TempSaveDesign", "Corner_Rebar", "INTEGER");
        AddColumnChangeColumnType(saveLocation, "Column_TempSaveDesign", "Corner_RebarDouble", "TEXT");

        tableFEA = "Column_TempStirrup_Gridlines";
        schemaFEA_FileLocation = $@"Mark TEXT, Gridlines NUMERIC, TypeStirrip  TEXT, Length  NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_aSaveDesign";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, MaterialProperties INTEGER, SectionProperties INTEGER, Corner_Rebar INTEGER, Corner_RebarDouble TEXT, Side_Rebar INTEGER, Side_RebarDouble TEXT, Along_x INTEGER, Along_y INTEGER, Stirrup_Rebar INTEGER, Spacing_Tie NUMERIC, Confinement NUMERIC, Length NUMERIC, ConcreteCover NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        AddColumnChangeColumnType(saveLocation, "Column_aSaveDesign", "Corner_Rebar", "INTEGER");
        AddColumnChangeColumnType(saveLocation, "Column_aSaveDesign", "Corner_RebarDouble", "TEXT");

        tableFEA = "Column_dAppliedLoad";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, Location TEXT, PUValue NUMERIC, MomentValueX NUMERIC, MomentValueY NUMERIC, ShearValueX NUMERIC, ShearValueY NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_eSlenderDesign";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, ConsiderStiffner TEXT, TypeofFrame TEXT, Optionßdns TEXT, CreepFactor NUMERIC, PuGravity NUMERIC, ConsiderAutomaticFactor TEXT, ManualKx NUMERIC, ManualKy NUMERIC, TopColumnSupport TEXT, BottomColumnSupport TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_eSlenderDesign_Beam";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, Location INTEGER, Width NUMERIC, Height NUMERIC, Length NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_eSlenderDesign_Column";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, Location INTEGER, Width NUMERIC, Height NUMERIC, Length NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_fStirrup_Gridlines";
        schemaFEA_FileLocation = $@"Mark TEXT, LocationColumn TEXT, Gridlines NUMERIC, TypeStirrip TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "Column_TempAppliedLoad";
        schemaFEA_FileLocation = $@"Member TEXT, Location TEXT, PUValue NUMERIC, MomentValueX NUMERIC, MomentValueY NUMERIC, ShearValueX NUMERIC, ShearValueY NUMERIC, CaseName TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);
        // Same two-step pattern as Length above, giving CaseName the value Case 1 wherever it is
        // NULL.
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempAppliedLoad", "CaseName", "TEXT", null);
        AddColumnIfNotExistsData(saveLocation, GlobalVariable.ErrorLocation, "Column_TempAppliedLoad", "CaseName", "TEXT", "Case 1");

        tableFEA = "Column_TempStressResult";
        schemaFEA_FileLocation = $@"MemberNo INTEGER, LoadCombination TEXT, PuPuAllow NUMERIC, Biaxial NUMERIC";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);

        tableFEA = "FEA_Column_Connectivity";
        schemaFEA_FileLocation = $@"MemberNo INTEGER, Location TEXT, Mark TEXT, Width NUMERIC, Height NUMERIC, Length NUMERIC, BeamDirection TEXT";
        EnsureTableExists(tableFEA, schemaFEA_FileLocation, saveLocation);



    }

    #endregion Section EnsureTableExists

    #region Section AddColumnChangeColumnType
    /// <summary>
    /// Changes one column's declared type by rebuilding the table, since SQLite cannot alter a
    /// column type in place. It renames the table to tableName_old, creates tableName with the same
    /// columns and the new type, copies the rows with a CAST on that column, drops the old table
    /// and commits. Only each column's name, type and primary-key flag carry over. A missing column
    /// throws before anything changes, and disposing the uncommitted transaction undoes partial
    /// steps.
    /// </summary>
    public static void AddColumnChangeColumnType(string saveLocation, string tableName, string columnName, string newDataType)
        {
            using (SQLiteConnection connection = new SQLiteConnection($"URI=file:{saveLocation}"))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        // Get current schema
                        cmd.CommandText = $"PRAGMA table_info({tableName});";
                        var columns = new List<ColumnInfo>();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // pk gives the column's position within the primary key and is 0
                                // when the column is not part of it; only a value of 1 sets IsPK.
                                columns.Add(new ColumnInfo
                                {
                                    Name = reader["name"].ToString(),
                                    Type = reader["type"].ToString(),
                                    IsPK = Convert.ToInt32(reader["pk"]) == 1
                                });
                            }
                        }

                        // Verify column exists
                        bool found = false;
                        // The match is exact and case-sensitive, so "corner_rebar" would not find
                        // "Corner_Rebar" and the method would throw.
                        foreach (var col in columns)
                        {
                            if (col.Name == columnName)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            throw new Exception($"Column '{columnName}' not found.");

                        // Rename old table
                        cmd.CommandText = $"ALTER TABLE {tableName} RENAME TO {tableName}_old;";
                        // Renaming first frees tableName for the new definition while the old rows
                        // stay readable under tableName_old.
                        cmd.ExecuteNonQuery();

                        // Create new table with modified column
                        var createTableSql = new System.Text.StringBuilder();
                        createTableSql.Append($"CREATE TABLE {tableName} (");
                        for (int i = 0; i < columns.Count; i++)
                        {
                            var col = columns[i];
                            // Example: columns Mark TEXT and Corner_Rebar TEXT with newDataType
                            // INTEGER give CREATE TABLE Column_aSaveDesign (Mark TEXT,
                            // Corner_Rebar INTEGER);.
                            string type = (col.Name == columnName) ? newDataType : col.Type;
                            createTableSql.Append($"{col.Name} {type}");
                            // No other constraints, defaults or indexes of the old table are
                            // rebuilt; only this flag is appended.
                            if (col.IsPK) createTableSql.Append(" PRIMARY KEY");
                            if (i < columns.Count - 1) createTableSql.Append(", ");
                        }
                        createTableSql.Append(");");

                        cmd.CommandText = createTableSql.ToString();
                        cmd.ExecuteNonQuery();

                        // Copy data with CAST in SELECT phase
                        var insertSql = new System.Text.StringBuilder();
                        var selectSql = new System.Text.StringBuilder();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            var col = columns[i];
                            insertSql.Append(col.Name);

                            if (col.Name == columnName)
                                selectSql.Append($"CAST({col.Name} AS {newDataType})");
                            else
                                selectSql.Append(col.Name);

                            if (i < columns.Count - 1)
                            {
                                insertSql.Append(", ");
                                selectSql.Append(", ");
                            }
                        }

                        // Continuing the example: INSERT INTO Column_aSaveDesign (Mark,
                        // Corner_Rebar) SELECT Mark, CAST(Corner_Rebar AS INTEGER) FROM
                        // Column_aSaveDesign_old, so a text cell "16" becomes the integer 16.
                        cmd.CommandText = $"INSERT INTO {tableName} ({insertSql}) SELECT {selectSql} FROM {tableName}_old;";
                        cmd.ExecuteNonQuery();

                        // Drop old table
                        cmd.CommandText = $"DROP TABLE {tableName}_old;";
                        cmd.ExecuteNonQuery();

                        // Commit makes the rename, create, copy and drop visible together.
                        transaction.Commit();
                    }
                }
            }
        }
        #endregion Section AddColumnChangeColumnType

        #region Reuse_Method
        internal static Dictionary<string, object> ToPropertyDictionary(object obj)
        {
            var dict = new Dictionary<string, object>();
            if (obj == null) return dict;

            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                // A name that already starts with @ is used as it is, so the prefix is never
                // doubled.
                string key = prop.Name.StartsWith("@") ? prop.Name : "@" + prop.Name;
                dict[key] = prop.GetValue(obj);
            }
            return dict;
        }

        /// <summary>
        /// True only for non-blank names made entirely of letters, digits and underscores:
        /// "Beam_SaveDesign" passes, while "Beam SaveDesign" and "T;x" fail. char.IsLetterOrDigit
        /// also accepts non-ASCII letters, so a name such as "Optionßdns" passes.
        /// </summary>
        internal static bool IsValidSqlIdentifier(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// Applies the same test as IsValidSqlIdentifier; AddColumnIfNotExists uses this one.
        /// </summary>
        internal static bool IsSimpleSqlName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }
        #endregion Reuse_Method

        public class ColumnInfo
        {
            public string Name;
            public string Type;
            public bool IsPK;
        }
    }
}
