/*
 * StoreRemark pairs a store id and number with remark text. NotificationRead holds a store id with
 * a numeric Stage, unlike the string Stage on NotificationRemark.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class StoreRemark
    {
        public Nullable<int> StoreId { get; set; }
        public string StoreNo { get; set; }
        public string Remarks { get; set; }
    }

    public class NotificationRead
    {
        public Nullable<int> StoreId { get; set; }
        public Nullable<int> Stage { get; set; }
    }
}
