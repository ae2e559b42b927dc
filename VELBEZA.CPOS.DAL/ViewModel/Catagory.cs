/*
 * Holds a product category with its products kept as one productlist string, category product rows
 * that each carry TotalRecord, and a filter with optional paging and search text.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System.ComponentModel.DataAnnotations;

    public class Catagory
    {
        public long? Id { get; set; }

        public string ProductCatName { get; set; }       
       
        public string productlist { get; set; }
    }

    public class CatagoryProducts
    {
       
        public long? Id { get; set; }
        public string ProductName { get; set; }
        public long? TotalRecord { get; set; }
    }

    public class CatagoryFilter
    {
        public long? Catid { get; set; }
        public int? PageSize { get; set; }
        public int? PageNumber { get; set; }
        public string SearchText { get; set; }
    }

}
