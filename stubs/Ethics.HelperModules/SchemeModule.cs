// Stand-in for the maker's Ethics.SchemeModule.Entities (not available): a discount scheme and its products.
using System;
using System.Collections.Generic;

namespace Ethics.SchemeModule.Entities
{
    public class SchemeMaster
    {
        public int SM_Id { get; set; }
        public string SM_Title { get; set; }
        public int? SM_Scheme_Type { get; set; }
        public int? SM_DiscountType { get; set; }
        public int? SM_DiscountOn { get; set; }
        public int? SM_EffectOn { get; set; }
        public int? SM_ValueUpOn { get; set; }
        public decimal? SM_SchemeValue { get; set; }
        public DateTime? SM_FromDate { get; set; }
        public DateTime? SM_ToDate { get; set; }
        public string SM_Product_Code { get; set; }
        public List<SchemeProduct> Products { get; set; }
    }

    public class SchemeProduct
    {
        public long SP_Product_Id { get; set; }
    }
}
