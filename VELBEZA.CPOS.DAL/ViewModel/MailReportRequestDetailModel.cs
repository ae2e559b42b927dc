/*
 * Describes one report request to be mailed: requester, report page, filter and export columns,
 * status, and the email fields with trigger time and last run.
 */
using Ethics.HelperModules.DataContext;
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class MailReportRequestDetailModel
    {
        public int Req_Id { get; set; }
        public int ReqBy { get; set; }
        public int ReportPageId { get; set; }
        public string FilterColumn { get; set; }
        public string Exportcolumn { get; set; }
        public string Status { get; set; }
        public string CSVFilterColumn { get; set; }
        public string ES_To { get; set; }
        public string ES_CC { get; set; }
        public string ES_Subject { get; set; }
        public string ES_Body { get; set; }
        public string ES_TriggerTime { get; set; }
        /// <summary>
        /// Non-nullable here, unlike in EmailScheduler, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ES_LastExcutionDateTime { get; set; }

        [IgnoreSqlParameterAttribute]
        public CposFilter cposFilter { get; set; }
    }
}
