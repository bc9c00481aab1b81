/*
 * Runs SQL text and stored procedures against one database chosen at construction, returning
 * DataTables, JSON text, row counts, scalar integers or result codes. The public overloads funnel
 * into a few private workers that each open and dispose their own SqlConnection per call, so no
 * connection is kept between calls and the only shared state is the stored connection string.
 * Parameters arrive as nothing, a single KeyValuePair or a list of them, and AddParameters turns
 * them into SqlParameters, sending DataTable values as table-valued parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Newtonsoft.Json;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.Logics
{
    public class MainData
    {
        /// <summary>
        /// Set once in the constructor and used by every call except the ExecuteQueryDt overload
        /// that takes its own connection string.
        /// </summary>
        private string _connStr;

        public MainData(ConnString connString)
        {
            // Maps the enum to the matching GlobalConfig builder; any other value leaves _connStr
            // null.
            if (connString == ConnString.VELVOVEX)
            {
                _connStr = GlobalConfig.GetVELVOVEXConnStr();
            }

            else if (connString == ConnString.FBR)
            {
                _connStr = GlobalConfig.GetFBRConnStr();
            }

            else if (connString == ConnString.Beldario)
            {
                _connStr = GlobalConfig.GetBeldarioConnStr();
            }
            else _connStr = null;
        }

        //----------- Using JSON -----------//
        public string ExecuteQueryJson(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            // Expects the command to return JSON text in its first column and joins that column
            // across all rows; the parameterless overload instead serialises a DataTable.
            return GetDataInString(commandText, CommandType.Text, keyValuePairs);
        }

        public string ExecuteQueryJson(string commandText)
        {
            var dt = ExecuteQueryDt(commandText);

            // Json.NET writes a DataTable as an array of objects, one per row, keyed by column
            // name.
            return JsonConvert.SerializeObject(dt);
        }

        //----------- Using String -----------//
        public string ExecuteQueryStr(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            // Takes the same path as the parameterised ExecuteQueryJson.
            return GetDataInString(commandText, CommandType.Text, keyValuePairs);
        }

        //-------------Query----------//
        public int ExecuteQuery(string commandText)
        {
            // Returns the rows-affected count from ExecuteNonQuery.
            return ExecQueryOrProc(commandText, CommandType.Text, null, false);
        }

        public int ExecuteQuery(string commandText, KeyValuePair<string, object> keyValuePair)
        {
            return ExecQueryOrProc(commandText, CommandType.Text, keyValuePair, false);
        }

        public int ExecuteQuery(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return ExecQueryOrProc(commandText, CommandType.Text, keyValuePairs, false);
        }

        //-------------Procedure----------//
        public int ExecuteProcedure(string procedureName)
        {
            // Only this overload reads the procedure's RETURN value; the list overload below
            // passes false and returns the rows-affected count instead.
            return ExecQueryOrProc(procedureName, CommandType.StoredProcedure, null, true);
        }

        public int ExecuteProcedure(string procedureName, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return ExecQueryOrProc(procedureName, CommandType.StoredProcedure, keyValuePairs, false);
        }

        //-------------Scalar ----------//

        public int ExecuteScalar(string commandText)
        {
            // Runs as text; the result is the first column of the first row as an int (see
            // ExecScalar).
            return ExecScalar(commandText, null);
        }

        public int ExecuteScalar(string commandText, KeyValuePair<string, object> keyValuePair)
        {
            return ExecScalar(commandText, keyValuePair);
        }

        public int ExecuteScalar(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return ExecScalar(commandText, keyValuePairs);
        }

        public int ExecuteScalarProcedure(string procName, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return ExecScalarProc(procName, keyValuePairs);
        }

        //---------------------------------//

        public DataTable ExecuteProcedureDt(string procedureName)
        {
            // Each DataTable overload differs only in command type and parameter form; all go
            // through GetAllInDt.
            return GetAllInDt(procedureName, CommandType.StoredProcedure, null);
        }

        public DataTable ExecuteQueryDt(string commandText, KeyValuePair<string, object> keyValuePair)
        {
            return GetAllInDt(commandText, CommandType.Text, keyValuePair);
        }
        public DataTable ExecuteProcedureDt(string procedureName, KeyValuePair<string, object> keyValuePair)
        {
            return GetAllInDt(procedureName, CommandType.StoredProcedure, keyValuePair);
        }

        public DataTable ExecuteProcedureDt(string procedureName, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return GetAllInDt(procedureName, CommandType.StoredProcedure, keyValuePairs);
        }

        public DataTable ExecuteQueryDt(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return GetAllInDt(commandText, CommandType.Text, keyValuePairs);
        }

        public DataTable ExecuteQueryDt(string commandText, List<KeyValuePair<string, object>> keyValuePairs, string connStr)
        {
            // Uses the caller's connection string instead of the one chosen in the constructor.
            return GetAllInDt(commandText, CommandType.Text, keyValuePairs, connStr);
        }

        public DataTable ExecuteQueryDt(string commandText)
        {
            return GetAllInDt(commandText, CommandType.Text, null);
        }

        public DataTable GetAll(string commandText)
        {
            return GetAllInDt(commandText, CommandType.Text, null);
        }

        public DataTable GetAll(string commandText, string paramName, string paramValue)
        {
            // Wraps the name and value in a single KeyValuePair.
            return GetAllInDt(commandText, CommandType.Text, new KeyValuePair<string, object>(paramName, paramValue));
        }

        public DataTable GetAll(string commandText, KeyValuePair<string, object> keyValuePair)
        {
            return GetAllInDt(commandText, CommandType.Text, keyValuePair);
        }

        public DataTable GetAll(string commandText, List<KeyValuePair<string, object>> keyValuePairs)
        {
            return GetAllInDt(commandText, CommandType.Text, keyValuePairs);
        }

        public DataTable GetAll(string commandText, object obj)
        {
            // obj must be a KeyValuePair<string, object>, a List of them, or null; any other type
            // fails the cast in AddParameters.
            return GetAllInDt(commandText, CommandType.Text, obj);
        }

        /// <summary>
        /// Copies every item into a table with one column per public property of T, maps columns by
        /// identical name so destination column order does not matter, and returns 1 once
        /// WriteToServer completes; failures surface as exceptions.
        /// </summary>
        public int BulkInsert<T>(List<T> list, string tableName)
        {
            DataTable dt = ToDataTable(list);

            using (SqlConnection conn = new SqlConnection(_connStr))
            {
                conn.Open();
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                {
                    //set the database table name
                    bulkCopy.DestinationTableName = tableName;

                    foreach (DataColumn col in dt.Columns)
                    {
                        bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                    }

                    // write the data in the "dataTable"
                    bulkCopy.WriteToServer(dt);
                }

                return 1;
            }
        }

        /// <summary>
        /// Builds one column per public property, in reflection order, named after the property.
        /// </summary>
        public DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);

            //Get all the properties by using reflection   

            PropertyInfo[] Props = typeof(T).GetProperties();
            // Nullable<T> properties are unwrapped because DataTable columns cannot use a Nullable
            // type: an int? Qty gives an Int32 column Qty.
            foreach (PropertyInfo prop in Props)
            {
                //Setting column names as Property names  
                dataTable.Columns.Add(prop.Name, prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType);
            }

            foreach (T item in items)
            {
                // Values are read in Props order, the same order the columns were added, so each
                // value lands in its own column.
                var values = new object[Props.Length];
                for (int i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows  
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }

            return dataTable;
        }

        //-------------Private----------//

        private DataTable GetAllInDt(string commandTextOrProcName, CommandType commandType, object obj)
        {
            // Fill reads only the first result set into the new table; the connection is disposed
            // when the using block ends, even on error.
            using (var con = new SqlConnection(_connStr))
            {
                con.Open();
                var cmd = new SqlCommand(commandTextOrProcName, con)
                {
                    CommandType = commandType
                };

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                var ad = new SqlDataAdapter(cmd);
                var table = new DataTable();

                ad.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Same as the overload above but connects with strConn.
        /// </summary>
        private DataTable GetAllInDt(string commandTextOrProcName, CommandType commandType, object obj, string strConn)
        {
            using (var con = new SqlConnection(strConn))
            {
                con.Open();
                var cmd = new SqlCommand(commandTextOrProcName, con)
                {
                    CommandType = commandType
                };

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                var ad = new SqlDataAdapter(cmd);
                var table = new DataTable();

                ad.Fill(table);
                return table;
            }
        }

        private int ExecScalar(string commandText, object obj)
        {
            using (var con = new SqlConnection(_connStr))
            {
                con.Open();
                var cmd = new SqlCommand(commandText, con);

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                // No rows gives null, which Convert.ToInt32 turns into 0; a NULL cell gives
                // DBNull, which throws InvalidCastException.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        private int ExecScalarProc(string procName, object obj)
        {
            using (var con = new SqlConnection(_connStr))
            {
                con.Open();
                var cmd = new SqlCommand(procName, con);
                // Same as ExecScalar but runs the name as a stored procedure.
                cmd.CommandType = CommandType.StoredProcedure;

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// isReturnValue chooses the result: false returns ExecuteNonQuery's rows-affected count,
        /// true returns the procedure's RETURN status.
        /// </summary>
        private int ExecQueryOrProc(string commandText, CommandType commandType, object obj, bool isReturnValue)
        {
            using (var con = new SqlConnection(_connStr))
            {
                con.Open();
                var cmd = new SqlCommand(commandText, con)
                {
                    CommandType = commandType
                };

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                if (!isReturnValue)
                {
                    return cmd.ExecuteNonQuery();
                }
                else
                {
                    // A ReturnValue parameter receives the RETURN status whatever its name; a
                    // procedure ending in RETURN 5 gives 5.
                    cmd.Parameters.Add(new SqlParameter("@ReturnedResult", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue });
                    cmd.ExecuteNonQuery();
                    return Convert.ToInt32(cmd.Parameters["@ReturnedResult"].Value);
                }
            }
        }

        public DbResultModel ExecuteUpdateProc(string commandText, object obj)
        {
            var result = new DbResultModel();

            using (var con = new SqlConnection(_connStr))
            {
                var cmd = new SqlCommand(commandText, con)
                {
                    CommandType = CommandType.StoredProcedure
                };

                if (obj != null) 
                {
                    AddParameters(cmd, obj);
                }

                var resultCodeParam = new SqlParameter("@ResultCode", SqlDbType.Int)
                {
                    Direction = ParameterDirection.Output
                };

                var resultMsgParam = new SqlParameter("@ResultMessage", SqlDbType.NVarChar, 200)
                {
                    Direction = ParameterDirection.Output
                };

                cmd.Parameters.Add(resultCodeParam);
                cmd.Parameters.Add(resultMsgParam);

                try
                {
                    // Open sits inside the try, so connection failures are also reported as -500
                    // instead of escaping.
                    con.Open();
                    cmd.ExecuteNonQuery();

                    // If the procedure leaves @ResultCode NULL, the Value is DBNull, unboxing
                    // throws InvalidCastException and the result becomes -501.
                    result.ResultCode = (int)resultCodeParam.Value;
                    // An unset message comes back as DBNull, whose ToString is empty text.
                    result.ResultMessage = resultMsgParam.Value?.ToString();

                }
                catch (SqlException ex)
                {
                    result.ResultCode = -500;
                    result.ResultMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    result.ResultCode = -501;
                    result.ResultMessage = ex.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns empty text when the query yields no rows.
        /// </summary>
        private string GetDataInString(string commandText, CommandType commandType, object obj)
        {
            using (var con = new SqlConnection(_connStr))
            {
                con.Open();
                var cmd = new SqlCommand(commandText, con)
                {
                    CommandType = commandType
                };

                if (obj != null)
                {
                    AddParameters(cmd, obj);
                }

                var reader = cmd.ExecuteReader();
                var jsonData = string.Empty;

                while (reader.Read())
                {
                    // Appends column 0 of each row in order; a NULL cell throws
                    // SqlNullValueException and a non-string column throws InvalidCastException.
                    jsonData += reader.GetString(0);
                }

                return jsonData;
            }
        }

        /// <summary>
        /// Adds parameters from either a single KeyValuePair or a list of them, using each key as
        /// the parameter name.
        /// </summary>
        private void AddParameters(SqlCommand sqlCom, object obj)
        {
            if (obj.GetType() == typeof(KeyValuePair<string, object>))
            {
                var param = (KeyValuePair<string, object>)obj;
                // The DataTable check compares exact types, so a class derived from DataTable is
                // sent as a plain value.
                if (param.Value?.GetType() == typeof(DataTable))
                {
                    // Structured sends the DataTable as a table-valued parameter.
                    sqlCom.Parameters.AddWithValue(param.Key, param.Value).SqlDbType = SqlDbType.Structured;
                }
                else
                {
                    // The single-pair path adds the parameter even when its value is null.
                    sqlCom.Parameters.AddWithValue(param.Key, param.Value);
                }
            }
            else
            {
                // Anything that is not a single pair is cast to the list type; other types throw
                // InvalidCastException.
                var paramsList = (List<KeyValuePair<string, object>>)obj;
                foreach (var param in paramsList)
                {
                    // List entries with a null value are skipped entirely, so no parameter of that
                    // name is sent.
                    if (param.Value != null)
                    {
                        //If value is a collection of a model or table
                        if (param.Value.GetType() == typeof(DataTable))
                        {
                            sqlCom.Parameters.AddWithValue(param.Key, param.Value).SqlDbType = SqlDbType.Structured;
                        }
                        else
                        {
                            sqlCom.Parameters.AddWithValue(param.Key, param.Value);
                        }
                    }
                }
            }
        }
    }
}
