/*
 * One other-brand product entry: id, name, sale ratio, maker, price, active flag and a UserId, all
 * nullable.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ProductOtherBrandMaster
    {
        public int? OBM_Id { get; set; }
        public string OBM_Name { get; set; }
        public decimal? OBM_SaleRatio { get; set; }
        public string OBM_MfgBy { get; set; }
        public decimal? OBM_Price { get; set; }
        public bool? OBM_Active { get; set; }
        public int? UserId { get; set; }
    }
}
