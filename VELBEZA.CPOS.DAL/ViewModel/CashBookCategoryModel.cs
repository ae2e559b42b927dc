/*
 * Describes one cash book category: a decimal id, a name and two boolean flags.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class CashBookCategoryModel
    {
        public decimal expCat_Id { get; set; }

        public string expCat_Name { get; set; }

        public bool expCat_IsActive { get; set; }

        public bool isexpenseincomecategory { get; set; }
    }
}
