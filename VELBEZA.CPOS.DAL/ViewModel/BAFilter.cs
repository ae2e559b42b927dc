/*
 * Holds the filter and result shapes for store purchase, sales and stock reports. BAFilter gathers
 * the criteria: a date range, store, stock and purchase types, product, batch and paging. The
 * other types are rows for lists, charts, performance summaries, invoices with their lines, open
 * orders, outstanding amounts, product suggestions and store contacts. Only CustomerSalesData
 * starts with a value of its own, an empty line list.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using VELBEZA.CPOS.DAL.Extension;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    public class BAFilter
    {
        /// <summary>
        /// The constructor sets nothing, so PageNo and PageSize start at 0 and the dates at
        /// DateTime.MinValue. Commonfilter, by contrast, starts PageNumber at 1 and PageSize at 10.
        /// </summary>
        public BAFilter()
        {

        }
        public DateTime FromDate { get; set; }
        public DateTime Todate { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// Typed by StockType and PurchaseTypeStatus from the Extension namespace rather than by
        /// strings.
        /// </summary>
        public StockType stockType { get; set; }
        public PurchaseTypeStatus PurchaseType { get; set; }
        public string ProductName { get; set; }
        public string BatchNo { get; set; }
        public int PageNo { get; set; }
        public int PageSize { get; set; }
        public long sih_No { get; set; }




    }
    public class BaPurchaseDetails
    {
        public string Store_Name { get; set; }
        public string StoreCode { get; set; }
        public int? TotalPo { get; set; }
        public decimal? TotalQty { get; set; }
        public decimal? TotalValue { get; set; }
    }
    public class BarChartData
    {
        public string StoreNo { get; set; }
        public decimal? PurchaseVal { get; set; }
        public decimal? SalesVal { get; set; }
    }
    /// <summary>
    /// One point per invday value, an int, with purchase and sales values side by side.
    /// </summary>
    public class LineChartData
    {
        public int invday { get; set; }
        public decimal? PurchaseVal { get; set; }
        public decimal? SalesVal { get; set; }
    }
    public class BaSalesDetails
    {
        public string Store_Name { get; set; }
        public string StoreCode { get; set; }
        public decimal? TotalValue { get; set; }
        public int? Totalso { get; set; }
        public decimal? TotalQty { get; set; }
    }
    public class BaSalesPurchasePerformance
    {
        public string StoreCode { get; set; }
        public decimal? PurchaseCureentMnth { get; set; }
        public decimal? PurchaseLastMnth { get; set; }
        public decimal? PurchaseLastYear { get; set; }
        public decimal? SalesCureentMnth { get; set; }
        public decimal? SalesLastMnth { get; set; }
        public decimal? SalesLastYear { get; set; }
    }
    public class BaStockPerformance
    {
        public string storeCode { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Val { get; set; }
        public decimal? QtyPer { get; set; }
        public decimal? ValPer { get; set; }
        public decimal? TotalQty { get; set; }
        public decimal? TotalVal { get; set; }
    }
    public class BaStockDetails
    {
        public string storeCode { get; set; }
        /// <summary>
        /// Qty is an int here, while BaStockPerformance uses decimal quantities.
        /// </summary>
        public int? Qty { get; set; }
        public string BatchNo { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// TotalRecord sits on each row rather than on a wrapper.
        /// </summary>
        public int TotalRecord { get; set; }
    }
    public class CustomerSalesData
    {
        public DateTime InvoiceDate { get; set; }
        public string InvoiceNo { get; set; }
        public decimal? Total { get; set; }

        /// <summary>
        /// A public field rather than a property, set to an empty list so a new instance never
        /// starts with null lines.
        /// </summary>
        public List<CustomerSalesInvoiceData> lstCustomerInvoiceData = new List<CustomerSalesInvoiceData>();
        public int? TotalRecords { get; set; }
        public string StoreCode { get; set; }
    }
    public class CustomerSalesInvoiceData
    {
        public long SRNO { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Batch { get; set; }
        public int Qty { get; set; }
        public decimal Value { get; set; }
        public decimal Tax { get; set; }
        public decimal Total { get; set; }
    }
    public class PurchaseInvoiceData
    {
        public string StoreCode { get; set; }
        public string PoNo { get; set; }
        public string BillNo { get; set; }
        public decimal Amount { get; set; }
        public decimal Outstanding { get; set; }
        /// <summary>
        /// Reuses CustomerSalesInvoiceData for purchase lines and, unlike lstCustomerInvoiceData,
        /// stays null until assigned.
        /// </summary>
        public List<CustomerSalesInvoiceData> lstPurchasedetails { get; set; }
        public int? TotalRecords { get; set; }
    }
    public class OpenPoDetails
    {
        public string StoreCode { get; set; }
        /// <summary>
        /// PoNo is a decimal and Podate a string, so the order date is kept as text.
        /// </summary>
        public decimal PoNo { get; set; }
        public string Podate { get; set; }
        public decimal ApproxAmount { get; set; }
    }
    public class PendingOutstandingDetails
    {
        public string StoreCode { get; set; }
        public decimal PoNo { get; set; }
        public decimal Outstanding { get; set; }
        public decimal TotalAmount { get; set; }
    }
    public class ProductSuggestion
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
    public class StorePersonDetails
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

}
