/*
 * Runs stored procedures against the database named by the "conSalesData" app setting.
 * ExecuteNonQuery handles commands, GetDataTable handles result sets, and GetParameter builds the
 * SqlParameter objects that both of them take. Each call opens its own connection and closes it
 * when done, so calls share only the connection string.
 */
namespace VELBEZA.CPOS.DAL
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;

    public class SqlHelperDbSalesData
    {
        /// <summary>
        /// Read once when the class is first used; if the setting is missing this stays null, and
        /// every call then fails when it opens the connection.
        /// </summary>
        private static string connectionstring = ConfigurationSettings.AppSettings["conSalesData"];

        public static int ExecuteNonQuery(string SPName, SqlParameter[] Param)
        {
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(connectionstring))
                {
                    if (sqlconnection.State == ConnectionState.Closed)
                    {
                        sqlconnection.Open();
                    }
                    using (SqlCommand sqlcommand = new SqlCommand())
                    {
                        sqlcommand.CommandText = SPName;
                        sqlcommand.CommandType = CommandType.StoredProcedure;
                        sqlcommand.Connection = sqlconnection;
                        // A SqlParameter can belong to only one command's collection, so callers
                        // need fresh parameters for each call rather than a reused array.
                        sqlcommand.Parameters.AddRange(Param);
                         // Returns the number of rows affected, or -1 when the procedure sets
                         // NOCOUNT on.
                         return sqlcommand.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static DataTable GetDataTable(string SPName, SqlParameter[] Param)
        {
            try
            {
                using (SqlConnection sqlconnection = new SqlConnection(connectionstring))
                {
                    if (sqlconnection.State == ConnectionState.Closed)
                    {
                        sqlconnection.Open();
                    }
                    using (SqlCommand sqlcommand = new SqlCommand())
                    {
                        sqlcommand.CommandText = SPName;
                        sqlcommand.CommandType = CommandType.StoredProcedure;
                        sqlcommand.Connection = sqlconnection;
                        sqlcommand.Parameters.AddRange(Param);
                        using (SqlDataAdapter sqldataadapter = new SqlDataAdapter(sqlcommand))
                        {
                            using (DataTable dt = new DataTable())
                            {
                                // Fill loads the first result set; a procedure that returns no
                                // rows still gives a table with its columns.
                                sqldataadapter.Fill(dt);
                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static SqlParameter GetParameter(string ParaName, object value, DbType dType)
        {
            SqlParameter sqlparameter = new SqlParameter();
            sqlparameter.ParameterName = ParaName;
            if (value == null || value == DBNull.Value)
            {
                // DBNull is a single instance, so the reference check catches it; both null and
                // DBNull send SQL NULL.
                sqlparameter.Value = DBNull.Value;
            }
            else
            {
                sqlparameter.Value = value;
            }
            // Setting DbType after Value overrides the type ADO.NET inferred from the value.
            sqlparameter.DbType = dType;
            return sqlparameter;
        }
    }
}
