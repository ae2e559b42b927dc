/*
 * Declares asynchronous report operations. ExecuteQuery is overloaded to take either a reportId
 * with UserId or a CposFilter. All methods except getDayWiseAverageSale return an ApiResponse.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Reports
{
    public interface IReportsRepository
    {
        Task<ApiResponse> ExecuteQuery(int reportId, int UserId);
        Task<ApiResponse> ExecuteQuery(CposFilter filter);
        Task<ApiResponse> getReportDefaultData(int reportId, int UserId);
        Task<ApiResponse> getDataSyncReport(SyncDataReport obj);
        Task<object> getDayWiseAverageSale(CposFilter filter);
    }
}
