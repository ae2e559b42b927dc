/*
 * Holds one store's incentive row: contact and bank details, sales figures, and paid and
 * to-be-paid amounts. Alongside them are string members named MonthlySale, RealTimeSale and
 * TotalPaidIncentiveAsOnDate.
 */
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class USP_FinanceIncentiveCalculator
    {
        public string Sih_Store_Code { get; set; }

        public string Store_Name { get; set; }

        public string Store_Contact_Person { get; set; }

        public string Email_ID { get; set; }

        public string Mobile_No { get; set; }

        /// <summary>
        /// MONTHALY_SALES and MonthlySale are independent properties; nothing here keeps the
        /// decimal and string forms in step.
        /// </summary>
        public decimal? MONTHALY_SALES { get; set; }

        public decimal? REAL_TIME_SALES { get; set; }

        /// <summary>
        /// The paid and to-be-paid amounts are non-nullable and read as 0 when unset, unlike the
        /// two nullable sales figures.
        /// </summary>
        public decimal TOTAL_PAID_AMOUNT { get; set; }

        public decimal INCENTIVE_TO_BE_PAID { get; set; }

        public string AadharNo { get; set; }

        public string BankName { get; set; }

        public string BankAccNo { get; set; }

        public string IFSCCode { get; set; }

        public string MonthlySale { get; set; }

        public string RealTimeSale { get; set; }
        
        public string TotalPaidIncentiveAsOnDate { get; set; }

        /// <summary>
        /// TotalRecord is repeated on each row, so a paged result can carry its overall count.
        /// </summary>
        public int? TotalRecord { get; set; }
    }
}
