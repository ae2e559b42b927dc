/*
 * Holds one employee row of a sales report: sales, return, tax and discount totals, purchase
 * totals, and Daily, WTD, Monthly, MTD and YTD figures, each given as target, achieved and
 * difference.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class FFAppSalesReportEmployeeList_FF
    {
        public string EmpName { get; set; }
        public string EmpCode { get; set; }
        public decimal TotalSales { get; set; }
        public decimal Gross_Sales { get; set; }
        public decimal Daily_Target { get; set; }
        public decimal Daily_Target_achive { get; set; }
        public decimal Daily_Target_Diff { get; set; }
        public decimal WTD_Target { get; set; }
        public decimal WTD_Target_achive { get; set; }
        public decimal WTD_Target_Diff { get; set; }
        public decimal Monthly_Target { get; set; }
        public decimal Monthly_Target_achive { get; set; }
        public decimal Monthly_Target_Diff { get; set; }
        public decimal MTD_Target { get; set; }
        public decimal MTD_Target_achive { get; set; }
        public decimal MTD_Target_Diff { get; set; }
        public decimal YTD_Target { get; set; }
        public decimal YTD_Target_achive { get; set; }
        public decimal YTD_Target_Diff { get; set; }
        public decimal Net_Sales { get; set; }
        public decimal SalesReturnTotal { get; set; }
        public decimal SalesTaxTotal { get; set; }
        public decimal SalesDiscountTotal { get; set; }
        public decimal Net_Purchase { get; set; }
        public decimal PurchaseReturnTotal { get; set; }
        public decimal PurchaseTotalTax { get; set; }
        public decimal PurchaseTotalDisc { get; set; }
        /// <summary>
        /// Amounts in this row are non-nullable decimals, so a missing value reads as 0; only
        /// EMP_Store_Count and Store_Count are nullable longs, and the store row keeps its amounts
        /// nullable instead.
        /// </summary>
        public int EMP_COUNT { get; set; }
        public long? EMP_Store_Count { get; set; }
        public long? Store_Count { get; set; }
        public decimal TotalPurchase { get; set; }
    }

}
