/*
 * Four row shapes for a sales report. The employee and store rows carry sales, purchase, target,
 * achievement and difference figures. The document row carries a type, number and total, and the
 * invoice-detail row carries quantity, total and product name. Nothing here derives the
 * achievement or difference values from the targets and TotalSales; each is stored as assigned.
 * The decimal members are non-nullable, so any that are left unset read as 0.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class FFAppSalesReportEmployeeList
    {
        public string EmpName { get; set; }
        public string EmpCode { get; set; }
        public decimal TotalSales { get; set; }
        public decimal Daily_Target { get; set; }
        public decimal Monthly_Target { get; set; }
        public decimal MTD_Target { get; set; }
        public decimal Daily_Target_achive { get; set; }
        public decimal Monthly_Target_achive { get; set; }
        public decimal MTD_Target_achive { get; set; }

        public decimal Daily_Target_Diff { get; set; }
        
        

        public decimal Monthly_Target_Diff { get; set; }

        public decimal MTD_Target_Diff { get; set; }

        /// <summary>
        /// EMP_COUNT is a non-nullable Int32, while the two store counts are nullable long. A
        /// missing employee count therefore reads as 0, but a missing store count stays null.
        /// </summary>
        public Int32 EMP_COUNT { get; set; }
        public long? EMP_Store_Count { get; set; }
        public long? Store_Count { get; set; }

        public decimal TotalPurchase { get; set; }
    }
    public class FFAppSalesReportStoreList
    {
        public string EmpName { get; set; }
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public decimal TotalSales { get; set; }
        public decimal Daily_Target { get; set; }
        public decimal Monthly_Target { get; set; }
        public decimal MTD_Target { get; set; }
        public decimal Daily_Target_achive { get; set; }
        public decimal Monthly_Target_achive { get; set; }
        public decimal MTD_Target_achive { get; set; }
        public decimal Daily_Target_Diff { get; set; }

        public decimal Monthly_Target_Diff { get; set; }

        public decimal MTD_Target_Diff { get; set; }
        public string State_Code { get; set; }
        public string City_Code { get; set; }
        /// <summary>
        /// Both sync dates are nullable and stay null when no date is supplied.
        /// </summary>
        public DateTime? LastSyncDateSales { get; set; }
        public DateTime? LastSyncDatePurchase { get; set; }

        public decimal TotalPurchase { get; set; }
        public string Store_Area { get; set; }
    }
    public class FFAppSalesReportDocumentList
    {
        public string DocType { get; set; }
        public string DocNo { get; set; }
        public decimal DocTotal { get; set; }
        public string StoreName { get; set; }
        public string StoreCode { get; set; }
    }
    public class FFAppSalesInvoiceDetails
    {
        /// <summary>
        /// Qty is a nullable Int32, so it holds whole quantities only and null when absent.
        /// </summary>
        public Int32? Qty { get; set; }
        public decimal? Sid_Total { get; set; }
        public string ProductName { get; set; }
    }
}
