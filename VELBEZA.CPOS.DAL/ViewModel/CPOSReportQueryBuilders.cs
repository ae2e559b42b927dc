/*
 * Carries the settings of one configurable report page, such as paging, export name, date-range
 * defaults, history, table name and which request, email and Excel controls show, plus default
 * filter field and value pairs.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   public  class CPOSReportQueryBuilders
    {

        public int?  PageId{ get; set; }
        public string ReportName  { get; set;}
        public bool?  IsPagingEnable  { get; set;}
        public string ExportReportName  { get; set;}
        public int? ViewButtonsSum  { get; set;}
        public string HasFromToDateField  { get; set;}
        public int? DefDateDurationInDays  { get; set;}
        public bool?  ShowHistory  { get; set;}
        public string TableName { get; set; }
        /// <summary>
        /// Unlike the bool? flags, this and IsEmailSchedulerVisible are int?, so callers compare
        /// numbers.
        /// </summary>
        public int? IsRequestReportVisible  { get; set;}
        public List<CPOSReportQueryBuilderFilter> lstFilterData { get; set; }
        public int? IsEmailSchedulerVisible { get; set; }
        public Boolean? isExcelDialogComponentVisible { get; set; }
    }

    public class CPOSReportQueryBuilderFilter
    {

        public string DefaultSearchField { get; set; }
        public string DefaultSearchValue { get; set; }
    }
}
