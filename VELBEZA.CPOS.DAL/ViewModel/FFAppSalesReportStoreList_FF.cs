/*
 * Holds one store row of the same sales report: store number, name, city, state, address and area,
 * sales and purchase totals with returns, tax and discount, Daily, Monthly, MTD, WTD and YTD
 * figures as target, achieved and difference, and the first invoice and last sync dates.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class FFAppSalesReportStoreList_FF
    {
        public string EmpName { get; set; }
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string City_Code { get; set; }
        public string State_Code { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Unlike the employee row, every amount here is Nullable&lt;decimal&gt;, so null marks a
        /// missing value; arithmetic with a null operand yields null, so totals must handle it
        /// before summing or comparing.
        /// </summary>
        public Nullable<decimal> Daily_Target { get; set; }
        public Nullable<decimal> Daily_Target_achive { get; set; }
        public Nullable<decimal> Daily_Target_Diff { get; set; }
        public Nullable<decimal> Monthly_Target { get; set; }
        public Nullable<decimal> Monthly_Target_achive { get; set; }
        public Nullable<decimal> Monthly_Target_Diff { get; set; }
        public Nullable<decimal> MTD_Target { get; set; }
        public Nullable<decimal> MTD_Target_achive { get; set; }
        public Nullable<decimal> MTD_Target_Diff { get; set; }
        public Nullable<decimal> WTD_Target { get; set; }
        public Nullable<decimal> WTD_Target_achive { get; set; }
        public Nullable<decimal> WTD_Target_Diff { get; set; }
        public Nullable<decimal> YTD_Target { get; set; }
        public Nullable<decimal> YTD_Target_achive { get; set; }
        public Nullable<decimal> YTD_Target_Diff { get; set; }
        public Nullable<decimal> TotalSales { get; set; }
        public Nullable<decimal> Gross_Sales { get; set; }
        public Nullable<decimal> Net_Sales { get; set; }
        public Nullable<decimal> Net_Purchase { get; set; }
        public Nullable<decimal> SalesReturnTotal { get; set; }
        public Nullable<decimal> PurchaseReturnTotal { get; set; }
        public Nullable<decimal> SalesTaxTotal { get; set; }
        public Nullable<decimal> PurchaseTotalTax { get; set; }
        public Nullable<decimal> SalesDiscountTotal { get; set; }
        public Nullable<decimal> PurchaseTotalDisc { get; set; }

        /// <summary>
        /// These dates are nullable too, so each can be null on its own regardless of the amounts.
        /// </summary>
        public Nullable<System.DateTime> FirstInvoiceDate { get; set; }
        public Nullable<System.DateTime> LastSyncDateSales { get; set; }
        public Nullable<System.DateTime> LastSyncDatePurchase { get; set; }
        public Nullable<decimal> TotalPurchase { get; set; }
        public string Store_Area { get; set; }
    }

}
