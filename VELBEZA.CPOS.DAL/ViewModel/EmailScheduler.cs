/*
 * Describes one scheduled email report: its query, recipients, subject, body, trigger time,
 * attachment file name, page and last run.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class EmailScheduler
    {
        public int ES_Id { get; set; }
        public string ES_Query { get; set; }
        public string ES_To { get; set; }
        public string ES_CC { get; set; }
        public string ES_Subject { get; set; }
        public string ES_Body { get; set; }
        public string ES_TriggerTime { get; set; }
        public DateTime? ES_LastExcutionDateTime { get; set; }
        public string ES_FileName { get; set; }
        public int PageId { get; set; }
        /// <summary>
        /// FilterArray carries the report filters; ES_IsStoredProcedure is nullable, so an unset
        /// value reads as null, not false.
        /// </summary>
        public CposFilter FilterArray { get; set; }
        public bool? ES_IsStoredProcedure { get; set; }
    }
}
