/*
 * One dashboard medicine row; Sr_No may be null, but Dc_Code is a non-nullable long.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DashboardMedicineList
    {
        public long? Sr_No { get; set; }
        public long Dc_Code { get; set; }
        public string Mm_Name { get; set; }
        public string Mcm_Name { get; set; }
    }
}
