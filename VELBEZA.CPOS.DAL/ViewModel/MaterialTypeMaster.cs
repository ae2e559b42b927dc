/*
 * Holds a material type's id, name, ErpId and active flag, each value type nullable.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class MaterialTypeMaster
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public long? ErpId { get; set; }
        public bool? IsActive { get; set; }
    }
}
