/*
 * Describes one configurable report: its name, the query text, and nullable flags saying which
 * filters, paging, export and stored-procedure handling apply.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReportQueryBuilder
    {
        public int ReportId { get; set; }
        public string ReportName { get; set; }
        public string ReportQuery { get; set; }
        /// <summary>
        /// Each Is- flag is a nullable bool, so null, true and false are three distinct states for
        /// code reading it.
        /// </summary>
        public bool? IsFromToDate { get; set; }
        public bool? IsItemCode { get; set; }
        public bool? IsStoreCode { get; set; }
        public bool? IsMonthAndYear { get; set; }
        /// <summary>
        /// CreatedBy and CreatedOn are required value types, while the update pair is nullable.
        /// </summary>
        public int CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public int? UpdatedBy { get; set; }
        public DateTime? UpdateOn { get; set; }
        public bool? IsStoredProcedure { get; set; }
        public bool? IsPagingEnable { get; set; }

        public bool? IsState { get; set; }

        /// <summary>
        /// IsExport
        /// </summary>
        public bool? IsExport { get; set; }

        public Int16? ReportType { get; set; }
    }
}
