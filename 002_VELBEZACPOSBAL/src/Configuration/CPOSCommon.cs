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
        protected ApiResponse response = new ApiResponse();

        /// <summary>The parameters that getFilterParam gives, in their order, for "EXEC [procedure] " + commonParameter.</summary>
        protected string commonParameter = "@StoreCode, @FromDate, @ToDate, @PageNumber, @PageSize, @OrderBy, @IsExport, @UserId, @SearchField, @SearchValue, @State, @Type";

        protected object[] getFilterParam(CposFilter filter)
        {
            return getFilterParam(filter, CPOSEnum.None);
        }

        protected object[] getFilterParam(CposFilter filter, CPOSEnum type)
        {
            return new object[]
            {
                new SqlParameter("@StoreCode", (object)filter.StoreCode ?? DBNull.Value),
                new SqlParameter("@FromDate", (object)filter.FromDate ?? DBNull.Value),
                new SqlParameter("@ToDate", (object)filter.ToDate ?? DBNull.Value),
                new SqlParameter("@PageNumber", (object)filter.PageNumber ?? DBNull.Value),
                new SqlParameter("@PageSize", (object)filter.PageSize ?? DBNull.Value),
                new SqlParameter("@OrderBy", (object)filter.OrderBy ?? DBNull.Value),
                new SqlParameter("@IsExport", (object)filter.IsExport ?? DBNull.Value),
                new SqlParameter("@UserId", (object)filter.UserId ?? DBNull.Value),
                new SqlParameter("@SearchField", (object)filter.SearchField ?? DBNull.Value),
                new SqlParameter("@SearchValue", (object)filter.SearchValue ?? DBNull.Value),
                new SqlParameter("@State", (object)filter.State ?? DBNull.Value),
                new SqlParameter("@Type", type.ToString())
            };
        }

        /// <summary>Runs a command on the default connection with the given parameters and gives the rows affected.</summary>
        protected async Task<int> DbExecuteNonQueryAsync(string query, object param, bool isMasterDB, CommandType commandType)
        {
            var settings = ConfigurationManager.ConnectionStrings["DefaultConnection"];
            using (var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                await connection.OpenAsync();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query;
                    command.CommandType = commandType;
                    foreach (var source in param as IEnumerable<IDataParameter> ?? Enumerable.Empty<IDataParameter>())
                    {
                        var parameter = command.CreateParameter();
                        parameter.ParameterName = source.ParameterName;
                        parameter.Value = source.Value ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return await command.ExecuteNonQueryAsync();
                }
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
