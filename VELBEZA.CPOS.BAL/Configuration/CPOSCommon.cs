/*
 * Shared base for repositories. It holds one response object, turns a CposFilter into the twelve
 * SQL parameters named in commonParameter, and runs non-query commands on the DefaultConnection
 * string. getFilterParam pairs each name with the value at the same position, so the name list and
 * the values array must keep the same order and count. DbExecuteNonQueryAsync opens and disposes
 * its own connection on each call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.Configuration
{
    /// <summary>
    /// Base of the Entity Framework repositories: the response, the filter parameters of the list procedures and plain commands.
    /// </summary>
    public abstract class CPOSCommon : IDisposable
    {
        /// <summary>
        /// Created once per instance, so every call on the same repository writes into the same
        /// response object.
        /// </summary>
        protected ApiResponse response = new ApiResponse();

        /// <summary>The parameters that getFilterParam gives, in this order, for "EXEC [procedure] " + commonParameter.</summary>
        protected string commonParameter = "@StoreCode, @FromDate, @ToDate, @PageNumber, @PageSize, @OrderBy, @IsExport, @UserId, @SearchField, @SearchValue, @State, @Type";

        protected object[] getFilterParam(CposFilter filter)
        {
            // Without a type, @Type gets the text "None".
            return getFilterParam(filter, CPOSEnum.None);
        }

        protected object[] getFilterParam(CposFilter filter, CPOSEnum type)
        {
            object[] values = { filter.StoreCode, filter.FromDate, filter.ToDate, filter.PageNumber, filter.PageSize, filter.OrderBy,
                filter.IsExport, filter.UserId, filter.SearchField, filter.SearchValue, filter.State, type.ToString() };
            // Splitting on commas leaves leading spaces on the names, hence Trim. A null value
            // becomes DBNull.Value, so the parameter is still sent, as SQL NULL. Example: index 7
            // pairs "@UserId" with filter.UserId, and index 11 pairs "@Type" with type.ToString().
            return commonParameter.Split(',').Select((name, i) => (object)new SqlParameter(name.Trim(), values[i] ?? DBNull.Value)).ToArray();
        }

        /// <summary>Runs a command on the default connection with the given parameters and gives the rows affected.</summary>
        protected async Task<int> DbExecuteNonQueryAsync(string query, object param, bool isMasterDB, CommandType commandType)
        {
            var settings = ConfigurationManager.ConnectionStrings["DefaultConnection"];
            // The factory comes from the connection string's providerName, so the provider used
            // depends on configuration.
            using (var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                await connection.OpenAsync();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    command.CommandType = commandType;
                    // param must be a sequence of IDataParameter, such as the array getFilterParam
                    // returns; a null param adds no parameters.
                    foreach (IDataParameter source in (System.Collections.IEnumerable)param ?? Enumerable.Empty<IDataParameter>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = source.ParameterName;
                        // Each value is copied onto the provider's own parameter type, with null
                        // sent as DBNull.
                        parameter.Value = source.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return await command.ExecuteNonQueryAsync();
                }
            }
        }

        /// <summary>
        /// Only suppresses finalization; the connection is already disposed inside each command
        /// call.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
