/*
 * Wraps one stored procedure, SP_E_INVOICE, for e-invoice, e-way bill and transport data. Every
 * method builds Dapper parameters in which @SP_STATUS picks the operation. The procedure's rows
 * are then mapped into typed lists, or the call runs as a scalar command. Results are written into
 * the inherited response object and that same object is returned, so message or Data set by an
 * earlier call on the instance stays until overwritten. Write methods run only while
 * response.Status is true, count a positive scalar as success and throw otherwise. Their
 * parameters come from the model's own Dapper conversion plus the explicit fields added by the
 * private helpers at the end.
 */
using VELBEZA.CPOS.DAL.Models;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Dapper;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.EInvoice
{
    /// <summary>
    /// Repository for e-invoice records; its query helpers and the shared response object come from
    /// the base class, and every call here targets the procedure named in sp_Name.
    /// </summary>
    public class EInvoiceRepository : SyncRepository
    {
        // Procedure name
        string sp_Name = "SP_E_INVOICE";

        //create a int object for get userid 
        Int32 UserId = 0;

        /// <summary>
        /// Passes the unit of work straight to the base class; no other setup is done here.
        /// </summary>
        public EInvoiceRepository(UnitOfWork _sync) : base(_sync)
        {
        }

        #region API Configuration and Token Generation

        /// <summary>
        /// Get API Configuaration Details
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResponse> GetApiConfiguration()
        {
            // Only the operation selector is sent; the returned columns are mapped onto
            // ApiConfiguration properties by name.
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GET_API_CONFIGURATION");

            // Data is replaced, but message and Status keep whatever an earlier call on this
            // instance left in them.
            response.Data = await this.SqlQueryToListAsync<ApiConfiguration>(sp_Name, param);
            return response;
        }

        #endregion

        #region Common Functions

        /// <summary>
        /// Get Transport Detals
        /// </summary>
        /// <param name="EI_DOC_ENTRY"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetTransporterDetail(long EI_DOC_ENTRY)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GET_TRANSPORT_DETAILS");
            // The document entry is the only filter sent with the selector, so all transporter
            // rows for that entry come back as a list.
            param.Add("@EI_DOC_ENTRY", EI_DOC_ENTRY);

            response.Data = await this.SqlQueryToListAsync<TransporterDetail>(sp_Name, param);
            return response;
        }

        /// <summary>
        /// Get Transport Mode
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResponse> GetTransportMode()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "FILL_TRANS_MODE");

            // Transport modes are read without any filter and mapped to TransporterMode rows.
            response.Data = await this.SqlQueryToListAsync<TransporterMode>(sp_Name, param);
            return response;
        }

        /// <summary>
        /// Get Vedicle Type
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResponse> GetVedicleType()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "FILL_VEHICLE_TYPE");

            // Vehicle types are mapped into the same TransporterMode row type as transport modes,
            // so both result shapes must share its column names.
            response.Data = await this.SqlQueryToListAsync<TransporterMode>(sp_Name, param);
            return response;
        }

        #endregion

        #region E-Invoice Generation



        /// <summary>
        /// Get E-Invoice List from Sales/AR/Credit/Return Types
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="isForSelsalin"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetEInvoice(DateTime fromDate, DateTime toDate, bool? isForSelsalin)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GET_INVOICELIST");
            param.Add("@EI_FromDate", fromDate);
            param.Add("@EI_ToDate", toDate);
            // The Selsalin flag is nullable; when it is null, Dapper sends a database NULL, and
            // the procedure decides how an unset flag filters the date range.
            param.Add("@EI_isSelsalin", isForSelsalin);

            response.Data = await this.SqlQueryToListAsync<EInvoiceData>(sp_Name, param);
            return response;
        }

        /// <summary>
        /// Get Sales Invoice Header Data
        /// </summary>
        /// <param name="EI_DOC_ENTRY"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetESalesInvoiceHeader(long EI_DOC_ENTRY)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "SALES_INVOICE_HEADER");
            // Header and detail are fetched by the same document entry key in two separate calls,
            // each with its own selector value.
            param.Add("@EI_DOC_ENTRY", EI_DOC_ENTRY);

            response.Data = await this.SqlQueryToListAsync<SalesInvoiceHeader>(sp_Name, param);
            return response;
        }

        /// <summary>
        /// Get Sales Invoice Detail Data
        /// </summary>
        /// <param name="EI_DOC_ENTRY"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetESalesInvoiceDetail(long EI_DOC_ENTRY)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "SALES_INVOICE_DETAIL");
            param.Add("@EI_DOC_ENTRY", EI_DOC_ENTRY);

            // Detail rows map to SalesInvoiceDetail, one element per row the procedure returns for
            // the entry.
            response.Data = await this.SqlQueryToListAsync<SalesInvoiceDetail>(sp_Name, param);

            return response;
        }

        /// <summary>
        /// Get E-Invoice Print Data
        /// </summary>
        /// <param name="EI_DOC_ENTRY"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetEInvoicePrint(long EI_DOC_ENTRY)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "EWayBillPrintNew");
            param.Add("@EI_DOC_ENTRY", EI_DOC_ENTRY);

            // One call returns several result sets. They must be read in the order the procedure
            // emits them: store info, then e-way bill headers, then tax rows. Reading them out of
            // order would map columns onto the wrong types.
            var reader = await QueryMultiple(sp_Name, param, CommandType.StoredProcedure);
            // Passing true buffers each set fully before the next is read; SingleOrDefault gives
            // null when the first set is empty and throws if it holds more than one row.
            StoreInfo objStoreInfo = reader.Read<StoreInfo>(true).SingleOrDefault();
            List<EWayBillHeader> lstEWayBillHeader = reader.Read<EWayBillHeader>(true).ToList();
            List<EWayBillTax> lstEWayBillTax = reader.Read<EWayBillTax>(true).ToList();

            // The three sets are packed into one EInvoicePrint object, which replaces Data as a
            // single value rather than a list.
            response.Data = new EInvoicePrint { objStoreInfo = objStoreInfo, lstEWayBill = lstEWayBillHeader, lstEwayBillTax = lstEWayBillTax };
            return response;
        }

        /// <summary>
        /// Insert Generated E-Invoice
        /// </summary>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        public async Task<ApiResponse> SaveEInvoice(clsEInvoiceModel eInvoiceModel)
        {
            try
            {
                // When Status is already false, the insert is skipped and the unchanged response
                // is returned, so callers must check Status as well as catch exceptions.
                if (response.Status == true)
                {
                    // The procedure's scalar is taken as the new record id; for example, 57
                    // becomes Data along with the success message, while 0 or a negative value
                    // leads to the exception.
                    int id = await this.ExecuteScalarQueryAsync<int>(sp_Name, setEInvoiceSqlParam("iNSERT_E_INVOICE", eInvoiceModel), null, CommandType.StoredProcedure);
                    if (id > 0)
                    {
                        response.message = "Record Saved Successfully";
                        response.Data = id;
                    }
                    else
                    {
                        // This ArgumentException reaches the caller instead of a response, because
                        // the catch below rethrows every exception with its stack intact.
                        throw new ArgumentException("E-Invoice Save Failed");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }
        #endregion

        #region Common

        /// <summary>
        /// Update E-WayBill Details
        /// </summary>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        public async Task<ApiResponse> UpdateEWayBill(clsEInvoiceModel eInvoiceModel)
        {
            try
            {
                if (response.Status == true)
                {
                    // Uses the e-way bill parameter set and the same positive-scalar success test
                    // as the insert.
                    int id = await this.ExecuteScalarQueryAsync<int>(sp_Name, setEWayBillSqlParam("UPDATE_E_WAY_BILL", eInvoiceModel), null, CommandType.StoredProcedure);
                    if (id > 0)
                    {
                        response.message = "Record Updated Successfully";
                        // Unlike the insert, success here sets Data to 0 instead of the returned
                        // value, so the scalar is not passed back.
                        response.Data = 0;
                    }
                    else
                    {
                        throw new ArgumentException("E-Way Bill Updated Failed");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }

        /// <summary>
        /// Update Transport Details
        /// </summary>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        public async Task<ApiResponse> UpdateTransporterDetail(clsEInvoiceModel eInvoiceModel)
        {
            try
            {
                if (response.Status == true)
                {
                    // Sends only transport fields, including vehicle number, through the
                    // transport-detail parameter helper.
                    int id = await this.ExecuteScalarQueryAsync<int>(sp_Name, setTransDetailSqlParam("UPDATE_TRANSPORT_DETAILS", eInvoiceModel), null, CommandType.StoredProcedure);

                    if (id > 0)
                    {
                        response.message = "Transport Details Updated Successfully";
                        response.Data = 0;
                    }
                    else
                    {
                        // Any non-positive scalar ends in this exception, which the catch passes
                        // on unchanged.
                        throw new ArgumentException("Transport Details Updated Failed");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }
        /// <summary>
        /// Generic Method to Insert Response Json
        /// </summary>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        public async Task<ApiResponse> InsertJsonResponse(clsEInvoiceModel eInvoiceModel)
        {
            try
            {
                if (response.Status == true)
                {
                    // Stores a response JSON payload against the document; success again returns
                    // Data as 0.
                    int id = await this.ExecuteScalarQueryAsync<int>(sp_Name, setJsonResponseSqlParam("iNSERT_JSON_RESPONSE", eInvoiceModel), null, CommandType.StoredProcedure);

                    if (id > 0)
                    {
                        response.message = "Json Response Inserted Successfully";
                        response.Data = 0;
                    }
                    else
                    {
                        throw new ArgumentException("Json Response Insert Failed");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }


        #endregion

        #region Common Dynamic Paramerter For Use

        /// <summary>
        /// Set the parameter for Johson Response
        /// </summary>
        /// <param name="SP_STATUS"></param>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        private DynamicParameters setJsonResponseSqlParam(string SP_STATUS, clsEInvoiceModel eInvoiceModel)
        {
            // Starts from the model's own Dapper conversion and then adds named values. Dapper's
            // Add replaces a parameter of the same name, so these explicit values win over any the
            // conversion produced.
            var param = eInvoiceModel.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@EI_DOC_ENTRY", eInvoiceModel.EI_DOC_ENTRY);
            param.Add("@EI_DOC_TYPE", eInvoiceModel.EI_DOC_TYPE);
            param.Add("@EI_DOC_NO", eInvoiceModel.EI_DOC_NO);
            // The raw response JSON string is sent as-is, together with the document identity and
            // the user name.
            param.Add("@EI_RESP_JSON", eInvoiceModel.EI_RESP_JSON);

            param.Add("@EI_USER_NAME", eInvoiceModel.EI_USER_NAME);

            return param;
        }

        /// <summary>
        /// Set the parameter for Transpoter Deatils Update
        /// </summary>
        /// <param name="SP_STATUS"></param>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        private DynamicParameters setTransDetailSqlParam(string SP_STATUS, clsEInvoiceModel eInvoiceModel)
        {
            // Transport update parameters: the document key plus transporter, mode, distance, LR
            // and vehicle fields.
            var param = eInvoiceModel.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@EI_DOC_ENTRY", eInvoiceModel.EI_DOC_ENTRY);
            param.Add("@EI_DOC_TYPE", eInvoiceModel.EI_DOC_TYPE);
            param.Add("@EI_TRANS_ID", eInvoiceModel.EI_TRANS_ID);
            param.Add("@EI_TRANS_NAME", eInvoiceModel.EI_TRANS_NAME);
            param.Add("@EI_TRANS_MODE", eInvoiceModel.EI_TRANS_MODE);
            param.Add("@EI_DISTANCE", eInvoiceModel.EI_DISTANCE);
            param.Add("@EI_LR_NO", eInvoiceModel.EI_LR_NO);
            param.Add("@EI_LR_DT", eInvoiceModel.EI_LR_DT);
            param.Add("@EI_VEH_TYP", eInvoiceModel.EI_VEH_TYP);
            // The vehicle number is included here, which the e-way bill helper below does not add
            // explicitly.
            param.Add("@EI_VEH_NO", eInvoiceModel.EI_VEH_NO);
            return param;
        }

        /// <summary>
        /// Set the parameter for E-Way Bill Update
        /// </summary>
        /// <param name="SP_STATUS"></param>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        private DynamicParameters setEWayBillSqlParam(string SP_STATUS, clsEInvoiceModel eInvoiceModel)
        {
            // E-way bill parameters combine the bill number, date and validity with the transport
            // fields, but send no vehicle number of their own.
            var param = eInvoiceModel.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@EI_DOC_ENTRY", eInvoiceModel.EI_DOC_ENTRY);
            param.Add("@EI_DOC_TYPE", eInvoiceModel.EI_DOC_TYPE);
            param.Add("@EI_EWB_NO", eInvoiceModel.EI_EWB_NO);
            param.Add("@EI_EWB_DT", eInvoiceModel.EI_EWB_DT);
            param.Add("@EI_EWB_VALID_TILL", eInvoiceModel.EI_EWB_VALID_TILL);
            param.Add("@EI_TRANS_ID", eInvoiceModel.EI_TRANS_ID);
            param.Add("@EI_TRANS_NAME", eInvoiceModel.EI_TRANS_NAME);
            param.Add("@EI_TRANS_MODE", eInvoiceModel.EI_TRANS_MODE);
            param.Add("@EI_DISTANCE", eInvoiceModel.EI_DISTANCE);
            param.Add("@EI_LR_NO", eInvoiceModel.EI_LR_NO);
            param.Add("@EI_LR_DT", eInvoiceModel.EI_LR_DT);
            param.Add("@EI_VEH_TYP", eInvoiceModel.EI_VEH_TYP);
            return param;
        }

        /// <summary>
        /// Set the parameter for E-Invoice Save
        /// </summary>
        /// <param name="SP_STATUS"></param>
        /// <param name="eInvoiceModel"></param>
        /// <returns></returns>
        private DynamicParameters setEInvoiceSqlParam(string SP_STATUS, clsEInvoiceModel eInvoiceModel)
        {
            // Save carries the widest set: IRN, acknowledgement, signed invoice and QR data, plus
            // the e-way bill and all transport fields including the vehicle number.
            var param = eInvoiceModel.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@EI_DOC_ENTRY", eInvoiceModel.EI_DOC_ENTRY);
            param.Add("@EI_DOC_TYPE", eInvoiceModel.EI_DOC_TYPE);
            param.Add("@EI_IRN_NO", eInvoiceModel.EI_IRN_NO);
            param.Add("@EI_ACK_NO", eInvoiceModel.EI_ACK_NO);
            param.Add("@EI_ACK_DATE", eInvoiceModel.EI_ACK_DATE);
            param.Add("@EI_SIGN_INV", eInvoiceModel.EI_SIGN_INV);
            param.Add("@EI_SIGN_QR_CODE", eInvoiceModel.EI_SIGN_QR_CODE);
            param.Add("@EI_EWB_NO", eInvoiceModel.EI_EWB_NO);
            param.Add("@EI_EWB_DT", eInvoiceModel.EI_EWB_DT);
            param.Add("@EI_EWB_VALID_TILL", eInvoiceModel.EI_EWB_VALID_TILL);
            param.Add("@EI_TRANS_ID", eInvoiceModel.EI_TRANS_ID);
            param.Add("@EI_TRANS_NAME", eInvoiceModel.EI_TRANS_NAME);
            param.Add("@EI_TRANS_MODE", eInvoiceModel.EI_TRANS_MODE);
            param.Add("@EI_DISTANCE", eInvoiceModel.EI_DISTANCE);
            param.Add("@EI_LR_NO", eInvoiceModel.EI_LR_NO);
            param.Add("@EI_LR_DT", eInvoiceModel.EI_LR_DT);
            param.Add("@EI_VEH_TYP", eInvoiceModel.EI_VEH_TYP);
            // With this last value, every field the other helpers send explicitly is also sent
            // here.
            param.Add("@EI_VEH_NO", eInvoiceModel.EI_VEH_NO);
            return param;
        } 
        #endregion
    }
}
