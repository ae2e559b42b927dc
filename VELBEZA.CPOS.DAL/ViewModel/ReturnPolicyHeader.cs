/*
 * Models a store return policy: a header with stock, purchase and return amounts, a date range,
 * type, days and duration, plus a list of ReturnPolicyDetail invoice rows. StoreCodeWiseData
 * carries per-store selection and notification state. Properties are tagged with IgnoreLogging and
 * LoggingPrimaryKey from the change-tracking helper module.
 */
using Ethics.HelperModules.ChangeTracking;
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
	public class ReturnPolicyHeader
	{
        
        [IgnoreLogging]
        public int? Id { get; set; }

        /// <summary>
        /// StoreCode is the header's only LoggingPrimaryKey, while Id, FromDate, ToDate and the
        /// detail list carry IgnoreLogging.
        /// </summary>
        [LoggingPrimaryKey]
        public string StoreCode { get; set; }

		public int? StoreId { get; set; }

		public decimal? InitialOpeningStock { get; set; }

		public decimal? PurchaseDuringPeriod { get; set; }

		public decimal? OpeningReturnAmount { get; set; }

		public decimal? TotalPurchase { get; set; }

		public decimal? TotalReturn { get; set; }

        [IgnoreLogging]
        public DateTime? FromDate { get; set; }

        [IgnoreLogging]
        public DateTime? ToDate { get; set; }

		public int? Type { get; set; }

		public int? Days { get; set; }

		public int? Duration { get; set; }

		public string StateNames { get; set; }

		public string StoreCodes { get; set; }

		public string StoreTypes { get; set; }

		public string Description { get; set; }

		public string TypeName { get; set; }

        [IgnoreLogging]
        public List<ReturnPolicyDetail> ReturnPolicyDetail { get; set; }
	}

	public class ReturnPolicyDetail
	{

        /// <summary>
        /// Id carries both LoggingPrimaryKey and IgnoreLogging; stringInvoice is the only property
        /// of this class without IgnoreLogging.
        /// </summary>
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? Id { get; set; }

        [IgnoreLogging]
        public string InvoiceId { get; set; }

        /// <summary>
        /// DisplayName sets the label that System.ComponentModel consumers, such as a
        /// PropertyDescriptor, show for this property.
        /// </summary>
        [IgnoreLogging]
        [System.ComponentModel.DisplayName("Invoice No")]
        public string InvoiceNo { get; set; }

        [IgnoreLogging]
        public decimal? InvoiceAmount { get; set; }

        public string stringInvoice { get; set; }

    }

    public class StoreCodeWiseData
    {
        /// <summary>
        /// New instances start unselected with an empty StoreCode; every other field stays null.
        /// </summary>
        public StoreCodeWiseData()
        {
            selected = false;
            StoreCode = string.Empty;
        }
        public string StoreCode { get; set; }
        public int? Type { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public bool? IsDisplay { get; set; }
        public int? NotificationSent { get; set; }
        public bool? selected { get; set; }
        public int? StoreId { get; set; }
    }
}
