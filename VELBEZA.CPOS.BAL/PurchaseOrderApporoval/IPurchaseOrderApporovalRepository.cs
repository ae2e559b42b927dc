/*
 * Declares purchase-order approval operations, each returning an ApiResponse: lookup by decimal
 * poKey, saving item details with the acting UserId, and an alternate-product query per item.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.PurchaseOrderApporoval
{
    public interface IPurchaseOrderApporovalRepository
    {
        Task<ApiResponse> GetPoDetailById(decimal poKey);
        Task<ApiResponse> SavePoItemDetails(clsPurchaseOrderApporoval obj, int UserId);
        Task<ApiResponse> GetAlterProduct(clsPurchaseOrderItem obj);
        
    }
}
