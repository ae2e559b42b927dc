/*
 * SchemeStoreMappingViewModel links a scheme header id to a store, a state and a store type, each
 * by both id and code, with nullable created and updated audit fields. SchemeTransection holds a
 * store code, a date range and SP_STATUS.
 */
using Ethics.HelperModules.ChangeTracking;
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeStoreMappingViewModel
    {
        public long? Id { get; set; }
        public long? SCHeaderID { get; set; }
        public int? StoreId { get; set; }
        public string StoreCode { get; set; }
        public int? StateId { get; set; }
        public string StateCode { get; set; }
        public int? StoreTypeId { get; set; }
        public string StoreType { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string StateName { get; set; }
        
        

    }
    public class SchemeTransection {
        public string StoreCode { get; set; }
        /// <summary>
        /// Non-nullable, so unset dates read DateTime.MinValue.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string SP_STATUS { get; set; }
    }
}
