/*
 * Serves report data, rendered report files and lookup lists for the CPOS application. Report SQL
 * is looked up per page id in CPOS_ReportTableConfig and then run through the base class's Dapper
 * helpers. ExecuteReportData routes each request to dayWiseAverageSale, DynamicFilter or a direct
 * run, and GenerateCSVReport reuses it for queued CSV exports. RDLC output goes from GetRDLCReport
 * or GetPdfPath to getReportMemoryStream, which has getData fill the shared ds and whereCon fields
 * before LocalReport.Render calls the subreport handlers that read ds. Most public methods write
 * Data, Status and message into the inherited response object and return it.
 */
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using VELBEZA.CPOS.DAL.ViewModel;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.Extension;
using System.Text;
using Pos.Ui.Classes;
using System.Net.Http.Headers;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.ReportRequestDetail;

namespace VELBEZA.CPOS.BAL.Common
{
    /// <summary>
    /// Repository built per user. The user id feeds query preparation, column preferences and
    /// change logging.
    /// </summary>
    public class CommonRepositories : VELBEZA.CPOS.BAL.Configuration.CPOSDapperCommon
    {
        /// <summary>
        /// Current user's id. It is passed to PrepareSqlQuery, stored with column preferences and
        /// written as UpdatedBy in ChangeLog rows.
        /// </summary>
        private int userId;
        protected Ethics.HelperModules.CommonClass.ApiResponse respResult;
        /// <summary>
        /// Data for the report being rendered. getReportMemoryStream assigns it before rendering,
        /// and SubreportProcessingEventHandler reads tables 1 and 2 from it while Render runs, so
        /// it must hold the current report's tables at that point.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Filter summary shown through the "Filter" report parameter. getData appends to it with
        /// +=, and this class never clears it, so it holds the text of every report built on this
        /// instance.
        /// </summary>
        private string whereCon = string.Empty;
        private string reportHeaderName = string.Empty;

        /// <summary>
        /// The base connection comes from the "DefaultConnection" entry in the config file. getData
        /// opens its own connection from SharedProperties instead.
        /// </summary>
        public CommonRepositories(int userId) : base(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString)
        {
            this.userId = userId;
        }

        /// <summary>
        /// Returns the column configuration for a page, using the "TableConfiguration" mode of the
        /// shared config procedure.
        /// </summary>
        public async Task<ApiResponse> GetTableConfiguration(int type)
        {
            response.Data = await SqlQueryToListAsync<MaterialTableConfig>("CPOS_ReportTableConfig", getParameter(type, "TableConfiguration"), null, System.Data.CommandType.StoredProcedure);
            return response;
        }
        /// <summary>
        /// Reads the same procedure in "APITableConfig" mode. DynamicFilter and the fixed-parameter
        /// path feed the result into PrepareSqlQuery.
        /// </summary>
        private async Task<List<MaterialTableConfig>> GetTableConfig(int type)
        {
            var lstdata = await SqlQueryToListAsync<MaterialTableConfig>("CPOS_ReportTableConfig", getParameter(type, "APITableConfig"), null, System.Data.CommandType.StoredProcedure);
            return lstdata.ToList();
        }
        /// <summary>
        /// Loads a report's definition plus its filter list from one procedure call. Page ids above
        /// 5000 switch to the sub-report mode; for example, 5003 uses "SubReprotConfiguration" and
        /// 120 uses "ReprotConfiguration".
        /// </summary>
        public async Task<ApiResponse> GetReprotConfiguration(int type)
        {
            var param = new DynamicParameters();
            param.Add("@PageId", type);
            var reader = await QueryMultiple("CPOS_ReportTableConfig", this.getParameter(type, type > 5000 ? "SubReprotConfiguration" : "ReprotConfiguration"), CommandType.StoredProcedure);
            // Result sets must be read in the order the procedure returns them: the first row of
            // the first set is the report, and the whole second set is its filters.
            var objReportData = reader.Read<CPOSReportQueryBuilders>().FirstOrDefault();
            var ObjFilterData = reader.Read<CPOSReportQueryBuilderFilter>().ToList();
            // With no report row, the filters are dropped and Data becomes null.
            if (objReportData != null)
            {
                objReportData.lstFilterData = ObjFilterData;
            }
            response.Data = objReportData;
            return response;
        }

        /// <summary>
        /// Runs the config procedure in "GetReleaseNote" mode with page id 0 and returns the rows
        /// as they are.
        /// </summary>
        public async Task<Object> GetReleaseNote()
        {
            var data = await SqlQueryToListAsync<object>("CPOS_ReportTableConfig", getParameter(0, "GetReleaseNote"), null, System.Data.CommandType.StoredProcedure);
            return data;
        }
        
