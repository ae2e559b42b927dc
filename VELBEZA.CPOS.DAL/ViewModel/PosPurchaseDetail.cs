/*
 * One purchase line linked to an order by Pi_PoKey. It holds the Pi_Ind references, item id and
 * name, quantity, rate, discount, amounts, short-close quantity and the item's Mm_Code.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosPurchaseDetail
    {
        public long Id { get; set; }
        /// <summary>
        /// Id, Pi_Key, Pi_PoKey and Pi_SrNo are non-nullable, so every line carries a value for
        /// each of them, 0 when unset. All the other fields can be null.
        /// </summary>
        public decimal Pi_Key { get; set; }
        public decimal Pi_PoKey { get; set; }
        public long Pi_SrNo { get; set; }
        public decimal? Pi_InddKey { get; set; }
        public decimal? Pi_IndKey { get; set; }
        public long? Pi_IndSrNo { get; set; }
        public string Pi_IndNo { get; set; }
        public decimal? Pi_ItemId { get; set; }
        public string Pi_ItemName { get; set; }
        public int? Pi_Make { get; set; }
        public decimal? Pi_Qty { get; set; }
        public decimal? Pi_Rate { get; set; }
        public decimal? Pi_Disc { get; set; }
        public decimal? Pi_Disc_Val { get; set; }
        public decimal? Pi_Uom { get; set; }
        public decimal? Pi_Amt { get; set; }
        public decimal? Pi_Net_Amt { get; set; }
        public decimal? Pi_PiQty { get; set; }
        public string Pi_Remarks { get; set; }
        public decimal? Pi_ShortCloseQty { get; set; }
        public string Mm_Code { get; set; }
    }
}
