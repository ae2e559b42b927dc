/*
 * Two flat view models, one for a store and one for its addresses. Each carries the CPOS StoreId
 * and StoreCode alongside the ERPId of the matching ERP record.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OdooStoreDetailVM
    {
        public long StoreId { get; set; }
        public string StoreCode { get; set; }
        public string StoreName { get; set; }
        public string StoreContactNumber { get; set; }
        public string StoreAreaName { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Pincode { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// DateOfOpening and IsActive are nullable, so an absent value stays null rather than
        /// taking a default.
        /// </summary>
        public DateTime? DateOfOpening { get; set; }
        public string Category { get; set; }
        public string GSTNo { get; set; }
        public string AadharNo { get; set; }
        public string BankAccountNo { get; set; }
        public string BankName { get; set; }
        public string IFSCCode { get; set; }
        public string DrugLic1 { get; set; }
        public string DrugLic2 { get; set; }
        public string DrugLicC { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// ERPId is a non-nullable int, so a missing id reads as 0.
        /// </summary>
        public int ERPId { get; set; }
    }

    public class OdooStoreAddressVM
    {
        /// <summary>
        /// Id is the address's own key; StoreId links it to its store.
        /// </summary>
        public long Id { get; set; }
        public long StoreId { get; set; }
        public string StoreCode { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string ZIP { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// AddressType is free text; no fixed set of values is enforced here.
        /// </summary>
        public string AddressType { get; set; }
        public int ERPId { get; set; }
    }
}