        /// <summary>
        /// Builds the report output folder next to the application base and creates it on first
        /// use. The absolute path is used for file I/O; the relative part is what gets stored and
        /// returned to callers.
        /// </summary>
        public static void GetRootPath(out string strAbsPath, out string strRelativePath)
        {
            // BaseDirectory ends with a separator, so GetDirectoryName drops only that separator
            // and the base folder itself remains.
            var path = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
            var strFolderName = @"\Document_Report\";


            strAbsPath = path + strFolderName;
            strRelativePath = strFolderName;
            if (!Directory.Exists(strAbsPath))
                Directory.CreateDirectory(strAbsPath);
        }
        /// <summary>
        /// Returns the stored path of a document PDF and renders it on first request. An existing
        /// file is returned as-is, with no render and no database update.
        /// </summary>
        public async Task<object> GetPdfPath(CposFilter filter, int type, string export)
        {

            // GetFileName keeps only the text after any separator in the joined values. For
            // example, StoreCode "S1", ReceiptNo "R9" and SearchValue "X" give "S1_R9_X.pdf".
            string strFileName = Path.GetFileName(string.Format("{0}_{1}_{2}.pdf", filter.StoreCode, filter.ReceiptNo, filter.SearchValue));
            string strAbsPath = string.Empty;
            string strRelativePath = string.Empty;
            GetRootPath(out strAbsPath, out strRelativePath);
            strAbsPath = strAbsPath + strFileName;
            strRelativePath = strRelativePath + strFileName;
            // The file's existence on disk decides whether to render. A file left from an earlier
            // call is reused even if the data has changed since.
            if (!System.IO.File.Exists(strAbsPath))
            {

                using (System.IO.MemoryStream ms = getReportMemoryStream(filter, type, export))
                {
                    // Only debit notes are written to disk, and response.message gets the relative
                    // path only in that case.
                    if (type == (int)CPOSEnum.DebitNote)
                    {
                        byte[] Bytes = ms.ToArray();
                        using (FileStream stream = new FileStream(strAbsPath, FileMode.Create))
                        {
                            stream.Write(Bytes, 0, Bytes.Length);
                            response.message = strRelativePath;
                        }
                    }
                }

                // Records the relative path against the store, document number and document id
                // through USP_Update_Account_Document.
                var param = new DynamicParameters();
                param.Add("@storeCode", filter.StoreCode);
                param.Add("@docNo", filter.ReceiptNo);
                param.Add("@docId", filter.ReportId);
                param.Add("@docPath", strRelativePath);
                response.Data = await SqlQueryToListAsync<MaterialTableConfig>("USP_Update_Account_Document", param, null, System.Data.CommandType.StoredProcedure);
            }
            else
                response.message = strRelativePath;
            return response;
        }

        /// <summary>
        /// Streams an RDLC report as a download. When the render yields no bytes, the reply becomes
        /// 204 NoContent.
        /// </summary>
        public System.Net.Http.HttpResponseMessage GetRDLCReport(System.Net.Http.HttpRequestMessage request, CposFilter filter, int type, string export)
        {
            System.Net.Http.HttpResponseMessage result = request.CreateResponse(System.Net.HttpStatusCode.OK);

            using (System.IO.MemoryStream ms = getReportMemoryStream(filter, type, export))
            {
                // getReportMemoryStream returns an empty stream when the data set has no rows, and
                // that is the case this check catches.
                if (ms.ToArray().Count() > 0)
                {
                    ms.Position = 0;
                    result.Content = new System.Net.Http.ByteArrayContent(ms.ToArray());
                    result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                    // The file name is the enum name of the type. Exactly "PDF" gives .pdf; any
                    // other export value gives .xlsx with an Excel content type.
                    result.Content.Headers.ContentDisposition.FileName = ((CPOSEnum)type).ToString() + (export == "PDF" ? ".pdf" : ".xlsx");
                    result.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(export == "PDF" ? "application/pdf" : "application/vnd.ms-excel");
                    // The same file name is repeated in a custom header so clients can read it
                    // without parsing Content-Disposition.
                    result.Content.Headers.Add("x-filename", ((CPOSEnum)type).ToString() + (export == "PDF" ? ".pdf" : ".xlsx"));
                }
                else
                {
                    result = request.CreateResponse(System.Net.HttpStatusCode.NoContent);
                }
                
            }
            return result;

        }
        private void deleteOldFiles(int days)
        {
            string strAbsPath = string.Empty;
            string strRelativePath = string.Empty;
            GetRootPath(out strAbsPath, out strRelativePath);
            var fileList = System.IO.Directory.GetFiles(strAbsPath);
            foreach (var file in fileList)
            {
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(file);
                if (fileinfo.LastWriteTime < DateTime.Now.AddDays(-1 * days))
                    fileinfo.Delete();
            }
        }

        /// <summary>
        /// Renders one report type to bytes in the export format. getData fills ds and whereCon, a
        /// type-specific .rdlc file is bound to named data sources, and when every table is empty
        /// an empty stream is returned before any rendering.
        /// </summary>
        private System.IO.MemoryStream getReportMemoryStream(CposFilter filter, int type, string export)
        {
            LocalReport lc = new LocalReport();
            switch ((CPOSEnum)type)
            {
                case CPOSEnum.Customer_Wise_Sales_Purchase_Summary:
                    ds = getData(type, filter);
                    if (validateDataSet(ds))
                    {
                        lc.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\Report\\rptCustomerWiseSalesPurchaseSummary.rdlc";
                        // Data source names must match the dataset names defined inside the .rdlc
                        // file.
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet1", Value = ds.Tables[0] });
                    }
                    else
                    {
                        return new System.IO.MemoryStream();
                    }
                    break;
                case CPOSEnum.DebitNote:
                    ds = getData(type, filter);
                    if (validateDataSet(ds))
                    {
                        lc.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\Report\\A4_DebitNote_POS_Simple.rdlc";
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet1", Value = ds.Tables[0] });
                        // The debit note layout takes two tables. Its subreport later reuses
                        // DataSet2 through SubreportProcessingEventHandlers.
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet2", Value = ds.Tables[1] });
                    }
                    else
                    {
                        return new System.IO.MemoryStream();
                    }

                    break;
                case CPOSEnum.POSSalesReport:
                    ds = getData(type, filter);
                    if (validateDataSet(ds))
                    {
                        lc.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\Report\\rptSalesReport.rdlc";
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet1", Value = ds.Tables[0] });
                    }
                    else
                    {
                        return new System.IO.MemoryStream();
                    }

                    break;
                case CPOSEnum.POSPoductWiseSalesReport:
                    ds = getData(type, filter);
                    if (validateDataSet(ds))
                    {
                        lc.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\Report\\rptProductWiseSalesReport.rdlc";
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet1", Value = ds.Tables[0] });
                        // The product-wise report binds three tables, so the procedure must return
                        // at least three result sets when any of them has rows.
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet2", Value = ds.Tables[1] });
                        lc.DataSources.Add(new ReportDataSource() { Name = "DataSet3", Value = ds.Tables[2] });
                    }
                    else
                    {

                        return new System.IO.MemoryStream();
                    }
                    break;
            }
            // The generation time text goes into the ReportHeader parameter of non-debit-note
            // reports.
            reportHeaderName = "Report Generated on:" + DateTime.Now;
            // Debit notes take no header or filter parameters. Every other type gets both, plus a
            // subreport handler that serves tables 1 and 2 of ds.
            if (type != (int)CPOSEnum.DebitNote)
            {
                ReportParameter[] rptParams = new ReportParameter[2];
                rptParams[0] = new ReportParameter("ReportHeader", reportHeaderName, true);
                rptParams[1] = new ReportParameter("Filter", whereCon, true);
                lc.SetParameters(rptParams);

                // Handlers must be attached before Render, because subreport data is requested
                // during rendering.
                lc.SubreportProcessing += new SubreportProcessingEventHandler(SubreportProcessingEventHandler);
            }
            else
            {
                lc.SubreportProcessing += new SubreportProcessingEventHandler(SubreportProcessingEventHandlers);
            }
            string mimeType;
            string encoding;
            string fileNameExtension;
            string[] streams;
            Warning[] warnings;
            // The export string is passed straight through as LocalReport's render format name.
            byte[] renderedBytes = lc.Render(export, null, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);
            return new MemoryStream(renderedBytes);
        }

