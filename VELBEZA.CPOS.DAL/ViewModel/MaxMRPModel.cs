/*
 * Pairs a product's code, name and unit name with a MaximumMRP that defaults to 0.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class MaxMRPModel
    {
        public string Mm_Code { get; set; }
        public string Mm_Name { get; set; }
        public string Uom_Name { get; set; }
        public decimal MaximumMRP { get; set; }

    }
}
