/*
 * Scheme header with name, validity dates, status, type and basket rules. It holds the target
 * states, store codes and store types as strings, and its slabs as a list of
 * SchemeDetailViewModel. As in the detail model, DisplayName gives labels and SchemeID is the
 * LoggingPrimaryKeyAttribute property. IgnoreLogging marks the id, UserId, StateIds, the slab list
 * and ItemCodes.
 */
using Ethics.HelperModules.ChangeTracking;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeHeaderViewModel
    {
        [LoggingPrimaryKeyAttribute]
        [IgnoreLogging]
        public long? SchemeID { get; set; }
        [DisplayName("Scheme Name")]
        public string SchemeName { get; set; }
        [DisplayName("Scheme Desc")]
        public string SchemeDesc { get; set; }
        [DisplayName("Scheme From Date")]
        public DateTime? SchemeFromDate { get; set; }
        [DisplayName("Scheme To Date")]
        public DateTime? SchemeToDate { get; set; }
        [DisplayName("Scheme Status")]
        public bool? SchemeStatus { get; set; }

        public int? SchemeTypeID { get; set; }
        [DisplayName("Custome Apponly oneTime")]
        public bool? CustApponlyoneTime { get; set; }
        [DisplayName("Incremental Count")]
        public int? IncrementalCount { get; set; }
        [DisplayName("Total Baske tQty")]
        public int? TotalBasketQty { get; set; }
        [DisplayName("Unique Mat Count")]
        public int? UniqueMatCount { get; set; }
        [IgnoreLogging]
        public int? UserId { get; set; }
        /// <summary>
        /// StateIds carries IgnoreLogging, while its StateNames companion has a DisplayName.
        /// </summary>
        [IgnoreLogging]
        public string StateIds { get; set; }
        [DisplayName("State Name")]
        public string StateNames { get; set; }

        [DisplayName("Store Code")]
        public string StoreCodes { get; set; }
        [DisplayName("Store Type Name")]
        public string StoreTypes { get; set; }

        [IgnoreLogging]
        public List<SchemeDetailViewModel> SchemeDetails { get; set; }
        [IgnoreLogging]
        public string ItemCodes { get; set; }
        /// <summary>
        /// SchemeMandatory through categoryId carry no attributes.
        /// </summary>
        public bool? SchemeMandatory { get; set; }
        public bool? IsBeforeTax { get; set; }
        public long? categoryId { get; set; }

    }
    /// <summary>
    /// Holds only the StateNames and StoreTypes strings that also appear on the header.
    /// </summary>
    public class StoreCodeFilter {
        public string StateNames { get; set; }
        public string StoreTypes { get; set; }

    }
    
}
