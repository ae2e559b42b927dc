/*
 * Holds a product's code, name and three non-nullable rates: purchase, sale and MRP.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class MedicineRate
    {
        public string Mm_Code { get; set; }
        public string Mm_Name { get; set; }
        public decimal Mm_PurRate { get; set; }
        public decimal Mm_SaleRate { get; set; }
        public decimal Mm_MRP { get; set; }
    }
}
