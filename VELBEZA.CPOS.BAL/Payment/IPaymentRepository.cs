/*
 * Declares asynchronous payment queries. The four parameterless GetUpdated methods take no filter,
 * and the rest narrow by a CposFilter. Every method returns an untyped object except
 * CPOS_GetPaymentOutstandingDetail, which wraps its result in an ApiResponse.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Payment
{
    public interface IPaymentRepository
    {
        Task<object> GetUpdatedOustandingPayments();
        Task<object> GetUpdatedStorePaymentDetail();
        Task<object> GetUpdatedInvoicePaymentDetail();
        Task<object> GetUpdatedPendingPaymentDetails();
        Task<object> GetStoreWisePaymentList(CposFilter storeFilter);
        Task<object> GetPaymentOutstandingList(CposFilter storeFilter);
        Task<ApiResponse> CPOS_GetPaymentOutstandingDetail(CposFilter storeFilter);
        Task<object> GetInvoicePendingPaymentList(CposFilter storeFilter);
        Task<object> GetStoreInvoicePaymentDetailList(CposFilter storeFilter);
    }
}
