/*
 * Brand master record with a name, sale ratio, manufacturer, price, active flag and ERP id. Every
 * field is nullable, so a partly filled record is allowed.
 */
using System.ComponentModel.DataAnnotations;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OtherBrandMasterModel
    {
        public long? OBM_Id { get; set; }
        public string OBM_Name { get; set; }
        public decimal? OBM_SaleRatio { get; set; }
        public string OBM_MfgBy { get; set; }
        public decimal? OBM_Price { get; set; }
        public bool? OBM_Active { get; set; }
        public long? OBM_ErpId { get; set; }
    }
}
