/*
 * Holds one store's follow-up remark, with optional id, tab and date, plus Commonfilter's
 * inherited filter fields.
 */
using System;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.FollowUp
{
    public class FollowUpRemarks : Commonfilter
    {
        public long? Id { get; set; }
        public long StoreId { get; set; }
        public int? TabId { get; set; }
        public DateTime? FollowupDate { get; set; }
        public string Remarks { get; set; }
    }
}
