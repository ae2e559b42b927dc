/*
 * Runs stored procedures through the inherited Dapper query helper. It either returns the rows in
 * the inherited response object or turns them into a downloadable CSV. Both export methods follow
 * one flow: the filter becomes Dapper parameters, the rows are materialized into a list, and a
 * header line plus one CRLF-terminated line per row are built in a StringBuilder. The text is then
 * streamed back as an "Export.csv" attachment. HandleContainComma escapes every data field and
 * appends its separator, so it decides the layout of each data line. An empty result set gives a
 * 404 response with no body, not an empty file.
 */
using SELSALIN.CPOS.BAL.Core;
using VELBEZA.CPOS.DAL.ViewModel;
using static VELBEZA.CPOS.DAL.ViewModel.ExportReportFilter;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Ethics.HelperModules.CommonClass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules;

namespace VELBEZA.CPOS.BAL.Export
{
    public class ExportRepository : SyncRepository
    {
        private int userId = 0;
        public ExportRepository(UnitOfWork _sync) : base(_sync)
        {

        }
        /// <summary>
        /// Calls USP_StoreDetail with the status "GetStoreList", maps the rows to DropdownItem and
        /// puts them in the inherited response object's Data, which is returned as is.
        /// </summary>
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> GetStoreList()
        {

            var param = new Dapper.DynamicParameters();

            param.Add("@Sp_Status", "GetStoreList");
            response.Data = await this.SqlQueryToListAsync<DropdownItem>("USP_StoreDetail", param);
            return response;
        }

