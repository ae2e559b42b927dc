/*
 * One push notification: document type and number, subject, description, date, HTML flag and type;
 * unset value fields read as 0, false or DateTime.MinValue.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosPushNotification
    {
        public Int64 PPN_ID { get; set; }
        public string PPN_DOC_TYPE { get; set; }
        public string PPN_DOC_NO { get; set; }
        public string PPN_SUB { get; set; }
        public string PPN_DESCRIPTION { get; set; }
        public DateTime PPN_DATE { get; set; }
        public bool PPN_IS_HTML { get; set; }
        public int PPN_TYPE { get; set; }  
    }
}
