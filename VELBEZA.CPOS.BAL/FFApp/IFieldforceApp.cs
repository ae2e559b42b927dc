/*
 * Contract for field force queries, most keyed by employee code and a date range, covering stores,
 * documents, invoice details by document number, and employee lists; each call returns an
 * ApiResponse.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.FFApp
{
    public interface IFieldForceApp
    {
        Task<ApiResponse> GetStoreList(string empCode, DateTime FromDate, DateTime ToDate, string storetype);
        Task<ApiResponse> GetDocumentList(string empCode, string StoreCode, DateTime FromDate, DateTime ToDate);
        Task<ApiResponse> GetSalesInvoiceDetails(string storecode, string DocNo);
        Task<ApiResponse> GetPurchaseInvoiceDetails(string storecode, string DocNo);
        Task<ApiResponse> GetEmployeeList(string empCode, DateTime FromDate, DateTime ToDate);
        /// <summary>
        /// Takes the same inputs as GetEmployeeList plus the store type filter that GetStoreList
        /// also takes.
        /// </summary>
        Task<ApiResponse> GetEmployeeListWithCount(string empCode, DateTime FromDate, DateTime ToDate, string storetype);
    }
}