        /// <summary>
        /// Debit note subreport handler. It clears whatever the subreport has and supplies, as its
        /// DataSet1, the table bound to the main report's second data source (ds.Tables[1]).
        /// </summary>
        private void SubreportProcessingEventHandlers(object sender, SubreportProcessingEventArgs e)
        {
            e.DataSources.Clear();
            e.DataSources.Add(new ReportDataSource("DataSet1", (System.Data.DataTable)(((LocalReport)sender).DataSources[1].Value)));
        }


        /// <summary>
        /// Returns true when at least one table has rows. For example, row counts 0 and 3 give
        /// true, while a data set with no tables gives false.
        /// </summary>
        private bool validateDataSet(DataSet ds)
        {
            List<int> x = new List<int>();
            foreach (DataTable dt in ds.Tables)
            {
                x.Add(dt.Rows.Count);
            }
            var result = x.Any(t => t > 0);
            return result;
        }

        /// <summary>
        /// Subreport handler for non-debit-note reports. It serves tables 1 and 2 of the shared ds
        /// under the names DataSet2 and DataSet3, so ds must still hold the current report's data
        /// when Render runs.
        /// </summary>
        private void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            ReportDataSource data1 = new ReportDataSource("DataSet2", ds.Tables[1]);
            e.DataSources.Add(data1);

            ReportDataSource data2 = new ReportDataSource("DataSet3", ds.Tables[2]);
            e.DataSources.Add(data2);
        }

