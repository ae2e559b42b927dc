/*
 * Holds a medicine code and a separate MedicineCodeWithName string.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeBillMedicine
    {
        public string MedicineCodeWithName { get; set; }
        public string MedicineCode { get; set; }
    }
}
