/*
 * Holds one store payment record as plain properties with no logic beyond the constructor: payment
 * medium, amounts, payer and payee bank details, cheque and GST fields, and attached file lists.
 * Store_Id is the one property marked LoggingPrimaryKey. The other properties carry either a
 * DisplayName equal to their own name or IgnoreLogging.
 */
using Ethics.HelperModules.ChangeTracking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PaymentDetails
    {
        /// <summary>
        /// Nullable, so a record can exist here without a store id.
        /// </summary>
        [LoggingPrimaryKey]
        public long? Store_Id { get; set; }
        [IgnoreLogging]
        public string Payment_StoreType { get; set; }
        [DisplayName("Payment_Medium")]
        public string Payment_Medium { get; set; }
        [DisplayName("Amount")]
        public decimal Amount { get; set; }
        [DisplayName("Payment_RefNo")]
        public string Payment_RefNo { get; set; }
        [DisplayName("Payment_PayerName")]
        public string Payment_PayerName { get; set; }
        [DisplayName("Payment_PayerBank")]
        public string Payment_PayerBank { get; set; }
        [DisplayName("Payment_PayerACno")]
        public string Payment_PayerACno { get; set; }
        [DisplayName("Payment_PayeeName")]
        public string Payment_PayeeName { get; set; }
        [DisplayName("Payment_PayeeBank")]
        public string Payment_PayeeBank { get; set; }
        [DisplayName("Payment_PayeeAcnNo")]
        public string Payment_PayeeAcnNo { get; set; }
        [IgnoreLogging]
        public bool? PaymentConfirmed { get; set; }
        [DisplayName("Payment_ExtraPayee")]
        public string Payment_ExtraPayee { get; set; }
        [DisplayName("Receive_amount")]
        public decimal Receive_amount { get; set; }
        [DisplayName("Remaining_amount")]
        public decimal Remaining_amount { get; set; }
        [DisplayName("Payment_Receive_Date")]
        public DateTime? Payment_Receive_Date { get; set; }
        [IgnoreLogging]
        public DateTime? Payment_Receive_Time { get; set; }
        [IgnoreLogging]
        public string GstNoFrontPath { get; set; }
        public string GstNoBackPath { get; set; }
        [IgnoreLogging]
        public string GstType { get; set; }
        [IgnoreLogging]
        public string GstNo { get; set; }
        [IgnoreLogging]
        public string GstNoFrontName { get; set; }
        [IgnoreLogging]
        public string GstNoBackName { get; set; }
        [DisplayName("IFSCCode")]
        public string IFSCCode { get; set; }

        [IgnoreLogging]
        public string CheQueNo { get; set; }
        [IgnoreLogging]
        public DateTime? CheQueDate { get; set; }

        /// <summary>
        /// Only PaymentMode is created here. PaymentDetailPath stays null until a caller assigns
        /// it, so readers must check it for null.
        /// </summary>
        [IgnoreLogging]
        public PaymentDetails()
        {
            PaymentMode = new List<Object>();
        }
        [IgnoreLogging]
        public List<Object> PaymentMode { get; set; }
        [IgnoreLogging]
        public List<Object> PaymentDetailPath { get; set; }
        [IgnoreLogging]
        public string PaymentDetailName { get; set; }
    }
}
