/*
 * One line of a sales return: item, batch, unit, quantity, rate, amount and remarks, with
 * Srd_SrhId, Srd_SidKey and the Sid_ and Srh_ fields linking it to other records.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosSalesReturnDetailsModel
    {
        public Int64? Srd_Id { get; set; }
        public Int64? Srd_SrhId { get; set; }
        public Int64? Srd_SrNo { get; set; }
        public int? Srd_MmId { get; set; }
        public string Srd_BatchNo { get; set; }
        public int? Srd_UomId { get; set; }
        public decimal? Srd_Qty { get; set; }
        public decimal? Srd_Rate { get; set; }
        public decimal? Srd_Amount { get; set; }
        public string Srd_Remarks { get; set; }
        public long? Srd_SidKey { get; set; }
        public long? Srd_LmId { get; set; }
        public long? Srd_SidSrNo { get; set; }
        public Int64? Sid_SihKey { get; set; }

        /// <summary>
        /// Sid_SihNo is a nullable decimal while Srh_SihNo below is a nullable int, so moving a
        /// value between them needs a conversion.
        /// </summary>
        public decimal? Sid_SihNo { get; set; }

        public int? Srh_SihNo { get; set; }
        public int? Srh_MmCode { get; set; }
    }
}
