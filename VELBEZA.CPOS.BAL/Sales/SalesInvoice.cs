/*
 * Serves sales-invoice data for point-of-sale stores through an Entity Framework context: it runs
 * report and listing stored procedures, syncs POS sales and patient records into the database, and
 * returns data for the dashboard and GST reports. Most list methods share one pattern: build
 * SqlParameters from a CposFilter, run a procedure through Database.SqlQuery, and, when IsExport
 * is true, raise the page size and return a table from HtmlGenerator.GetMyTable instead of the row
 * list. The CPOS_ methods first ask a procedure for SQL text, put a generated WHERE clause in
 * place of its "1=1" marker and then run that text. Writes go either through XML procedure
 * parameters or through per-header EF transactions.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Mapper;
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace VELBEZA.CPOS.BAL.Sales
{
    /// <summary>
    /// All members share the single CPOSEntities context given to the constructor, so calls on one
    /// instance use the same change tracker and the same connection.
    /// </summary>
    public class SalesInvoice : CPOSCommon, ISalesInvoice
    {
        /// <summary>
        /// Context used for every query and save in this class; it is assigned once and never
        /// replaced.
        /// </summary>
        private readonly CPOSEntities _objContext;
        /// <summary>
        /// Day count read from the "Syncdays" application setting when the object is constructed.
        /// </summary>
        private readonly int _days;
        public SalesInvoice(CPOSEntities objContext)
        {
            _objContext = objContext;
            // Config<int>.ReadKey runs during construction, so the setting is read once per
            // instance rather than once per call.
            _days = Config<int>.ReadKey("Syncdays");
        }

        /// <summary>
        /// Checks a filter key before it is formatted into SQL text, because keys are placed in the
        /// statement as column names, not bound as parameters.
        /// </summary>
        private static bool IsSafeColumnName(string key)
        {
            // Passes only non-empty strings made of ASCII letters, digits and underscores:
            // "sih_No" passes, while "sih No" and "x;y" fail and are skipped by the filter
            // builders.
            return !string.IsNullOrEmpty(key) && Regex.IsMatch(key, "^[A-Za-z0-9_]+$");
        }

        /// <summary>
        /// Returns one page of SAP invoice headers, or all headers up to 10000 rows as an export
        /// table when IsExport is true.
        /// </summary>
        public async Task<object> Sap_GetInvoiceHeaderList(CposFilter storeFilter)
        {
           try
            {
                // Overwrites PageSize on the caller's filter object, so the caller sees the 10000
                // value after an export call.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize; 
                 // Dates are sent as yyyy-MM-dd text and a missing date becomes an empty string; a
                 // null UserId is sent as 0 and a null StoreCode as an empty string.
                 var list = await _objContext.Database
                    .SqlQuery<SalesInvoiceHeaderModel>(
                        "exec [USP_SAP_SalesInvoiceHeader] @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                        new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                        new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                        new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                        new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                        new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                        new SqlParameter("@PageNumber", storeFilter.PageNumber),
                        new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                // IsExport is a nullable flag, so null and false both take the plain-list path.
                if (storeFilter.IsExport == true)
                {
                    // Header captions are matched to the selector lambdas in the next call by
                    // position, so both lists must stay the same length and in the same order.
                    string[] columns = { "Invoice Number", "Store Code", "Invoice Date", "Sales Order Number", "Po Number", "Sub Total (W/O Taxes)", "Total Tax", "Total (With Taxes)", "Due Date", "Docket Number", "Transporter Name" };
                    return HtmlGenerator.GetMyTable(columns, list, t => t.Sih_No, t => t.Sih_Store_Code, t => t.Sih_Date, t => t.Sih_Sales_Order_No, t => t.Sih_Po_No, t => t.Sih_SubTotal, t => t.Sih_Total_Tax, t => t.Sih_Total, t => t.Sih_DueDate, t => t.Sih_Docket_No, t => t.Sih_Transporter_Name);
                }
                return list;
            }
            catch (Exception ex)
            {
                // The exception is logged here and then rethrown, so callers still see the
                // failure.
                Logger.Log(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads two result sets from USP_SYNCH_STORE_SALESINVOICE for one store and pairs each
        /// invoice header with its own item lines.
        /// </summary>
        public async Task<object> GetUpdatedSalesInvoice(string storeCode)
        {
  
            // The blocking ADO.NET calls run inside Task.Run, so the awaiting caller is not held
            // on a synchronous reader.
            var soHeaderList = await Task.Run(() =>
            {
                // The reader is used after the using block ends, so it is declared outside the
                // block.
                DbDataReader sortedpodetailList;
                using (var command = _objContext.Database.Connection.CreateCommand())
                {
                    command.CommandText = "USP_SYNCH_STORE_SALESINVOICE";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@StoreCode", storeCode));
                    // The context's own connection is opened by hand here and closed only on the
                    // non-null path below, after both result sets have been read.
                    _objContext.Database.Connection.Open();

                    sortedpodetailList = command.ExecuteReader();

                }

                if (sortedpodetailList != null)
                {
                    // ObjectContext.Translate maps the current result set onto
                    // vwSalesInvoiceHeader by column name; the header set must come first from the
                    // procedure.
                    var polist = ((IObjectContextAdapter)_objContext).ObjectContext.Translate<vwSalesInvoiceHeader>(sortedpodetailList).ToList();
                                // NextResult moves the reader to the second result set, which
                                // holds the item lines.
                                sortedpodetailList.NextResult();
                    var podetailList = ((IObjectContextAdapter)_objContext).ObjectContext.Translate<vwSalesInvoiceItemDetail>(sortedpodetailList).ToList();
                    // Close the reader before the connection, because the connection cannot close
                    // cleanly while a reader is still open on it.
                    sortedpodetailList.Close();
                    _objContext.Database.Connection.Close();
                                // Each header gets the items whose Sid_Sih_Key equals its Sih_Key,
                                // and a header with no matching items gets an empty list. The
                                // Select runs lazily, but both lists are already in memory, so it
                                // makes no further database calls.
                                return polist.Select(poHeader => new { poHeader, poDetail = podetailList.Where(poDetail => poDetail.Sid_Sih_Key == poHeader.Sih_Key).ToList() });

                }
                else
                {
                    return null;
                }
            });

            return soHeaderList;

        }

        /// <summary>
        /// Lists key, number and reference number of every purchase order whose Po_Store_Code
        /// equals storeCode.
        /// </summary>
        public async Task<object> GetPurchaseOrderSoData(string storeCode)
        {
            var soUpdateCount = await _objContext.PoHeaders.Where(x => x.Po_Store_Code == storeCode)
             .Select(y => new { y.Po_Key, y.Po_No, y.Po_RefNo }).ToListAsync();

            return soUpdateCount;
        }

        /// <summary>
        /// To insert PatientMaster POS
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public async Task<int> InsertPatientMaster(List<PatientMaster_POSModel> Data)
        {
            // Maps each incoming model to a PatientMaster_POS entity and upserts it, using
            // Store_Code plus Pm_Id as the match key.
            List<PatientMaster_POS> PatientMaster = new PatientMaster_POSMapper().MapListOrEmpty(Data);
            // Running total of the row counts returned by each SaveChangesAsync call.
            int saved = 0;
            foreach (var item in PatientMaster)
            {
                // The lookup runs once per item, and each item is saved before the next lookup, so
                // a duplicate key later in the same list updates the row added earlier instead of
                // inserting a second one.
                var entity = _objContext.PatientMaster_POS.FirstOrDefault(x => x.Store_Code == item.Store_Code && x.Pm_Id == item.Pm_Id);
                // On a match, only the listed fields are copied; any other column of the stored
                // row keeps its old value.
                if (entity != null)
                {
                    entity.pm_AadharNo = item.pm_AadharNo;
                    entity.Pm_Address = item.Pm_Address;
                    entity.Pm_Dob = item.Pm_Dob;
                    entity.Pm_EmailId = item.Pm_EmailId;
                    entity.Pm_Fullname = item.Pm_Fullname;
                    entity.Pm_Gender = item.Pm_Gender;
                    entity.Pm_IsActive = item.Pm_IsActive;
                    entity.Pm_Ledger_Id = item.Pm_Ledger_Id;
                    entity.Pm_Mob = item.Pm_Mob;
                    entity.Pm_UpdatedDate = item.Pm_UpdatedDate;
                }
                else
                {
                    _objContext.PatientMaster_POS.Add(item);
                }

                // Each item is saved on its own, with no surrounding transaction, so a failure
                // partway through leaves earlier items stored. Example: one updated and one new
                // patient give 1 + 1 = 2.
                saved += await _objContext.SaveChangesAsync();

            }
            // One more SaveChangesAsync adds whatever changes are still pending; with an empty
            // input list this is the only save, and the method returns its count.
            return saved + await _objContext.SaveChangesAsync();
        }
        /// <summary>
        /// Stores POS sales headers and their item lines in one of two ways, chosen by the
        /// syncWithXML setting. With "Y" it makes a single call to an XML procedure; otherwise it
        /// writes through EF, one transaction per header. Returns 1 on success and rethrows on
        /// failure.
        /// </summary>
        public async Task<int> InsertPosSalesData(PosSalesData posSales)
        {
            // Headers and details are mapped separately; details are tied to their header later by
            // matching Sid_Sih_Key to Sih_Key.
            var soHeaders = new PosSalesHeaderModelMapper().MapListOrEmpty(posSales.PosSalesHeaders);
            var soDetails = new PosSalesDetailModelMapper().MapListOrEmpty(posSales.PosSalesDetails);

            string syncwithxml = "";
            syncwithxml = ConfigurationManager.AppSettings["syncWithXML"];
            // Only the exact value "Y" selects the XML path, and that path returns or throws from
            // inside this block, so the EF loop below runs only for any other value or a missing
            // setting.
            if (syncwithxml == "Y")
            {
                string Header = "";
                string Details = "";
                // XmlSerializer turns the whole header list into one XML document; the detail list
                // gets its own serializer below.
                XmlSerializer xmlSerializerHeader = new XmlSerializer(typeof(List<SalesInvoiceHeader_POS>));
                using (var xmlStream = new MemoryStream())
                {
                    xmlSerializerHeader.Serialize(xmlStream, soHeaders);
                    // Rewinds the stream so XmlDocument.Load reads from the start of what was just
                    // written.
                    xmlStream.Position = 0;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlStream);
                    // InnerXml turns the loaded document back into the string sent as the XML
                    // parameter.
                    Header = xmlDoc.InnerXml;

                }
                XmlSerializer xmlSerializerItems = new XmlSerializer(typeof(List<SalesInvoiceItemDetail_POS>));
                using (var xmlStream = new MemoryStream())
                {
                    xmlSerializerItems.Serialize(xmlStream, soDetails);
                    xmlStream.Position = 0;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlStream);
                    Details = xmlDoc.InnerXml;

                }



        
            // Both XML payloads are inserted inside one database transaction, so the procedure's
            // work is committed or rolled back as a whole.
            using (var transaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    SqlParameter para1 = new SqlParameter();
                    para1.ParameterName = "@XML_HEADER";
                    para1.DbType = DbType.Xml;
                    // Both parameters are typed DbType.Xml and take the serialized strings built
                    // above.
                    para1.Value = Header;
                    SqlParameter para2 = new SqlParameter();
                    para2.ParameterName = "@XML_DETAILS";
                    para2.DbType = DbType.Xml;
                    para2.Value = Details;

                    // The procedure's result row is read and then discarded; the method reports
                    // success only by returning 1.
                    object results = await _objContext.Database.SqlQuery<object>("EXEC SP_INSERT_POS_SALES_DATA_XML @XML_HEADER,@XML_DETAILS", para1, para2).FirstOrDefaultAsync();
                    transaction.Commit();
                    return 1;

                }
                catch (Exception ex)
                {
                    // The failure message is appended to Logs\ErrorLog.txt under the application
                    // base directory as well as passed to Logger. The timestamp uses a 12-hour
                    // clock with AM/PM.
                    string path = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLog.txt";
                    string errorMsg = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " POS Sales Invoice Sync : " + ex.Message;
                    File.AppendAllText(path, errorMsg);
                    Logger.Log(ex);
                    // Rolls back the XML insert before the exception is rethrown.
                    transaction.Rollback();
                    throw ex;
                }
                }

            }
            try
            {
                // Each header gets its own transaction: a failure rolls back only that header and
                // its lines, stops the loop, and leaves headers committed earlier in place.
                foreach (var soHeader in soHeaders)
                {
                    using (var transaction = _objContext.Database.BeginTransaction())
                    {
                        try
                        {
                            // Database Id of the header; the header's detail lines are pointed at
                            // it below.
                            long? so_id = 0;
                            // An existing invoice is matched on store code plus Sih_Key, so
                            // sending the same invoice again replaces it instead of duplicating
                            // it.
                            var entity = _objContext.SalesInvoiceHeader_POS.FirstOrDefault(x => x.Sih_Store_Code == soHeader.Sih_Store_Code && x.Sih_Key == soHeader.Sih_Key);

                            if (entity != null)
                            {
                                so_id = entity.Id;
                                // The stored lines of an existing invoice are marked for deletion,
                                // and the new lines are added in their place in the same
                                // SaveChangesAsync below, so a resend fully replaces the item
                                // list.
                                var detailentities = _objContext.SalesInvoiceItemDetail_POS.Where(z => z.Sid_Sih_Id == entity.Id);
                                _objContext.SalesInvoiceItemDetail_POS.RemoveRange(detailentities);

                                // Copies the incoming header fields onto the tracked entity; its
                                // Id and any column not listed here stay as they are.
                                entity.Sih_Store_Code = soHeader.Sih_Store_Code;
                                entity.Sih_AccId = soHeader.Sih_AccId;
                                entity.Sih_Account = soHeader.Sih_Account;
                                entity.Sih_BookId = soHeader.Sih_BookId;
                                entity.Sih_BranchId = soHeader.Sih_BranchId;
                                entity.Sih_CardPay = soHeader.Sih_CardPay;
                                entity.Sih_CardRemarks = soHeader.Sih_CardRemarks;
                                entity.Sih_CashPay = soHeader.Sih_CashPay;
                                entity.Sih_CreatedBy = soHeader.Sih_CreatedBy;
                                entity.Sih_CreatedDate = soHeader.Sih_CreatedDate;
                                entity.Sih_Date = soHeader.Sih_Date;
                                entity.Sih_Disc = soHeader.Sih_Disc;
                                entity.Sih_DiscAmount = soHeader.Sih_DiscAmount;
                                entity.Sih_Dm_Id = soHeader.Sih_Dm_Id;
                                entity.Sih_DueDate = soHeader.Sih_DueDate;
                                entity.Sih_GstType = soHeader.Sih_GstType;
                                entity.Sih_Invtype = soHeader.Sih_Invtype;
                                entity.Sih_IsCreditBill = soHeader.Sih_IsCreditBill;
                                entity.Sih_IsOriginal = soHeader.Sih_IsOriginal;
                                entity.Sih_No = soHeader.Sih_No;
                                entity.Sih_Pm_Id = soHeader.Sih_Pm_Id;
                                entity.Sih_RateType = soHeader.Sih_RateType;
                                entity.Sih_Status = soHeader.Sih_Status;
                                entity.Sih_SubTotal = soHeader.Sih_SubTotal;
                                entity.Sih_Total = soHeader.Sih_Total;
                                entity.Sih_TotalPay = soHeader.Sih_TotalPay;
                                entity.Sih_Remark = soHeader.Sih_Remark;
                                entity.Sih_UpdatedBy = soHeader.Sih_UpdatedBy;
                                entity.Sih_UpdatedOn = soHeader.Sih_UpdatedOn;
                                entity.Sih_YearId = soHeader.Sih_YearId;
                                // Convert.ToString stores the customer code as text; a null code
                                // becomes an empty string.
                                entity.Sih_Cust_Code = Convert.ToString(soHeader.Sih_Cust_Code);
                            }
                            else
                            {
                                // A new header is saved right away so the database generates its
                                // Id before the detail lines refer to it.
                                _objContext.SalesInvoiceHeader_POS.Add(soHeader);

                                await _objContext.SaveChangesAsync();
                                // After SaveChangesAsync, EF has written the generated key back
                                // into soHeader.Id.
                                so_id = soHeader.Id;
                            }

                            // Picks the incoming lines for this header by key; lines whose key
                            // matches no header are never inserted.
                            var details = soDetails.Where(x => x.Sid_Sih_Key == soHeader.Sih_Key).ToList();

                            // Points every selected line at the header's database Id, whether the
                            // header was just inserted or already existed.
                            details.ForEach(w => w.Sid_Sih_Id = so_id);

                            _objContext.SalesInvoiceItemDetail_POS.AddRange(details);
                            // This save commits the line deletions, the line inserts and, for an
                            // existing header, the copied field updates together.
                            await _objContext.SaveChangesAsync();
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Undoes this header's changes; headers committed earlier in the loop
                            // stay committed.
                            transaction.Rollback();
                            Logger.Log(ex);
                            throw ex;
                        }
                    }
                }
                // Returned once every header has committed; an empty header list also returns 1.
                return 1;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }

        }

        //To insert GST POS Sales Invoice
        public async Task<int> AddPosSalesGst(PosSalesDataGst data)
        {
            // Decompresses the incoming GST payload to XML and passes it as a single XML parameter
            // to SP_INSERT_SALES_DATA_GST, returning the count reported by DbExecuteNonQueryAsync.
            try
            {
                // inputdata arrives compressed, and APIHelper.GetXmlDecompressed turns it back
                // into an XmlDocument before the string form is taken.
                XmlDocument xmldoc = APIHelper.GetXmlDecompressed(data.inputdata);
                var xmlString = xmldoc.InnerXml;
                List<SqlParameter> Param = new List<SqlParameter>();
                SqlParameter para1 = new SqlParameter();
                para1.Value = xmlString;
                para1.ParameterName = "XML_DATA";
                para1.DbType = DbType.Xml;
                Param.Add(para1);
                int res = await DbExecuteNonQueryAsync("SP_INSERT_SALES_DATA_GST", Param, false, CommandType.StoredProcedure);
                return res;
            }
            catch (Exception ex)
            {
                // As in the POS sync, the message is appended to Logs\ErrorLog.txt before Logger
                // records it and the exception is rethrown.
                string path = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLog.txt";
                string errorMsg = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " POS Sales Data GST Sync : " + ex.Message;
                File.AppendAllText(path, errorMsg);
                Logger.Log(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Lists POS invoice headers one page at a time, or returns up to 10000 rows as an export
        /// table when IsExport is true.
        /// </summary>
        public async Task<object> POS_SalesInvoiceHeaderList(CposFilter storeFilter)
        {
            try
            {
                // The export size is written back onto the caller's filter, as in the SAP list
                // method.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                var list = await _objContext.Database
                   .SqlQuery<POS_SalesInvoiceHeader_Result>(
                       "exec USP_POS_SalesInvoiceHeader @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                       new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                       new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                       new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                       new SqlParameter("@PageNumber", storeFilter.PageNumber),
                       new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // Export captions line up with the seven selectors in the next call by
                    // position.
                    string[] columns = { "Store Code", "Invoice Number", "Invoice Date", "SubTotal (W/O Taxes)", "Total (With Taxes)", "Discount (If Applicable)", "Payable Amount" };
                    return HtmlGenerator.GetMyTable(columns, list, t => t.Sih_Store_Code, t => t.Sih_No, t => t.Sih_Date, t => t.Sih_SubTotal, t => t.Sih_Total, t => t.Sih_DiscAmount, t => t.Sih_TotalPay);
                }
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns POS invoice headers wrapped in a successful ApiResponse, either through the
        /// procedure's standard call or, when column filters are present, through SQL text built
        /// from those filters.
        /// </summary>
        public async Task<ApiResponse> CPOS_POS_SalesInvoiceHeaderList(CposFilter storeFilter)
        {
            List<POS_SalesInvoiceHeader_Result> list;

            // Without filters the procedure is run directly; with filters it is first asked for
            // query text, which is then changed.
            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {
                // This call returns a single string, the query text, which must contain the
                // literal "1=1" so the generated conditions can be put in its place.
                var sqlQry = await _objContext.Database
                   .SqlQuery<string>("EXEC [CPOS_POS_SalesInvoiceHeader] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).FirstOrDefaultAsync();

                List<SqlParameter> param = new List<SqlParameter>();
                // Page number and size are bound as parameters of the generated query text, not of
                // the first procedure call.
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));

                string where = string.Empty;

                // Each filter becomes one clause ending in " AND "; the column goes into the text
                // by name and the value is always bound as a parameter.
                foreach (var filter in storeFilter.FilterArray)
                {
                    // Keys that fail the character check add neither a clause nor a parameter.
                    if (!IsSafeColumnName(filter.Key))
                    {
                        continue;
                    }
                    // These keys are columns on alias B; all other non-date keys go to alias A.
                    if (filter.Key == "email_ID" || filter.Key == "store_Contact_Person" || filter.Key == "state" || filter.Key == "district" || filter.Key == "mobile_No" || filter.Key == "store_Name")
                    {
                        where += string.Format(" B.{0} LIKE @{1} ESCAPE '~' AND ", filter.Key, filter.Key);
                    }
                    else if (filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to")
                    {
                        // The from/to date keys compare the date part of A.Sih_Date to the bound
                        // value, so the range includes both end days.
                        if (filter.Key == "sih_Date_from")
                        {
                            where += " Cast(A.Sih_Date as date) >= CAST(@sih_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(A.Sih_Date as date) <=  CAST(@sih_Date_to as date) AND ";
                        }
                    }
                    else
                    {
                        where += string.Format(" A.{0} LIKE @{1} ESCAPE '~' AND ", filter.Key, filter.Key);
                    }
                    // Date values are bound as given; every other value goes through ToLike first,
                    // to match the LIKE ... ESCAPE '~' clauses above.
                    param.Add((filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to") ? filter.Value.ToSqlParameter("@" + filter.Key, SqlDbType.Text) : filter.Value.ToLike().ToSqlParameter("@" + filter.Key, SqlDbType.Text));
                }
                where = where.Trim().Substring(0, where.Length - 5);

                // Every occurrence of "1=1" in the returned text is replaced, so the text should
                // contain the marker only where the conditions belong.
                sqlQry = sqlQry.Replace("1=1", where);

                // Runs the rewritten text with the page parameters and one parameter per accepted
                // filter.
                var response = await _objContext.Database.SqlQuery<POS_SalesInvoiceHeader_Result>(sqlQry, param.ToArray()).ToListAsync();

                list = response;
            }
            else
            {
                var response = await _objContext.Database
               .SqlQuery<POS_SalesInvoiceHeader_Result>("EXEC [CPOS_POS_SalesInvoiceHeader] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).ToListAsync();
                list = response;
            }

            // Both branches end here: whichever list was produced is set as Data on a new
            // ApiResponse(true).
            response = new ApiResponse(true);
            response.Data = list;
            return response;

        }
        /// <summary>
        /// Same filter-to-SQL flow as the POS header list, run against CPOS_SAP_SalesInvoiceHeader
        /// and returning SalesInvoiceHeaderModel rows.
        /// </summary>
        public async Task<ApiResponse> CPOS_SAP_GetUpdatedSalesInvoiceHeader(CposFilter storeFilter)
        {
            List<SalesInvoiceHeaderModel> list;

            // As above, filters switch the method from running the procedure directly to rewriting
            // the SQL text it returns.
            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {
                var sqlQry = await _objContext.Database
                   .SqlQuery<string>("EXEC [CPOS_SAP_SalesInvoiceHeader] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).FirstOrDefaultAsync();

                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));

                string where = string.Empty;

                foreach (var filter in storeFilter.FilterArray)
                {
                    if (!IsSafeColumnName(filter.Key))
                    {
                        continue;
                    }
                    // Columns here have no table alias; the invoice date and due date each accept
                    // inclusive from/to bounds.
                    if (filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to")
                    {
                        if (filter.Key == "sih_Date_from")
                        {
                            where += " Cast(Sih_Date as date) >= CAST(@sih_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Sih_Date as date) <=  CAST(@sih_Date_to as date) AND ";
                        }
                    }
                    else if (filter.Key == "sih_DueDate_from" || filter.Key == "sih_DueDate_to")
                    {
                        if (filter.Key == "sih_DueDate_from")
                        {
                            where += " Cast(sih_DueDate as date) >= CAST(@sih_DueDate_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(sih_DueDate as date) <=  CAST(@sih_DueDate_to as date) AND ";
                        }
                    }
                    else
                    {
                        where += string.Format("{0} LIKE @{1} ESCAPE '~' AND ", filter.Key, filter.Key);
                    }
                    // The four date-bound keys are bound as given; all other values pass through
                    // ToLike.
                    param.Add((filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to" || filter.Key == "sih_DueDate_from" || filter.Key == "sih_DueDate_to") ? filter.Value.ToSqlParameter("@" + filter.Key, SqlDbType.Text) : filter.Value.ToLike().ToSqlParameter("@" + filter.Key, SqlDbType.Text));
                }
                where = where.Trim().Substring(0, where.Length - 5);

                // The generated conditions replace the "1=1" marker in the returned text.
                sqlQry = sqlQry.Replace("1=1", where);

                var response = await _objContext.Database.SqlQuery<SalesInvoiceHeaderModel>(sqlQry, param.ToArray()).ToListAsync();

                list = response;
            }
            else
            {
                var response = await _objContext.Database
               .SqlQuery<SalesInvoiceHeaderModel>("EXEC [CPOS_SAP_SalesInvoiceHeader] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).ToListAsync();
                list = response;
            }


            response = new ApiResponse(true);
            response.Data = list;
            return response;

        }
        /// <summary>
        /// Runs the same query and export logic as the single-argument POS header list.
        /// </summary>
        public async Task<object> POS_SalesInvoiceHeaderList(String type, CposFilter storeFilter)
        {
            try
            {
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                var list = await _objContext.Database
                   .SqlQuery<POS_SalesInvoiceHeader_Result>(
                       "exec USP_POS_SalesInvoiceHeader @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                       new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                       new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                       new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                       new SqlParameter("@PageNumber", storeFilter.PageNumber),
                       new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                if (storeFilter.IsExport == true)
                {
                    string[] columns = { "Store Code", "Invoice Number", "Invoice Date", "SubTotal (W/O Taxes)", "Total (With Taxes)", "Discount (If Applicable)", "Payable Amount" };
                    return HtmlGenerator.GetMyTable(columns, list, t => t.Sih_Store_Code, t => t.Sih_No, t => t.Sih_Date, t => t.Sih_SubTotal, t => t.Sih_Total, t => t.Sih_DiscAmount, t => t.Sih_TotalPay);
                }
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Dashboard helpers each run one parameterless procedure and return its rows unchanged.
        /// </summary>
        public async Task<List<QuarterSales>> GetQuaterlySales()
        {
            return await _objContext.Database
                             .SqlQuery<QuarterSales>("EXEC QuaterlySales")
                             .ToListAsync();
        }
        public async Task<List<WarehouseStock>> GetWarehouseStock()
        {
            return await _objContext.Database
                             .SqlQuery<WarehouseStock>("EXEC [WarehouseStock]")
                             .ToListAsync();
        }
        public async Task<List<WeeklyPerformer>> GetWeeklyTopPerofmerData()
        {
            return await _objContext.Database
                             .SqlQuery<WeeklyPerformer>("EXEC [WeeklySalesTopPerformer]")
                             .ToListAsync();
        }
        public async Task<List<WeeklyPerformer>> GetWeeklyLowestPerofmerData()
        {
            return await _objContext.Database
                             .SqlQuery<WeeklyPerformer>("EXEC [WeeklySalesLowestPerformer]")
                             .ToListAsync();
        }
        /// <summary>
        /// SP_Dashboard_Count is called with a mode string; 'GET_COUNT' gives a single summary row,
        /// and FirstOrDefaultAsync yields null if no row comes back.
        /// </summary>
        public async Task<DashboardCount> GetDashboardCount()
        {
            return await _objContext.Database
                             .SqlQuery<DashboardCount>("EXEC SP_Dashboard_Count 'GET_COUNT'")
                             .FirstOrDefaultAsync();
        }
        /// <summary>
        /// Builds an export table for one dashboard list chosen by rtype, using the same
        /// SP_Dashboard_Count procedure with a different mode for each list.
        /// </summary>
        public async Task<Object> GetDashboardListExport(Int32 rtype)
        {
            // 1 gives the store list, 2 the district summary, 3 and 4 two drug lists with the same
            // columns, and 5 the warehouse list.
            if (rtype == 1)
            {
                var list = await _objContext.Database
                       .SqlQuery<DashboardStoreList>("EXEC SP_Dashboard_Count 'GET_STORE_LIST'")
                       .ToListAsync();
                string[] columns = { "Sr. No.", "Kendra Code", "Address", "District", "State" };
                return HtmlGenerator.GetMyTable(columns, list, t => t.Sr_No, t => t.StoreNo, t => t.Store_Address, t => t.District, t => t.Store_State);
            }
            if (rtype == 2)
            {
                var list = await _objContext.Database
                       .SqlQuery<DashboardDistrictList>("EXEC SP_Dashboard_Count 'GET_DISTRICT_LIST'")
                       .ToListAsync();
                string[] columns = { "Sr. No.", "State", "District Name", "Total No. of Kendra" };
                return HtmlGenerator.GetMyTable(columns, list, t => t.Sr_No, t => t.Store_State, t => t.Store_District, t => t.Store_Count);
            }
            if (rtype == 3)
            {
                var list = await _objContext.Database
                       .SqlQuery<DashboardMedicineList>("EXEC SP_Dashboard_Count 'GET_DRUG_LIST_MED'")
                       .ToListAsync();

                string[] columns = { "Sr. No.", "Drug Code", "Generic Name of Drug", "Category" };
                return HtmlGenerator.GetMyTable(columns, list, t => t.Sr_No, t => t.Dc_Code, t => t.Mm_Name, t => t.Mcm_Name);
            }
            if (rtype == 4)
            {
                var list = await _objContext.Database
                       .SqlQuery<DashboardMedicineList>("EXEC SP_Dashboard_Count 'GET_DRUG_LIST_SUR'")
                       .ToListAsync();
                string[] columns = { "Sr. No.", "Drug Code", "Generic Name of Drug", "Category" };
                return HtmlGenerator.GetMyTable(columns, list, t => t.Sr_No, t => t.Dc_Code, t => t.Mm_Name, t => t.Mcm_Name);
            }
            if (rtype == 5)
            {
                var list = await _objContext.Database
                       .SqlQuery<DashboardWarehouseList>("EXEC SP_Dashboard_Count 'GET_WARE_HOUSE_LIST'")
                       .ToListAsync();

                string[] columns = { "Sr. No.", "Warehouse Name", "Building/Floor/Room", "City", "State", "Zip Code" };
                return HtmlGenerator.GetMyTable(columns, list, t => t.Sr_No, t => t.WS_LOCATION, t => t.WS_ADDRESS, t => t.WS_CITY, t => t.WS_STATE, t => t.WS_ZIP_CODE);
            }
            // Any rtype other than 1 to 5 returns null instead of a table.
            return null;
        }
        //To Get State Wise Report
        public async Task<Object> StateWiseReport(CposFilter storeFilter)
        {
            // Sends only a date range, formatted as yyyy-MM-dd with an empty string for a missing
            // bound, and returns the rows as they come.
            try
            {
                string fromdate = storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                string todate = storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                var list = await _objContext.Database
                   .SqlQuery<USP_StatePoSoReport>(
                       "EXEC [sp_StatePoSoReport] @FromDate,@ToDate",
                       new SqlParameter("@FromDate", fromdate),
                       new SqlParameter("@ToDate", todate)).ToListAsync();
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        //To Get GSTR
        public async Task<Object> GetGSTR(string type, CposFilter storeFilter)
        {
            // Returns a GST report page, or an export table of up to 10000 rows, from one of two
            // procedures.
            try
            {
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                string fromdate = storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                string todate = storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                // type "1" selects the GSTR1 procedure; any other value, null included, selects
                // GSTR2.
                string SP_Name = type == "1" ? "USP_GSTR1Report" : "USP_GSTR2Report";
                // The procedure name is joined into the text inside brackets, but it can only be
                // one of the two fixed names above.
                var list = await _objContext.Database
                   .SqlQuery<USP_GSTR>(
                       "EXEC [" + SP_Name + "] @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                       new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                       new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                       new SqlParameter("@OrderBy", ""),
                       new SqlParameter("@PageNumber", storeFilter.PageNumber),
                       new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                if (storeFilter.IsExport == true)
                {
                    string[] columns = { "Store Code", "Bill No", "Bill Date", "Party Name", "Sub Total", "SGST", "CGST", "IGST", "Tax Amount", "Total Amount" };
                    return HtmlGenerator.GetMyTable(columns, list, t => t.StoreCode, t => t.BillNo, t => t.BillDate, t => t.PartyName, t => t.SubTotal, t => t.SGST, t => t.CGST, t => t.IGST, t => t.TaxAmount, t => t.TotalAmount);
                }
                else
                {
                    return list;

                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        //To Get Sales MIS List
        public async Task<Object> GetSalesMISList(CposFilter storeFilter)
        {
            // Returns the sales MIS report, paged, or as a 26-column export table when IsExport is
            // true.
            try
            {
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;

                // Status is sent as -1 when absent, and ordering is fixed to Po_Key whatever the
                // filter's OrderBy holds.
                var list = await _objContext.Database
                   .SqlQuery<SalesMISReport>(
                       "exec [USP_SalesMISReport] @StoreCode,@FromDate,@ToDate,@UserId,@Status,@OrderBy,@PageNumber,@PageSize",
                       new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                       new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                       new SqlParameter("@Status", storeFilter.Status.HasValue ? storeFilter.Status : -1),
                       new SqlParameter("@OrderBy", "Po_Key"),
                       new SqlParameter("@PageNumber", storeFilter.PageNumber),
                       new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();
                // The 26 captions must stay in the same order as the 26 selectors that follow.
                if (storeFilter.IsExport == true)
                {
                    string[] columns = { "WH", "Order No", "Order From", "Order Date", "Order Approval Date", "Customer Code", "Customer Name", "City", "State", "Pincode", "SAP Order No", "No Of Order (As Per Order)", "No Of Item(Available)", "No Of Item(As Per Dispatch)", "Diffrence", "Diffrence Remarks", "Status", "Dispatch Date", "Invoice No", "Invoice Date", "Invoice Amount", "Courier Name", "Docket No", "No Of Cases/Boxes", "Remarks", "W/H Remarks" };
                    return HtmlGenerator.GetMyTable(columns, list, t => t.WH, t => t.Po_No, t => t.OrderFrom, t => t.Date, t => t.ApproveDate, t => t.CustomerCode, t => t.CustomerName, t => t.District, t => t.State, t => t.Pincode, t => t.SalesOrderNo, t => t.OrderItems, t => t.AvailableItems, t => t.DispatchItems, t => t.Diffrence, t => t.DiffrenceRemarks, t => t.Status, t => t.DispatchDate, t => t.InvoiceNo, t => t.InvoiceDate, t => t.InvoiceAmount, t => t.CourierName, t => t.DocketNo, t => t.NOOfCases, t => t.Remarks, t => t.WHRemarks);
                }
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Filtered or standard sales MIS report wrapped in a successful ApiResponse, built with
        /// the same "1=1" rewrite as the header lists.
        /// </summary>
        public async Task<ApiResponse> CPOS_GetSalesMISList(CposFilter storeFilter)
        {
            List<CPOSSalesMISReport> list;

            // Without filters the procedure runs with the shared parameters only.
            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {
                var sqlQry = await _objContext.Database
                   .SqlQuery<string>("EXEC [CPOS_SalesMISReport] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).FirstOrDefaultAsync();

                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));

                string where = string.Empty;

                foreach (var filter in storeFilter.FilterArray)
                {
                    if (!IsSafeColumnName(filter.Key))
                    {
                        continue;
                    }
                    // Keys are sent to aliases by group: purchase-order fields to POH, store
                    // contact fields to SD, and any remaining key to SIH.
                    if (filter.Key == "po_No" || filter.Key == "po_AuthDate" || filter.Key == "po_Store_Code" || filter.Key == "statusMarkAs" || filter.Key == "po_Sales_Order_No")
                    {
                        where += string.Format(" POH.{0} LIKE @{0} ESCAPE '~' AND ", filter.Key);
                    }
                    else if (filter.Key == "store_Contact_Person" || filter.Key == "district" || filter.Key == "state" || filter.Key == "pincode" || filter.Key == "email_ID" || filter.Key == "mobile_No")
                    {
                        where += string.Format(" SD.{0} LIKE @{0} ESCAPE '~' AND ", filter.Key);
                    }
                    else if (filter.Key == "po_Date_from" || filter.Key == "po_Date_to")
                    {
                        // Purchase-order and invoice dates each accept inclusive from/to bounds on
                        // the date part only.
                        if (filter.Key == "po_Date_from")
                        {
                            where += " Cast(POH.Po_Date as date) >= CAST(@po_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(POH.Po_Date as date) <=  CAST(@po_Date_to as date) AND ";
                        }
                    }
                    else if (filter.Key == "orderFrom")
                    {
                        where += string.Format(" (CASE WHEN SUBSTRING(POH.Po_Store_Code, 0, 2)= 'LS' THEN 'DISTRIBUTOR' ELSE 'RETAIL' END) LIKE @{0} ESCAPE '~' AND ", filter.Key);
                    }
                    else if (filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to")
                    {
                        if (filter.Key == "sih_Date_from")
                        {
                            where += " Cast(SIH.Sih_Date as date) >= CAST(@sih_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(SIH.Sih_Date as date) <=  CAST(@sih_Date_to as date) AND ";
                        }
                    }
                    else
                    {
                        where += string.Format("SIH.{0} LIKE @{0} ESCAPE '~' AND ", filter.Key);
                    }
                    // Only the four date-bound keys skip ToLike; every other value is formatted
                    // for the LIKE clauses.
                    param.Add((filter.Key == "po_Date_from" || filter.Key == "po_Date_to" || filter.Key == "sih_Date_from" || filter.Key == "sih_Date_to") ? filter.Value.ToSqlParameter("@" + filter.Key, SqlDbType.Text) : filter.Value.ToLike().ToSqlParameter("@" + filter.Key, SqlDbType.Text));
                }
                where = where.Trim().Substring(0, where.Length - 5);

                // The returned SQL text must contain "1=1" where these conditions go.
                sqlQry = sqlQry.Replace("1=1", where);

                var response = await _objContext.Database.SqlQuery<CPOSSalesMISReport>(sqlQry, param.ToArray()).ToListAsync();

                list = response;
            }
            else
            {
                var response = await _objContext.Database
               .SqlQuery<CPOSSalesMISReport>("EXEC [CPOS_SalesMISReport] " + commonParameter, getFilterParam(storeFilter, CPOSEnum.XML)).ToListAsync();
                list = response;
            }

            response = new ApiResponse(true);
            response.Data = list;
            return response;

        }
        //To Get Demand Vs Supply Report
        public async Task<Object> DemandVsSupplyReport(CposFilter storeFilter)
        {
            // Returns demand-versus-supply rows for one store and date range; the store code is
            // passed as given, with no ToLike formatting.
            try
            {
                string fromdate = storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                string todate = storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                // Unlike the list methods, this uses no paging and has no export branch.
                var list = await _objContext.Database
                   .SqlQuery<Report_Demand_vs_Supply>(
                       "EXEC SP_RPT_DEMAND_VS_SUPPLY @STORE_CODE,@FROM_DATE,@TO_DATE",
                       new SqlParameter("@STORE_CODE", storeFilter.StoreCode),
                       new SqlParameter("@FROM_DATE", fromdate),
                       new SqlParameter("@TO_DATE", todate)).ToListAsync();
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        //To Get Sales Bill
        public async Task<Object> GetBillListByMobileNo(string mobileNo)
        {
            // Returns the sales bill list for one mobile number from USP_SALES_BILL_LIST.
            try
            {
                var list = await _objContext.Database
                   .SqlQuery<SalesBillModel>(
                       "exec USP_SALES_BILL_LIST @MobileNo",
                       new SqlParameter("MobileNo", mobileNo)).ToListAsync();
                return list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }
    }
}
