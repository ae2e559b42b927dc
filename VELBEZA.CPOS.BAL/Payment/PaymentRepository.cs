/*
 * Reads store payment data (outstanding payments, store receipts, invoice payments and pending
 * invoices) through an Entity Framework context. The four "updated" queries return entity rows
 * whose last-updated date falls within a day window read from configuration. The list methods run
 * stored procedures with paging parameters taken from a `CposFilter`. For export they raise the
 * page size to 10000 and return an HTML table instead of the row list. The CPOS method first asks
 * a procedure for SQL text, then swaps its `1=1` placeholder for a WHERE clause built from the
 * filter array and runs the result.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Payment
{
    public class PaymentRepository : CPOSCommon, IPaymentRepository
    {
        /// <summary>
        /// Context given by the caller and shared by every method; this class never disposes it.
        /// </summary>
        private readonly CPOSEntities _objContext;

        /// <summary>
        /// Day window for the "updated" queries, set once in the constructor from the `Syncdays`
        /// configuration key, so a change needs a new instance.
        /// </summary>
        private readonly int _days = 0;

        public PaymentRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
            _days = Config<int>.ReadKey("Syncdays");
        }

        #region LatestUpdated

        public async Task<object> GetUpdatedOustandingPayments()
        {
            // `DiffDays` is translated to SQL, so the filter runs on the server; with a window of
            // 7, a row updated 3 days ago gives 3 <= 7 and is kept, while one updated 8 days ago
            // is dropped, and future dates give negative values and are kept.
            var list = await _objContext.PaymentOutstandingDetails.Where(x => DbFunctions.DiffDays(x.Pod_LastUpdatedDate, DateTime.Today) <= _days)
                .ToListAsync<PaymentOutstandingDetail>();
            return list;
        }

        public async Task<object> GetUpdatedStorePaymentDetail()
        {
            // Same day-window rule as the outstanding query, applied to `Spd_Last_Updated`.
            var list = await _objContext.StorePaymentDetails.Where(x => DbFunctions.DiffDays(x.Spd_Last_Updated, DateTime.Today) <= _days)
                .ToListAsync<StorePaymentDetail>();
            return list;
        }

        public async Task<object> GetUpdatedInvoicePaymentDetail()
        {
            // Same day-window rule, applied to `Sipd_Last_Updated`.
            var list = await _objContext.StoreInvoicePaymentDetails.Where(x => DbFunctions.DiffDays(x.Sipd_Last_Updated, DateTime.Today) <= _days)
                .ToListAsync<StoreInvoicePaymentDetail>();
            return list;
        }

        public async Task<object> GetUpdatedPendingPaymentDetails()
        {
            // Same day-window rule, applied to `Ipp_Last_Updated`.
            var list = await _objContext.InvoicePendingPayments.Where(x => DbFunctions.DiffDays(x.Ipp_Last_Updated, DateTime.Today) <= _days)
                .ToListAsync<InvoicePendingPayment>();
            return list;
        }

        #endregion

        /// <summary>
        /// Method to get Store Payment List
        /// </summary>
        /// <param name="storeFilter"></param>
        /// <returns></returns>
        public async Task<object> GetStoreWisePaymentList(CposFilter storeFilter)
        {
            try
            {
                // Export forces a page size of 10000 by writing to the caller's filter, so the
                // change stays on that object after the call.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                // Parameters are positional in the exec text and must keep this order; a null
                // store code becomes an empty string, missing dates become empty strings or else
                // `yyyy-MM-dd` text, and a missing user id becomes 0.
                var list = await _objContext.Database.SqlQuery<StorePaymentDetailVM>("exec USP_Payment_GetStorePaymentList @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? "" : storeFilter.StoreCode.ToLike()),
                new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)
                ).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // Header i labels the column produced by selector i, so both arrays must keep
                    // the same length and order.
                    string[] arrHeader = new string[] { "Store Code", "Receipt Number", "Receipt Date", "Receipt Amount" };
                    return HtmlGenerator.GetMyTable<StorePaymentDetailVM>(arrHeader, list, new Func<StorePaymentDetailVM, object>[] { t => t.Spd_Store_Code, t => t.Spd_Pay_Rec_No, t => t.Spd_Pay_Rec_Date, t => t.Spd_Pay_Amt });
                }
                return list;
            }
            catch (DbEntityValidationException ex)
            {
                // Only validation exceptions are caught and logged here; any other exception
                // reaches the caller unlogged.
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Method to get Store Payment Outstanding List
        /// </summary>
        /// <param name="storeFilter"></param>
        /// <returns></returns>
        public async Task<object> GetPaymentOutstandingList(CposFilter storeFilter)
        {
            try
            {
                // Export raises the page size to 10000 on the caller's filter before the procedure
                // runs.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                var list = await _objContext.Database.SqlQuery<PaymentOutstandingDetailVM>("exec USP_Payment_GetPaymentOutstandingList @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)
                ).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // Three headers paired in order with the three selectors: store code, amount,
                    // date.
                    string[] arrHeader = new string[] { "Store Code", "Payment Amount", "Payment Date" };
                    return HtmlGenerator.GetMyTable<PaymentOutstandingDetailVM>(arrHeader, list, new Func<PaymentOutstandingDetailVM, object>[] { t => t.Pod_Store_Code, t => t.Pod_Amount, t => t.Pod_Date });
                }
                return list;
            }
            catch (DbEntityValidationException ex)
            {
                // Both catch blocks log the exception and rethrow it, so callers still see the
                // failure.
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        #region CPOS

        /// <summary>
        /// Method to get Store Payment Outstanding List
        /// </summary>
        /// <param name="storeFilter"></param>
        /// <returns></returns>
        public async Task<ApiResponse> CPOS_GetPaymentOutstandingDetail(CposFilter storeFilter)
        {
            // With filter entries the query text is built dynamically; without them the
            // procedure's rows are returned directly.
            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {
                // The procedure is read here as a single string, the SQL text whose `1=1`
                // placeholder is replaced below; only the first row is used.
                var sqlQry = await _objContext.Database
                  .SqlQuery<string>("EXEC [CPOS_Payment_GetPaymentOutstandingList] " + commonParameter,
                   getFilterParam(storeFilter, CPOSEnum.Export)
                   ).FirstOrDefaultAsync();
                // Parameters for the built query: paging first, then one per accepted filter key.
                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber"));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize"));

                string where = string.Empty;

                foreach (var item in storeFilter.FilterArray)
                {
                    // Keys that are not plain identifiers (letters, digits, underscore, not
                    // starting with a digit) are skipped with no clause and no parameter;
                    // `Pod_Store_Code` passes, `a b` does not.
                    if (!Regex.IsMatch(item.Key ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        continue;
                    }

                    // The two date keys compare only the date part of `Pod_Date`, as a lower and
                    // an upper bound; every other key becomes a LIKE on the column of the same
                    // name with `~` as escape.
                    if (item.Key == "pod_Date_from" || item.Key == "pod_Date_to")
                    {
                        if (item.Key == "pod_Date_from")
                        {
                            where += " Cast(Pod_Date as date) >= CAST(@pod_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Pod_Date as date) <=  CAST(@pod_Date_to as date) AND ";
                        }
                    }
                    else
                    {
                        where += string.Format("{0} LIKE @{1} ESCAPE '~' AND ", item.Key, item.Key);
                    }

                    // Parameter name matches the `@key` placeholder used in the clause; date
                    // values are passed as given, others go through `ToLike`.
                    param.Add((item.Key == "pod_Date_from" || item.Key == "pod_Date_to" ? item.Value : item.Value.ToLike()).ToSqlParameter("@" + item.Key));
                }
                where = where.Length > 5 ? where.Trim().Substring(0, where.Length - 5) : "1=1";

                // Every `1=1` in the returned text is replaced; if the text has none, the query
                // runs without the filter clauses.
                sqlQry = sqlQry.Replace("1=1", where);

                var list = await _objContext.Database
                .SqlQuery<PaymentOutstandingDetailVM>(sqlQry, param.ToArray()).ToListAsync();

                // The result is stored in the inherited `response` field as well as returned.
                this.response = new ApiResponse(true) { Data = list };

                return this.response;
            }
            else
            {
                // Without filters, the same procedure and parameters are mapped straight to
                // view-model rows.
                var list = await _objContext.Database
                .SqlQuery<PaymentOutstandingDetailVM>("EXEC [CPOS_Payment_GetPaymentOutstandingList] " + commonParameter,
                 getFilterParam(storeFilter, CPOSEnum.Export)
                 ).ToListAsync();

                this.response = new ApiResponse(true) { Data = list };

                return this.response;
            }
        }

        #endregion CPOS

        /// <summary>
        /// Method to get Store Invoice Pending Payment List
        /// </summary>
        /// <param name="storeFilter"></param>
        /// <returns></returns>
        public async Task<object> GetInvoicePendingPaymentList(CposFilter storeFilter)
        {
            try
            {
                // Export raises the page size to 10000 on the caller's filter.
                storeFilter.PageSize = (storeFilter.IsExport == true) ? 10000 : storeFilter.PageSize;
                // Null store code or invoice number is sent as an empty string, otherwise through
                // `ToLike`; positional order must match the exec text.
                var list = await _objContext.Database.SqlQuery<InvoicePendingPaymentVM>("exec USP_Payment_GetInvoicePendingList @StoreCode,@InvoiceNo,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? "" : storeFilter.StoreCode.ToLike()),
                new SqlParameter("@InvoiceNo", storeFilter.InvoiceNo == null ? "" : storeFilter.InvoiceNo.ToLike()),
                new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)
                ).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // Header i pairs with selector i: store, invoice, total and paid amounts.
                    string[] arrHeader = new string[] { "Store Code", "Invoice Number", "Total Amount", "Paid Amount" };
                    return HtmlGenerator.GetMyTable<InvoicePendingPaymentVM>(arrHeader, list, new Func<InvoicePendingPaymentVM, object>[] { t => t.Ipp_Store_Code, t => t.Ipp_Invoice_No, t => t.Ipp_Total_Amt, t => t.Ipp_Paid_Amt });
                }
                return list;
            }
            catch (DbEntityValidationException ex)
            {
                // Both catch blocks log the exception and rethrow it.
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Method to get Store Invoice Payment Details List
        /// </summary>
        /// <param name="storeFilter"></param>
        /// <returns></returns>
        public async Task<object> GetStoreInvoicePaymentDetailList(CposFilter storeFilter)
        {
            try
            {
                // Export raises the page size to 10000 on the caller's filter.
                storeFilter.PageSize = (storeFilter.IsExport == true) ? 10000 : storeFilter.PageSize;
                // Null receipt or invoice number is sent as an empty string; parameters are
                // positional.
                var list = await _objContext.Database.SqlQuery<StoreInvoicePaymentDetailVM>("exec USP_Payment_StoreInvoicePaymentList @ReceiptNo,@InvoiceNo,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@ReceiptNo", storeFilter.ReceiptNo == null ? "" : storeFilter.ReceiptNo.ToLike()),
                new SqlParameter("@InvoiceNo", storeFilter.InvoiceNo == null ? "" : storeFilter.InvoiceNo.ToLike()),
                new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)
                ).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // Header i pairs with selector i: invoice, receipt and paid amount.
                    string[] arrHeader = new string[] { "Invoice Number", "Receipt Number", "Paid Amount" };
                    return HtmlGenerator.GetMyTable<StoreInvoicePaymentDetailVM>(arrHeader, list, new Func<StoreInvoicePaymentDetailVM, object>[] { t => t.Sipd_Inv_No, t => t.Sipd_Payment_Rec_No, t => t.Sipd_Paid_Amt });
                }
                return list;
            }
            catch (DbEntityValidationException ex)
            {
                // Both catch blocks log the exception and rethrow it to the caller.
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }
    }
}
