/*
 * GroupMaster carries one group's name, id, active flag and product ids packed into a single
 * string. GroupMasterFilter carries search text, paging values and a group id for listing.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class GroupMaster
    {
        public string newGroupName { get; set; }
        public long? GrpId { get; set; }
        public string Productids { get; set; }
        public bool? isActive { get; set; }
        public int? isCatagroyOrProduct { get; set; }
    }
    public class GroupMasterFilter
    {
        public string SearchText { get; set; }
        public int PageSize { get; set; }
        public int pageNo { get; set; }
        public long GrpId  { get; set; }
        public int isCatagoryOrProduct { get; set; }
    }
}
