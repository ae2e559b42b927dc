/*
 * Carries a cash book entry's status change, and a response whose header and detail lists are
 * typed as object, so any row shape serializes as it is.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System.Collections.Generic;
    public class CashBookVM
    {
        public long? Id { get; set; }
        public string Status { get; set; }
        public string Remark { get; set; }
    }
    public class CashBookResponse
    {
       
            public object Header { get; set; }
            public List<object> Details { get; set; }
            public List<object> AttachmentDetails { get; set; }
            public List<object> RejectDetails { get; set; }
            public List<object> CashBankDetails { get; set; }
        
    }

}
