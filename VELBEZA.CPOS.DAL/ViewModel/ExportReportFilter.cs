/*
 * ExportReportFilter has no members of its own and only nests four classes: two filter inputs and
 * two result rows. PosInvoiceReportFilter and POSProductWiseSalesFilter take a store selection and
 * a date range. PosSalesInvoiceData and ProductWiseReport are rows whose members are all strings,
 * including dates, counts and amounts.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Code outside must name the nested types through this class, for example
    /// ExportReportFilter.PosInvoiceReportFilter.
    /// </summary>
    public class ExportReportFilter
    {
        public class PosInvoiceReportFilter
        {
            public string StoreType { get; set; }
            public string StoreCategory { get; set; }
            public string StoreCode { get; set; }
            /// <summary>
            /// Both bounds are nullable, so either can be omitted; how a missing bound is treated
            /// depends on the code that reads the filter.
            /// </summary>
            public DateTime? FromDate { get; set; }
            public DateTime? Todate { get; set; }
        }
        public class PosSalesInvoiceData
        {
            /// <summary>
            /// Every value here is a string, so amounts and dates arrive already formatted. Summing
            /// or sorting them numerically needs parsing first.
            /// </summary>
            public string InvoiceNumber { get; set; }
            public string StoreCode { get; set; }
            public string StoreName { get; set; }
            public string StoreType { get; set; }
            public string StoreCategory { get; set; }
            public string CustStoreCode { get; set; }
            public string CustomerName { get; set; }
            public string InvoiceDate { get; set; }
            public string SalesOrderNumber { get; set; }
            public string PoNumber { get; set; }
            public string SubTotalWOTaxes { get; set; }
            public string TotalTax { get; set; }
            public string TotalWithTaxes { get; set; }
            public string DueDate { get; set; }
            public string LrNumber { get; set; }
            public string TransporterName { get; set; }
            public string Active { get; set; }
        }
        public class POSProductWiseSalesFilter
        {
            public string StoreCode { get; set; }
            public DateTime? FromDate { get; set; }
            public DateTime? Todate { get; set; }
        }
        public class ProductWiseReport
        {
            public string storeType { get; set; }
            public string storeNo { get; set; }
            public string store_Name { get; set; }
            public string sih_Date { get; set; }
            public string mgm_Name { get; set; }
            public string mM_Code { get; set; }
            public string mm_Name { get; set; }
            public string inV_COUNT { get; set; }
            public string salesQty { get; set; }
            public string sid_PurchaseQty { get; set; }
            public string sid_SubTotal { get; set; }
            public string sid_TaxTot { get; set; }
            public string sid_Total { get; set; }
            /// <summary>
            /// totalRecord and the sum members sit on each row next to that row's own values, so
            /// every row can carry the same overall totals.
            /// </summary>
            public string totalRecord { get; set; }
            public string sumINV_COUNT { get; set; }
            public string sumSid_PurchaseQty { get; set; }
            public string sumSid_SubTotal { get; set; }
            public string sumSid_Total { get; set; }
        }
    }
}
