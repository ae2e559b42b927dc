/*
 * Describes one slab of a scheme: its bill value range, the buy and free material with quantities
 * and batches, and a discount amount or percentage. DisplayName attributes give readable labels to
 * most fields. IgnoreLogging marks the id fields and the nested item list. The schemeData_new
 * string sits beside the schemeData list as a separate property.
 */
using Ethics.HelperModules.ChangeTracking;
using System.Collections.Generic;
using System.ComponentModel;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeDetailViewModel
    {
        [IgnoreLogging]
        public int? SCDeatilID { get; set; }
        /// <summary>
        /// SCHeaderID is the one property here tagged LoggingPrimaryKeyAttribute, and it also
        /// carries IgnoreLogging.
        /// </summary>
        [LoggingPrimaryKeyAttribute]
        [IgnoreLogging]
        public long? SCHeaderID { get; set; }
        [IgnoreLogging]
        public int? SlabNo { get; set; }
        [DisplayName("Slab Name")]
        public string SlabName { get; set; }
        [DisplayName("Bill From Value")]
        public double? BillFrom_Value { get; set; }
        [DisplayName("Bill To Value")]
        public double? BillTo_Value { get; set; }
        [DisplayName("Buy Material Code")]
        public string BuyItemCode { get; set; }
        [DisplayName("Buy Material Qty")]
        public int? BuyItemQty { get; set; }
        [DisplayName("Free Material Code")]
        public string FreeItemCode { get; set; }
        [DisplayName("Free Material Qty")]
        public int? FreeItemQty { get; set; }
        [DisplayName("Is Material Mandatory")]
        public bool? IsMatMandatory { get; set; }
        [DisplayName("Discount Amount")]
        public double? DiscAmt { get; set; }
        [DisplayName("Minimum Item Qty")]
        public int? MinItemDiscQty { get; set; }
        /// <summary>
        /// DiscPerc is a float, while DiscAmt and the bill range are doubles.
        /// </summary>
        [DisplayName("Discount Percentage")]
        public float? DiscPerc { get; set; }
        [DisplayName("Is Incremental Scheme")]
        public bool? IsIncrementalScheme { get; set; }
        [DisplayName("Customer Apply One Time")]
        public bool? CustApponlyoneTime { get; set; }
        /// <summary>
        /// The fields from here down to productMappingId carry no attributes, so they get no
        /// DisplayName label.
        /// </summary>
        public decimal? freeValueMrp { get; set; }
        public string freeItemBatch { get; set; }
        public string BuyItemBatch { get; set; }
        public bool? isBatchWise { get; set; }
        public long? productMappingId { get; set; }
        public string schemeData_new { get; set; }
        [IgnoreLogging]
        public List<clsSchemeDetailItemViewModel> schemeData { get; set; }
    }
}