        /// <summary>
        /// Builds the product-wise sales CSV. Field values are appended in the same order as the
        /// names in the header string, so adding or moving a column means changing the header and
        /// the appending lines together.
        /// </summary>
        public async Task<HttpResponseMessage> GetProductWiseSales(POSProductWiseSalesFilter filter)
        {

            var param = new Dapper.DynamicParameters();
            // The filter's properties become the procedure's parameters, replacing the empty set
            // created on the line above.
            param = filter.ToDapperParameters();
            var data = await this.SqlQueryToListAsync<ProductWiseReport>("CPOS_POS_ProductWiseReportEXPORT", param);
            List<ProductWiseReport> dt = data.ToList();
            StringBuilder sb = new StringBuilder();
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            // With no rows, the OK response is replaced by a NotFound response that has no
            // content.
            if (dt.Count > 0)
            {
                sb.Append("storeNo,storeType,store_Name,sumINV_COUNT,sumSid_PurchaseQty,sumSid_SubTotal,sumSid_Total,inV_COUNT,mgm_Name,mM_Code,salesQty,sid_PurchaseQty,sid_SubTotal,sid_TaxTot,sih_Date,totalRecord,sid_Total,mm_Name");
                sb.Append("\r\n");

                // Every value goes through Convert.ToString, so numbers and dates take the current
                // culture's format. Under a culture whose decimal separator is a comma, those
                // values get quoted by HandleContainComma.
                for (int i = 0; i < dt.Count; i++)
                {
                    ProductWiseReport product = dt[i];
                    sb.Append(HandleContainComma(Convert.ToString(product.storeNo)));
                    sb.Append(HandleContainComma(Convert.ToString(product.storeType)));
                    sb.Append(HandleContainComma(Convert.ToString(product.store_Name)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sumINV_COUNT)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sumSid_PurchaseQty)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sumSid_SubTotal)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sumSid_Total)));
                    sb.Append(HandleContainComma(Convert.ToString(product.inV_COUNT)));
                    sb.Append(HandleContainComma(Convert.ToString(product.mgm_Name)));
                    sb.Append(HandleContainComma(Convert.ToString(product.mM_Code)));
                    sb.Append(HandleContainComma(Convert.ToString(product.salesQty)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sid_PurchaseQty)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sid_SubTotal)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sid_TaxTot)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sih_Date)));
                    sb.Append(HandleContainComma(Convert.ToString(product.totalRecord)));
                    sb.Append(HandleContainComma(Convert.ToString(product.sid_Total)));
                    sb.Append(HandleContainComma(Convert.ToString(product.mm_Name)));
                    sb.Append("\r\n");
                }
                // The writer is flushed but not disposed, because disposing it would also close
                // the MemoryStream that StreamContent reads after this method returns.
                // StreamWriter(Stream) writes UTF-8.
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                writer.Write(sb);
                writer.Flush();
                // Rewinding is required: left at its end, the stream would give StreamContent an
                // empty body.
                stream.Position = 0;
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("text/csv");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = "Export.csv" };
            }
            else
            {
                result = new HttpResponseMessage(HttpStatusCode.NotFound);
            }
            return result;
        }
        /// <summary>
        /// Turns one value into a CSV field followed by a comma, so every field on a data line, the
        /// last one included, ends with a comma, while the header line does not. Null or empty
        /// input gives just ",". A value containing a comma, double quote, CR or LF is wrapped in
        /// quotes with inner quotes doubled: 5,6 becomes "5,6", and say "hi" becomes "say ""hi""",.
        /// Any other value is written unchanged, so ABC becomes ABC,.
        /// </summary>
        public string HandleContainComma(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Format("{0},", "");
            else if (value.Contains(',') || value.Contains('"') || value.Contains('\n') || value.Contains('\r'))
            {
                return String.Format("\"{0}\",", value.Replace("\"", "\"\""));
            }
            else
            {
                return string.Format("{0},", value);
            }
        }

        /// <summary>
        /// Same flow as GetProductWiseSales, but for CPOS_POS_SalesInvoiceHeaderEXPORT and
        /// PosSalesInvoiceData rows. The sixteen appended fields follow the order of the sixteen
        /// header names.
        /// </summary>
        public async Task<HttpResponseMessage> GetPosInvoiceReport(PosInvoiceReportFilter filter)
        {

            var param = new Dapper.DynamicParameters();
            param = filter.ToDapperParameters();
            var data = await this.SqlQueryToListAsync<PosSalesInvoiceData>("CPOS_POS_SalesInvoiceHeaderEXPORT", param);
            List<PosSalesInvoiceData> dt = data.ToList();
            StringBuilder sb = new StringBuilder();
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            if (dt.Count > 0)
            {
                // The header is appended directly and skips HandleContainComma. None of its names
                // contains a comma, but a new name with one would need quoting by hand.
                sb.Append("Invoice Number,Store Code,Store Name,StoreType,StoreCategory,Cust Store Code,Invoice Date,Sales Order Number,Po Number,Sub Total(W/O Taxes),Total Tax,Total(With Taxes),Due Date,Lr Number,Transporter Name,Active");
                sb.Append("\r\n");

                for (int i = 0; i < dt.Count; i++)
                {
                    PosSalesInvoiceData customer = dt[i];
                    sb.Append(HandleContainComma(Convert.ToString(customer.InvoiceNumber)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.StoreCode)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.StoreName)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.StoreType)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.StoreCategory)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.CustStoreCode)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.InvoiceDate)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.SalesOrderNumber)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.PoNumber)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.SubTotalWOTaxes)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.TotalTax)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.TotalWithTaxes)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.DueDate)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.LrNumber)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.TransporterName)));
                    sb.Append(HandleContainComma(Convert.ToString(customer.Active)));
                    sb.Append("\r\n");
                }
                // As in the product-wise export, the stream is flushed, left open and rewound
                // before StreamContent takes it, and the file is also named "Export.csv".
                var stream = new MemoryStream();
                var writer = new StreamWriter(stream);
                writer.Write(sb);
                writer.Flush();
                stream.Position = 0;
                result.Content = new StreamContent(stream);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("text/csv");
                result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = "Export.csv" };
            }
            else
            {
                result = new HttpResponseMessage(HttpStatusCode.NotFound);
            }
            return result;
        }
    }
}
