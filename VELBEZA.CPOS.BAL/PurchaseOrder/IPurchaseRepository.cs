/*
 * Declares the asynchronous purchase-order contract. Reads return mostly untyped objects and are
 * keyed by a CposFilter, a PageModel, or a store or distributor code string. Writes for purchase
 * orders, stock-out, opening sale and purchase rows, purchase returns and PO approval return an
 * int.
 */
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.PurchaseOrder
{
    public interface IPurchaseRepository
    {
        Task<object> GetPoOrder(CposFilter page);
        Task<ApiResponse> GetStorePoOrder(CposFilter page);
        Task<object> GetStatusList();
        /// <summary>
        /// Pairs a PageModel with a decimal poKey, so a single order's detail is requested with
        /// paging arguments.
        /// </summary>
        Task<object> GetPoDetail(PageModel page, decimal poKey);
        Task<object> GetDispatchHeaderDetails(PageModel page);
        Task<int> InsertPurchaseOrder(PosPurchaseModel poDetails);
        Task<int> InsertStockOut(PosStockOutModel StockOutDetails);
        /// <summary>
        /// keys arrives as one string alongside storeCode, not as a collection.
        /// </summary>
        Task<int> UpdateStockOut(string storeCode, string keys);
        Task<object> GetStockOutList(string storeCode);
        /// <summary>
        /// The acting userId is passed separately from the PoHeader being approved.
        /// </summary>
        Task<int> ApprovePO(PoHeader poObj, int userId);
        Task<object> GetPoStatusDetail(string storeCode);
        Task<object> GetDistributorPO(string DistCode);
        Task<int> InsertOpeningSalesPurchase(List<PosOpeningSalePurchaseModel> salePurchaseModel);
        Task<int> InsertPurchaseReturnData(PurchaseReturnModel PrModels);
        Task<object> GetDistributer(string storeCode);
        Task<object> GetStore(string storeCode);
    }
    
}
