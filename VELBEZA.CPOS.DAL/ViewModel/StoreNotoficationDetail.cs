/*
 * StoreNotoficationDetail is a store row with a chk selection flag and contact fields.
 * Notification carries a subject and body for a list of StoreList codes, with nullable sendEmail
 * and sendNotification flags.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class StoreNotoficationDetail
    {
        public bool chk { get; set; }
        public string  StoreNo { get; set; }
        public string Store_Name { get; set; }

        public string Store_Category { get; set; }
        public string Store_State { get; set; }

        public string Store_City { get; set; }
        public string Store_Email { get; set; }
        public string Store_PhoneNo { get; set; }
    }
    public class Notification {
        public List<StoreList> lstStore { get; set; }

        public string subject { get; set; }
        public string body { get; set; }

        public bool? sendEmail { get; set; }
        public bool? sendNotification { get; set; }
    }
}
