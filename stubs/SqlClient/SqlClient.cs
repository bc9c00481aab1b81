// Stand-in for SQL Server's client, System.Data.SqlClient, which has no server here: the members MainData
// calls, compiled into the program's assembly (shadowing the framework's types) and handing on to
// MySqlConnector against MariaDB. It maps the connection string, runs text commands and stored
// procedures with input and output parameters, and turns T-SQL's ISNULL(a, b) into IFNULL(a, b).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public class SqlException : Exception
    {
        public SqlException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlConnection : IDisposable
    {
        internal MySqlConnection Inner { get; }

        public SqlConnection(string connectionString)
        {
            // Only these four keys are read, and each must be present. A string using synonyms the
            // real SqlConnection accepts, such as Server or Database, or one relying on Integrated
            // Security without User ID, fails here.
            var sql = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var my = new MySqlConnectionStringBuilder
            {
                Server = (string)sql["Data Source"],
                Database = (string)sql["Initial Catalog"],
                UserID = (string)sql["User ID"],
                Password = (string)sql["Password"],
                SslMode = MySqlSslMode.None
            };
            Inner = new MySqlConnection(my.ConnectionString);
        }

        public void Open()
        {
            SqlCommand.Run(() => Inner.Open());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlParameter(string parameterName, SqlDbType dbType) : this(parameterName, null)
        {
            SqlDbType = dbType;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType)
        {
            Size = size;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// SqlDbType and Size are stored but never passed to the MySQL command, unlike SqlClient,
        /// which types and sizes the parameter with them.
        /// </summary>
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }

    public class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter this[string parameterName] =>
            this.First(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public class SqlCommand
    {
        public SqlCommand(string commandText, SqlConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; }
        public SqlConnection Connection { get; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery() => Execute(c => c.ExecuteNonQuery());

        public object ExecuteScalar() => Execute(c => c.ExecuteScalar());

        public DbDataReader ExecuteReader() => Execute(c => c.ExecuteReader());

        internal T Execute<T>(Func<MySqlCommand, T> action)
        {
            var command = Connection.Inner.CreateCommand();
            command.CommandType = CommandType;
            command.CommandText = CommandType == CommandType.Text
                ? Regex.Replace(CommandText, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase)
                : CommandText;
            foreach (var p in Parameters)
            {
                var name = p.ParameterName.TrimStart('@');
                if (command.Parameters.Contains(name)) // as SQL Server, a name may be declared once
                    throw new SqlException("The variable name '" + p.ParameterName + "' has already been declared.", null);
                command.Parameters.Add(new MySqlParameter(name, p.Value ?? DBNull.Value) { Direction = p.Direction });
            }
            var result = Run(() => action(command));
            foreach (var p in Parameters.Where(x => x.Direction != ParameterDirection.Input))
                p.Value = command.Parameters[p.ParameterName.TrimStart('@')].Value;
            return result;
        }

        internal static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex.Message, ex);
            }
        }

        internal static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }
    }

    public class SqlDataAdapter
    {
        private readonly SqlCommand _command;

        public SqlDataAdapter(SqlCommand command)
        {
            _command = command;
        }

        public int Fill(DataTable table)
        {
            return _command.Execute(c => new MySqlDataAdapter(c).Fill(table));
        }
    }

    public class SqlBulkCopyColumnMappingCollection : List<KeyValuePair<string, string>>
    {
        public void Add(string sourceColumn, string destinationColumn)
        {
            Add(new KeyValuePair<string, string>(sourceColumn, destinationColumn));
        }
    }

    public class SqlBulkCopy : IDisposable
    {
        private readonly SqlConnection _connection;

        public SqlBulkCopy(SqlConnection connection)
        {
            _connection = connection;
        }

        public string DestinationTableName { get; set; }
        public SqlBulkCopyColumnMappingCollection ColumnMappings { get; } = new SqlBulkCopyColumnMappingCollection();

        // Each row goes in as one INSERT, all of them in one transaction.
        public void WriteToServer(DataTable table)
        {
            // With no column mappings, the statement names no columns and inserts defaults. The
            // real SqlBulkCopy maps source columns to destination columns by position in that
            // case.
            var text = "INSERT INTO " + DestinationTableName + " (" + string.Join(",", ColumnMappings.Select(m => m.Value)) +
                ") VALUES (" + string.Join(",", ColumnMappings.Select((m, i) => "@p" + i)) + ");";
            SqlCommand.Run(() =>
            {
                using (var transaction = _connection.Inner.BeginTransaction())
                {
                    foreach (DataRow row in table.Rows)
                    {
                        var command = new MySqlCommand(text, _connection.Inner, transaction);
                        for (int i = 0; i < ColumnMappings.Count; i++)
                            command.Parameters.AddWithValue("@p" + i, row[ColumnMappings[i].Key]);
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            });
        }

        public void Dispose()
        {
        }
    }
}
