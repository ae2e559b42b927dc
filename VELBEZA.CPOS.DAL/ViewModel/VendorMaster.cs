/*
 * Models for vendor synchronisation with the ERP. The incoming vendor carries its addresses, and
 * the reply pairs each CPOS id with its ERP id. ERP ids are nullable throughout, while CPOS ids
 * are plain longs.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>A vendor with its addresses as the ERP sends it to be synchronised.</summary>
    public class VendorMaster
    {
        public long? VendorERPId { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
        /// <summary>
        /// Not initialised, so a vendor sent without addresses has null here.
        /// </summary>
        public List<VendorAddressMaster> VendorAddresses { get; set; }
    }

    public class VendorAddressMaster
    {
        /// <summary>
        /// VendorId and VendorAddressId are non-nullable, so an address sent without them carries
        /// 0.
        /// </summary>
        public long VendorId { get; set; }
        public long VendorAddressId { get; set; }
        public long? VendorAddressERPId { get; set; }
        public string VendorAddress { get; set; }
        public string VendorZipCode { get; set; }
        public string VendorCity { get; set; }
        public string VendorCountry { get; set; }
        public string VendorState { get; set; }
        public int? VendorAdresTypeId { get; set; }
        public string VendorGSTRegnNo { get; set; }
        public string ContactPerson { get; set; }
        public string ContactNo { get; set; }
        /// <summary>
        /// Two licence slots follow, each made of a number, an expiry date and a document number.
        /// </summary>
        public string LicNo1 { get; set; }
        public DateTime? Expdate1 { get; set; }
        public string Docno1 { get; set; }
        public string LicNo2 { get; set; }
        public DateTime? Expdate2 { get; set; }
        public string Docno2 { get; set; }
        public string VendorAddressName { get; set; }
        public string VendorStreet { get; set; }
        public string VendorBlock { get; set; }
        public int? VendorLineNum { get; set; }
        public string VendorBuilding { get; set; }
    }

    /// <summary>The CPOS ids given back to the ERP for a synchronised vendor and its addresses.</summary>
    public class VendorSyn
    {
        /// <summary>
        /// Unlike VendorERPId, this id is never null; an unset value reads as 0.
        /// </summary>
        public long VendorCPOSId { get; set; }
        public long? VendorERPId { get; set; }
        /// <summary>
        /// Starts as an empty list, so address results can be appended directly.
        /// </summary>
        public List<VendorAddressSync> vendorAddressSyncs { get; set; } = new List<VendorAddressSync>();
    }

    /// <summary>
    /// Pairs one address's CPOS id with its ERP id.
    /// </summary>
    public class VendorAddressSync
    {
        public long VendorAddressCPOSId { get; set; }
        public long? VendorAddressERPId { get; set; }
    }
}
