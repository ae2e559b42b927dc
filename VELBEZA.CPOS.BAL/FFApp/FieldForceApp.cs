/*
 * Runs field-force sales report queries as raw "exec SP_FF_SALES_REPORT" statements through the
 * Entity Framework context given to the constructor, with SP_Status picking the branch. Each
 * SqlParameter binds by name to a placeholder, but the placeholders reach the procedure by
 * position, so their order in the command text matters. Each method builds a new ApiResponse and
 * puts the materialized list in Data. On failure it logs the exception as fatal and throws it
 * again. The store-list and employee-count calls send the same values as the Dapper repository's,
 * but map rows to typed view models.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using cpos = VELBEZA.CPOS.DAL;
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using Ethics.HelperModules.Logging;

namespace VELBEZA.CPOS.BAL.FFApp
{
    public class FIeldForceApp : CPOSCommon, IFieldForceApp
    {
        /// <summary>
        /// The context comes from the caller; this class keeps it for every query and never
        /// disposes it.
        /// </summary>
        private readonly CPOSEntities _objContext;

        public FIeldForceApp(CPOSEntities objContext)
        {
            _objContext = objContext;
        }


        public async Task<ApiResponse> GetStoreList(string empCode, DateTime FromDate, DateTime ToDate, string storetype)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                // All six placeholders are filled, with Store_Code as an empty string.
                var result = await _objContext.Database.SqlQuery<FFAppSalesReportStoreList>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE,@STORE_TYPE", new SqlParameter("SP_Status", "GET_STORE_LIST"), new SqlParameter("Store_Code", ""), new SqlParameter("EmpCode", empCode), new SqlParameter("FROM_DATE", FromDate), new SqlParameter("TO_DATE", ToDate), new SqlParameter("STORE_TYPE", storetype)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                // Rethrowing after logging means callers still receive the failure.
                throw ex;
            }
        }

        public async Task<ApiResponse> GetDocumentList(string empCode, string StoreCode, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                // Only five arguments are passed: the command stops after @TO_DATE, so STORE_TYPE
                // is not supplied.
                var result = await _objContext.Database.SqlQuery<FFAppSalesReportDocumentList>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE", new SqlParameter("SP_Status", "GET_INVOICE_LIST"), new SqlParameter("Store_Code", StoreCode), new SqlParameter("EmpCode", empCode), new SqlParameter("FROM_DATE", FromDate), new SqlParameter("TO_DATE", ToDate)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                throw ex;
            }
        }

        public async Task<ApiResponse> GetSalesInvoiceDetails(string storecode, string DocNo)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                // DBNull.Value.ToString() returns an empty string, so EmpCode, both dates and
                // STORE_TYPE are sent as empty strings, not SQL NULL. Only the store code and
                // document number carry caller input.
                var result = await _objContext.Database.SqlQuery<FFAppSalesInvoiceDetails>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE,@STORE_TYPE,@DocNumber", new SqlParameter("SP_Status", "GET_SalesInvoice_Details"), new SqlParameter("Store_Code", storecode), new SqlParameter("EmpCode", DBNull.Value.ToString()), new SqlParameter("FROM_DATE", DBNull.Value.ToString()), new SqlParameter("TO_DATE", DBNull.Value.ToString()), new SqlParameter("STORE_TYPE", DBNull.Value.ToString()), new SqlParameter("DocNumber", DocNo)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                throw ex;
            }
        }

        public async Task<ApiResponse> GetPurchaseInvoiceDetails(string storecode, string DocNo)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                // Same command text and result type as GetSalesInvoiceDetails; only the status
                // "GET_PurInvoice_Details" differs, so the purchase rows must map onto
                // FFAppSalesInvoiceDetails.
                var result = await _objContext.Database.SqlQuery<FFAppSalesInvoiceDetails>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE,@STORE_TYPE,@DocNumber", new SqlParameter("SP_Status", "GET_PurInvoice_Details"), new SqlParameter("Store_Code", storecode), new SqlParameter("EmpCode", DBNull.Value.ToString()), new SqlParameter("FROM_DATE", DBNull.Value.ToString()), new SqlParameter("TO_DATE", DBNull.Value.ToString()), new SqlParameter("STORE_TYPE", DBNull.Value.ToString()), new SqlParameter("DocNumber", DocNo)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                throw ex;
            }
        }

        public async Task<ApiResponse> GetEmployeeList(string empCode, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                
                // Uses the same five-argument form as GetDocumentList, with an empty store code
                // and the status GET_EMP_LIST.
                var result = await _objContext.Database.SqlQuery<FFAppSalesReportEmployeeList>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE", new SqlParameter("SP_Status", "GET_EMP_LIST"), new SqlParameter("Store_Code", ""), new SqlParameter("EmpCode", empCode), new SqlParameter("FROM_DATE", FromDate), new SqlParameter("TO_DATE", ToDate)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                throw ex;
            }
        }

        public async Task<ApiResponse> GetEmployeeListWithCount(string empCode, DateTime FromDate, DateTime ToDate, string storetype)
        {
            try
            {
                ApiResponse response = new ApiResponse();
                // Maps to the same FFAppSalesReportEmployeeList type as GetEmployeeList, but sends
                // the status GET_EMP_LIST_WITH_COUNT and adds the store type as a sixth argument.
                var result = await _objContext.Database.SqlQuery<FFAppSalesReportEmployeeList>("exec SP_FF_SALES_REPORT @SP_Status,@Store_Code,@EmpCode,@FROM_DATE,@TO_DATE,@STORE_TYPE", new SqlParameter("SP_Status", "GET_EMP_LIST_WITH_COUNT"), new SqlParameter("Store_Code", ""), new SqlParameter("EmpCode", empCode), new SqlParameter("FROM_DATE", FromDate), new SqlParameter("TO_DATE", ToDate), new SqlParameter("STORE_TYPE", storetype)).ToListAsync();
                response.Data = result;
                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Fatal);
                throw ex;
            }
        }

    }
}
