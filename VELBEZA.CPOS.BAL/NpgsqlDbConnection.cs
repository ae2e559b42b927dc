/*
 * Wraps one PostgreSQL connection, built from the "PostGreSql" connection string, and runs stored
 * procedures or literal SQL text on it. The results come back as data tables, data sets, row
 * counts or single values. Every query method builds its command through GetCommand, which creates
 * and opens the shared connection on demand, so callers need no setup call first. A transaction
 * from GetTransaction lives on that same connection and is attached to a command only when passed
 * in. The latest command built by a query method is kept in the public cmd field, and Dispose
 * releases the connection for the whole instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace VELBEZA.CPOS.BAL
{
    public class NpgsqlDbConnection : IDisposable
    {
        /// <summary>
        /// Stays null until GetConnection runs, then is reused by every later command and
        /// transaction of this instance.
        /// </summary>
        public NpgsqlConnection Con = null;
        /// <summary>
        /// Each query method overwrites this with the command it just built, so it refers to the
        /// latest call's command; GetCommand's local variable of the same name does not touch it.
        /// </summary>
        public NpgsqlCommand cmd = null;

        public void GetConnection()
        {
            if (Con == null)
            {

                // ToString of the configuration entry yields its connection string text.
                string connection = Convert.ToString(ConfigurationManager.ConnectionStrings["PostGreSql"]);
                Con = new NpgsqlConnection(connection);
            }

            // Only a Closed state triggers Open, so an already open connection is reused and
            // repeated calls cost nothing; other states are left as they are.
            if (Con.State == ConnectionState.Closed)
            {
                Con.Open();
            }
        }

        public NpgsqlCommand GetCommand()
        {
            GetConnection();
            var cmd = new NpgsqlCommand();
            // The timeout is in seconds: 900 gives a command fifteen minutes before it is
            // cancelled.
            cmd.CommandTimeout = 900;
            cmd.Connection = Con;
            return cmd;
        }

        public NpgsqlTransaction GetTransaction()
        {
            GetConnection();
            // The transaction belongs to the shared connection; commands join it only when it is
            // passed to a query method, and the caller must commit or roll it back.
            var transdb = Con.BeginTransaction();
            return transdb;
        }

        public NpgsqlParameter GetParameter(string parameterName, DbType dbType, object val)
        {
            var param = new NpgsqlParameter
            {
                ParameterName = parameterName,
                DbType = dbType,
            };

            // Both null and DBNull.Value map to DBNull.Value, so a missing value is sent as SQL
            // NULL rather than left unset.
            if (val == null || val == DBNull.Value)
            {
                param.Value = DBNull.Value;
            }
            else
            {
                param.Value = val;
            }
            return param;
        }

        /// <summary>
        /// Leaves the parameter type for Npgsql to infer from the value; nulls are handled as in
        /// the DbType overload.
        /// </summary>
        public NpgsqlParameter GetParameter(string parameterName, Object val)
        {
            var param = new NpgsqlParameter
            {
                ParameterName = parameterName,
            };

            if (val == null || val == DBNull.Value)
            {
                param.Value = DBNull.Value;
            }
            else
            {
                param.Value = val;
            }
            return param;
        }

        /// <summary>
        /// Sets the PostgreSQL-specific type directly, for types DbType cannot express.
        /// </summary>
        public NpgsqlParameter GetParameter(string parameterName, NpgsqlDbType sqldbType, object val)
        {
            var param = new NpgsqlParameter
            {
                ParameterName = parameterName,
                NpgsqlDbType = sqldbType
            };

            if (val == null || val == DBNull.Value)
            {
                param.Value = DBNull.Value;
            }
            else
            {
                param.Value = val;
            }
            return param;
        }

        public DataTable GetDataTable(string commandText, NpgsqlTransaction transDb = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                // Without a transaction, the command runs on the open connection outside any
                // transaction.
                if (transDb != null) { cmd.Transaction = transDb; }
                var _Odap = new NpgsqlDataAdapter(cmd);
                var _Dt = new DataTable();
                // Fill runs the procedure and loads its first result set; GetCommand already
                // opened the connection, so Fill leaves it open afterwards.
                _Odap.Fill(_Dt);
                return _Dt;
            }
            catch (Exception ex)
            {
                // Rethrows the inner exception when there is one, otherwise the caught exception,
                // so callers see the underlying database error.
                throw ex.InnerException ?? ex;
            }
        }

        public DataTable GetDataTable(string commandText, NpgsqlParameter[] param, NpgsqlTransaction transDb = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                // Parameters are added exactly as given; their names must match the procedure's
                // arguments.
                cmd.Parameters.AddRange(param);
                if (transDb != null) { cmd.Transaction = transDb; }
                var _Odap = new NpgsqlDataAdapter(cmd);
                var _Dt = new DataTable();
                _Odap.Fill(_Dt);
                return _Dt;
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
        }

        public DataSet GetDataSet(string commandText, NpgsqlParameter[] param)
        {
            try
            {
                cmd = GetCommand();
                cmd.Parameters.AddRange(param);
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                var _Odap = new NpgsqlDataAdapter(cmd);
                var _Ds = new DataSet();
                // Filling a DataSet puts each result set the procedure returns into its own table,
                // in order.
                _Odap.Fill(_Ds);
                return _Ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet GetDataSet(string commandText, NpgsqlParameter[] param, NpgsqlTransaction transDb = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.Parameters.AddRange(param);
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero removes the 900-second limit set by GetCommand, so this overload runs with
                // no time limit.
                cmd.CommandTimeout = 0;
                var _Odap = new NpgsqlDataAdapter(cmd);
                var _Ds = new DataSet();
                // Attaching the transaction after the adapter is built still takes effect, because
                // the adapter uses this same command object.
                if (transDb != null) { cmd.Transaction = transDb; }
                _Odap.Fill(_Ds);
                return _Ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int32 DataOperation(string commandText, NpgsqlParameter[] param,NpgsqlTransaction dbTrans=null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(param);
                if (dbTrans != null) { cmd.Transaction = dbTrans; }
                int ret;
                 // ExecuteNonQuery returns the affected row count reported for the call.
                 ret= cmd.ExecuteNonQuery();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public decimal DataOperationOut(string commandText, NpgsqlParameter[] param, NpgsqlTransaction dbTrans = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(param);
                if (dbTrans != null) { cmd.Transaction = dbTrans; }
                cmd.ExecuteNonQuery();
                // Reads the value held by the parameter named "@ID" after execution, so the array
                // must contain a parameter with exactly that name.
                decimal ret = Convert.ToDecimal(cmd.Parameters["@ID"].Value);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Object GetSingleValue(string commandText, NpgsqlParameter[] Param, NpgsqlTransaction transDb = null)
        {
            try
            {
                object val = null;
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(Param);
                if (transDb != null) { cmd.Transaction = transDb; }
                // ExecuteScalar yields the first column of the first row, or null when no row
                // comes back.
                val = cmd.ExecuteScalar();
                return val;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public Object GetSingleValueText(string commandText, NpgsqlTransaction transDb = null)
        {
            try
            {
                object val = null;
                cmd = GetCommand();
                cmd.CommandText = commandText;
                // Runs commandText as literal SQL without parameters, unlike the stored-procedure
                // methods above.
                cmd.CommandType = CommandType.Text;
                if (transDb != null) { cmd.Transaction = transDb; }
                val = cmd.ExecuteScalar();
                return val;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataTable GetDataTableOdoo(string commandText, NpgsqlTransaction transDb = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                // Same flow as GetDataTable, but commandText is literal SQL rather than a
                // procedure name.
                cmd.CommandType = CommandType.Text;
                if (transDb != null) { cmd.Transaction = transDb; }
                var _Odap = new NpgsqlDataAdapter(cmd);
                var _Dt = new DataTable();
                _Odap.Fill(_Dt);
                return _Dt;
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
        }
        public object DataOperationText(string commandText,NpgsqlTransaction transDb = null)
        {
            try
            {
                cmd = GetCommand();
                cmd.CommandText = commandText;
                cmd.CommandType = CommandType.Text;
                if (transDb != null) { cmd.Transaction = transDb; }
                // The row count is returned boxed as object.
                var ret = cmd.ExecuteNonQuery();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void Dispose()
        {
            // The null check covers an instance whose connection was never created.
            Con?.Dispose();
        }
    }
}
