/*
 * Medicine schedule entry with a nullable id, a code, a name and a nullable ERP id.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosMedicineScheduleModel
    {
        public int? ms_Id { get; set; }
        public string ms_Code { get; set; }
        public string ms_Name { get; set; }
        public long? ms_ErpId { get; set; }
    }
}