        /// <summary>
        /// Runs the stored procedure for the report type with values picked from the filter, fills
        /// a new DataSet from every result set, and appends a readable filter summary to whereCon.
        /// </summary>
        private DataSet getData(int type, CposFilter filter)
        {
            DataSet ds = new DataSet();
            SqlCommand sqlComm = new SqlCommand();

            // SqlDataAdapter.Fill opens and closes the connection by itself, so no explicit Open
            // is needed here.
            using (SqlConnection cnnn = new SqlConnection(Ethics.HelperModules.DataContext.SharedProperties.connectionString))
            {
                sqlComm.Connection = cnnn;
                switch ((CPOSEnum)type)
                {
                    case CPOSEnum.Customer_Wise_Sales_Purchase_Summary:
                        {
                            // Filter values are looked up by exact key; a missing key yields null
                            // for that parameter.
                            sqlComm.Parameters.Add(new SqlParameter("@FromDate", filter.FilterArray.Where(t => t.Key == "searchDate_from").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@ToDate", filter.FilterArray.Where(t => t.Key == "searchDate_to").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@category", filter.FilterArray.Where(t => t.Key == "category").Select(t => t.Value).FirstOrDefault()));

                            sqlComm.CommandText = "RPT_Customer_Wise_Sales_Purchase_Summary";
                            sqlComm.CommandType = CommandType.StoredProcedure;
                            SqlDataAdapter da = new SqlDataAdapter(sqlComm);
                            da.Fill(ds);
                            // Convert.ToDateTime turns a null value into DateTime.MinValue, so a
                            // missing date key still produces a summary, showing that minimum
                            // date.
                            var enddate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "searchDate_to").Select(t => t.Value).FirstOrDefault());
                            var startdate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "searchDate_from").Select(t => t.Value).FirstOrDefault());
                            var strCustomertype = Convert.ToString(filter.FilterArray.Where(t => t.Key == "category").Select(t => t.Value).FirstOrDefault());
                            // The summary takes the form " Date From:<start>,Date To:<end>,
                            // Customer Type :<category> ", with short dates in the current
                            // culture.
                            whereCon += string.Format(" {0} From:{1},{0} To:{2}, Customer Type :{3} ", "Date", startdate.ToShortDateString(), enddate.ToShortDateString(), strCustomertype.ToString());
                        }
                        break;
                    case CPOSEnum.DebitNote:
                        {
                            sqlComm.Parameters.Add(new SqlParameter("@storeCode", filter.StoreCode));
                            sqlComm.Parameters.Add(new SqlParameter("@docNo", filter.ReceiptNo));
                            sqlComm.Parameters.Add(new SqlParameter("@docId", filter.ReportId));
                            sqlComm.CommandText = "USP_Get_DebitNote_Print_Partly";
                            sqlComm.CommandType = CommandType.StoredProcedure;
                            SqlDataAdapter da = new SqlDataAdapter(sqlComm);
                            da.Fill(ds);
                            var StoreCode = filter.StoreCode;
                            var ReceiptNo = filter.ReceiptNo;
                            // For debit notes, the summary is the store code and receipt number
                            // joined by " : ".
                            whereCon += string.Format(" {0} : {1}", StoreCode, ReceiptNo);
                        }
                        break;
                    case CPOSEnum.POSSalesReport:
                        {
                            // The sales reports use the sih_Date_* and Store_Name keys, unlike the
                            // searchDate_* keys of the customer summary.
                            sqlComm.Parameters.Add(new SqlParameter("@FromDate", filter.FilterArray.Where(t => t.Key == "sih_Date_from").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@ToDate", filter.FilterArray.Where(t => t.Key == "sih_Date_to").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@StoreName", filter.FilterArray.Where(t => t.Key == "Store_Name").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.CommandText = "CPOS_POS_Sales_Report";
                            sqlComm.CommandType = CommandType.StoredProcedure;
                            SqlDataAdapter da = new SqlDataAdapter(sqlComm);
                            da.Fill(ds);
                            var enddate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "sih_Date_to").Select(t => t.Value).FirstOrDefault());
                            var startdate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "sih_Date_from").Select(t => t.Value).FirstOrDefault());
                            var strCustomertype = Convert.ToString(filter.FilterArray.Where(t => t.Key == "Store_Name").Select(t => t.Value).FirstOrDefault());
                            whereCon += string.Format(" {0} From:{1},{0} To:{2} ", "Date", startdate.ToShortDateString(), enddate.ToShortDateString());
                        }
                        break;
                    case CPOSEnum.POSPoductWiseSalesReport:
                        {
                            sqlComm.Parameters.Add(new SqlParameter("@FromDate", filter.FilterArray.Where(t => t.Key == "sih_Date_from").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@ToDate", filter.FilterArray.Where(t => t.Key == "sih_Date_to").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@StoreName", filter.FilterArray.Where(t => t.Key == "Store_Name").Select(t => t.Value).FirstOrDefault()));
                            // Product-wise sales also filters by the mcm_Name and mgm_Name keys.
                            sqlComm.Parameters.Add(new SqlParameter("@Mcm_Name", filter.FilterArray.Where(t => t.Key == "mcm_Name").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.Parameters.Add(new SqlParameter("@Mgm_Name", filter.FilterArray.Where(t => t.Key == "mgm_Name").Select(t => t.Value).FirstOrDefault()));
                            sqlComm.CommandText = "CPOS_POS_Product_wise_Sales_Report";
                            sqlComm.CommandType = CommandType.StoredProcedure;
                            SqlDataAdapter da = new SqlDataAdapter(sqlComm);
                            da.Fill(ds);
                            var enddate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "sih_Date_to").Select(t => t.Value).FirstOrDefault());
                            var startdate = Convert.ToDateTime(filter.FilterArray.Where(t => t.Key == "sih_Date_from").Select(t => t.Value).FirstOrDefault());
                            whereCon += string.Format(" {0} From:{1},{0} To:{2} ", "Date", startdate.ToShortDateString(), enddate.ToShortDateString());
                        }
                        break;
                }
            }
            return ds;
        }
        public void ReportViewer2(System.Data.DataSet ds1, string ReportName, string ReportShownFrom)
        {
            System.IO.FileInfo reportfileName = new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Report\\" + ReportName);
        }


        /// <summary>
        /// Runs a configured report for a page id. It loads the query definition (the sub-report
        /// mode for ids above 5000) and chooses an execution path by report type and config flags.
        /// With no definition or an empty ReportQuery, response is returned without setting Data.
        /// </summary>
        public async Task<ApiResponse> ExecuteReportData(CposFilter filter, int type, bool isMulti = false)
        {
            var param = new DynamicParameters();
            param.Add("@PageId", type);
            var sqlQuery = new CPOSReportQueryBuilder();
            if (type > 5000)
            {
                sqlQuery = await FirstOrDefaultQueryAsync<CPOSReportQueryBuilder>("CPOS_ReportTableConfig", getParameter(type, "APISubReprotConfiguration"), CommandType.StoredProcedure);
            }
            else
            {
                sqlQuery = await FirstOrDefaultQueryAsync<CPOSReportQueryBuilder>("CPOS_ReportTableConfig", getParameter(type, "APIReprotConfiguration"), CommandType.StoredProcedure);
            }

            if (sqlQuery != null && !String.IsNullOrEmpty(sqlQuery.ReportQuery))
            {
                switch ((CPOSEnum)type)
                {
                    // Day-wise average sale passes paging and date values as named parameters
                    // instead of going through PrepareSqlQuery.
                    case CPOSEnum.DayWiseAveragePenSale:
                        this.response = await dayWiseAverageSale(filter, sqlQuery);
                        break;
                    // These five types always go through DynamicFilter with isMulti left false,
                    // whatever was requested.
                    case CPOSEnum.SalesSummary:
                    case CPOSEnum.SalesInvoiceSummarywithBarcode:
                    case CPOSEnum.SalesInvoiceSummarywithoutBarcode:
                    case CPOSEnum.SalesInvoiceLinewise:
                    case CPOSEnum.StoreDeletionList:
                        this.response = await DynamicFilter(type, filter, sqlQuery);
                        break;
                    default:
                        // Fixed-parameter queries run as text with the parameters built by
                        // PrepareSqlQuery, and the query string is used without rewriting.
                        if (sqlQuery.HasFixParameter == true)
                        {
                            List<MaterialTableConfig> lstTableConfig = await GetTableConfig(type);
                            PrepareSqlQuery PrepareSql = new PrepareSqlQuery(filter, type, userId, lstTableConfig);
                            response.Data = await SqlQueryToListAsync<dynamic>(sqlQuery.ReportQuery, PrepareSql.GetDynamicSearchParameters, null, CommandType.Text);

                        }
                        else
                        {
                            /*Check Condition for Special Paging Need Case :
                                 * 1. Paging Enable 
                                 * 2. Paging Is False but have subreportId
                                 * 3. Paging Is False but filter exists
                                 */
                            if (sqlQuery.IsPagingEnable == true || sqlQuery.SubReportId > 0 ||
                                filter.FilterArray.Count > 0)
                            {
                                // Paging, a sub-report id, or any filter entry sends the query
                                // through DynamicFilter so that PrepareSqlQuery can shape it.
                                response = await DynamicFilter(type, filter, sqlQuery, isMulti);
                            }
                            else
                            {
                                if (isMulti == true)
                                {
                                    // A multi-result run honours the configured command type. The
                                    // single-result branch below always runs the query as text.
                                    response.Data = await this.getMultiResult(sqlQuery.ReportQuery, null, sqlQuery.CMDType);
                                }
                                else
                                {
                                    response.Data = await SqlQueryToListAsync<dynamic>(sqlQuery.ReportQuery, null, null, CommandType.Text);
                                }
                            }
                        }
                        break;
                }
            }
            return response;
        }
        private DynamicParameters getParameter(int type, string Status)
        {
            var param = new DynamicParameters();
            param.Add("@PageId", type);
            param.Add("@Status", Status);
            return param;
        }
        public async Task<ApiResponse> ExportDashboarddata(string type)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", type);
            response.Data = await SqlQueryToListAsync<dynamic>("SP_Dashboard_Count", param, null, CommandType.StoredProcedure);
            return response;
        }
        /// <summary>
        /// Reads every result set of one command into a list with one entry per set. For example, a
        /// query that returns three result sets yields a three-element list of row lists.
        /// </summary>
        private async Task<List<dynamic>> getMultiResult(string sqlQueryStr, object GetDynamicSearchParameters, CommandType CMDType)
        {
            var reader = await QueryMultiple(sqlQueryStr, GetDynamicSearchParameters, CMDType);
            var data = new List<dynamic>();
            while (!reader.IsConsumed)
            {
                data.Add(await reader.ReadAsync<dynamic>());
            }
            return data;
        }
        /// <summary>
        /// Runs a report query shaped by the filter. With filter entries or an Example value, the
        /// SQL text is rewritten by PrepareSqlQuery and run as text. Otherwise the configured query
        /// runs as stored, with its own command type and the dynamic search parameters.
        /// </summary>
        private async Task<ApiResponse> DynamicFilter(int type, CposFilter filter,
                                                            CPOSReportQueryBuilder sqlQuery, bool isMulti = false)
        {
            List<MaterialTableConfig> lstTableConfig = await GetTableConfig(type);
            PrepareSqlQuery PrepareSql = new PrepareSqlQuery(filter, type, userId, lstTableConfig);
            string sqlQueryStr = sqlQuery.ReportQuery;
            if (filter.FilterArray.Count > 0 || !string.IsNullOrEmpty(filter.Example))
            {
                if (sqlQuery.IsStoredProcedure == true)
                {
                    //Dynamic Call From Report Configuration For Multiple Where Clause
                    sqlQueryStr = await FirstOrDefaultQueryAsync<string>(sqlQuery.ReportQuery, PrepareSql.GetDefaultSearchParameters, sqlQuery.CMDType);
                }
                // For stored-procedure configs, the procedure is first run with the default search
                // parameters, and the first value it returns becomes the SQL text that is
                // rewritten here.
                sqlQueryStr = PrepareSql.PrepareDynamicSqlQuery(sqlQueryStr);
                if (isMulti == true)
                {
                    // In multi mode, the final SQL text is returned in message alongside the
                    // result sets.
                    response.message = sqlQueryStr;
                    response.Data = await this.getMultiResult(sqlQueryStr, PrepareSql.GetDynamicSearchParameters, CommandType.Text);

                }
                else
                {
                    // Today-users rows are mapped to a typed list so the EncryptedPassword column
                    // can be changed before it is returned.
                    if (type == (int)CPOSEnum.Todayusers)
                    {
                        var lstTodayusers = await SqlQueryToListAsync<Todayusers>(sqlQueryStr, PrepareSql.GetDynamicSearchParameters, null, CommandType.Text);
                        var lstoperation = lstTodayusers.ToList();
                        dynamic plainTextBytes = "1";


                        for (int i = 0; i < lstoperation.Count(); i++)
                        {
                            // Empty values and the literal "0" are left as they are.
                            if (!string.IsNullOrEmpty(lstoperation[i].EncryptedPassword) && lstoperation[i].EncryptedPassword != "0")
                            {
                                // Each value is UTF-8 encoded, turned to Base64, then passed
                                // through the FromBase64ToPlainText and ToDecryptEncryptedText
                                // extensions, and the result replaces the field.
                                plainTextBytes = System.Text.Encoding.UTF8.GetBytes(lstoperation[i].EncryptedPassword);

                                string base64 = Convert.ToBase64String(plainTextBytes);
                                string strPlainText = base64.FromBase64ToPlainText();

                                lstoperation[i].EncryptedPassword = strPlainText.ToDecryptEncryptedText();


                            }




                        }
                        response.Data = lstTodayusers.ToList();
                    }
                    else
                    {

                        response.Data = await SqlQueryToListAsync<dynamic>(sqlQueryStr, PrepareSql.GetDynamicSearchParameters, null, CommandType.Text);
                    }
                }
            }
            else
            {
                // No filter: the configured query runs unchanged with its configured command type.
                if (isMulti == true)
                {
                    response.Data = await this.getMultiResult(sqlQuery.ReportQuery, PrepareSql.GetDynamicSearchParameters, sqlQuery.CMDType);

                }
                else
                {
                    // Same password column treatment as the filtered branch, applied to the
                    // unfiltered query.
                    if (type == (int)CPOSEnum.Todayusers)
                    {
                        var lstTodayusers = await SqlQueryToListAsync<Todayusers>(sqlQuery.ReportQuery, PrepareSql.GetDynamicSearchParameters, null, sqlQuery.CMDType);
                        var lstoperation = lstTodayusers.ToList();
                        dynamic plainTextBytes = "1";


                        for (int i = 0; i < lstoperation.Count(); i++)
                        {
                            if (!string.IsNullOrEmpty(lstoperation[i].EncryptedPassword) && lstoperation[i].EncryptedPassword != "0")
                            {
                                plainTextBytes = System.Text.Encoding.UTF8.GetBytes(lstoperation[i].EncryptedPassword);

                                string base64 = Convert.ToBase64String(plainTextBytes);
                                string strPlainText = base64.FromBase64ToPlainText();

                                lstoperation[i].EncryptedPassword = strPlainText.ToDecryptEncryptedText();


                            }




                        }
                        response.Data = lstTodayusers.ToList();
                    }
                    else
                    {
                        response.Data = await SqlQueryToListAsync<dynamic>(sqlQuery.ReportQuery, PrepareSql.GetDynamicSearchParameters, null, sqlQuery.CMDType);
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Day-wise average sale report. Paging always comes from the filter; dates are read only
        /// when the filter has more than one entry.
        /// </summary>
        private async Task<ApiResponse> dayWiseAverageSale(CposFilter filter, CPOSReportQueryBuilder sqlQuery)
        {
            var param = new DynamicParameters();
            param.Add("@PageSize", filter.PageSize);
            param.Add("@PageNumber", filter.PageNumber);
            // With exactly one entry, even a salesDate_from one, both dates are sent empty. With
            // several entries that lack the date keys, no date parameters are added at all.
            if (filter.FilterArray.Count > 1) //for giving date filter
            {
                foreach (var item in filter.FilterArray)
                {
                    if (item.Key == "salesDate_from")
                        param.Add("@FromDate", item.Value);
                    else if (item.Key == "salesDate_to")
                        param.Add("@ToDate", item.Value);
                }
            }
            else
            {
                param.Add("@FromDate", string.Empty);
                param.Add("@ToDate", string.Empty);
            }
            response.Data = await SqlQueryToListAsync<dynamic>(sqlQuery.ReportQuery, param, null, sqlQuery.CMDType);
            return response;
        }

        /// <summary>
        /// Reads eight lookup lists from one procedure call. The variable order must match the
        /// order in which usp_Get_SelectionItems returns its result sets.
        /// </summary>
        public async Task<ApiResponse> GetAllSelectionItems()
        {
            var reader = await QueryMultiple("usp_Get_SelectionItems", null, CommandType.StoredProcedure);
            var storeType = reader.Read<dynamic>().ToList();
            var Catagory = reader.Read<dynamic>().ToList();
            var Functional = reader.Read<dynamic>().ToList();
            var District = reader.Read<dynamic>().ToList();
            var State = reader.Read<dynamic>().ToList();
            var City = reader.Read<dynamic>().ToList();
            var CustomerApp = reader.Read<dynamic>().ToList();
            var Active = reader.Read<dynamic>().ToList();
            response.Data = new { storeType, Catagory, Functional, District, State, City, CustomerApp, Active };
            return response;
        }
        /// <summary>
        /// Passes the key name to USP_AutoSearch and returns the matching rows.
        /// </summary>
        public async Task<ApiResponse> GetAutoSearchList(string keyName)
        {
            var param = new DynamicParameters();
            param.Add("@KeyName", keyName);
            response.Data = await SqlQueryToListAsync<dynamic>("USP_AutoSearch", param, null, CommandType.StoredProcedure);
            return response;
        }
        /// <summary>
        /// Accepts 1 to 50000 records. Zero, negatives or more fail with Status false, and the
        /// procedure is not called.
        /// </summary>
        public async Task<ApiResponse> GetDemoRecords(int TotalRecords)
        {
            if (TotalRecords <= 0 || TotalRecords > 50000)
            {
                response.Status = false;
                response.message = "Total Records Must be Between 0 And 50,000. ";
                return response;
            }
            var param = new DynamicParameters();
            param.Add("@TotalRecords", TotalRecords);
            response.Data = await SqlQueryToListAsync<dynamic>("USP_Get_Demo_Records", param, null, CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// Saves the user's visible columns for a page as one comma-joined string and returns the
        /// scalar the procedure gives back.
        /// </summary>
        public async Task<ApiResponse> SaveuserColumnPrefrence(UserColumnPrefrence objUserColumnPrefrence)
        {
            var param = new DynamicParameters();
            param.Add("@Sp_Status", "Save");
            param.Add("@PageId", objUserColumnPrefrence.Pageid);
            // For example, ["a","b"] is stored as "a,b". A column name that contains a comma would
            // come back split in two in GetColumnPrefrence.
            param.Add("@VisibleColumnsArray", string.Join(",", objUserColumnPrefrence.VisibleColumnsArray.Select(x => (x))));
            param.Add("@UserId", this.userId);
            response.Data = await this.ExecuteScalarQueryAsync<long>("USP_User_Column_Prefrence_Operations", param, null, CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// Loads the saved column string for this user and page and splits it back into
        /// VisibleColumnsArray. With no row or an empty string, the array is left as loaded.
        /// </summary>
        public async Task<ApiResponse> GetColumnPrefrence(long pageid)
        {
            var param = new DynamicParameters();
            param.Add("@Sp_Status", "Get");
            param.Add("@PageId", pageid);
            param.Add("@UserId", this.userId);

            var objdata = await this.FirstOrDefaultQueryAsync<UserColumnPrefrence>("USP_User_Column_Prefrence_Operations", param, CommandType.StoredProcedure);
            if (objdata != null && !string.IsNullOrEmpty(objdata.VisColumns))
            {
                objdata.VisibleColumnsArray = objdata.VisColumns.Split(',').ToList();
            }
            response.Data = objdata;
            return response;
        }

        /// <summary>
        /// Rows with a null IsActive count as inactive because of ISNULL(IsActive,0)=1.
        /// </summary>
        public async Task<ApiResponse> StoreExecutionRightsList()
        {
            response.Data = await SqlQueryToListAsync<dynamic>("select Id as id,Name as name from StoreExecutionRightsMaster WITh(NOLOCk) WHERE ISNULL(IsActive,0)=1", null, null, CommandType.Text);
            return response;
        }
        /// <summary>
        /// Sends a delete request for the document to the store execution API, whose base address
        /// is the first value read from the Configuration table.
        /// </summary>
        public async Task<ApiResponse> DeleteDocument(long documentId)
        {
            var getstoreexecapi = await this.ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);

            HttpClient client = new HttpClient();
            // The base address is joined directly to "api/common/...", so it must end with a
            // slash.
            var responsed = await client.DeleteAsync(getstoreexecapi + "api/common/deletedocumentCPOSbyid?id=" + documentId);
            ImageStatus imagestatus = new ImageStatus();

            response.Data = imagestatus;


            return response;
        }
        /// <summary>
        /// Compares the old and new objects and writes a ChangeLog row only when at least one
        /// change is found. Any exception is logged and reported as false.
        /// </summary>
        public async Task<bool> SaveChangeLog(object oldValue, object newValue, long primarykey, string tableName, string newDateFormatChange = "")
        {
            try
            {
                var param = new DynamicParameters();
                var chageLog = new Ethics.HelperModules.ChangeTracking.ChangeLogService(Convert.ToInt32(userId));
                var log = chageLog.GetChanges(oldValue, newValue, newDateFormatChange);
                if (log.Count > 0)
                {
                    await SaveLog(primarykey, tableName, log);
                }
                return true;
            }
            catch (Exception ex)
            {
                Ethics.HelperModules.Logging.Logger.Log(ex, Ethics.HelperModules.Logging.LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// Inserts one ChangeLog row with the changes serialized as JSON and UpdateOn set from the
        /// database server's GETDATE().
        /// </summary>
        public async Task<bool> SaveLog(long primarykey, string tableName, List<Ethics.HelperModules.ChangeTracking.ChangeLog> log)
        {
            var param = new DynamicParameters();
            param.Add("@UserId", userId);
            param.Add("@ChangeJSON", log.ToSerialize());
            param.Add("@PrimaryKey", primarykey);
            param.Add("@TableName", tableName);
            await SqlQueryCRUDAsync("INSERT INTO [dbo].[ChangeLog]([TableName],[PrimaryKey],[ChangeJSON],[UpdateOn],[UpdatedBy])" +
                                "VALUES(@TableName,@PrimaryKey,@ChangeJSON,GETDATE(),@UserId)", param, null, null, CommandType.Text);
            return true;
        }
        /// <summary>
        /// Searches pincodes by prefix. For example, "560" is sent as "560%", and an empty search
        /// sends DBNull.Value.ToString(), which is an empty string.
        /// </summary>
        public async Task<ApiResponse> GetPincodeList(string searchtext)
        {
            var parameters = new DynamicParameters();
            parameters.Add("@SP_Status", "PincodeMaster");
            parameters.Add("@SearchText", string.IsNullOrEmpty(searchtext) ? DBNull.Value.ToString() : searchtext + "%");

            var lstdata = await SqlQueryToListAsync<dynamic>("USP_Common", parameters, null, CommandType.StoredProcedure);
            response.Data = lstdata;
            response.Status = true;
            response.message = "Data Fetched Successfully";
            return response;
        }

        /// <summary>
        /// Pages through master data. A null filter fails with Status false before any query runs.
        /// </summary>
        public async Task<ApiResponse> GetMasterData(FilterData filterData)
        {
            if (filterData == null)
            {
                response.Status = false;
                response.message = "Incorrect ParameterValues";
                return response;
            }
            var parameters = new DynamicParameters();
            switch (filterData.masterDataEnum)
            {

                // Only StoreMaster adds @Status and @SearchText; any other enum value sends just
                // the paging parameters.
                case MasterDataEnum.StoreMaster:
                    {

                        parameters.Add("@Status", "StoreMaster");
                        parameters.Add("@SearchText", string.IsNullOrEmpty(filterData.SearchText) ? DBNull.Value.ToString() : filterData.SearchText + "%");


                    }
                    break;


            }
            parameters.Add("@PageNo", filterData.PageNo);
            parameters.Add("@PageSize", filterData.PageSize);
            var lstdata = await SqlQueryToListAsync<dynamic>("USP_Comon_Master_List", parameters, null, CommandType.StoredProcedure);
            response.Data = lstdata;
            response.Status = true;
            response.message = "Data Fetched Successfully";
            return response;
        }

        /// <summary>
        /// Runs a queued CSV export. It loads the request row, rebuilds a CposFilter from its
        /// stored filters, runs the report, writes the result to a CSV file and marks the request
        /// "Done" with that file's path and name.
        /// </summary>
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> GenerateCSVReport(int id)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@id", id);
                var lstdata = await SqlQueryToListAsync<ReportRequestDetail>("USP_GetReportRequestDetail", param, null, CommandType.StoredProcedure);
                ReportRequestDetail clsRptReqDet = lstdata.AsEnumerable().FirstOrDefault();
                CposFilter cf = new CposFilter();
                List<FilterList> FilterArray = new List<FilterList>();
                cf.PageSize = clsRptReqDet.RequestReportPageSize;
                // Stored filters use the form "key=value,key=value". For example,
                // "Store_Name=X,mcm_Name=Y" gives two entries. An item without "=" throws, which
                // sends the request to the "Failed" branch.
                if (!string.IsNullOrEmpty(clsRptReqDet.filterColumn))
                {
                    foreach (var item in clsRptReqDet.filterColumn.Split(','))
                    {
                        FilterList clsfillst = new FilterList();
                        clsfillst.Key = item.Split('=')[0];
                        clsfillst.Value = item.Split('=')[1];
                        FilterArray.Add(clsfillst);
                    }
                    cf.FilterArray = FilterArray;
                }
                // The report's Data is serialized to JSON, and that JSON is what jsonStringToCSV
                // turns into the file.
                var Responsed = await ExecuteReportData(cf, clsRptReqDet.pageId, false); 
                Ethics.HelperModules.CommonClass.ApiResponse apiresp = Responsed;
                var strjson = JsonConvert.SerializeObject(apiresp.Data);
                string filePath = Pos.Ui.Classes.Common.jsonStringToCSV(strjson, ",", clsRptReqDet.filterColumn, clsRptReqDet.Exportcolumn, clsRptReqDet.ReportName);
                using (ReportRequestDetailRepository rrdr = new ReportRequestDetailRepository(userId))
                {
                    apiresp = new Ethics.HelperModules.CommonClass.ApiResponse();
                    apiresp = await rrdr.UpdateRequestReportDetail(id, filePath, "Done", Path.GetFileName(filePath));
                }
                // On a successful status update, the repository's reply is replaced by a plain
                // success message. Otherwise that reply is returned as it is.
                if (apiresp.Status == true)
                {
                    apiresp = new Ethics.HelperModules.CommonClass.ApiResponse();
                    apiresp.message = "CSV Generated Sucessfully!";
                    apiresp.Status = true;
                }
                return apiresp;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing request row, marks the request "Failed" with
                // empty file fields before logging and returning Status false.
                ReportRequestDetailRepository rrdr = new ReportRequestDetailRepository(userId);
                await rrdr.UpdateRequestReportDetail(id, "", "Failed", "");
                Ethics.HelperModules.Logging.Logger.Log(ex.InnerException + "\n\n" + ex.Message, Ethics.HelperModules.Logging.LogType.Error);
                response.Status = false;
                return response;
            }

        }

        /// <summary>
        /// Loads the state, category and city lists for a store code from three result sets, read
        /// in the order State, Category, City. An empty code fails with Status false.
        /// </summary>
        public async Task<ApiResponse> Getstateandcategorybystorecode(string storecode)
        {
            if (!string.IsNullOrEmpty(storecode))
            {
                var parameters = new DynamicParameters();
                parameters.Add("@SP_Status", "StateCityCtagoryMaster");
                parameters.Add("@SearchText", storecode);
                var reader = await QueryMultiple("USP_Common", parameters, CommandType.StoredProcedure);
                var State = reader.Read<dynamic>().ToList();
                var Catagory = reader.Read<dynamic>().ToList();
                var City = reader.Read<dynamic>().ToList();
                response.Data = new { Catagory, State, City };
                response.Status = true;
                response.message = "Data Fetched Successfully";
            }
            else
            {
                response.Status = false;
                response.message = "Incorrect ParameterValues";
            }

            return response;
        }

        /// <summary>
        /// Builds the bulk upload dialog definition for a page: dialog rows, their table columns
        /// and each column's validation rules. Page id 0 fails.
        /// </summary>
        public async Task<ApiResponse> GetDialogConfigForBulkUploadAndBulkSaveByPageId(int PageId)
        {
            if (PageId != 0)
            {
                var parameters = new DynamicParameters();
                parameters.Add("@Status", "GetDialogConfigByPageId");
                parameters.Add("@PageId", PageId);
                var reader = await QueryMultiple("CPOS_ReportTableConfig", parameters, CommandType.StoredProcedure);
                var DialogConfig = reader.Read<dynamic>().ToList();
                var TableColumn = reader.Read<dynamic>().ToList();
                var ColumnValidation = reader.Read<dynamic>().ToList();

                // Columns are joined to their dialog by DialogConfigId and rules to their column
                // by TableColumnId in memory. Only the first dialog is returned, and Data is null
                // when the page has none.
                var result = DialogConfig.Select(DC => new
                {
                    PageId = DC.PageId,
                    Title = DC.Title,
                    PostApiUrl = DC.PostApiUrl,
                    FileDownloadName = DC.FileDownloadName,
                    Columns = TableColumn.Where(TC => TC.DialogConfigId== DC.DialogConfigId).Select(TC => new
                    {
                        key = TC.key,
                        Header = TC.Header,
                        IsDisplay = TC.IsDisplay,
                        IsExport = TC.IsExport,
                        Criteria = ColumnValidation.Where(CV => CV.TableColumnId == TC.TableColumnId).Select(CV => new
                        {
                            ColumnRule = CV.ColumnRule,
                            Criteria = CV.Criteria,
                            ColumnMessage = CV.ColumnMessage,
                        }).ToList()
                    }).ToList()
                }).FirstOrDefault();

                response.Data = result;
                response.Status = true;
                response.message = "Data Fetched Successfully";
            }
            else
            {
                response.Status = false;
                response.message = "Something Went wrong";
            }
            return response;
        }
    }
}
