/*
 * Reads and writes purchase orders, stock-out transfers, opening sales and purchases, and purchase
 * returns through one Entity Framework context. Reads use LINQ queries, raw SQL and stored
 * procedures, and paged list methods can return an HTML table instead of rows when the filter asks
 * for an export. Writes go through a procedure fed with XML, through procedure calls that return
 * new keys in output parameters, or through Entity Framework upserts. Most writes run inside a
 * context transaction that is rolled back on failure. Most methods log errors with Logger and
 * rethrow them. The context and the response member are shared by every call on an instance.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Mapper;
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.Logging;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Npgsql;
using System.Xml.Serialization;
using System.Xml;

namespace VELBEZA.CPOS.BAL.PurchaseOrder
{
    /// <summary>
    /// GetStorePoOrder replaces the response member and GetPoDetail sets its Data, so overlapping
    /// calls on one instance can see each other's results.
    /// </summary>
    public class PurchaseRepository : CPOSCommon, IPurchaseRepository, IDisposable
    {
        /// <summary>
        /// Every query, procedure call and transaction in this class goes through this context, and
        /// Dispose releases it.
        /// </summary>
        private readonly CPOSEntities _objContext;

        /// <summary>
        /// The repository keeps the context it is given instead of creating its own. Dispose
        /// disposes that context, so any other code holding the same context can no longer use it
        /// afterwards.
        /// </summary>
        public PurchaseRepository(CPOSEntities objContext)
        {
            this._objContext = objContext;
        }

        /// <summary>
        /// The filter and the five-column projection run as one SQL query. A store with no orders
        /// yields an empty list, not null.
        /// </summary>
        public async Task<object> GetPoStatusDetail(string storeCode)
        {
            var headerPO = await _objContext.PoHeaders.Where(x => x.Po_Store_Code == storeCode)
                .Select(x => new { Po_No = x.Po_No, Po_Key = x.Po_Key, Po_Sales_Order_No = x.Po_Sales_Order_No, StatusMarkAs = x.StatusMarkAs, Remark = x.Remark })
                .ToListAsync();
            return headerPO;
        }

        public async Task<object> GetDistributorPO(string DistCode)
        {
            // The reader calls below are synchronous ADO.NET calls, so Task.Run moves that
            // blocking work off the calling thread.
            var records = await Task.Run(() =>
            {
                DbDataReader reader;
                // The command is built on the context's own connection so that
                // ObjectContext.Translate below can turn the returned rows into entities of this
                // context.
                using (var cmd = _objContext.Database.Connection.CreateCommand())
                {
                    cmd.CommandText = "SP_SYNCH_Get_Distributor_Store_PO";
                    cmd.CommandType = CommandType.StoredProcedure;                    
                    cmd.Parameters.Add(new SqlParameter("@DistCode", DistCode));

                    // The connection is opened by hand because the command runs outside Entity
                    // Framework's own query pipeline. It is closed again only after both result
                    // sets have been read.
                    _objContext.Database.Connection.Open();
                    // The procedure returns two result sets: purchase order headers first, then
                    // their item details.
                    reader = cmd.ExecuteReader();
                }

                if (reader != null)
                {
                    var poobj = new List<PoHeadersVM>();
                    // ToList reads the whole first result set. This must finish before NextResult
                    // is called, because a data reader only moves forward.
                    var headers = ((IObjectContextAdapter)this._objContext).ObjectContext.Translate<PoHeader>(reader).ToList();

                    reader.NextResult();

                    // Passing the entity set name with AppendOnly attaches the details to the
                    // context as tracked entities. A row whose entity is already tracked keeps the
                    // tracked values.
                    var details = ((IObjectContextAdapter)this._objContext).ObjectContext.Translate<PoItemDetail>(reader, "PoItemDetails", System.Data.Entity.Core.Objects.MergeOption.AppendOnly).ToList();
                    reader.Close();
                    _objContext.Database.Connection.Close();
                    // Each header collects the details whose PI_PO_ID equals its Id. For example,
                    // header Id 7 gets every detail row with PI_PO_ID 7, and a header with no
                    // matching rows gets an empty list.
                    foreach (var po in headers)
                    {
                        poobj.Add(new PoHeadersVM
                        {
                            poheader = po,
                            podetails = details.Where(x => x.PI_PO_ID == po.Id).ToList()
                        });
                    }
                    return poobj;

                }                  

                return null;
            });            
            // The result is either a list of PoHeadersVM or null, returned as object.
            return records;
        }

        public async Task<object> GetDistributer(string storeCode)
        {
            try
            {
                // The literal first argument selects the action inside USP_StoreDetail. A null
                // store code is sent as an empty string because ADO.NET does not send a parameter
                // whose Value is null.
                var records = await _objContext.Database.SqlQuery<Stores>("exec USP_StoreDetail 'GetDistributer', @StoreCode", new SqlParameter("@StoreCode", storeCode ?? string.Empty)).ToListAsync();
                return records;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                // The exception is logged first and then rethrown to the caller.
                throw ex;
            }
        }

        public async Task<object> GetStore(string storeCode)
        {
            try
            {
                // This is the same procedure as GetDistributer, with the 'GetStores' action chosen
                // by the literal argument.
                var records = await _objContext.Database.SqlQuery<Stores>("exec USP_StoreDetail 'GetStores', @StoreCode", new SqlParameter("@StoreCode", storeCode ?? string.Empty)).ToListAsync();
                return records;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        public async Task<object> GetStatusList()
        {
            // The NOLOCK hint reads without taking shared locks, so rows from uncommitted
            // transactions can show up in the list.
            var records = await _objContext.Database.SqlQuery<StatusList>("SELECT Id, StatusId, Reason FROM StatusReason (NOLOCK)")
                .ToListAsync();
            return records;
        }

        public async Task<object> GetPoOrder(CposFilter storeFilter)
        {
            try
            {
                // The caller's filter is changed in place. An export sets PageSize to 10000 so one
                // page holds up to that many rows, and the caller sees the new PageSize
                // afterwards.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                // The arguments are positional and must match the procedure's order. Missing dates
                // become empty strings, a missing UserId becomes 0, a missing Status becomes -1,
                // and the sort column is always Po_Key.
                var records = await _objContext.Database.SqlQuery<PoHeaderVM>
                    ("exec USP_POS_PurchaseOrderList @StoreCode,@FromDate,@ToDate,@UserId,@Status,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@UserId", storeFilter.UserId.GetValueOrDefault()),
                new SqlParameter("@Status", storeFilter.Status.HasValue ? storeFilter.Status: -1),
                new SqlParameter("@OrderBy", "Po_Key"),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                // For an export the method returns the HTML produced by HtmlGenerator instead of
                // the row list, so the caller gets a different type back.
                if (storeFilter.IsExport == true)
                {
                    // The 13 header titles pair by position with the 13 selectors below. Adding or
                    // moving a column means changing both lists in the same order.
                    string[] header =
                        {
                            "Store Code","Store State","Po Number","Po Date","No of Item","Total Qty",
                             "Available","Status","Sales Order No","Sales Invoice No", "Remark", "Approve Or Reject Date", "Approve Date" };
                    return HtmlGenerator.GetMyTable<PoHeaderVM>(header, records,
                      t => t.Po_Store_Code,
                      t => t.State,
                     t => t.Po_No,
                     t => t.Po_Date,
                     t => t.ItemCount,
                     t => t.Quantity,
                     t => t.Item_Available,
                     t => t.StatusMarkAsStr,
                     t => t.Po_Sales_Order_No,
                     t => t.Sih_No,
                     t => t.Remark,
                     t => t.DateOfApprovedOrReject,
                     t => t.ApproveDate);
                }
                return records;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Without filter entries, the list procedure returns rows directly. With filters, the
        /// procedure is first asked for its SQL text, a WHERE clause is built from the filter keys,
        /// and that text is run with parameters. Either way, the response member is replaced and
        /// returned.
        /// </summary>
        public async Task<ApiResponse> GetStorePoOrder(CposFilter storeFilter)
        {

            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {
                // In this branch the procedure returns one string of SQL text. That text contains
                // the placeholder 1=1, which is later swapped for the generated conditions.
                string paramQuery = await _objContext.Database.SqlQuery<string>(@"EXEC [CPOS_POS_PurchaseOrderList] " + commonParameter,
               getFilterParam(storeFilter, CPOSEnum.PoOrderList)).FirstOrDefaultAsync();
                string result = paramQuery;
                var param = new List<SqlParameter>();
                // The paging values are bound here because the generated SQL text refers to them.
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber"));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize"));
                string where = string.Empty;
                foreach (var storeFilterItem in storeFilter.FilterArray)
                {
                    // A key is pasted into the SQL text as a column name and as a parameter name,
                    // so only identifier-shaped keys are kept. For example, po_No passes, while
                    // "po_No;--" or "a b" is skipped.
                    if (!Regex.IsMatch(storeFilterItem.Key ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        continue;
                    }
                    // These five keys are matched on the sd alias, and every other plain key falls
                    // to the last branch on the po alias. All of them use LIKE with '~' as the
                    // escape character.
                    if (storeFilterItem.Key == "email_ID" || storeFilterItem.Key == "store_Contact_Person" || storeFilterItem.Key == "state" || storeFilterItem.Key == "district" || storeFilterItem.Key == "mobile_No")
                    {
                        where = where + $" sd.{storeFilterItem.Key} LIKE @{storeFilterItem.Key} ESCAPE '~' AND ";
                    }
                    else if (storeFilterItem.Key == "po_Date_from" || storeFilterItem.Key == "po_Date_to")
                    {
                        // Both date keys compare only the date part of DateOfApprovedOrReject, so
                        // any time of day on the boundary date still matches.
                        if (storeFilterItem.Key == "po_Date_from")
                        {
                            where = where + " Cast(po.DateOfApprovedOrReject as date) >= CAST(@po_Date_from as Date) AND ";
                        }
                        else
                        {
                            where = where + " Cast(po.DateOfApprovedOrReject as date) <=  CAST(@po_Date_to as date) AND ";
                        }
                    }
                    else if (storeFilterItem.Key == "po_SyncDate_from" || storeFilterItem.Key == "po_SyncDate_to")
                    {
                        // The sync-date bounds work the same way but compare po_SyncDate.
                        if (storeFilterItem.Key == "po_SyncDate_from")
                        {
                            where = where + " Cast(po.po_SyncDate as date) >= CAST(@po_SyncDate_from as Date) AND ";
                        }
                        else
                        {
                            where = where + " Cast(po.po_SyncDate as date) <=  CAST(@po_SyncDate_to as date) AND ";
                        }
                    }
                    else if (storeFilterItem.Key == "statusMarkAsStr")
                    {
                        // The status text is turned into a numeric code and written back into the
                        // filter item. The check is case-sensitive, and only approved must be a
                        // prefix. For example, "on hold" gives "4", "rejected" gives "2", and
                        // "Approved" gives "0".
                        if (storeFilterItem.Value.ToString().StartsWith("approved"))
                        {
                            storeFilterItem.Value = "1";
                        }
                        else if (storeFilterItem.Value.ToString().Contains("reject"))
                        {
                            storeFilterItem.Value = "2";
                        }
                        else if (storeFilterItem.Value.ToString().Contains("dispatch"))
                        {
                            storeFilterItem.Value = "3";
                        }
                        else if (storeFilterItem.Value.ToString().Contains("hold"))
                        {
                            storeFilterItem.Value = "4";
                        }
                        else
                        {
                            storeFilterItem.Value = "0";
                        }
                        where = where + $" po.statusMarkAs = @{storeFilterItem.Key}  AND ";
                    }
                    else
                    {
                        where = where + $" po.{storeFilterItem.Key} LIKE @{storeFilterItem.Key} ESCAPE '~' AND ";
                    }
                    // Date bounds and the status code are bound as they are. Every other value
                    // goes through ToLike before it becomes the @key parameter named in the SQL
                    // text.
                    param.Add((storeFilterItem.Key == "po_Date_from" || storeFilterItem.Key == "po_Date_to" || storeFilterItem.Key == "po_SyncDate_from" || storeFilterItem.Key == "po_SyncDate_to" || storeFilterItem.Key == "statusMarkAsStr") ? storeFilterItem.Value.ToSqlParameter("@" + storeFilterItem.Key) : (storeFilterItem.Value).ToLike().ToSqlParameter("@" + storeFilterItem.Key));
                }
                where = where.Trim().Substring(0, where.Length - 5);
                // The final AND has already been removed. Trim drops the outer spaces, then
                // Substring cuts using the untrimmed length minus 5. For example, " a AND " (7
                // chars) trims to "a AND", and Substring(0, 2) gives "a ". Replace then puts the
                // result where the SQL text had 1=1.
                result = result.Replace("1=1", where);
                // The generated SQL runs with the paging parameters and one parameter per accepted
                // filter key.
                List<PoHeaderVM> lst = await _objContext.Database.SqlQuery<PoHeaderVM>(result, param.ToArray()).ToListAsync();
                response = new ApiResponse(true) { Data = lst };
            }
            else
            {
                // With no filter entries, the procedure returns the rows itself, using only the
                // parameters from getFilterParam.
                List<PoHeaderVM> lst = await _objContext.Database.SqlQuery<PoHeaderVM>(@"EXEC [CPOS_POS_PurchaseOrderList] "
         + commonParameter, getFilterParam(storeFilter, CPOSEnum.PoOrderList)).ToListAsync();
                response = new ApiResponse(true) { Data = lst };
            }
            return response;
        }

        private string GenerateTableString(List<PoHeaderVM> list)
        {
            if (list.Count > 0)
            {
                StringBuilder strBuilder = new StringBuilder();
                //tabele start 
                strBuilder.Append("<table border=`1px`>");

                strBuilder.Append("<tr>");

                strBuilder.Append("<td><b><font face=Calibri size=3>Store Code</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Store State</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Po Number</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Po Date</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>No of Item</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Total Qty</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Available</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Status</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Sales Order No</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Sales Invoice No</font></b></td>");
                strBuilder.Append("<td><b><font face=Calibri size=3>Approve Date</font></b></td>");
                strBuilder.Append("</tr>");

                //Generating dynamic row
                foreach (PoHeaderVM d in list)
                {
                    strBuilder.Append("<tr>");
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Po_Store_Code));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.State));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Po_No));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Po_Date));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.ItemCount));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Quantity));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Item_Available));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", ((POStatus)d.StatusMarkAs).ToString()));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Po_Sales_Order_No));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.Sih_No));
                    strBuilder.Append(string.Format("<td><font face=Calibri size='10px'>{0}</font></td>", d.ApproveDate));
                    strBuilder.Append("</tr>");
                }
                //table end
                strBuilder.Append("</table>");

                return strBuilder.ToString();

            }
            return "";
        }

        public async Task<object> GetPoDetail(PageModel page, decimal poKey)
        {
            // The key is bound as a decimal to match the poKey argument.
            var List = await _objContext.Database.SqlQuery<PoItemDetailVM>("USP_GetPoDetails @PO_KEY", new SqlParameter("@PO_KEY", poKey)).ToListAsync();

            // Data is set on the existing response object rather than a new one. The projection
            // copies the detail, quantity and warehouse columns one-to-one.
            response.Data = List.Select(t => new
            {
                Id = t.Id,
                Pi_SrNo = t.Pi_SrNo,
                Mm_Code = t.Mm_Code,
                Pi_ItemName = t.Pi_ItemName,                
                Pi_Qty = t.Pi_Qty,
                DispatchQuantity = t.DispatchQuantity,
                AvailableQuantity = t.AvailableQuantity,
                SumAvailableQuantity = t.SumAvailableQuantity,
                SumDIS_QTY = t.SumDIS_QTY,
                SumPi_Qty = t.SumPi_Qty,
                suratwhqty = t.suratwhqty,
                bilaspurwhqty = t.bilaspurwhqty,
                suratstkqty = t.suratstkqty,
                bilaspurstkqty = t.bilaspurstkqty,
                homebranchwarehouse = t.homebranchwarehouse
            }).ToList();
            return response;
        }

        public async Task<object> GetDispatchHeaderDetails(PageModel page)
        {
            // The nested Where is part of the query expression, so it runs in SQL together with
            // the headers. Nothing runs until ToListAsync. Each header is paired with the details
            // whose Did_Key equals its Dih_Key.
            var List = _objContext.DispatchHeaders
                .Select(t => new
                {
                    t = t,
                    DespatchDetails = _objContext.DispatchDetails.Where(x => x.Did_Key == t.Dih_Key).ToList()
                });
            return await List.ToListAsync();
        }

        public async Task<int> InsertPurchaseOrder(PosPurchaseModel poModel)
        {
            // The incoming models are mapped to PoHeader and PoItemDetail entities before they are
            // serialized.
            var headers = new PurchaseOrderMapper().MapListOrEmpty(poModel.PoHeaders);
            var details = new PurchaseOrderDetailMapper().MapListOrEmpty(poModel.PoDetails);

            string IsPurchaseOrderSyncViaXml = "Y";

            if (IsPurchaseOrderSyncViaXml == "Y")
            {
                try
                {
                    string xmlheader = "";
                    string xmldetail = "";
                    // Each serializer matches the list type it writes, which gives the XML shape
                    // the insert procedure reads.
                    XmlSerializer serHeader = new XmlSerializer(typeof(List<PoHeader>));
                    XmlSerializer serDetail = new XmlSerializer(typeof(List<PoItemDetail>));
                    using (MemoryStream memStreamheader = new MemoryStream())
                    {
                        using (MemoryStream memStreamdetail = new MemoryStream())
                        {

                            serHeader.Serialize(memStreamheader, headers);
                            // The stream is rewound so that XmlDocument.Load reads from the start.
                            // Without this, Load sees no content and fails with a missing root
                            // element.
                            memStreamheader.Position = 0;

                            XmlDocument docHeader = new XmlDocument();
                            docHeader.Load(memStreamheader);
                            // InnerXml gives the serialized list as a string, which is sent to the
                            // procedure below.
                            xmlheader = docHeader.InnerXml;
                            docHeader = null;


                            serDetail.Serialize(memStreamdetail, details);
                            memStreamdetail.Position = 0;

                            XmlDocument docDetail = new XmlDocument();
                            docDetail.Load(memStreamdetail);
                            xmldetail = docDetail.InnerXml;
                            docDetail = null;
                        }
                    }

                    using (var transaction = _objContext.Database.BeginTransaction())
                    {
                        try
                        {
                            SqlParameter xmlLstParameterHeader = new SqlParameter();
                            xmlLstParameterHeader.ParameterName = "@XML_HEADER";
                            // DbType.Xml sends the strings as SQL xml values, so the server checks
                            // that they are well formed.
                            xmlLstParameterHeader.DbType = DbType.Xml;
                            xmlLstParameterHeader.Value = xmlheader;

                            SqlParameter xmlLstParameterDetails = new SqlParameter();
                            xmlLstParameterDetails.ParameterName = "@XML_DETAILS";
                            xmlLstParameterDetails.DbType = DbType.Xml;
                            xmlLstParameterDetails.Value = xmldetail;
                            // FirstOrDefaultAsync is what makes the procedure run. Its result is
                            // not used for anything.
                            var cmd = await _objContext.Database.SqlQuery<object>("EXEC SP_INSERT_PO_DATA_FROM_XML @XML_HEADER, @XML_DETAILS", xmlLstParameterHeader, xmlLstParameterDetails).FirstOrDefaultAsync();
                            Object obj = cmd;
                            transaction.Commit();

                        }
                        catch (Exception ex)
                        {
                            // A failed procedure call appends one line to Logs\ErrorLog.txt under
                            // the application base directory, such as a newline, a timestamp like
                            // 05/03/2024 02:10:44 PM, and then the message.
                            string strPath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLog.txt";
                            var strMessage = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " Purchase Order Sync : " + ex.Message;
                            System.IO.File.AppendAllText(strPath, strMessage);
                            Logger.Log(ex, LogType.Error);
                            transaction.Rollback();

                            throw ex;
                        }
                    }
                }
                catch (Exception cmdEx)
                {
                    // Failures from serialization reach only this handler. A failed procedure call
                    // reaches it too, after the inner handler, so that call writes two lines to
                    // the file. The bare throw keeps the original stack trace.
                    string strPath = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLog.txt";
                    var strMessage = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " Purchase Order Sync : " + cmdEx.Message;
                    System.IO.File.AppendAllText(strPath, strMessage);
                    throw;
                }

                // Reaching this point means the XML insert committed.
                return 1;
            }

            using (var transaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var poHeader in headers)
                    {
                        try
                        {
                            var po_id = 0L;
                            var entity = _objContext.PoHeaders.Where(x => x.Po_Store_Code == poHeader.Po_Store_Code && x.Po_Key == poHeader.Po_Key && x.Po_No == poHeader.Po_No).SingleOrDefault();
                            if (entity != null)
                            {
                                if (entity.StatusMarkAs != (int)POStatus.Approved)
                                {
                                    po_id = entity.Id;
                                    IQueryable<PoItemDetail> details_Q = _objContext.PoItemDetails.Where(z => z.PI_PO_ID == entity.Id);
                                    _objContext.PoItemDetails.RemoveRange(details_Q);

                                    entity.Po_Store_Code = poHeader.Po_Store_Code;
                                    entity.Po_Annexure = poHeader.Po_Annexure;
                                    entity.Po_AuthDate = poHeader.Po_AuthDate;
                                    entity.Po_AuthId = poHeader.Po_AuthId;
                                    entity.Po_BasicVal = poHeader.Po_BasicVal;
                                    entity.Po_BmId = poHeader.Po_BmId;
                                    entity.Po_Cate = poHeader.Po_Cate;
                                    entity.Po_CoverLetter = poHeader.Po_CoverLetter;
                                    entity.Po_CreatedBy = poHeader.Po_CreatedBy;
                                    entity.Po_CreatedDt = poHeader.Po_CreatedDt;
                                    entity.Po_CreditDays = poHeader.Po_CreditDays;
                                    entity.Po_Cur = poHeader.Po_Cur;
                                    entity.Po_Date = poHeader.Po_Date;
                                    entity.Po_DelDate = poHeader.Po_DelDate;
                                    entity.Po_Disc = poHeader.Po_Disc;
                                    entity.Po_Disc_Val = poHeader.Po_Disc_Val;
                                    entity.Po_EnqMode = poHeader.Po_EnqMode;
                                    entity.Po_ExchRate = poHeader.Po_ExchRate;
                                    entity.Po_IsAmmendment = poHeader.Po_IsAmmendment;
                                    entity.Po_IsCashPurchase = poHeader.Po_IsCashPurchase;
                                    entity.Po_PaymentTerms = poHeader.Po_PaymentTerms;
                                    entity.Po_QtNo = poHeader.Po_QtNo;
                                    entity.Po_RefDate = poHeader.Po_RefDate;
                                    entity.Po_RefNo = poHeader.Po_RefNo;
                                    entity.Po_Remarks = poHeader.Po_Remarks;
                                    entity.Po_RevDate = poHeader.Po_RevDate;
                                    entity.Po_RevNo = poHeader.Po_RevNo;
                                    entity.Po_TotVal = poHeader.Po_TotVal;
                                    entity.Po_Type1 = poHeader.Po_Type1;
                                    entity.Po_Type2 = poHeader.Po_Type2;
                                    entity.Po_UpdatedBy = poHeader.Po_UpdatedBy;
                                    entity.Po_UpdatedDt = DateTime.Now;
                                    entity.Po_VenAddId = poHeader.Po_VenAddId;
                                    entity.Po_VenId = poHeader.Po_VenId;
                                    entity.Po_YearId = poHeader.Po_YearId;
                                    entity.Po_Ven_Code = poHeader.Po_Ven_Code;
                                }
                            }
                            else
                            {
                                poHeader.ApproveUserId = 0;
                                _objContext.PoHeaders.Add(poHeader);
                                await _objContext.SaveChangesAsync();
                                po_id = poHeader.Id;
                            }
                            if (entity == null)
                            {
                                var t = details.Where(x => x.Pi_PoKey == poHeader.Po_Key).ToList();
                                t.ForEach(w => w.PI_PO_ID = po_id);
                                var itemDetails = t.Where(x => x.Pi_Qty > 0 && !string.IsNullOrWhiteSpace(x.Mm_Code)).ToList();
                                _objContext.PoItemDetails.AddRange(itemDetails);
                            }
                            else
                            {
                                if (entity.StatusMarkAs != (int)POStatus.Approved)
                                {
                                    var t = details.Where(x => x.Pi_PoKey == poHeader.Po_Key).ToList();
                                    t.ForEach(w => w.PI_PO_ID = po_id);
                                    var itemDetails = t.Where(x => x.Pi_Qty > 0 && !string.IsNullOrWhiteSpace(x.Mm_Code)).ToList();
                                    _objContext.PoItemDetails.AddRange(itemDetails);
                                }
                            }

                            await _objContext.SaveChangesAsync();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            Logger.Log("Error Data \n Po Header" + JsonConvert.SerializeObject(headers) + "\n Po Detail : " + JsonConvert.SerializeObject(details), LogType.Error);
                            throw ex;
                        }
                    }

                    transaction.Commit();
                    return 1;

                }
                catch (DbEntityValidationException dbex)
                {
                    transaction.Rollback();
                    Logger.Log(dbex, LogType.Error);
                    throw dbex;
                }
                catch (Exception ex)
                {

                    transaction.Rollback();
                    Logger.Log(ex, LogType.Error);
                    throw ex;
                }
            }

        }

        public async Task<int> InsertStockOut(PosStockOutModel stockOutModel)
        {
            // All headers and their details share this one transaction. The method returns 1 only
            // if every header and detail is inserted, and returns 0 with a rollback on the first
            // rejected key.
            using (var transaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var soHeaders in stockOutModel.StockOutHeader)
                    {
                        // soDetails holds the details of all headers. They are filtered per header
                        // below.
                        var soDetails = stockOutModel.StockOutDetail;
                        try
                        {
                            // The procedure returns the new header key through this output
                            // parameter.
                            SqlParameter Key = new SqlParameter("@cStoh_Key", System.Data.SqlDbType.Int);
                            Key.Direction = ParameterDirection.Output;
                            // The header is inserted with the fixed user value -1.
                            var cmd = await _objContext.Database.SqlQuery<object>("EXEC SP_StockOut @sp_Status,@cStoh_Key OUTPUT,@cStoh_From,@cStoh_Stoh_Key,@cStoh_No,@cStoh_Date,@cStoh_To,@cStoh_YearId,@user,@cStoh_Status,@cStoh_Remarks",
                                new SqlParameter("@sp_Status", "Insert_Header"),
                                Key,
                                new SqlParameter("@cStoh_From", soHeaders.Stoh_From),
                                new SqlParameter("@cStoh_Stoh_Key", soHeaders.Stoh_Key),
                                new SqlParameter("@cStoh_No", soHeaders.Stoh_No),
                                new SqlParameter("@cStoh_Date", soHeaders.Stoh_Date),
                                new SqlParameter("@cStoh_To", soHeaders.Stoh_To),
                                new SqlParameter("@cStoh_YearId", soHeaders.Stoh_YearId),
                                new SqlParameter("@user", -1),
                                new SqlParameter("@cStoh_Status", soHeaders.Stoh_Status),
                                new SqlParameter("@cStoh_Remarks", soHeaders.Stoh_Remarks)).FirstOrDefaultAsync();

                            Object obj = cmd;
                            // The output value can be read only after FirstOrDefaultAsync has
                            // consumed the result. A positive key means the header was inserted.
                            if (Convert.ToInt64(Key.Value) > 0)
                            {
                                // Details are matched on the source header key Stoh_Key, not on
                                // the key the procedure just returned.
                                List<PosStockOutDetailModel> details = soDetails.Where(x => x.Stod_Stoh_Key == soHeaders.Stoh_Key).ToList();
                                foreach (var det in details)
                                {
                                    SqlParameter KeyDetail = new SqlParameter("@cStod_Key", System.Data.SqlDbType.Int);
                                    KeyDetail.Direction = ParameterDirection.Output;
                                    // The new header key is passed as cStod_cStoh_Key, which links
                                    // each detail to the header row just inserted.
                                    cmd = await _objContext.Database.SqlQuery<object>(
                                        "EXEC SP_StockOutDetail @sp_Status,@cStod_Key OUTPUT,@cStod_cStoh_Key,@cStod_Stod_Key,@cStod_Stod_Stoh_Key,@cStod_MmId,@cStod_BatchNo,@cStod_MnfDate,@cStod_ExpDate,@cStod_SalesQty,@cStod_SalesRate,@cStod_SalesUom,@cStod_Mrp,@cStod_PurchaseQty,@cStod_PurchaseUom,@cStod_PurchaseRate,@cStod_LmId",
                                        new SqlParameter("@sp_Status", "Insert_Detail"),
                                        KeyDetail,
                                        new SqlParameter("@cStod_cStoh_Key", Convert.ToInt64(Key.Value)),
                                        new SqlParameter("@cStod_Stod_Key", det.Stod_Key),
                                        new SqlParameter("@cStod_Stod_Stoh_Key", det.Stod_Stoh_Key),
                                        new SqlParameter("@cStod_MmId", det.Stod_MmId),
                                        new SqlParameter("@cStod_BatchNo", det.Stod_BatchNo),
                                        new SqlParameter("@cStod_MnfDate", det.Stod_MnfDate),
                                        new SqlParameter("@cStod_ExpDate", det.Stod_ExpDate),
                                        new SqlParameter("@cStod_SalesQty", det.Stod_SalesQty),
                                        new SqlParameter("@cStod_SalesRate", det.Stod_SalesRate),
                                        new SqlParameter("@cStod_SalesUom", det.Stod_SalesUom),
                                        new SqlParameter("@cStod_Mrp", det.Stod_Mrp),
                                        new SqlParameter("@cStod_PurchaseQty", det.Stod_PurchaseQty),
                                        new SqlParameter("@cStod_PurchaseUom", det.Stod_PurchaseUom),
                                        new SqlParameter("@cStod_PurchaseRate", det.Stod_PurchaseRate),
                                        new SqlParameter("@cStod_LmId", det.Stoh_LmId)).FirstOrDefaultAsync();

                                    Object objDetail = cmd;
                                    // Only a negative detail key counts as failure, so a returned
                                    // 0 is accepted. A failure rolls back this header and every
                                    // earlier one.
                                    if (Convert.ToInt64(KeyDetail.Value) < 0)
                                    {
                                        transaction.Rollback();
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                // A header key of 0 or less undoes the whole batch, including
                                // headers inserted earlier in the loop.
                                transaction.Rollback();
                                return 0;
                            }

                        }
                        catch (Exception Ex)
                        {
                            transaction.Rollback();
                            // The log line includes the failing header and the full detail list as
                            // JSON.
                            Logger.Log("Error Data \n StockOut Header" + JsonConvert.SerializeObject(soHeaders) + "\n StockOut Detail : " + JsonConvert.SerializeObject(soDetails),LogType.Error);
                            throw Ex;
                        }
                    }
                    // The commit runs once, after every header and its details have been inserted.
                    transaction.Commit();
                    return 1;
                }
                catch (DbEntityValidationException dbex)
                {
                    // After a rollback, the underlying SQL transaction has no connection. This
                    // check skips a second rollback when the inner handler has already rolled
                    // back.
                    if (transaction.UnderlyingTransaction.Connection != null) transaction.Rollback();
                    Logger.Log(dbex, LogType.Error);
                    throw dbex;
                }
                catch (Exception ex)
                {

                    if (transaction.UnderlyingTransaction.Connection != null) transaction.Rollback();
                    Logger.Log(ex, LogType.Error);
                    throw ex;
                }
            }
        }

        public async Task<int> UpdateStockOut(string storeCode,string keys)
        {
            using (var transaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var soHeaders in keys)
                    {
                        try
                        {
                            // Keys arrive as one comma-separated string, and single quotes around
                            // it are trimmed. For example, "'12,15'" becomes "12,15", which
                            // updates headers 12 and 15 only when their cStoh_From equals the
                            // store code.
                            var qry =
                                "Update StockOutHeader_POS Set\tcStoh_Status='Done' Where cStoh_Key IN(select cast(Value as int) Value from dbo.STRING_SPLIT(@Keys,',')) AND cStoh_From=@StoreCode";
                            var cmd = await _objContext.Database.SqlQuery<object>(qry,
                                new SqlParameter("@Keys", keys.Trim('\'')),
                                new SqlParameter("@StoreCode", storeCode ?? string.Empty)).FirstOrDefaultAsync();
                            Object obj = cmd;
                            // The commit and return happen inside the first pass of the loop, so
                            // the update runs once for the whole key string.
                            transaction.Commit();
                            return 1;
                        }
                        catch (Exception Ex)
                        {
                            transaction.Rollback();
                            throw Ex;
                        }
                    }
                    // An empty key string skips the loop, so nothing is updated but 1 is still
                    // returned.
                    transaction.Commit();
                    return 1;
                }
                catch (DbEntityValidationException dbex)
                {
                    if (transaction.UnderlyingTransaction.Connection != null) transaction.Rollback();
                    Logger.Log(dbex, LogType.Error);
                    throw dbex;
                }
                catch (Exception ex)
                {

                    // The same connection check as in InsertStockOut avoids rolling back a
                    // transaction that has already ended.
                    if (transaction.UnderlyingTransaction.Connection != null) transaction.Rollback();
                    Logger.Log(ex, LogType.Error);
                    throw ex;
                }
            }
        }

        public async Task<object> GetStockOutList(string storeCode)
        {
            try
            {
                // Both queries use the same store and Pending filter, so the details line up with
                // the headers read here.
                List<StockOutHeader_POS> header = await _objContext.Database.SqlQuery<StockOutHeader_POS>("select * from StockOutHeader_POS WHERE cStoh_To=@StoreCode and cStoh_Status='Pending'",
                    new SqlParameter("@StoreCode", storeCode)).ToListAsync();
                 List<StockOutDetail_POS> detail = await _objContext.Database.SqlQuery<StockOutDetail_POS>("Select * from StockOutDetail_POS Where cStod_cStoh_Key in (SELECT cStoh_Key FROM StockOutHeader_POS WHERE cStoh_To=@StoreCode and cStoh_Status='Pending')",
                    new SqlParameter("@StoreCode", storeCode)).ToListAsync();

                // The grouping runs over lists already in memory. It is deferred and runs when the
                // caller enumerates the result, with no further database access.
                return header.Select(soHeader => new
                    {
                        Header = soHeader,
                        Details = detail.Where(soDetail => soDetail.cStod_cStoh_Key == soHeader.cStoh_Key).ToList()
                    });
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        public void Dispose()
        {
            // This disposes the context that was passed to the constructor.
            _objContext.Dispose();
        }

        public async Task<string> PurchaseOrderXmlStr()
        {

            var xmlResult = string.Empty;
            await Task.Run(() =>
            {
            });

            return xmlResult;
        }

        /// <summary>
        /// The method returns userId on success and 0 when no header has the given Id, so a userId
        /// of 0 cannot be told apart from not found.
        /// </summary>
        public async Task<int> ApprovePO(PoHeader poObj, int userId)
        {
            var objPo = await _objContext.PoHeaders.Where(t => t.Id == poObj.Id).FirstOrDefaultAsync();
            if (objPo != null)
            {
                objPo.ApproveUserId = userId;
                // A status of 2 or more overwrites the stored remark. A status of 0, 1 or null
                // keeps the remark already saved.
                if ((int?)poObj.StatusMarkAs > 1)
                    objPo.Remark = poObj.Remark;
                objPo.DateOfApprovedOrReject = DateTime.Now;
                objPo.StatusMarkAs = poObj.StatusMarkAs;
                // A missing reason is stored as 0, and the history call below uses the same
                // default.
                objPo.StatusReasonId = poObj.StatusReasonId ?? 0;
                // The header change is saved before the history procedure runs. The two steps do
                // not share a transaction, so a failed history call leaves the new status in
                // place.
                await _objContext.SaveChangesAsync();
                _objContext.Database.ExecuteSqlCommand("EXEC SP_PO_STATUS_HISTORY @Ps_Po_Id,@Ps_User_Id,@Ps_Remarks,@Ps_Status_id,@Ps_Reason_id",
                    new SqlParameter("@Ps_Po_Id", poObj.Id),
                    new SqlParameter("@Ps_User_Id", userId),
                    new SqlParameter("@Ps_Remarks", (object)poObj.Remark ?? DBNull.Value),
                    new SqlParameter("@Ps_Status_id", poObj.StatusMarkAs),
                    new SqlParameter("@Ps_Reason_id", poObj.StatusReasonId ?? 0));
                return userId;
            }
            return 0;
        }

        public async Task<int> InsertOpeningSalesPurchase(List<PosOpeningSalePurchaseModel> salePurchaseModel)
        {
            var mapper = new PosOpeningSalePurchaseMapper();
            // The incoming models are mapped to OpeningSalesPurchase entities, which are then
            // upserted one by one.
            var salePurchase = mapper.MapListOrEmpty(salePurchaseModel);
            using (var transaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var model in salePurchase)
                    {
                        // FindAsync takes the key values in the order of the entity's key
                        // definition, here Ope_ID then Ope_Store_Code. It checks entities the
                        // context already tracks before querying.
                        var osp = await _objContext.OpeningSalesPurchases.FindAsync(model.Ope_ID, model.Ope_Store_Code);

                        // A missing row is added. For an existing row, SetValues copies the
                        // incoming scalar values onto the tracked entity so only changed columns
                        // are updated.
                        if (osp is null)
                            _objContext.OpeningSalesPurchases.Add(model);
                        else
                            _objContext.Entry(osp).CurrentValues.SetValues(model);

                        // Each item is saved on its own inside the transaction, so a later failure
                        // still rolls back the earlier saves.
                        _objContext.SaveChanges();
                    }
                    transaction.Commit();
                    return 1;
                }
                catch (DbEntityValidationException dbex)
                {
                    // Unlike the other write methods, this one logs, rolls back and returns 0
                    // instead of rethrowing.
                    transaction.Rollback();
                    Logger.Log(dbex, LogType.Error);
                    return 0;
                }
                catch (Exception Ex)
                {

                    transaction.Rollback();
                    Logger.Log(Ex, LogType.Error);
                    return 0;
                }
            }
        }

        public async Task<int> InsertPurchaseReturnData(PurchaseReturnModel prModels)
        {
            var prHeaders = new PurchaseReturnHeaderMapper().MapListOrEmpty(prModels.PrHeaders);
            var prDetails = new PurchaseReturnDetailModelMapper().MapListOrEmpty(prModels.PrDetails);
            // No transaction wraps this loop. Each header is saved on its own, so a failure on a
            // later header leaves the earlier ones stored.
            foreach (var item in prHeaders)
            {
                try
                {
                    var entity = await _objContext.PurchaseReturnHeaders.FindAsync(item.Prh_Id, item.Prh_StoreCode);
                    if (entity != null)
                    {
                        item.Prh_UpdatedDate = DateTime.Now;
                        // SetValues would overwrite the created date with the incoming value, so
                        // the stored date is kept and put back afterwards.
                        var date = entity.Prh_CreatedDate.Value;
                        _objContext.Entry(entity).CurrentValues.SetValues(item);
                        entity.Prh_CreatedDate = date;
                        // The old details of an existing return are removed and replaced by the
                        // incoming ones in the same save.
                        var detailentities = _objContext.PurchaseReturnDetails.Where(z => z.prh_Id == item.Prh_Id);
                        _objContext.PurchaseReturnDetails.RemoveRange(detailentities);
                    }
                    else
                    {
                        item.Prh_CreatedDate = DateTime.Now;
                        _objContext.PurchaseReturnHeaders.Add(item);
                    }

                    // Incoming details are matched to their header by Prd_PrhId, and prh_Id is set
                    // so the saved rows point at that header.
                    var details = prDetails.Where(x => x.Prd_PrhId == item.Prh_Id).ToList();
                    details.ForEach(y => y.prh_Id = item.Prh_Id);
                    _objContext.PurchaseReturnDetails.AddRange(details);

                    // The header change, the removed details and the new details are all written
                    // in one SaveChangesAsync call.
                    await _objContext.SaveChangesAsync();

                }
                catch (DbEntityValidationException dbex)
                {
                    Logger.Log(dbex, LogType.Error);
                    throw;
                }
                catch (Exception)
                {
                    // The log line holds every header and detail from the request as JSON, not
                    // only the one that failed.
                    Logger.Log("Error Data \n Pr Header" + JsonConvert.SerializeObject(prHeaders) + "\n Pr Detail : " + JsonConvert.SerializeObject(prDetails), LogType.Error);
                    throw;
                }
            }
            
            // Reaching this point means every header was saved, so 1 is returned.
            return 1;
        }

        public async Task<object> GetPurchaseReturnData(CposFilter storeFilter)
        {
            try
            {
                // As in GetPoOrder, an export sets the caller's PageSize to 10000 in place.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                // The arguments are positional. Missing dates become empty strings, and the rows
                // are always sorted by Prh_Date.
                var records = await _objContext.Database.SqlQuery<PurchaseReturnHeaderModel>
                    ("exec [dbo].[USP_PurchaseReturnHeader] @StoreCode,@FromDate,@ToDate,@OrderBy,@PageNumber,@PageSize",
                new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                new SqlParameter("@OrderBy", "Prh_Date"),
                new SqlParameter("@PageNumber", storeFilter.PageNumber),
                new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                if (storeFilter.IsExport == true)
                {
                    // The six header titles pair by position with the six selectors passed to
                    // HtmlGenerator.
                    string[] header =
                        {
                            "Store Code","Purchase Return No","Reference Number","Date","Total Amount","Branch Id"};
                    return HtmlGenerator.GetMyTable<PurchaseReturnHeaderModel>(header, records,
                        t => t.Prh_StoreCode,
                        t => t.Prh_No,
                        t => t.Prh_RefNo,
                        t => t.Prh_Date,
                        t => t.Prh_TotalAmount,
                        t => t.Prh_BranchId);
                }
                return records;
            }
            catch (DbEntityValidationException dbex)
            {
                Logger.Log(dbex, LogType.Error);
         
                throw dbex;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

    }

}
