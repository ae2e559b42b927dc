/*
 * One warehouse name with its nullable stock quantity.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class WarehouseStock
    {
        public string WarehouseName { get; set; }   
        public int? Quantity { get; set; }
    }
}
