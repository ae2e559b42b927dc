/*
 * Runs reports whose SQL and options are stored in the ReportQueryBuilder table. GetReportData
 * looks up that definition by ReportId, PrepareParameter builds SqlParameters from the
 * definition's flags, and the query runs as text or as a stored procedure on the context's own
 * connection into a DataTable. The table is then returned either as JSON with the report name or,
 * for exports, as HTML built from the TableReportInfo column list. getReportDefaultData combines
 * display columns, data and the report's option flags. Two further reports call fixed stored
 * procedures, and Dispose disposes the injected context.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

using System.Data.Entity.Validation;
using Ethics.HelperModules.Logging;
using Newtonsoft.Json;


namespace VELBEZA.CPOS.BAL.Reports
{
    public class ReportsRepository : IReportsRepository, IDisposable
    {
        private readonly CPOSEntities _objContext;
        /// <summary>
        /// One ApiResponse is created per repository and reused by GetReportData and
        /// getReportDefaultData, so Status, message and Data set by one call stay in place until a
        /// later call overwrites them.
        /// </summary>
        ApiResponse result = null;
        public ReportsRepository(CPOSEntities objContext)
        {
            result = new ApiResponse();
            this._objContext = objContext;
        }
        public async Task<ApiResponse> ExecuteQuery(int reportId, int UserId)
        {
            // Builds a filter holding only the user and report ids, so GetReportData fetches the
            // report definition itself.
            return await GetReportData(new DAL.ViewModel.CposFilter { UserId = UserId, ReportId = reportId });
        }
        public async Task<ApiResponse> getReportDefaultData(int reportId,int UserId)
        {
            // The column fragment below ends in AND so that it joins the ReportId condition,
            // giving WHERE ISNULL(IsDisplay,0) = 1 AND ReportId = @ReportId and keeping only
            // display columns.
            var filter = new CposFilter { UserId = UserId, ReportId = reportId };
            //  Get report info
            var ColInfo = await getReportColumnList(reportId, "ISNULL(IsDisplay,0) = 1 AND");
            //  Get report query

            var repQuery = await getReportQuery(filter);

            // Passing the definition already fetched stops GetReportData from querying it a second
            // time. The filter's IsExport is not set here, so a found report comes back in the
            // JSON form.
            var dt = await GetReportData(filter, repQuery);
            // With no definition, dt is the shared result carrying Status false and "Report Not
            // Found".
            if (repQuery == null)
                return dt;
            // dt is the same object as result, so jsonStr and ReportName are read from the old
            // Data while the new object is built, before Data is replaced; the two names match the
            // anonymous object GetReportData creates.
            result.Data = new {
               data= dt.Data.ToFetchOBjectValue("jsonStr"),
               jsonReport=dt.Data.ToFetchOBjectValue("ReportName"),
               columnList= ColInfo,
               reportConfig= new
                {
                    ReportId = repQuery.ReportId,
                    ReportName = repQuery.ReportName,
                    IsFromToDate = repQuery.IsFromToDate,
                    IsItemCode = repQuery.IsItemCode,
                    IsMonthAndYear = repQuery.IsMonthAndYear,
                    IsPagingEnable = repQuery.IsPagingEnable,
                    IsState = repQuery.IsState,
                    IsExport = repQuery.IsExport,
                    IsStoreCode = repQuery.IsStoreCode
                }
            };
            return result;
        }

        public async Task<ApiResponse> getDataSyncReport(SyncDataReport obj)
        {
            ApiResponse resp = new ApiResponse();
            try
            {
                // Calls Filter_Data_Sync_Report with the store number and returns every row as a
                // SyncDataReport list in a fresh response, not in the shared result.
                var lststore = await _objContext.Database.SqlQuery<SyncDataReport>("EXEC Filter_Data_Sync_Report @StoreNo",
                     new SqlParameter("@StoreNo", obj.storeNo)
                  ).ToListAsync();

                resp.Status = true;
                resp.Data = lststore;
                return resp;

            }
            catch (DbEntityValidationException dbex)
            {
                // Only entity validation errors are logged; both catch blocks rethrow.
                Logger.Log(dbex);
                resp.Status = false;
                throw dbex;
            }
            catch (Exception ex)
            {
                resp.Status = false;
                throw ex;
            }

        }

        #region  PRIVATE METHODS
        private async Task<ApiResponse> GetReportData(CposFilter storeFilter, ReportQueryBuilder repQuery = null)
        {
            DataTable dt = new DataTable();

            var conn = _objContext.Database.Connection;
            // The state is recorded before anything runs so that the finally block closes only a
            // connection this method opened itself.
            var connectionState = conn.State;

            try
            {
                //  Get report query
                if (repQuery == null)
                {
                    // Callers that did not pass a definition get it looked up here; a missing
                    // report leaves repQuery null.
                    repQuery = await getReportQuery(storeFilter);
                }

                if (repQuery != null)
                {
                    result.Status = true;
                    // Exports ask for up to 10000 rows per page.
                    storeFilter.PageSize = storeFilter.IsExport==true ? 10000 : storeFilter.PageSize;
                    string parameters = string.Empty;
                    var param = PrepareParameter(storeFilter, repQuery,
                        out parameters);

                    if (connectionState != ConnectionState.Open)
                        conn.Open();

                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = repQuery.ReportQuery;
                        // A null IsStoredProcedure counts as false, so ReportQuery then runs as
                        // plain SQL text.
                        cmd.CommandType = (repQuery.IsStoredProcedure.GetValueOrDefault()) ? CommandType.StoredProcedure : CommandType.Text;
                        cmd.Parameters.AddRange(param.ToArray());

                        using (var reader = cmd.ExecuteReader())
                        {
                            dt.Load(reader);
                        }

                        if (storeFilter.IsExport==true)
                        {
                            // An empty fragment selects every configured column for the report,
                            // not only the display ones.
                            var ColInfo = await getReportColumnList(storeFilter.ReportId.GetValueOrDefault(),string.Empty);

                            // With no configured columns, each DataTable column is used under its
                            // own name, except one named TotalRecord in any letter case; for
                            // example, columns StoreCode, Sales and TOTALRECORD give two entries.
                            if(ColInfo.Count==0)
                            {
                                foreach (DataColumn col in dt.Columns)
                                {
                                    var tInfo = new TableReportInfo();
                                    tInfo.ColDisplayName = col.ColumnName;
                                    tInfo.ColFieldName = col.ColumnName;
                                    if (col.ColumnName.ToUpper() != "TOTALRECORD")
                                    {
                                        ColInfo.Add(tInfo);
                                    }
                                }
                            }
                           
                            // The HTML is stored in Data, and the report name is not included.
                            result.Data = HtmlGenerator.ConvertDataTableToHTML(dt,ColInfo);
                        }
                        else
                        {
                            // The DataTable is serialized whole, paired with the name that
                            // getReportDefaultData later reads back.
                            result.Data = new
                            {
                                jsonStr = JsonConvert.SerializeObject(dt),
                                ReportName = repQuery.ReportName
                            };
                        }
                    }
                }
                else
                {
                    // The same shared result is returned, so its Data still holds whatever an
                    // earlier call left there.
                    result.Status = false;
                    result.message = "Report Not Found";
                }
            }
            catch (DbEntityValidationException dbex)
            {
                Logger.Log(dbex);
                throw dbex;
            }
            finally
            {
                // Runs even when the query throws, so a connection opened above is not left open.
                if (connectionState != ConnectionState.Open)
                    conn.Close();
            }

            return result;
        }
        private async Task<ReportQueryBuilder> getReportQuery(CposFilter storeFilter)
        {
            // Returns the first matching definition, or null when the id has no row.
            return await _objContext.Database.SqlQuery<ReportQueryBuilder>("select * from ReportQueryBuilder WHERE ReportId = @ReportId", storeFilter.ReportId.ToSqlParameter("ReportId",SqlDbType.Text)).FirstOrDefaultAsync();
        }
        private async Task<List<TableReportInfo>> getReportColumnList(int reportId,string repQuery)
        {
            // The fragment is placed into the WHERE clause as text and must be empty or end in
            // AND; only ReportId is passed as a parameter.
            return await _objContext.Database.SqlQuery<TableReportInfo>($"SELECT ColDisplayName, ColFieldName FROM TableReportInfo WHERE {repQuery}  ReportId = @ReportId", reportId.ToSqlParameter("ReportId", SqlDbType.Text)).ToListAsync();
        }
        private static List<SqlParameter> PrepareParameter(CposFilter storeFilter,ReportQueryBuilder fetchQuery,
          out string parameters)
        {
            // UserId is always sent, and each true flag in the definition adds its own parameters.
            // The out string lists their names in order; for example, IsFromToDate and
            // IsPagingEnable give "@UserId,@FromDate,@ToDate,@PageNumber,@PageSize".
            List<SqlParameter> param = new List<SqlParameter>();
            param.Add(storeFilter.UserId.ToSqlParameter("UserId", SqlDbType.Text));
            parameters = "@UserId";

            if (fetchQuery.IsFromToDate.GetValueOrDefault())
            {
                parameters = $"{parameters},@FromDate,@ToDate";
                // Dates are sent as yyyy-MM-dd text, and a missing date is sent as an empty
                // string.
                param.Add((storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty).ToSqlParameter("FromDate", SqlDbType.Text));
                param.Add((storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty).ToSqlParameter("ToDate", SqlDbType.Text));
            }
            if (fetchQuery.IsItemCode.GetValueOrDefault())
            {
                parameters = $"{parameters},@ItemCode";
                // A null item code becomes an empty string; any other value passes through ToLike.
                param.Add((storeFilter.ItemCode == null ? string.Empty : storeFilter.ItemCode.ToLike()).ToSqlParameter("@ItemCode", SqlDbType.Text));
            }
            if (fetchQuery.IsPagingEnable.GetValueOrDefault())
            {
                parameters = $"{parameters},@PageNumber,@PageSize";
                param.Add(storeFilter.PageNumber.ToSqlParameter("@PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("@PageSize", SqlDbType.Text));
            }
            if (fetchQuery.IsStoreCode.GetValueOrDefault())
            {
                parameters = $"{parameters},@StoreCode";
                param.Add(storeFilter.StoreCode.ToSqlParameter("@StoreCode", SqlDbType.Text));
            }
            if (fetchQuery.IsState.GetValueOrDefault())
            {
                parameters = $"{parameters},@State";
                param.Add((storeFilter.State.ToLike()).ToSqlParameter("@State", SqlDbType.Text));
            }

            return param;
        }

        #endregion

        #region "Get Report Data"
        public async Task<ApiResponse> ExecuteQuery(CposFilter storeFilter)
        {
                // Runs the report named by storeFilter.ReportId with all of the caller's filter
                // values.
                return await GetReportData(storeFilter);
        }
        #endregion

        #region GET DYNAMIC EXPORT DATA
        public async Task<object> getDayWiseAverageSale(CposFilter storeFilter)
        {
            try
            {
                // Stored procedure parameters are bound in order. A null StoreCode becomes an
                // empty string, a null UserId becomes 0, and exports ask for up to 10000 rows.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                var oReport = await _objContext.Database.SqlQuery<DayWiseAverageSale>("exec USP_DayWiseAverageSale @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                  new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                  new SqlParameter("@FromDate", (storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty)),
                  new SqlParameter("@ToDate", (storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty)),
                  new SqlParameter("@UserId", storeFilter.UserId ?? 0),
                  new SqlParameter("@OrderBy", storeFilter.OrderBy),
                  new SqlParameter("@PageNumber", storeFilter.PageNumber),
                  new SqlParameter("@PageSize", storeFilter.PageSize)
                  ).ToListAsync();

                if (storeFilter.IsExport == true)
                {
                    string[] arr = new string[] { "Date", "Sales Amount", "No Of Store", "Average Sales", "Weekly Average sales" };
                    // Each header is matched by position to the selector at the same index, so
                    // both arrays must keep the same length and order.
                    return HtmlGenerator.GetMyTable(arr, oReport, new Func<DayWiseAverageSale, object>[] {
                        t => t.SalesDate,
                        t => t.SalesTotal,
                        t => t.StoreCount,
                        t => t.Avg_Sales,
                        t => t.Week_Avg
                    });
                }
                else
                {
                    // Outside exports, the list of rows itself is returned rather than an
                    // ApiResponse.
                    return oReport;
                }



            }
            catch (DbEntityValidationException dbex)
            {
                Logger.Log(dbex);
                throw dbex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        public void Dispose()
        {
            // Disposes the context passed to the constructor, so that context must not be used
            // after this repository is disposed.
            this._objContext.Dispose();
        }
    }
}
