/*
 * Scheme search filter extending Commonfilter, with type and status as strings and ids nullable.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeSearchVM: Commonfilter
    {
        public int? StoreTypeId { get; set; }
        public string SchemeTypeId { get; set; }
        public string SchemeStatus { get; set; }
        public int? SchemeMaterialId { get; set; }
    }
}
