/*
 * One line of a purchase return: item, batch, unit, quantity, free quantity, rate, amount and
 * remarks, with Prd_PrhId, Prd_PidKey, Prd_PidSrNo and Prd_PihKey linking it to other records.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PurchaseReturnDetailModel
    {
        public Int64 Prd_Id { get; set; }
        public Int64? Prd_PrhId { get; set; }
        public int? Prd_SrNo { get; set; }
        public Int64? Prd_MmId { get; set; }
        public string Prd_BatchNo { get; set; }

        public int? Prd_UomId { get; set; }
        public decimal? Prd_Qty { get; set; }
        public decimal? Prd_Rate { get; set; }
        public decimal? Prd_Amount { get; set; }
        public string Prd_Remarks { get; set; }
        public int? Prd_PidKey { get; set; }
        public int? Prd_LmId { get; set; }

        public decimal? Prd_FreeQty { get; set; }

        public int? Prd_PidSrNo { get; set; }
        
        public Int64? Prd_PihKey { get; set; }
        
        /// <summary>
        /// prh_Id is a non-nullable long, separate from the nullable Prd_PrhId; an unset prh_Id
        /// reads as 0.
        /// </summary>
        public long prh_Id { get; set; }


    }
}
