/*
 * Carries a product code with nullable FromQty, ToQty and PurchaseRate and a non-nullable ERPId;
 * the response class pairs an Id with an ERPId.
 */
using System.Web;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OdooProductWiseRateMasterVM
    {
        public int Id { get; set; }
        public string ProductCode { get; set; }

        public int? FromQty { get; set; }

        public int? ToQty { get; set; }

        public decimal? PurchaseRate { get; set; }

        public int ERPId { get; set; }
    }

    public class OdooProductWiseRateMasterResponse
    {
        public int Id { get; set; }
        public int ERPId { get; set; }
    }
}
