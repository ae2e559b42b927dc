/*
 * Holds the ids returned from a medicine sync: each CPOS record's id paired with its ERP id, with
 * the same pairing for its detail rows.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.OdooSync
{
    public class MedicineRespose
    {
        /// <summary>
        /// The detail list starts empty rather than null, so callers can add to it or loop over it
        /// without a null check.
        /// </summary>
        public MedicineRespose() { 
            this.MedicineDetailResponse = new List<MedicineDetailResponse>();
        }
        public int CPOSId { get; set; }
        public int ErpId { get; set; }
        public List<MedicineDetailResponse> MedicineDetailResponse { get; set; }
    }

    public class MedicineDetailResponse
    {
        public MedicineDetailResponse() { }
        public int CPOSDetailId { get; set; }
        public int MedicineDetailErpId { get; set; }
    }
}
