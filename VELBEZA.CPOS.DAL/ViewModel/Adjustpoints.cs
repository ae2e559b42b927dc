/*
 * Holds store points adjustment values and scheme transaction report data. AdjustPointsVm carries
 * a store's current points, the adjustment, its sign and NewPoints. SchemeTransactionFilter
 * narrows a report by store and date range. The other two types are report rows.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class AdjustPointsVm
    {
        public long? pointId { get; set; }
        public string storeCode { get; set; }
        public string storeName { get; set; }
        public string Category { get; set; }
        public decimal? storePoints { get; set; }
        public decimal? AdjustPoints { get; set; }
        public decimal? NewPoints { get; set; }
        /// <summary>
        /// The direction of the adjustment is held as text, apart from the AdjustPoints amount.
        /// </summary>
        public string AdjustSign { get; set; }
        public string remarks { get; set; }
        public long? selectedGroupId { get; set; }
        public decimal? grpPoints { get; set; }

    }
    public class SchemeTransactionFilter
    {
        public long? storeId { get; set; }
        public string storeCode { get; set; }
        public string storeName { get; set; }
        public string storeCatagory { get; set; }
        public string storeType { get; set; }
        public DateTime? fromdate { get; set; }
        public DateTime? todate { get; set; }        
        
    }
    public class SchemeTransactionGroupOpening
    {
        public long id { get; set; }
        public long GrpId { get; set; }
        public string GrpName { get; set; }
        public string openingGRP { get; set; }
        public string closingGRP { get; set; }
        /// <summary>
        /// totalRecord sits on each row rather than on a wrapper, so a list of rows repeats it once
        /// per row.
        /// </summary>
        public long totalRecord { get; set; }
    }
    public class SchemeTransactionData
    {
        public long srNo { get; set; }
        public string particular { get; set; }
        /// <summary>
        /// These fields are non-nullable, so an unset date is DateTime.MinValue and unset amounts
        /// are 0.
        /// </summary>
        public DateTime transactionDate { get; set; }
        public string scheme { get; set; }
        public decimal credit { get; set; }
        public decimal debit { get; set; }
        public decimal balance { get; set; }
        public string transactionMode { get; set; }
        public string reason { get; set; }
        public string transactionType { get; set; }
        public string grupName { get; set; }
        public string sih_No { get; set; }
        public long totalRecord { get; set; }
       
    }
}
