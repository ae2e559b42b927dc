/*
 * One store type definition: name, active flag, sign-up and software fees, Intial, DlMendatory
 * flag, area, first stock amount, ERP id and state; every field may be null.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosStoreTypeMaster
    {
        public long? Id { get; set; }
        public string StoreType { get; set; }

        public bool? IsActive { get; set; }

        public decimal? SignUpFees { get; set; }


        public decimal? SofwareFees { get; set; }

        public string Intial { get; set; }
        public bool? DlMendatory { get; set; }

        public string StoreArea { get; set; }

        public decimal? FirstStock { get; set; }

        public long? stm_ErpId { get; set; }
        public string State { get; set; }
    }
}
