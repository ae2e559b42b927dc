/*
 * Groups everything that defines one coupon slab: a header with validity dates, discount rules and
 * code generation settings, the generated coupon codes, and the product and store mappings. Child
 * records link back through a nullable CouponSlabId. Header properties carry change-tracking
 * attributes from the helper module: CouponSlabId is the logging key, ToDate and IsStatus carry
 * display names, and every other header property is marked IgnoreLogging.
 */
using System;
using System.Collections.Generic;
using Ethics.HelperModules.ChangeTracking;
using System.ComponentModel;


namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class CouponSlabModel
    {
        public CouponSlabHeader CouponSlabHeader { get; set; }
        public List<CouponCodeDetails> CouponCodeDetails { get; set; }
        public List<CouponSlabProductMapping> ProductsList { get; set; }
        public List<CouponSlabStoreMapping> StoreList { get; set; }

    }
    public class CouponSlabHeader
    {
        [LoggingPrimaryKey]
        public long? CouponSlabId { get; set; }
        [IgnoreLogging]
        public string CouponSlabName { get; set; }
        [IgnoreLogging]
        public DateTime? FromDate { get; set; }
        [DisplayName("ToDate")]
        public DateTime? ToDate { get; set; }
        [IgnoreLogging]
        public bool? HasBeforeTax { get; set; }
        [IgnoreLogging]
        public bool? IsAutoUpload { get; set; }
        [IgnoreLogging]
        public bool? HasPercentage { get; set; }
        [IgnoreLogging]       
        public decimal? DiscountAmount { get; set; }
        [IgnoreLogging]       
        public decimal? MinBillAmount { get; set; }
        [IgnoreLogging]       
        public decimal? MaxCustomerUsage { get; set; }
        [DisplayName("Status")]
        public bool? IsStatus { get; set; }
        [IgnoreLogging]
        public bool? IsAllowedProduct { get; set; }

        [IgnoreLogging]
        public string PaymentMode { get; set; }
        /// <summary>
        /// Created and updated dates are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [IgnoreLogging]
        public DateTime CouponSlabCreatedDate { get; set; }
        [IgnoreLogging]
        public DateTime CouponSlabUpdatedDate { get; set; }
        [IgnoreLogging]
        public bool? HasSequential { get; set; }

        [IgnoreLogging]
        public string Prefix { get; set; }
        [IgnoreLogging]
        public string State { get; set; }
        [IgnoreLogging]
        public string StoreCode { get; set; }
        [IgnoreLogging]
        public string StoreCategoryId { get; set; }
        /// <summary>
        /// Length and CouponQty are non-nullable ints, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        [IgnoreLogging]
        public int Length { get; set; }
        [IgnoreLogging]
        public int CouponQty { get; set; }
    }
    public class CouponCodeDetails
    {
        public long? CouponCodeId { get; set; }
        public long? CouponSlabId { get; set; }
       public int? Srno { get; set; }
       public string CouponCodeValue { get; set; }
       public int? Qty { get; set; }
    }
    public class CouponSlabProductMapping
    {
        public long? CouponSlabId { get; set; }
        public long? MmId { get; set; }
        public long? McmId { get; set; }
    }
    public class CouponSlabStoreMapping
    {
        public long? CouponSlabId { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// StoreCategoryId is int? here but a string on the header, so values need converting
        /// between the two.
        /// </summary>
        public int? StoreCategoryId { get; set; }
        public string State { get; set; }
    }
}
