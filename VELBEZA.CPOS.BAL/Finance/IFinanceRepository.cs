/*
 * Contract for incentive calculation, payment and MIS reporting over CposFilter criteria. The
 * insert, update and Excel save calls take the acting user id and return an int, while the queries
 * return dynamic results. WriteBase64ToExcelFile is the only synchronous member.
 */
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Finance
{
    public interface IFinanceRepository
    {
        Task<dynamic> GetFinIncentiveCalculationList(CposFilter storeFilter);
        Task<int> InsertIncentiveData(List<PayIncentiveModel> models, int userId);
        Task<dynamic> GetBatchwiseIncentiveData(int batchNo);
        Task<int> UpdateIncentiveData(List<PayIncentiveModel> data, int userId);
        Task<dynamic> GetPaidIncentiveData(CposFilter storeFilter);
        Task<dynamic> GetMISReport(int report, CposFilter storeFilter);
        Task<int> SaveIncetiveExcelData(int userId);
        void WriteBase64ToExcelFile(string base64);
    }
}
