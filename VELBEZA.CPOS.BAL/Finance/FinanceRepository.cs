/*
 * Reads and saves store incentive payments and builds finance reports through an Entity Framework
 * context given at construction. The list methods run stored procedures with values from a
 * CposFilter. When export is requested, they raise the page size to 10000 and hand the rows, with
 * a header row, to HtmlGenerator.GetMyTable instead of returning the list. Paid incentives are
 * saved in one of two ways: from mapped models stamped with a batch number taken from a database
 * sequence procedure, or from a spreadsheet read over OLE DB and sent to a procedure as XML.
 * GetMISReport picks one of three report shapes by number, and all three share GetMISLIst.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Mapper;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace VELBEZA.CPOS.BAL.Finance
{
    public class FinanceRepository : IFinanceRepository
    {
        /// <summary>
        /// Every method uses this one context. Inserts and edits are committed by the
        /// SaveChangesAsync call inside the same method, so each public write method saves its own
        /// changes.
        /// </summary>
        private CPOSEntities _objContext;
        public FinanceRepository(CPOSEntities cPOSEntities)
        {
            _objContext = cPOSEntities;
        }
        public async Task<object> GetFinIncentiveCalculationList(CposFilter storeFilter)
        {
            try
            {
                // The new page size is written back into the caller's filter, so the change stays
                // on storeFilter after the call. For example, a PageSize of 20 with IsExport true
                // becomes 10000 before the procedure runs.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                // A null StoreCode is sent as an empty string, and missing dates are sent as empty
                // strings. Present dates are sent as yyyy-MM-dd text, a null UserId becomes 0, and
                // ordering is fixed to Sih_Store_Code.
                List<USP_FinanceIncentiveCalculator> result = await _objContext.Database.SqlQuery<USP_FinanceIncentiveCalculator>("exec USP_FinanceIncentiveCalculator @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize", new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                                   new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@UserId", storeFilter.UserId ?? 0),
                                    new SqlParameter("@OrderBy", "Sih_Store_Code"),
                                    new SqlParameter("@PageNumber", storeFilter.PageNumber),
                                    new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // There are nine labels here and nine selectors below, matched by position, so
                    // adding or reordering a column means changing both lists together.
                    var header = new[] { "Store Code", "Aadhar No.", "Bank Name", "Bank Acc No.", "IFSC Code", "Monthly Sale (in Rs.)", "Real Time Sale (In Rs.)", "Total Paid Incentive as on date (From SAP)", "Incentive on sale (to be paid)" };
                    return HtmlGenerator.GetMyTable<USP_FinanceIncentiveCalculator>(header, result, t => t.Sih_Store_Code
                    , t => t.AadharNo, t => t.BankName, t => t.BankAccNo, t => t.IFSCCode, t => t.MONTHALY_SALES, t => t.RealTimeSale, t => t.TotalPaidIncentiveAsOnDate, t => t.INCENTIVE_TO_BE_PAID);
                }
                // The return type is object so that one method can return either this typed list
                // or the export result.
                return result;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        public async Task<int> InsertIncentiveData(List<PayIncentiveModel> models, int userId)
        {
            try
            {
                var map = new PayIncentiveDataModelMapper();
                var data = map.MapListOrEmpty(models);

                // A single sequence value is fetched per call and given to every mapped row, so
                // all rows inserted together share one BatchNo. GetBatchwiseIncentiveData and
                // UpdateIncentiveData later look rows up by that key. The sequence procedure runs
                // even when models map to no rows.
                var nextNum = new SqlParameter("@nextNum", SqlDbType.Int);
                nextNum.Direction = ParameterDirection.Output;
                _objContext.Database.ExecuteSqlCommand("EXEC GetNextSequesnceNumber @nextNum OUTPUT", nextNum);
                data.ForEach(x => x.BatchNo = Convert.ToInt32(nextNum.Value));

                foreach (var item in data)
                {
                    // Each row gets the local server time and the calling user before it is added.
                    // The rows are only tracked until SaveChangesAsync runs.
                    item.CreateDateTime = DateTime.Now;
                    item.CreatedBy = userId;
                    _objContext.Paid_Incentive.Add(item);
                }
                // The result is the number of entries EF wrote, which is normally one per inserted
                // row.
                var result = await _objContext.SaveChangesAsync();
                return result;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public async Task<object> GetBatchwiseIncentiveData(int batchNo)
        {
            // The rows are materialised before projecting, so the formatted Date below runs in
            // memory, because LINQ to Entities cannot translate ToString with a format.
            var data = await _objContext.Paid_Incentive.Where(x => x.BatchNo == batchNo).ToListAsync();
            // Date becomes yyyy-MM-dd text, or null when the stored date is unset. The other
            // fields are copied as they are.
            var MData = data.Select(y => new
            {
                y.StoreCode,
                y.Month,
                y.Year,
                y.BatchNo,
                Date = y.Date?.ToString("yyyy-MM-dd"),
                y.Amount,
                y.UtcNumber
            });
            return MData;
        }
        public async Task<int> UpdateIncentiveData(List<PayIncentiveModel> model, int userId)
        {
            var map = new PayIncentiveDataModelMapper();
            var data = map.MapListOrEmpty(model);

            foreach (var item in data)
            {
                // A row matches only when store code, batch number, month and year are all equal,
                // and each mapped item costs one query. Items without a match are skipped without
                // error.
                var entity = await _objContext.Paid_Incentive.FirstOrDefaultAsync(x => x.StoreCode == item.StoreCode && x.BatchNo == item.BatchNo && x.Month == item.Month && x.Year == item.Year);
                if (entity != null)
                {
                    // The matched entity is tracked by the context, so setting these properties is
                    // enough for SaveChangesAsync to write them.
                    entity.UpdatedDateTime = DateTime.Now;
                    entity.Date = item.Date;
                    entity.Amount = item.Amount;
                    entity.UtcNumber = item.UtcNumber;
                    entity.UpdatedBy = userId;
                }
            }

            // Returns the number of rows changed, which is 0 when no item matched.
            var result = await _objContext.SaveChangesAsync();
            return result;
        }
        public async Task<object> GetPaidIncentiveData(CposFilter storeFilter)
        {
            try
            {
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
                // Same filter handling as the incentive calculation query, except that no UserId
                // is sent and ordering is fixed to Id.
                List<PayIncentiveModel> result = await _objContext.Database.SqlQuery<PayIncentiveModel>("exec USP_Paid_Incentive @StoreCode,@FromDate,@ToDate,@OrderBy,@PageNumber,@PageSize",
                                    new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                                   new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@OrderBy", "Id".ToString()),
                                    new SqlParameter("@PageNumber", storeFilter.PageNumber),
                                    new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();
                if (storeFilter.IsExport == true)
                {
                    // There are seven labels, matched by position with the seven selectors that
                    // follow.
                    var header = new[] { "Store Code", "Month", "Year", "Amount", "BatchNo", "Utc Number", "Date" };
                    return HtmlGenerator.GetMyTable<PayIncentiveModel>(header, result, t => t.StoreCode
                    , t => t.Month, t => t.Year, t => t.Amount, t => t.BatchNo, t => t.UtcNumber, t => t.Date);
                }
                return result;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        public async Task<object> GetMISReport(int report, CposFilter storeFilter)
        {
            try
            {
                // The report number picks both the result shape and, inside GetMISLIst, the
                // procedure name. Any value other than 1, 2 or 3 returns null, so callers must
                // handle a null result.
                if (report == 1)
                {
                    return await GetMIS1Report(report, storeFilter);
                }
                else if (report == 2)
                {
                    return await GetMIS2Report(report, storeFilter);
                }
                else if (report == 3)
                {
                    return await GetMIS3Report(report, storeFilter);
                }
                return null;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        private async Task<object> GetMIS1Report(int report, CposFilter storeFilter)
        {
            var MIS1list = await GetMISLIst<USP_MIS1_Result>(report, storeFilter);
            if (storeFilter.IsExport == true)
            {
                // There are twelve labels matched by position with the twelve selectors below.
                var header = new[] { "ReceivingPartyCode", "ReceivingPartyName", "TransactionCode", "TransactionKey", "ComponentCode",
                "ExpenseType", "Amount", "Remarks", "ActionType", "AccountNumber", "PaymentMethod", "NarrationForPassBook" };
                return HtmlGenerator.GetMyTable(header, MIS1list, t => t.ReceivingPartyCode
                , t => t.ReceivingPartyName, t => t.TransactionCode, t => t.TransactionKey, t => t.ComponentCode, t => t.ExpenseType, t => t.Amount, t => t.Remarks,
                t => t.ActionType,
                t => t.AccountNumber,
                t => t.PaymentMethod, t => t.NarrationForPassBook);
            }
            return MIS1list;
        }
        private async Task<object> GetMIS2Report(int report, CposFilter storeFilter)
        {
            var MIS2list = await GetMISLIst<USP_MIS2_Result>(report, storeFilter);
            if (storeFilter.IsExport == true)
            {
                // There are eight labels matched by position with the eight selectors below.
                var header = new[] { "UniqueAgencyCode", "ReceivingAgencyName", "AccountNumber", "IFSCCode", "ComponentCode", "Amount", "Remarks", "ActionType" };
                return HtmlGenerator.GetMyTable<USP_MIS2_Result>(header, MIS2list, t => t.UniqueAgencyCode
                , t => t.ReceivingAgencyName, t => t.AccountNumber,
                t => t.IFSCCode, t => t.ComponentCode, t => t.Amount, t => t.Remarks,
                t => t.ActionType);
            }
            return MIS2list;
        }
        private async Task<object> GetMIS3Report(int report, CposFilter storeFilter)
        {
            var MIS3list = await GetMISLIst<USP_MIS3_Result>(report, storeFilter);
            if (storeFilter.IsExport == true)
            {
                // There are eleven labels matched by position with the eleven selectors below.
                var header = new[] { "SchemeSpecificTransactionID", "Project", "OfficeOrderNo", "OfficeOrderDate", "ActualTransactionDate",
                    "ReceivingPartyName", "ComponentCode", "ExpenseType", "Amount", "ExpenditureorRefund", "Remarks" };

                return HtmlGenerator.GetMyTable<USP_MIS3_Result>(header, MIS3list, t => t.SchemeSpecificTransactionID, t => t.Project,
                    t => t.OfficeOrderNo, t => t.OfficeOrderDate, t => t.ActualTransactionDate, t => t.ReceivingPartyName, t => t.ComponentCode, t => t.ExpenseType,
                    t => t.Amount, t => t.ExpenditureorRefund, t => t.Remarks
                );
            }
            return MIS3list;
        }
        /// <summary>
        /// T must match the column set returned by USP_MIS{report}, because SqlQuery maps columns
        /// to properties by name. Through GetMISReport, only the values 1 to 3 reach the procedure
        /// name.
        /// </summary>
        private async Task<List<T>> GetMISLIst<T>(int report, CposFilter storeFilter)
        {
            // Like the other list methods, this changes the caller's filter page size when
            // exporting.
            storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;
            var MIS1list = await _objContext.Database.SqlQuery<T>($"exec USP_MIS{report} @StoreCode,@FromDate,@ToDate,@UserId,@OrderBy,@PageNumber,@PageSize",
                                    new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                                   new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                                    new SqlParameter("@UserId", storeFilter.UserId.ToString()),
                                    new SqlParameter("@OrderBy", "Id"),
                                    new SqlParameter("@PageNumber", storeFilter.PageNumber),
                                    new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();
            return MIS1list;
        }

        public void WriteBase64ToExcelFile(string base64)
        {

            // FromBase64String throws FormatException when the input is not valid base64.
            byte[] bytes = Convert.FromBase64String(base64);
            // FileMode.Create creates the file or truncates an existing one, so each call replaces
            // the previous content. Empty input leaves an empty file.
            using (var imageFile = new FileStream("D://CposApiExcelFiles//Incentive.xlsx", FileMode.Create, FileAccess.Write))
            {
                if (bytes.Length > 0)
                {
                    imageFile.Write(bytes, 0, bytes.Length);
                }
            }
        }
        public async Task<int> SaveIncetiveExcelData(int userId)
        {
            // The spreadsheet path comes from the IncentiveFilePath app setting, and this method
            // reads from that path.
            var filename = ConfigurationManager.AppSettings["IncentiveFilePath"];
            string conn = string.Empty;
            DataTable dtexcel = new DataTable();
            // HDR=No makes the provider return the first sheet row as data, which is why the
            // conversion loop starts at index 1. IMEX=1 makes mixed-type columns come back as
            // text.
            conn = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filename + ";" + "Jet OLEDB:Engine Type=5;Extended Properties='Excel 12.0;HDR=No;IMEX=1;';"; //for above excel 2007  
            using (OleDbConnection con = new OleDbConnection(conn))
            {
                try
                {
                    // Only Sheet1 is read. The adapter opens and closes the connection itself
                    // during Fill.
                    OleDbDataAdapter oleAdpt = new OleDbDataAdapter("select * from [Sheet1$]", con); //here we read data from sheet1  
                    oleAdpt.Fill(dtexcel);
                    var result = await InsertIncetiveDateFromDataTable(dtexcel, userId);
                    return result;
                }
                catch (DbEntityValidationException ex1)
                {
                    throw ex1;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }



        private async Task<int> InsertIncetiveDateFromDataTable(DataTable dataTable, int userId)
        {
            XDocument xmlDoc = new XDocument();
            XElement root = new XElement("Incentives");
            // Index 0 is the header row, so a sheet with a header and three data rows yields three
            // Incentive elements. The column positions are fixed: store code, year, month, UTC
            // number, amount, then date.
            for (int i = 1; i < dataTable.Rows.Count; i++)
            {
                XElement childElement = new XElement("Incentive",
                    new XElement("storeCode", dataTable.Rows[i][0]),
                    new XElement("year", dataTable.Rows[i][1]),
                    new XElement("month", dataTable.Rows[i][2]),
                    new XElement("utcNumber", dataTable.Rows[i][3]),
                    new XElement("amount", dataTable.Rows[i][4]),
                    new XElement("date", DateTime.Parse(Convert.ToString(dataTable.Rows[i][5])).ToString("yyyy-MM-dd")),
                    new XElement("UserId", userId));
                root.Add(childElement);
            }
            xmlDoc.Add(root);
            var TransactionNumber = new SqlParameter("@TransactionNumber", SqlDbType.Int);
            var xmlData = new SqlParameter("@xmlData", SqlDbType.Xml);
            // The whole sheet is sent as one XML value, so the procedure receives every row in a
            // single call rather than one insert per row.
            xmlData.Value = xmlDoc.ToString();
            TransactionNumber.Direction = ParameterDirection.Output;

            await _objContext.Database.ExecuteSqlCommandAsync("EXEC InsertIncentiveDataFromXML @xmlData,@TransactionNumber OUTPUT", xmlData, TransactionNumber);
            // The output parameter is read only after the command has finished. If the procedure
            // leaves it unset, its value is DBNull and Convert.ToInt32 throws
            // InvalidCastException.
            return Convert.ToInt32(TransactionNumber.Value);
        }
    }
}
