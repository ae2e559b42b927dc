/*
 * Contract for fetching the bill scheme list that matches a CposFilter, wrapped in an ApiResponse.
 */
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.BillScheme
{
    public interface IBillSchemeRepository
    {
        Task<ApiResponse> GetBillSchemeList(CposFilter filter);
    }
}
