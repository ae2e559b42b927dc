/*
 * Carries a master-data search request: the list to query, search text and paging values.
 */
using VELBEZA.CPOS.DAL.Extension;

namespace VELBEZA.CPOS.BAL
{
    public class FilterData
    {
        public MasterDataEnum masterDataEnum { get; set; }
        public string SearchText { get; set; }

        public int PageNo { get; set; }
        public int PageSize { get; set; }
    }
}
