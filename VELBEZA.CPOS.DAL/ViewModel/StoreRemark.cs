/*
 * NotificationRemark holds one dated remark for a store at a named stage; NotificationRemarkFilter
 * adds a nullable StoreId to what Commonfilter provides.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class NotificationRemark
    {

        public Nullable<int> StoreId { get; set; }
        public string StoreNo { get; set; }
        public Nullable<DateTime> RemarkDate { get; set; }
        public string Stage { get; set; }
        public string Remarks { get; set; }
    }


    public class NotificationRemarkFilter : Commonfilter
    {
        public Nullable<int> StoreId { get; set; }
    }
}
