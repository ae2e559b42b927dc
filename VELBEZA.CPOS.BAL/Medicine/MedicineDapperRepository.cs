/*
 * Fetches one page of store medicine stock through the CPOS_StoreStockListNew procedure and the
 * inherited Dapper helpers. Page number and size come from the filter, each FilterArray entry is
 * added as an extra parameter, and the rows go into response.Data.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using static Ethics.HelperModules.CommonClass.CommonEnumerator;

namespace VELBEZA.CPOS.BAL.Medicine
{
    public class MedicineDapperRepository : SyncRepository
    {
        private string sp_Name = "CPOS_StoreStockListNew";
        public MedicineDapperRepository(UnitOfWork _sync) : base(_sync) { }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> CPOS_GetMedicineStock(CposFilter storeFilter)
        {
            var param = new DynamicParameters();

            param.Add("@PageNumber", storeFilter.PageNumber);
            param.Add("@PageSize", storeFilter.PageSize);

            foreach (var filter in storeFilter.FilterArray)
            {
                // Each key is used as given for the parameter name, so it has to match a parameter
                // of the procedure.
                param.Add(filter.Key, filter.Value);
            }

            var FFAppSalesReport = await SqlQueryToListAsync<PosMedicineStockVM>(sp_Name, param);
            response.Data = FFAppSalesReport;
            return response;
        }
    }
}
