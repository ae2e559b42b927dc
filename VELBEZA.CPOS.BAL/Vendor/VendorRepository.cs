/*
 * Pushes one vendor and its addresses from an ERP feed into the local tables through two stored
 * procedures, and reports which local ids were assigned. SyncVendor first writes the master row.
 * Only when that call returns a nonzero id does it stamp that id on each address and send the
 * addresses one at a time. Each returned address id is written back onto the caller's address
 * object, and when it is positive it is paired with its ERP id in the result. The result goes into
 * the inherited response object rather than being returned directly.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using System;
using System.Data;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;


namespace VELBEZA.CPOS.BAL.Vendor
{
    public class VendorRepository : SyncRepository
    {
        public VendorRepository(UnitOfWork _sync) : base(_sync) { }

        /// <summary>
        /// Each procedure call is awaited in turn, so the addresses are sent only after the master
        /// id is known.
        /// </summary>
        public async Task<object> SyncVendor(VendorMaster vendorModel)
        {
            VendorSyn vendorSyn = new VendorSyn();

            DynamicParameters para = new DynamicParameters();
            // Convert.ToString returns an empty string for null, so a null ERP id is sent as 0.
            // Text fields are sent the same way, as empty strings rather than null.
            para.Add("@VendorERPId", string.IsNullOrEmpty(Convert.ToString(vendorModel.VendorERPId)) ? 0 : vendorModel.VendorERPId);
            para.Add("@VendorCode", string.IsNullOrEmpty(vendorModel.VendorCode) ? string.Empty : vendorModel.VendorCode);
            para.Add("@VendorName", string.IsNullOrEmpty(vendorModel.VendorName) ? string.Empty : vendorModel.VendorName);

            // The procedure's scalar result is the local vendor id. A value of 0 makes the method
            // skip every address below.
            vendorSyn.VendorCPOSId = await ExecuteScalarQueryAsync<long>("USP_Sync_VendorMaster", para, commandType: CommandType.StoredProcedure);
            vendorSyn.VendorERPId = vendorModel.VendorERPId;
            // Example: if the master call returns 0, no address is sent and response.Data holds
            // VendorCPOSId 0 next to the ERP id, with no address pairs.
            if (vendorSyn.VendorCPOSId != 0)
            {
                if (vendorModel.VendorAddresses != null && vendorModel.VendorAddresses.Count > 0)
                {
                    foreach (var vendorAddress in vendorModel.VendorAddresses)
                    {
                        // The foreign key comes from the master call just made and replaces any
                        // VendorId the caller supplied.
                        vendorAddress.VendorId = vendorSyn.VendorCPOSId;
                        para = new DynamicParameters();
                        // The incoming local address id is passed through as given, and a null id
                        // is sent as 0.
                        para.Add("@VendorAddressId", string.IsNullOrEmpty(Convert.ToString(vendorAddress.VendorAddressId)) ? 0 : vendorAddress.VendorAddressId);
                        para.Add("@VendorAddressERPId", string.IsNullOrEmpty(Convert.ToString(vendorAddress.VendorAddressERPId)) ? 0 : vendorAddress.VendorAddressERPId);

                        para.Add("@VendorId", string.IsNullOrEmpty(Convert.ToString(vendorAddress.VendorId)) ? 0 : vendorAddress.VendorId);
                        para.Add("@VendorAddress", string.IsNullOrEmpty(vendorAddress.VendorAddress) ? string.Empty : vendorAddress.VendorAddress);
                        para.Add("@VendorZipCode", string.IsNullOrEmpty(vendorAddress.VendorZipCode) ? string.Empty : vendorAddress.VendorZipCode);

                        para.Add("@VendorCity", string.IsNullOrEmpty(vendorAddress.VendorCity) ? string.Empty : vendorAddress.VendorCity);
                        para.Add("@VendorCountry", string.IsNullOrEmpty(vendorAddress.VendorCountry) ? string.Empty : vendorAddress.VendorCountry);

                        para.Add("@VendorState", string.IsNullOrEmpty(vendorAddress.VendorState) ? string.Empty : vendorAddress.VendorState);
                        para.Add("@VendorAdresTypeId", string.IsNullOrEmpty( Convert.ToString( vendorAddress.VendorAdresTypeId)) ? 0 : vendorAddress.VendorAdresTypeId);
                        para.Add("@VendorGSTRegnNo", string.IsNullOrEmpty(vendorAddress.VendorGSTRegnNo) ? string.Empty : vendorAddress.VendorGSTRegnNo);

                        para.Add("@ContactPerson", string.IsNullOrEmpty(vendorAddress.ContactPerson) ? string.Empty : vendorAddress.ContactPerson);
                        para.Add("@ContactNo", string.IsNullOrEmpty(vendorAddress.ContactNo) ? string.Empty : vendorAddress.ContactNo);

                        para.Add("@LicNo1", string.IsNullOrEmpty(vendorAddress.LicNo1) ? string.Empty : vendorAddress.LicNo1);
                        // A null expiry date goes out as a typed null DateTime rather than a
                        // default date, so Dapper sends a database null.
                        para.Add("@Expdate1", string.IsNullOrEmpty(Convert.ToString(vendorAddress.Expdate1)) ? (DateTime?)null : vendorAddress.Expdate1);
                        para.Add("@Docno1", string.IsNullOrEmpty(vendorAddress.Docno1) ? string.Empty : vendorAddress.Docno1);

                        para.Add("@LicNo2", string.IsNullOrEmpty(vendorAddress.LicNo2) ? string.Empty : vendorAddress.LicNo2);
                        para.Add("@Expdate2", string.IsNullOrEmpty(Convert.ToString(vendorAddress.Expdate2)) ? (DateTime?)null : vendorAddress.Expdate2);
                        para.Add("@Docno2", string.IsNullOrEmpty(vendorAddress.Docno2) ? string.Empty : vendorAddress.Docno2);
                        
                        para.Add("@VendorAddressName", string.IsNullOrEmpty(vendorAddress.VendorAddressName) ? string.Empty : vendorAddress.VendorAddressName);


                        para.Add("@VendorStreet", string.IsNullOrEmpty(vendorAddress.VendorStreet) ? string.Empty : vendorAddress.VendorStreet);
                        para.Add("@VendorBlock", string.IsNullOrEmpty(vendorAddress.VendorBlock) ? string.Empty : vendorAddress.VendorBlock);
                        para.Add("@VendorLineNum", string.IsNullOrEmpty(Convert.ToString(vendorAddress.VendorLineNum)) ? 0 : vendorAddress.VendorLineNum);
                        para.Add("@VendorBuilding", string.IsNullOrEmpty(vendorAddress.VendorBuilding) ? string.Empty : vendorAddress.VendorBuilding);

                        // The returned id overwrites the caller's VendorAddressId, so the input
                        // model is changed even when the value is 0 or negative.
                        vendorAddress.VendorAddressId = await ExecuteScalarQueryAsync<long>("USP_Sync_VendorAddressMaster", para, commandType: CommandType.StoredProcedure);

                        // Only positive ids are reported, so an address that came back as 0 is
                        // left out of the result list.
                        if (vendorAddress.VendorAddressId > 0)
                        {
                            VendorAddressSync vendorAddressSync = new VendorAddressSync();
                            vendorAddressSync.VendorAddressCPOSId = vendorAddress.VendorAddressId;
                            vendorAddressSync.VendorAddressERPId = vendorAddress.VendorAddressERPId;
                            vendorSyn.vendorAddressSyncs.Add(vendorAddressSync);
                            vendorAddressSync = null;
                        }
                    }
                }
            }
            // response is not created in this method but inherited, so any of its fields not set
            // here keep their earlier values.
            response.Data = vendorSyn;
            return response;
        }
    }


}
