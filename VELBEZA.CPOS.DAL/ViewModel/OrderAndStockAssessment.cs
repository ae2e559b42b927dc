/*
 * Filters an order and stock assessment by optional date range, state, store category, store,
 * product category, product and a TopNProduct value held as a string.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OrderAndStockAssessment
    {
        public DateTime? fromdate { get; set; }
        public DateTime? todate { get; set; }
        public string state_Id { get; set; }
        public string Store_Ctagory_Id { get; set; }
        public string StoreNo { get; set; }
        public string ProductCategory { get; set; }
        public string product { get; set; }
        public string TopNProduct { get; set; }

    }
}
