/*
 * One line of a stock-out: item, batch, manufacture and expiry dates, MRP, and separate sales and
 * purchase quantity, rate and unit fields.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosStockOutDetailModel
    {
        public int? Stod_Key { get; set; }
        /// <summary>
        /// Stod_Stoh_Key is an int? while the header's Stoh_Key is a long?, so comparing them
        /// widens the int implicitly.
        /// </summary>
        public int? Stod_Stoh_Key { get; set; }
        public decimal? Stod_MmId { get; set; }
        public string Stod_BatchNo { get; set; }
        public DateTime? Stod_MnfDate { get; set; }
        public DateTime? Stod_ExpDate { get; set; }
        public decimal? Stod_SalesQty { get; set; }
        public decimal? Stod_SalesRate { get; set; }
        public int? Stod_SalesUom { get; set; }
        public decimal? Stod_Mrp { get; set; }
        public decimal? Stod_PurchaseQty { get; set; }
        public int? Stod_PurchaseUom { get; set; }
        public decimal? Stod_PurchaseRate { get; set; }
        public int? Stoh_LmId { get; set; }
    }
}
