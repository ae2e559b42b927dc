/*
 * Holds three row shapes named USP_MIS1 to USP_MIS3 and a Months lookup. The three rows share
 * ComponentCode, Amount and Remarks, and the first two also share ActionType; each has its own
 * party, account and transaction fields. In all three, Amount is the only numeric member, and it
 * is nullable. Months.GetAllMonths builds a new twelve-entry list each time it is called.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class USP_MIS1_Result
    {
        public string ReceivingPartyCode { get; set; }

        public string ReceivingPartyName { get; set; }
        public string TransactionCode { get; set; }
        public string TransactionKey { get; set; }
        public string ComponentCode { get; set; }
        public string ExpenseType { get; set; }
        public decimal? Amount { get; set; }
        public string Remarks { get; set; }
        public string ActionType { get; set; }

        public string AccountNumber { get; set; }

        public string PaymentMethod { get; set; }

        public string NarrationForPassBook { get; set; }


    }

    public class USP_MIS2_Result
    {
        public string UniqueAgencyCode { get; set; }

        public string ReceivingAgencyName { get; set; }
        public string AccountNumber { get; set; }
        public string IFSCCode { get; set; }
        public string ComponentCode { get; set; }
        public decimal? Amount { get; set; }
        public string Remarks { get; set; }
        public string ActionType { get; set; }
    }

    public class USP_MIS3_Result
    {
        public string SchemeSpecificTransactionID { get; set; }

        public string Project { get; set; }

        public string OfficeOrderNo { get; set; }

        /// <summary>
        /// Both dates are strings, so their format is whatever the source supplies, and they sort
        /// as text rather than as dates.
        /// </summary>
        public string OfficeOrderDate { get; set; }

        public string ActualTransactionDate { get; set; }
        public string ReceivingPartyName { get; set; }
        public string ComponentCode { get; set; }
        public string ExpenseType { get; set; }
        public decimal? Amount { get; set; }
        public string ExpenditureorRefund { get; set; }
        public string Remarks { get; set; }
    }

    public class Months
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Each call returns a new list, so a caller can change it without affecting later calls.
        /// The Ids run 1 to 12 like DateTime.Month, so a March date, with Month 3, finds the entry
        /// named March.
        /// </summary>
        public static System.Collections.Generic.List<Months> GetAllMonths() {
            return new System.Collections.Generic.List<Months>()
            {
                new Months() { Id = 1, Name = "January"},
                new Months() { Id = 2, Name = "February"},
                new Months() { Id = 3, Name = "March"},
                new Months() { Id = 4, Name = "April"},
                new Months() { Id = 5, Name = "May"},
                new Months() { Id = 6, Name = "June"},
                new Months() { Id = 7, Name = "July"},
                new Months() { Id = 8, Name = "August"},
                new Months() { Id = 9, Name = "September"},
                new Months() { Id = 10, Name = "October"},
                new Months() { Id = 11, Name = "November"},
                new Months() { Id = 12, Name = "December"}
            };
        }
    }
}
