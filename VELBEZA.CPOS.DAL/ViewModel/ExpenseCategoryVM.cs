/*
 * Holds an expense category's nullable id, its name and a nullable active flag.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ExpenseCategoryVM
    {
        public Nullable<long> expCat_Id { get; set; }
        public string expCat_Name { get; set; }
        public Nullable<bool> IsActive { get; set; }
    }
}
