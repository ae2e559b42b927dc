/*
 * Holds one document's e-invoice and e-way bill values in a single flat object. It runs from the
 * keys that find the document (DOC_KEY, DOC_TYP, BRANCH_ID, EI_DOC_ENTRY) to the values kept for
 * it (EI_IRN_NO, EI_ACK_NO, EI_EWB_NO and their dates), plus EI_FromDate and EI_ToDate for a date
 * range. The nullable DateTime fields stay null when a date is absent, while the int and long
 * fields fall back to 0.
 */
namespace EWayBill.DAL.Model
{
    using System;

    public class clsEInvoiceModel
    {
        public string SP_STATUS { get; set; }
        public string DOC_KEY { get; set; }
        public string DOC_TYP { get; set; }
        public int BRANCH_ID { get; set; }
        public long EI_DOC_ENTRY { get; set; }
        public string EI_DOC_TYPE { get; set; }
        public string EI_IRN_NO { get; set; }
        public string EI_ACK_NO { get; set; }
        public DateTime? EI_ACK_DATE { get; set; }
        public string EI_SIGN_INV { get; set; }
        public string EI_SIGN_QR_CODE { get; set; }
        public string EI_EWB_NO { get; set; }
        public DateTime? EI_EWB_DT { get; set; }
        public DateTime? EI_EWB_VALID_TILL { get; set; }
        /// <summary>
        /// Raw image bytes, unlike EI_ImagePath, which holds a path as text.
        /// </summary>
        public byte[] EI_QR_IMAGE { get; set; }
        public string EI_USER_NAME { get; set; }
        public string EI_PASSWORD { get; set; }
        public string EI_TRANS_ID { get; set; }
        public string EI_TRANS_NAME { get; set; }
        public string EI_TRANS_MODE { get; set; }
        public int EI_DISTANCE { get; set; }
        public string EI_LR_NO { get; set; }
        public string EI_LR_DT { get; set; }
        public string EI_VEH_NO { get; set; }
        public string EI_VEH_TYP { get; set; }
        public string EI_RESP_JSON { get; set; }
        public int EI_USER { get; set; }
        public string EI_DOC_NO { get; set; }
        public string EI_ImagePath { get; set; }
        public long Po_Key { get; set; }
        public string storeCode { get; set; }


        public DateTime? EI_FromDate { get; set; }
        public DateTime? EI_ToDate { get; set; }
    }
}
