/*
 * Runs a product movement report stored procedure with parameters built from a filter object. It
 * returns the rows as a list in the inherited response.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Ethics.HelperModules.DataContext;
using Dapper;

namespace VELBEZA.CPOS.BAL.ProductmovementReport
{
    public class ProductMovementReportRepository : SyncRepository
    {
        private string spName = "USP_ProductMovementReport";
        public ProductMovementReportRepository(UnitOfWork _sync) : base(_sync)
        {
        }


        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> GetfilterData<T>(ProductmovementFilter productmovementFilter, string Sp_Status = "",string spNameS="") where T : class
        {
            var dynamicParameters = productmovementFilter.ToDapperParameters();
            if (!string.IsNullOrWhiteSpace(Sp_Status))
            {
                dynamicParameters.Add("@Sp_Status", Sp_Status);
            }

            response.Data = await SqlQueryToListAsync<object>(string.IsNullOrWhiteSpace(spNameS)? spName: spNameS, dynamicParameters, commandType: CommandType.StoredProcedure);


            return response;
        }
    }
}
