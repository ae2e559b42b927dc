// Stand-in for the maker's Ethics.HelperModules.DataContext (not available): Dapper / ADO.NET access to the
// configured database. The connection is made through DbProviderFactories from the connection string's providerName.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace Ethics.HelperModules.DataContext
{
    /// <summary>Leaves the property out of the SQL parameters built from a model.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreSqlParameterAttribute : Attribute
    {
    }

    public static class SharedProperties
    {
        public static string connectionString = ConfigurationManager.ConnectionStrings["DefaultConnection"]?.ConnectionString;

        /// <summary>A connection of the provider that the configuration names for this connection string.</summary>
        internal static DbConnection CreateConnection(string connection, string providerName = null)
        {
            if (string.IsNullOrEmpty(connection))
                connection = connectionString;
            if (string.IsNullOrEmpty(providerName))
                providerName = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>()
                    .Where(s => s.ConnectionString == connection && !string.IsNullOrEmpty(s.ProviderName))
                    .Select(s => s.ProviderName).FirstOrDefault() ?? "System.Data.SqlClient";
            var dbConnection = DbProviderFactories.GetFactory(providerName).CreateConnection();
            dbConnection.ConnectionString = connection;
            return dbConnection;
        }
    }

    public class SqlServerHelper
    {
        private readonly string connectionString;
        private readonly string providerName;

        public SqlServerHelper(string connectionString, string providerName)
        {
            this.connectionString = connectionString;
            this.providerName = providerName;
        }

        /// <summary>Runs the query and fills a table with its first result set.</summary>
        public DataTable DbDataTable(string query, object parameters, CommandType commandType)
        {
            using (var connection = SharedProperties.CreateConnection(connectionString, providerName))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    command.CommandType = commandType;
                    foreach (var source in parameters as IEnumerable<IDataParameter> ?? Enumerable.Empty<IDataParameter>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = source.ParameterName;
                        parameter.Value = source.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    var table = new DataTable();
                    using (var reader = command.ExecuteReader())
                        table.Load(reader);
                    return table;
                }
            }
        }
    }

    public abstract class SqlDapperHelper : IDisposable
    {
        /// <summary>The spellings the callers use: beginning values, committing values, rolling-back values and ending values.</summary>
        public enum Transaction
        {
            None,
            Read,
            Commit,
            RollBack,
            Begin,
            ReadCommitted,
            On,
            live,
            Atomic,
            TransactionScoped,
            commit,
            Rollback,
            rollback,
            none,
            Off
        }

        private static readonly ConcurrentDictionary<string, string[]> procedureParameters = new ConcurrentDictionary<string, string[]>();
        private readonly DbConnection connection;
        private DbTransaction transaction;

        protected SqlDapperHelper() : this(SharedProperties.connectionString)
        {
        }

        protected SqlDapperHelper(string connectionString)
        {
            connection = SharedProperties.CreateConnection(connectionString);
        }

        /// <summary>
        /// A beginning value (Read, Begin, On, live, Atomic, TransactionScoped; ReadCommitted with that isolation level) starts a
        /// transaction that the following calls run in; Commit/commit commits it, RollBack/Rollback/rollback rolls it back and
        /// None/none/Off rolls back what is left open.
        /// </summary>
        public Transaction SetTransaction
        {
            set
            {
                switch (value)
                {
                    case Transaction.Commit:
                    case Transaction.commit:
                        transaction?.Commit();
                        EndTransaction();
                        break;
                    case Transaction.RollBack:
                    case Transaction.Rollback:
                    case Transaction.rollback:
                    case Transaction.None:
                    case Transaction.none:
                    case Transaction.Off:
                        transaction?.Rollback();
                        EndTransaction();
                        break;
                    case Transaction.ReadCommitted:
                        if (transaction == null)
                            transaction = Open().BeginTransaction(IsolationLevel.ReadCommitted);
                        break;
                    default:
                        if (transaction == null)
                            transaction = Open().BeginTransaction();
                        break;
                }
            }
        }

        public async Task<List<T>> SqlQueryToListAsync<T>(string query, object param = null, bool? isMasterDB = null, CommandType commandType = CommandType.Text)
        {
            return (await Open().QueryAsync<T>(query, Parameters(query, param, commandType), transaction, commandType: commandType)).ToList();
        }

        /// <summary>The first column of the first row; with isThrowException a failure comes back as an ArgumentException carrying the database's message.</summary>
        public async Task<T> ExecuteScalarQueryAsync<T>(string query, object param = null, bool? isMasterDB = null, CommandType commandType = CommandType.Text, bool isThrowException = false, bool useSlaveDBConnection = false)
        {
            try
            {
                return await Open().ExecuteScalarAsync<T>(query, Parameters(query, param, commandType), transaction, commandType: commandType);
            }
            catch (Exception ex) when (isThrowException && !(ex is ArgumentException))
            {
                throw new ArgumentException(ex.Message, ex);
            }
        }

        public Task<T> FirstOrDefaultQueryAsync<T>(string query, object param = null, CommandType commandType = CommandType.Text)
        {
            return Open().QueryFirstOrDefaultAsync<T>(query, Parameters(query, param, commandType), transaction, commandType: commandType);
        }

        public Task<SqlMapper.GridReader> QueryMultiple(string query, object param = null, CommandType commandType = CommandType.Text)
        {
            return Open().QueryMultipleAsync(query, Parameters(query, param, commandType), transaction, commandType: commandType);
        }

        /// <summary>Runs the command; gives the value of outputParameter when one is named, else the rows affected.</summary>
        public async Task<int> SqlQueryCRUDAsync(string query, object param = null, string outputParameter = null, IDbTransaction transaction = null, CommandType queryCommandType = CommandType.Text)
        {
            var parameters = Parameters(query, param, queryCommandType);
            var rows = await Open().ExecuteAsync(query, parameters, transaction ?? this.transaction, commandType: queryCommandType);
            return string.IsNullOrEmpty(outputParameter) ? rows : Convert.ToInt32(((DynamicParameters)parameters).Get<object>(outputParameter));
        }

        public Task<int> SqlQueryCRUDAsync(string query, object param, string outputParameter, CommandType commandType)
        {
            return SqlQueryCRUDAsync(query, param, outputParameter, null, commandType);
        }

        public void Dispose()
        {
            EndTransaction();
            connection.Dispose();
        }

        private DbConnection Open()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
            return connection;
        }

        private void EndTransaction()
        {
            transaction?.Dispose();
            transaction = null;
        }

        /// <summary>
        /// SQL Server gives a stored procedure's omitted parameters their NULL defaults; MariaDB has no defaults,
        /// so on any other database each parameter of the procedure that the caller left out is passed as NULL.
        /// </summary>
        private object Parameters(string query, object param, CommandType commandType)
        {
            if (commandType != CommandType.StoredProcedure || connection is System.Data.SqlClient.SqlConnection)
                return param;
            var parameters = param as DynamicParameters ?? new DynamicParameters(param);
            var given = param == null ? Enumerable.Empty<string>()
                : param is DynamicParameters ? parameters.ParameterNames
                : param.GetType().GetProperties().Select(p => p.Name);
            var names = procedureParameters.GetOrAdd(connection.Database + "." + query, key => Open().Query<string>(
                "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @query AND PARAMETER_MODE IS NOT NULL",
                new { query }, transaction).ToArray());
            foreach (var name in names.Except(given, StringComparer.OrdinalIgnoreCase))
                parameters.Add("@" + name, null);
            return parameters;
        }
    }
}
