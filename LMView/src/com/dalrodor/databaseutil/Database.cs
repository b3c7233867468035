using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Npgsql;

namespace com.dalrodor.databaseutil
{
    /// <summary>
    /// The one database every ADO class goes through, on PostgreSQL. Each call opens a pooled
    /// connection, runs one statement and closes it again. The SQL the ADO classes build was
    /// written for an Access database, so two of its habits are carried over here: #date#
    /// literals, and "table.column" as the name of a column that two joined tables share.
    /// </summary>
    public class Database
    {
        private string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Runs a query and returns its rows in a table whose columns carry the values' own types
        /// and no constraints, so callers may overwrite cells. A column name that several joined
        /// tables share is given as "table.column"; every other name stays bare.
        /// </summary>
        public DataTable GetDataTable(string strSQL, SortedList parameters)
        {
            DataTable objDataTable = new DataTable();
            using (NpgsqlConnection objConnection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand objCommand = CreateCommand(objConnection, strSQL, parameters))
            {
                objConnection.Open();
                using (NpgsqlDataReader objReader = objCommand.ExecuteReader(CommandBehavior.KeyInfo))
                {
                    var columnSchema = objReader.GetColumnSchema();
                    Dictionary<string, int> nameCount = new Dictionary<string, int>();
                    foreach (var column in columnSchema)
                    {
                        int count;
                        nameCount.TryGetValue(column.ColumnName, out count);
                        nameCount[column.ColumnName] = count + 1;
                    }

                    for (int i = 0; i < objReader.FieldCount; i++)
                    {
                        string name = columnSchema[i].ColumnName;
                        if (nameCount[name] > 1 && !string.IsNullOrEmpty(columnSchema[i].BaseTableName))
                            name = columnSchema[i].BaseTableName + "." + name;
                        // A name still taken (a shared column of no table, such as two computed
                        // values) gets the position as suffix, as a DataTable would.
                        if (objDataTable.Columns.Contains(name))
                            name = name + i.ToString();
                        objDataTable.Columns.Add(name, objReader.GetFieldType(i));
                    }

                    object[] values = new object[objReader.FieldCount];
                    objDataTable.BeginLoadData();
                    while (objReader.Read())
                    {
                        objReader.GetValues(values);
                        objDataTable.Rows.Add(values);
                    }
                    objDataTable.EndLoadData();
                }
            }
            return objDataTable;
        }

        /// <summary>
        /// Runs a statement and returns the number of rows it changed, or -1 when it fails. The
        /// failure is written to the log.
        /// </summary>
        public int ExecuteSQL(string strSQL, SortedList parameters)
        {
            try
            {
                using (NpgsqlConnection objConnection = new NpgsqlConnection(connectionString))
                using (NpgsqlCommand objCommand = CreateCommand(objConnection, strSQL, parameters))
                {
                    objConnection.Open();
                    return objCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exp)
            {
                LMView.Logger.Log("Error : Database : " + exp.Message + " : " + strSQL);
                return -1;
            }
        }

        /// <summary>
        /// Runs a statement and returns the first column of its first row; a NULL value, or no
        /// row at all, gives null.
        /// </summary>
        public object ExecuteScalar(string strSQL, SortedList parameters)
        {
            using (NpgsqlConnection objConnection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand objCommand = CreateCommand(objConnection, strSQL, parameters))
            {
                objConnection.Open();
                object value = objCommand.ExecuteScalar();
                if (value == DBNull.Value)
                    return null;
                return value;
            }
        }

        public DatabaseTransaction GetTransactionInstance()
        {
            return new DatabaseTransaction(connectionString);
        }

        /// <summary>
        /// Each key of the list is a parameter name as written in the SQL (for example "@id"),
        /// and its value the value; null is sent as NULL.
        /// </summary>
        private static NpgsqlCommand CreateCommand(NpgsqlConnection objConnection, string strSQL, SortedList parameters)
        {
            NpgsqlCommand objCommand = new NpgsqlCommand(RewriteDateLiterals(strSQL), objConnection);
            if (parameters != null)
            {
                foreach (DictionaryEntry entry in parameters)
                    objCommand.Parameters.AddWithValue(Convert.ToString(entry.Key), entry.Value ?? DBNull.Value);
            }
            return objCommand;
        }

        /// <summary>
        /// Turns each #date# literal outside quotes into a quoted ISO date, reading the date in
        /// the current culture that wrote it with ToShortDateString; for example #31/12/2024#
        /// under en-GB becomes '2024-12-31 00:00:00'. Anything between # that is not a date is left
        /// as it is.
        /// </summary>
        private static string RewriteDateLiterals(string strSQL)
        {
            if (strSQL.IndexOf('#') < 0)
                return strSQL;

            StringBuilder sql = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < strSQL.Length; i++)
            {
                char c = strSQL[i];
                if (c == '\'')
                    inQuotes = !inQuotes;
                else if (c == '#' && !inQuotes)
                {
                    int end = strSQL.IndexOf('#', i + 1);
                    DateTime date;
                    if (end > i && DateTime.TryParse(strSQL.Substring(i + 1, end - i - 1), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                    {
                        sql.Append("'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
                        i = end;
                        continue;
                    }
                }
                sql.Append(c);
            }
            return sql.ToString();
        }
    }
}
