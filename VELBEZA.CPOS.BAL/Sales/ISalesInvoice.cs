/*
 * Declares POS sales operations. Inserts of sales data, GST rows and patient records return an
 * int. Invoice, MIS, GSTR, state and demand queries are driven by a CposFilter. Dashboard reads
 * are parameterless and return typed lists or a DashboardCount, apart from the export, which takes
 * an int rtype.
 */
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Sales
{
    public interface ISalesInvoice
    {
        Task<object> GetUpdatedSalesInvoice(string storeCode);
        Task<int> InsertPosSalesData(PosSalesData posSales);
        Task<int> AddPosSalesGst(PosSalesDataGst data);
        /// <summary>
        /// Takes a list, so several patient records go through one call and one int result.
        /// </summary>
        Task<int> InsertPatientMaster(List<PatientMaster_POSModel> data);

        /// <summary>
        /// Pairs with the next method: both take the same CposFilter, but this one returns an
        /// untyped object and the CPOS_ variant returns an ApiResponse. GetSalesMISList and
        /// CPOS_GetSalesMISList follow the same pattern.
        /// </summary>
        Task<object> POS_SalesInvoiceHeaderList(CposFilter storeFilter);
        Task<ApiResponse> CPOS_POS_SalesInvoiceHeaderList(CposFilter storeFilter);
        Task<object> GetSalesMISList(CposFilter storeFilter);
        Task<ApiResponse> CPOS_GetSalesMISList(CposFilter storeFilter);
        /// <summary>
        /// The type string is required alongside the filter, and the signature does not constrain
        /// its accepted values.
        /// </summary>
        Task<object> GetGSTR(string type, CposFilter storeFilter);
        Task<object> Sap_GetInvoiceHeaderList(CposFilter storeFilter);
        Task<ApiResponse> CPOS_SAP_GetUpdatedSalesInvoiceHeader(CposFilter storeFilter);

        /// <summary>
        /// Get quaterly sales data
        /// </summary>
        Task<List<QuarterSales>> GetQuaterlySales();

        /// <summary>
        /// warehouse stock
        /// </summary>
        Task<List<WarehouseStock>> GetWarehouseStock();

        /// <summary>
        /// Top performing weekly
        /// </summary>
        Task<List<WeeklyPerformer>> GetWeeklyTopPerofmerData();

        /// <summary>
        /// Low performing weekly
        /// </summary>
        Task<List<WeeklyPerformer>> GetWeeklyLowestPerofmerData();

        /// <summary>
        /// Get count
        /// </summary>
        Task<DashboardCount> GetDashboardCount();
        /// <summary>
        /// Get export
        /// </summary>
        Task<object> GetDashboardListExport(int rtype);
        /// <summary>
        /// Takes the same CposFilter as the invoice lists and returns an untyped object, as
        /// DemandVsSupplyReport does.
        /// </summary>
        Task<object> StateWiseReport(CposFilter storeFilter);
        Task<object> DemandVsSupplyReport(CposFilter storeFilter);
        /// <summary>
        /// Keyed only by a mobileNo string, with no store code or filter.
        /// </summary>
        Task<object> GetBillListByMobileNo(string mobileNo);
    }
}
