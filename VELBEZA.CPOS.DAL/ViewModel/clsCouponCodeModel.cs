/*
 * Carries a store code, mobile number, coupon code and a nullable sequential flag.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsCouponCodeModel
    {
        public string StoreCode { get; set; }
        public string MobileNo { get; set; }
        public string CouponCode { get; set; }
        public bool? isSequential { get; set; }
    }
}
