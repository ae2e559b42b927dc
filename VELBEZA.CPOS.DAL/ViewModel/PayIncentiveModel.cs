/*
 * Incentive payment row for a store, split by month, year and batch. It carries an amount, a date,
 * UtcNumber and a nullable TotalRecord count.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PayIncentiveModel
    {
        public int Id { get; set; }
        public string StoreCode { get; set; }
        public int? Month { get; set; }
        public int? BatchNo { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? Date { get; set; }
        public int? Year { get; set; }
        public string UtcNumber { get; set; }
        public int? TotalRecord { get; set; }
    }
}
