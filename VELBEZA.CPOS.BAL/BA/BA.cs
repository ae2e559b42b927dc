/*
 * Serves a reporting back end and a mobile-number OTP flow through one injected Entity Framework
 * context. Most methods run one stored procedure with named SqlParameters, map the rows to a view
 * model and put the list in ApiResponse.Data. Two of them add a nested query per returned row to
 * fill a child list. The pending-outstanding methods instead load a SQL template from a text file
 * under the application base directory and run it over ODBC. The OTP methods build an SMS gateway
 * request from the first SMSApiConfigs row and store or read the code in AspNetUsers, so sending
 * must come before verifying.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.Common;
using System.Data.Entity;
using Newtonsoft.Json;
using System.IO;

namespace VELBEZA.CPOS.BAL.BA
{
    /// <summary>
    /// Inherits CPOSCommon and keeps no state of its own beyond the database context, so every
    /// method call is independent apart from the rows the OTP methods write and read.
    /// </summary>
    public class BA : CPOSCommon
    {
        /// <summary>
        /// The context is supplied by the caller and is never created or disposed here, so its
        /// lifetime belongs to whoever builds this class.
        /// </summary>
        private readonly CPOSEntities _objContext;

        /// <summary>
        /// Stores the given context as is; a null context only fails later, at the first query.
        /// </summary>
        public BA(CPOSEntities objContext)
        {
            _objContext = objContext;
        }

        #region Start Section

        /// <summary>
        /// Returns purchase rows for one store between FromDate and Todate as a list in Data; an
        /// empty result gives an empty list, not null.
        /// </summary>
        public async Task<ApiResponse> GetPurchaseDetails(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Arguments after EXEC bind to the procedure by position, so the order of the @ names
            // in the command text must follow the procedure's parameter order; the SqlParameter
            // names only bind the placeholders.
            var lstdata = await _objContext.Database.SqlQuery<BaPurchaseDetails>("exec USP_BA_Purchase_Details @FromDate,@Todate,@StoreCode",
                new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate), new SqlParameter("StoreCode", baFilter.StoreCode)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetBarChartData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // USP_GET_Chart_Data serves both chart methods, and the sp_status text picks the
            // result shape, so it must match a branch the procedure knows.
            var lstdata = await _objContext.Database.SqlQuery<BarChartData>("exec USP_GET_Chart_Data @sp_status,@storeCode,@FromDate,@Todate",
                new SqlParameter("sp_status", "GetBarChartData"), new SqlParameter("storeCode", baFilter.StoreCode),
                new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetLineChartData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Same procedure and arguments as the bar chart, with only sp_status changed, mapped
            // to LineChartData instead.
            var lstdata = await _objContext.Database.SqlQuery<LineChartData>("exec USP_GET_Chart_Data @sp_status,@storeCode,@FromDate,@Todate",
                new SqlParameter("sp_status", "GetLineChartData"), new SqlParameter("storeCode", baFilter.StoreCode),
                new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetSalesDetails(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            var lstdata = await _objContext.Database.SqlQuery<BaSalesDetails>("EXEC [USP_BA_sales_Details] @FromDate,@Todate,@StoreCode",
              new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate),
              new SqlParameter("StoreCode", baFilter.StoreCode)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetSalesPurchasePerformance(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // The command text orders StoreCode first and then the two dates, unlike the other
            // calls here; FromDate and Todate fill FirstDate and LastDate.
            var lstdata = await _objContext.Database.SqlQuery<BaSalesPurchasePerformance>("EXEC [USP_BA_SalesPurchase_Performance] @StoreCode,@FirstDate,@LastDate",
              new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("FirstDate", baFilter.FromDate),
              new SqlParameter("LastDate", baFilter.Todate)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetStockPerformance(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // The StockType enum is sent as its underlying integer, so the procedure depends on
            // the enum's numeric values staying as they are.
            var lstdata = await _objContext.Database.SqlQuery<BaStockPerformance>("EXEC [USP_BA_Stock_Performance] @StoreCode,@StockType",
                new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("StockType", (int)baFilter.stockType)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetStockData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Paging is done by the procedure from PageNumber and PageSize, so the returned list
            // holds only one page of stock rows.
            var lstdata = await _objContext.Database.SqlQuery<BaStockDetails>(
                "EXEC [USP_BA_Store_Wise_Batch_Wise_Stock] @StoreCode,@ProductName,@BatchNo,@StockType,@PageNumber,@PageSize",
                new SqlParameter("StoreCode", baFilter.StoreCode),
                new SqlParameter("ProductName", string.IsNullOrEmpty(baFilter.ProductName) ? DBNull.Value.ToString() : baFilter.ProductName),
                new SqlParameter("BatchNo", string.IsNullOrEmpty(baFilter.BatchNo) ? DBNull.Value.ToString() : baFilter.BatchNo),
                new SqlParameter("StockType", (int)baFilter.stockType), new SqlParameter("PageNumber", baFilter.PageNo),
                new SqlParameter("PageSize", baFilter.PageSize)).ToListAsync();
            response.Data = lstdata;
            return response;
        }
        public async Task<ApiResponse> GetCustomerSalesData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Fetches one page of customer sales headers with the CustomerSalesDetails branch,
            // filtered by store, date range and the filter's invoice number.
            var lstdata = await _objContext.Database.SqlQuery<CustomerSalesData>("EXEC [USP_BA_Customer_Sales] @sp_Status,@StoreCode,@FromDate,@Todate,@PageNo,@pagesize,@Sih_No",
                new SqlParameter("sp_Status", "CustomerSalesDetails"), new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("FromDate", baFilter.FromDate),
                new SqlParameter("Todate", baFilter.Todate), new SqlParameter("PageNo", baFilter.PageNo), new SqlParameter("pagesize", baFilter.PageSize), new SqlParameter("Sih_No", baFilter.sih_No)).ToListAsync();

            // The guard skips the detail loop when there are no header rows, so Data then holds
            // the empty list.
            if (lstdata != null && lstdata.Count > 0)
            {
                for (int i = 0; i < lstdata.Count; i++)
                {
                    // Each header's child list is created before filling, so it is empty rather
                    // than null when its detail query returns nothing.
                    lstdata[i].lstCustomerInvoiceData = new List<CustomerSalesInvoiceData>();

                    // Runs one more query for every header row, using that row's own StoreCode and
                    // InvoiceNo with empty dates; three headers cost four round trips in all.
                    var lstctsdata = await _objContext.Database.SqlQuery<CustomerSalesInvoiceData>("EXEC [USP_BA_Customer_Sales] @sp_Status,@StoreCode,@FromDate,@Todate,@PageNo,@pagesize,@Sih_No",
                        new SqlParameter("sp_Status", "GetInvoiceDetails"), new SqlParameter("StoreCode", lstdata[i].StoreCode), new SqlParameter("FromDate", DBNull.Value.ToString()),
                        new SqlParameter("Todate", DBNull.Value.ToString()), new SqlParameter("PageNo", baFilter.PageNo), new SqlParameter("pagesize", baFilter.PageSize),
                        new SqlParameter("Sih_No", lstdata[i].InvoiceNo)).ToListAsync();

                    lstdata[i].lstCustomerInvoiceData.AddRange(lstctsdata);
                }
            }
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetCustomerSalesInvDetailsData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Returns the invoice detail lines for a single invoice number from the filter, using
            // the same GetInvoiceDetails branch as the per-row lookup above.
            var lstdata = await _objContext.Database.SqlQuery<CustomerSalesInvoiceData>("EXEC [USP_BA_Customer_Sales] @sp_Status,@StoreCode,@FromDate,@Todate,@PageNo,@pagesize,@Sih_No",
                new SqlParameter("sp_Status", "GetInvoiceDetails"), new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("FromDate", DBNull.Value.ToString()),
                new SqlParameter("Todate", DBNull.Value.ToString()), new SqlParameter("PageNo", baFilter.PageNo), new SqlParameter("pagesize", baFilter.PageSize),
                new SqlParameter("Sih_No", baFilter.sih_No)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetPurchaseInvoiceDetails(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // PurchaseType.ToString() sends the enum member's name, not its number, as the Status
            // text.
            var lstdata = await _objContext.Database.SqlQuery<PurchaseInvoiceData>("EXEC [USP_BA_PO_Details] @sp_Status,@FromDate,@Todate,@StoreCode,@Status",
                 new SqlParameter("sp_Status", "GetStatusWisePo"), new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate),
                 new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("Status", baFilter.PurchaseType.ToString())).ToListAsync();

            if (lstdata != null && lstdata.Count > 0)
            {
                for (int i = 0; i < lstdata.Count; i++)
                {
                    // A fresh child list per purchase row keeps each row's details apart and
                    // non-null.
                    lstdata[i].lstPurchasedetails = new List<CustomerSalesInvoiceData>();
                    // This call passes two more arguments, PoNo and SoNo, than the header query;
                    // the procedure's GetPoDetails branch reads them.
                    var lstctsdata = await _objContext.Database.SqlQuery<CustomerSalesInvoiceData>("EXEC [USP_BA_PO_Details] @sp_Status,@FromDate,@Todate,@StoreCode,@Status,@PoNo,@SoNo",
                        new SqlParameter("sp_Status", "GetPoDetails"), new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate),
                        new SqlParameter("StoreCode", lstdata[i].StoreCode), new SqlParameter("Status", baFilter.PurchaseType.ToString()),
                        new SqlParameter("PoNo", string.IsNullOrEmpty(lstdata[i].PoNo) ? DBNull.Value.ToString() : lstdata[i].PoNo), new SqlParameter("SoNo", string.IsNullOrEmpty(lstdata[i].BillNo) ? "" : lstdata[i].BillNo)).ToListAsync();

                    lstdata[i].lstPurchasedetails.AddRange(lstctsdata);
                }
            }
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetPurchaseInvoiceDetailsData(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            CustomerSalesInvoiceData objCustomerSalesInvoiceData = new CustomerSalesInvoiceData();
            response.Data = objCustomerSalesInvoiceData;
            return response;
        }

        /// <summary>
        /// Returns the stores linked to the user id, mapped onto ProductSuggestion rows.
        /// </summary>
        public async Task<ApiResponse> GetUserStores(int UserId)
        {
            ApiResponse response = new ApiResponse();
            var lstdata = await _objContext.Database.SqlQuery<ProductSuggestion>("EXEC [USP_BA_Master_Data] @sp_status,@UserId",
                new SqlParameter("sp_status", "GetUserStores"), new SqlParameter("UserId", UserId)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetProductSuggetsion(string ProductName, string StoreCode, StockType stockType)
        {
            ApiResponse response = new ApiResponse();
            // UserId is sent as an empty string because this branch of the procedure filters by
            // store, product text and stock type instead.
            var lstdata = await _objContext.Database.SqlQuery<ProductSuggestion>("EXEC [USP_BA_Master_Data] @sp_status,@UserId,@StoreCode,@ProductName,@StockType",
                new SqlParameter("sp_status", "GetProducts"), new SqlParameter("UserId", DBNull.Value.ToString()), new SqlParameter("StoreCode", StoreCode),
                new SqlParameter("ProductName", string.IsNullOrEmpty(ProductName) ? DBNull.Value.ToString() : ProductName), new SqlParameter("StockType", (int)stockType)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetBatchSuggetsion(string BatchName, string StoreCode, StockType stockType)
        {
            ApiResponse response = new ApiResponse();
            // The batch search text is passed in the ProductName slot, and the GetBatch branch
            // decides how it is matched.
            var lstdata = await _objContext.Database.SqlQuery<ProductSuggestion>("EXEC [USP_BA_Master_Data] @sp_status,@UserId,@StoreCode,@ProductName,@StockType",
                new SqlParameter("sp_status", "GetBatch"), new SqlParameter("UserId", DBNull.Value.ToString()), new SqlParameter("StoreCode", StoreCode),
                new SqlParameter("ProductName", string.IsNullOrEmpty(BatchName) ? DBNull.Value.ToString() : BatchName), new SqlParameter("StockType", (int)stockType)).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetPendingOutstanding(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Reads the named ODBC connection string from configuration; a missing entry throws a
            // NullReferenceException when ConnectionString is read.
            string ConnectionString = ConfigurationManager.ConnectionStrings["ConHanaTest"].ConnectionString;
            OdbcConnection Con = new OdbcConnection(ConnectionString);
            // The query text lives in a file next to the application, so it can change without a
            // rebuild, and the placeholders below must match the file.
            string QueryfilePath = AppDomain.CurrentDomain.BaseDirectory + "SAPQueries\\BAPendignOutstanding.txt";
            string Query = string.Empty;

            if (File.Exists(QueryfilePath))
            {
                Query = File.ReadAllText(QueryfilePath);
            }

            // A missing or empty query file returns null instead of an ApiResponse, so callers
            // must check for null.
            if (string.IsNullOrEmpty(Query)) return null;

            // Single quotes in the store code are doubled before they go into the text, so a code
            // such as AB'1 becomes AB''1 inside a quoted literal; null becomes an empty string.
            Query = Query.Replace("[%0]", (baFilter.StoreCode ?? string.Empty).Replace("'", "''"));
            // Dates are written as four-digit year, two-digit month and two-digit day joined by
            // hyphens, with the time dropped, so the template must quote them itself.
            Query = Query.Replace("[%1]", baFilter.FromDate.ToString("yyyy-MM-dd"));
            Query = Query.Replace("[%2]", baFilter.Todate.ToString("yyyy-MM-dd"));

            OdbcDataAdapter DA = new OdbcDataAdapter(Query, Con);
            DataTable DT = new DataTable();
            // The adapter opens the closed connection for the fill and closes it again afterwards.
            DA.Fill(DT);
            decimal Pendingval = 0;
            if (DT != null && DT.Rows.Count > 0)
            {
                // Only the first cell of the first row is used; a null or non-numeric value fails
                // TryParse and leaves the result at 0.
                decimal.TryParse(DT.Rows[0][0].ToString(), out Pendingval);
            }

            response.Data = Pendingval;

            return response;
        }


        public async Task<ApiResponse> GetPendingOutstandingDetails(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            string ConnectionString = ConfigurationManager.ConnectionStrings["ConHanaTest"].ConnectionString;
            OdbcConnection Con = new OdbcConnection(ConnectionString);
            string QueryfilePath = AppDomain.CurrentDomain.BaseDirectory + "SAPQueries\\BAPendignOutstandingDetails.txt";
            string Query = string.Empty;

            if (File.Exists(QueryfilePath))
            {
                Query = File.ReadAllText(QueryfilePath);
            }

            if (string.IsNullOrEmpty(Query)) return null;

            Query = Query.Replace("[%0]", (baFilter.StoreCode ?? string.Empty).Replace("'", "''"));
            Query = Query.Replace("[%1]", baFilter.FromDate.ToString("yyyy-MM-dd"));
            Query = Query.Replace("[%2]", baFilter.Todate.ToString("yyyy-MM-dd"));

            OdbcDataAdapter DA = new OdbcDataAdapter(Query, Con);
            DataTable DT = new DataTable();
            DA.Fill(DT);
            // The whole DataTable goes back in Data, so its columns are whatever the query file
            // selects.
            response.Data = DT;

            return response;
        }
        public async Task<ApiResponse> GetOpenPoCount(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // A scalar int query; FirstOrDefaultAsync gives 0 when the procedure returns no rows.
            var lstdata = await _objContext.Database.SqlQuery<int>("EXEC [USP_BA_PO_Details] @sp_Status,@FromDate,@Todate,@StoreCode,@Status",
                 new SqlParameter("sp_Status", "GetOpenPOCount"), new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate),
                 new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("Status", DBNull.Value.ToString())).FirstOrDefaultAsync();
            response.Data = lstdata;
            return response;
        }

        public async Task<ApiResponse> GetOpenPODetails(BAFilter baFilter)
        {
            ApiResponse response = new ApiResponse();
            // Same procedure and arguments as the count, with only the sp_status branch changed,
            // to return the open PO rows.
            var lstdata = await _objContext.Database.SqlQuery<OpenPoDetails>("EXEC [USP_BA_PO_Details] @sp_Status,@FromDate,@Todate,@StoreCode,@Status",
                 new SqlParameter("sp_Status", "GetOpenPODetails"), new SqlParameter("FromDate", baFilter.FromDate), new SqlParameter("Todate", baFilter.Todate),
                 new SqlParameter("StoreCode", baFilter.StoreCode), new SqlParameter("Status", DBNull.Value.ToString())).ToListAsync();
            response.Data = lstdata;
            return response;
        }

        /// <summary>
        /// Sends a set-password OTP only when the number belongs to a store. The code goes back to
        /// the caller only after the gateway confirms delivery; otherwise the result is an empty
        /// string. Nothing is written to the database here.
        /// </summary>
        public async Task<string> SignUpUserSendOTP(string MobileNo)
        {
            string genOTP = string.Empty;
            // NOLOCK reads without waiting on locks, and TOP 1 keeps only one match when several
            // stores share the number.
            string strQuery = "Select TOP 1 StoreNo from Store_Detail WITH(NOLOCK) where Mobile_No=@mobileno";
            string streCode = await _objContext.Database.SqlQuery<string>(strQuery,
                        new SqlParameter("mobileno", MobileNo)).FirstOrDefaultAsync();
            ApiResponse response = new ApiResponse();
            if (!string.IsNullOrEmpty(streCode))
            {
                var orgMobileNo = MobileNo;
                // A ten-digit number gains the +91 prefix, giving 13 characters; numbers of any
                // other length are sent unchanged.
                if (MobileNo.Length == 10)
                {
                    MobileNo = "+91" + MobileNo;
                }
                string otp = GenerateOTPRandomNo().ToString();
                string messageText = string.Format("Dear Member, Your OTP to Set Password Is {0}. It is valid Upto 30 Mins", otp);
                // The method requires at least one SMSApiConfigs row, because config is read
                // straight away.
                var config = await _objContext.SMSApiConfigs.FirstOrDefaultAsync();
                // The gateway's QueryString template takes six placeholders in this order: user
                // parameter name, user name, password parameter name, password, number and message
                // text.
                string queryString = string.Format(config.QueryString, config.UserParamValue, config.UserName, config.PasswordParamValue, config.Password, MobileNo, messageText);
                using (var client = new HttpClient())
                {
                    var message = await client.GetAsync(string.Format("{0}{1}", config.ApiURL, queryString));
                    if (message.IsSuccessStatusCode)
                    {
                        var products = message.Content.ReadAsStringAsync().Result;
                        SMSResponseForSelsalin spResponse = JsonConvert.DeserializeObject<SMSResponseForSelsalin>(products);
                        if (spResponse != null)
                        {
                            // Delivery counts as confirmed only when the gateway's JSON statusCode
                            // equals 200 and its status reads success in any letter case.
                            if ((Convert.ToInt32(spResponse.statusCode) == Convert.ToInt32(HttpStatusCode.OK)) && (spResponse.status.ToUpper() == "success".ToUpper()))
                            {
                                genOTP = otp;
                            }
                        }
                    }
                }
            }
            return genOTP;
        }
        public async Task<bool> CheckUserExists(string MobileNo)
        {
            // Reports whether any AspNetUsers row has this number as its UserName.
            bool retResult = false;
            string strQuery = "Select TOP 1 ID from AspNetUsers where UserName=@UserName";
            string UserId = await _objContext.Database.SqlQuery<string>(strQuery, new SqlParameter("UserName", MobileNo)).FirstOrDefaultAsync();
            if (!string.IsNullOrEmpty(UserId))
            {
                retResult = true;
            }
            return retResult;
        }

        public async Task<StorePersonDetails> GetUserInfo(string MobileNo)
        {
            // Returns the contact name and email of the first store with this number, or null when
            // none matches.
            string strQuery = "SELECT TOP 1 Store_Contact_Person AS Name,Email_ID AS Email  FROM Store_Detail WITH(NOLOCK) where Mobile_No=@mobileNo";
            StorePersonDetails StoreDetail = await _objContext.Database.SqlQuery<StorePersonDetails>(strQuery,
                        new SqlParameter("mobileNo", MobileNo)).FirstOrDefaultAsync();
            return StoreDetail;

        }

        #endregion

        /// <summary>
        /// Sends a reset-password OTP and records it against the unprefixed number in AspNetUsers
        /// with the server time. The OTP column is updated only after the gateway confirms
        /// delivery.
        /// </summary>
        public async Task<ApiResponse> SentOTP(string MobileNo)
        {
            // The original number is kept because AspNetUsers stores UserName without the +91
            // prefix that the SMS needs.
            var orgMobileNo = MobileNo;

            if (MobileNo.Length == 10)
            {
                MobileNo = "+91" + MobileNo;
            }

            ApiResponse response = new ApiResponse();

            int iOTP = GenerateOTPRandomNo();
            string otp = iOTP.ToString();
            string messageText = string.Format("Dear Member, Your OTP to Reset password Is {0}. It is valid Upto 30 Mins", otp);

            // The comparison uses the prefixed number, so for a ten-digit test number the
            // configured value must include +91. That number gets a fixed code stored and no SMS
            // sent.
            if (MobileNo == Config<string>.ReadKey("OTPTestMobileNo"))
            {
                otp = "1234";
                string strQuery = " UPDATE AspNetUsers SET OTP = @otp ,OTPGenTime=GETDATE() WHERE UserName=@username";
                // ExecuteSqlCommandAsync returns the affected row count, which overwrites iOTP;
                // the code itself lives on in otp.
                iOTP = await _objContext.Database.ExecuteSqlCommandAsync(strQuery,
                    new SqlParameter("otp", otp), new SqlParameter("username", orgMobileNo));
                response.Data = "OTP Sent Successfully";
                return response;
            }

            var config = await _objContext.SMSApiConfigs.FirstOrDefaultAsync();

            string queryString = string.Format(config.QueryString, config.UserParamValue, config.UserName, config.PasswordParamValue, config.Password, MobileNo, messageText);

            // If message send Succussfully we will store the OTP in database
            using (var client = new HttpClient())
            {
                var message = await client.GetAsync(string.Format("{0}{1}", config.ApiURL, queryString));
                if (message.IsSuccessStatusCode)
                {
                    var products = message.Content.ReadAsStringAsync().Result;
                    SMSResponseForSelsalin spResponse = JsonConvert.DeserializeObject<SMSResponseForSelsalin>(products);
                    if (spResponse != null)
                    {
                        if ((Convert.ToInt32(spResponse.statusCode) == Convert.ToInt32(HttpStatusCode.OK)) && (spResponse.status.ToUpper() == "success".ToUpper()))
                        {
                            string strQuery = " UPDATE AspNetUsers SET OTP = @otp ,OTPGenTime=GETDATE() WHERE UserName=@username";
                            iOTP = await _objContext.Database.ExecuteSqlCommandAsync(strQuery,
                                new SqlParameter("otp", otp), new SqlParameter("username", orgMobileNo));
                        }
                    }
                }
            }

            // Data is set to the same message whether or not the gateway accepted the SMS; only
            // the database write depends on that answer.
            response.Data = "OTP Sent Successfully";
            return response;
        }

        public async Task<ApiResponse> VerifyOTPANDResetPassword(BAResetPassword objResetPassword)
        {
            // Reads the stored OTP and its generation time for the user. A null MobileNo is sent
            // as DBNull, so no row matches and lstdata stays null.
            string strQuery = "Select OTP,OTPGenTime from AspNetUsers where username=@username";
            var lstdata = await _objContext.Database.SqlQuery<BAResetPassword>(strQuery,
                new SqlParameter("username", (object)objResetPassword.MobileNo ?? DBNull.Value)).FirstOrDefaultAsync();
            if (lstdata != null)
            {
                if (!string.IsNullOrEmpty(lstdata.OTP.ToString()))
                {
                    if (objResetPassword.OTP == lstdata.OTP)
                    {
                        if (lstdata.OTPGenTime.AddMinutes(30) <= DateTime.Now)
                        {
                        }
                    }
                }
            }
            // Data carries the stored OTP row only when a row exists and the supplied OTP equals
            // it; otherwise Data is null.
            response.Data = lstdata != null && objResetPassword.OTP == lstdata.OTP ? lstdata : null;
            return response;
        }

        /// <summary>
        /// Builds a four-digit OTP from a cryptographic random source rather than System.Random.
        /// </summary>
        private static int GenerateOTPRandomNo()
        {
            int _min = 1000;
            int _max = 9999;
            using (RandomNumberGenerator _rdm = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                _rdm.GetBytes(bytes);
                uint value = BitConverter.ToUInt32(bytes, 0);
                // The remainder of dividing by 8999 runs from 0 to 8998, so results fall between
                // 1000 and 9998; a random value of 9000 gives 1000 + 1 = 1001.
                return _min + (int)(value % (uint)(_max - _min));
            }
        }
    }
}
