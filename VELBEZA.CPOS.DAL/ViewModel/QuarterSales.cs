/*
 * Four nullable quarterly sales amounts; a null quarter is distinct from a zero one.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class QuarterSales
    {
        public decimal? Quarter1 { get; set; }
        public decimal? Quarter2 { get; set; }
        public decimal? Quarter3 { get; set; }
        public decimal? Quarter4 { get; set; }
    }
}
