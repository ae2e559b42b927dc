/*
 * Serves medicine master, category, group, UOM, maximum-MRP, rate, blocked-batch and stock data
 * from the CPOS database, and loads POS stock into it, all through one injected Entity Framework
 * context. Reads either run LINQ over entity sets, limited to rows changed within a configured
 * number of days, or call stored procedures through raw SQL with SqlParameter values. The two
 * CPOS_ list methods make two round trips: a procedure first returns query text, and then a WHERE
 * clause built from the caller's filters replaces that text's 1=1 placeholder before it is run.
 * Stock writes turn incoming data into XML and pass it to one insert procedure, with a stock-type
 * flag that tells the two paths apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System.Threading.Tasks;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Mapper;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;

namespace VELBEZA.CPOS.BAL.Medicine
{
    public class MedicineRepository : CPOSCommon, IMedicineRepository
    {
        /// <summary>
        /// Every query in the class runs on this context, and Dispose releases it, so the
        /// repository owns the context once it is constructed.
        /// </summary>
        private readonly CPOSEntities _objContext;
        /// <summary>
        /// This is the look-back window in days for the "updated" queries. It is read once from the
        /// Syncdays key at construction, so a config change only applies to repositories created
        /// afterwards.
        /// </summary>
        private readonly int _days;
        public MedicineRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
            _days = Config<int>.ReadKey("Syncdays");
        }
        /// <summary>
        /// The 'UPDATED_ONLY' argument leaves the choice of rows to the procedure, unlike the LINQ
        /// methods below, which filter by _days.
        /// </summary>
        public async Task<List<MedicineViewModel>> GetUpdatedMedicines()
        {
            var currentDate = new DateTime?(DateTime.Today);
            var medicineMasters = await _objContext.Database.SqlQuery<MedicineViewModel>("EXEC SP_SYNC_MEDICINE_MASTER 'UPDATED_ONLY'").ToListAsync();
            return medicineMasters;
        }
        public async Task<List<MedicineViewModel>> GetAllMedicines()
        {
            var medicineMasters = await _objContext.Database.SqlQuery<MedicineViewModel>("EXEC SP_SYNC_MEDICINE_MASTER 'ALL'").ToListAsync();

            return medicineMasters;
        }
        /// <summary>
        /// This returns the same rows as GetAllMedicines, but as a JSON string passed through
        /// APIHelper.CompressString and wrapped as { data = ... }, so the client must reverse both
        /// steps. Only DbEntityValidationException is logged here; any other exception reaches the
        /// caller unlogged.
        /// </summary>
        public async Task<ApiResponse> GetAllMedicineList()
        {
            ApiResponse result = new ApiResponse();
            try
            {
                var medicineMasters = await _objContext.Database.SqlQuery<MedicineViewModel>("EXEC SP_SYNC_MEDICINE_MASTER 'ALL'").ToListAsync();
                string response = Newtonsoft.Json.JsonConvert.SerializeObject(medicineMasters);
                response = APIHelper.CompressString(response);
                result.Data = new { data = response };
                result.Status = true;
            }
            catch (DbEntityValidationException ex)
            {
                result.Status = false;
                Logger.Log(ex, LogType.ERROR);
                throw ex;
            }
            return result;
        }
        public async Task<dynamic> GetUpdatedMedicineGroupMaster()
        {

            // DiffDays counts whole days from the last-update date to today, so with _days = 7 a
            // row updated 5 days ago gives 5 and is kept, while one updated 10 days ago is
            // dropped. Future dates give negative values and are kept. A null date gives a null
            // difference, and the comparison rejects that row.
            var medicineCategorys = await _objContext.MedicineGroupMasters.Where(x => DbFunctions.DiffDays(x.Mgm_LastUpdatedDt,
              DateTime.Today) <= _days).ToListAsync();

            return medicineCategorys;
        }
        public async Task<dynamic> GetDrugMaxMrp(string dc)
        {
            // Only the empty string returns every MaxMRP row. Any other value, null included, goes
            // to the DrugCode filter.
            if (dc=="")
            {
                var GetDrugMaxMrp = await _objContext.MaxMRPs.ToListAsync();

                return GetDrugMaxMrp;
            }
            else
            {
                var GetDrugMaxMrp = await _objContext.MaxMRPs.Where(x => x.DrugCode == dc).ToListAsync();

                return GetDrugMaxMrp;
            }

        }
        public async Task<dynamic> GetUpdatedMedicineCategoryMaster()
        {

            var medicines = await _objContext.MedicineCategoryMasters.Where(x => DbFunctions.DiffDays(x.Mcm_LastUpdatedDt,
             DateTime.Today) <= _days).ToListAsync();

            return medicines;
        }
        public async Task<dynamic> GetUpdatedMedicineStock()
        {

            // This uses the same day-window rule as the group master, applied to the stock row's
            // Isd_Last_Updated.
            var medicines = await _objContext.MedicineStockDetails.Where(x => DbFunctions.DiffDays(x.Isd_Last_Updated,
               DateTime.Today) <= _days).ToListAsync();

            return medicines;
        }

        public async Task<dynamic> GetMedicineStockList(CposFilter storeFilter)
        {
            try
            {
                // This writes to the caller's filter object. An export always asks the procedure
                // for up to 10000 rows, whatever page size was requested.
                storeFilter.PageSize = (storeFilter.IsExport == true) ? 10000 : storeFilter.PageSize;

                // Dates go to the procedure as yyyy-MM-dd strings, and an absent date or item code
                // is sent as an empty string rather than DBNull.
                var retVal = await _objContext.Database.SqlQuery<MedicineStockDetailVM>("exec USP_Medicine_MedicineStockList @ItemCode,@FromDate,@ToDate,@OrderBy,@PageNumber,@PageSize",
                            new SqlParameter("@ItemCode", storeFilter.ItemCode == null ? string.Empty : storeFilter.ItemCode.ToLike()),
                            new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                            new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                            new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                            new SqlParameter("@PageNumber", storeFilter.PageNumber),
                            new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

                // For an export the caller gets an HTML table built from the five selected
                // columns, in header order, instead of the row list. The return type is dynamic so
                // that both shapes fit.
                if (storeFilter.IsExport == true)
                {
                    string[] arrHeader = { "Item Code", "Item Qty", "Batch No", "Expiry Date", "Mfg Date" };

                    return HtmlGenerator.GetMyTable(arrHeader
                        , retVal
                           , t => t.Isd_Item_Code
                           , t => t.Isd_Qty
                           , t => t.Isd_Batch_No
                           , t => t.Isd_Exp_Date
                           , t => t.Isd_Mfg_Date

                           );
                }

                return retVal;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }


        public async Task<ApiResponse> CPOS_GetMedicineStockList(CposFilter storeFilter)
        {

            List<MedicineStockDetailVM> result;
            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {

                // The first call returns the text of a query rather than rows. The base-class
                // commonParameter and getFilterParam supply the procedure's arguments, and
                // FirstOrDefaultAsync takes the single string it yields.
                var sqlQry = await _objContext.Database.SqlQuery<string>("EXEC [CPOS_Medicine_MedicineStockList] " + commonParameter,
                    getFilterParam(storeFilter, CPOSEnum.sp_num_Rows)).FirstOrDefaultAsync();



                // PageNumber and PageSize are added first so that the returned query text can
                // refer to them alongside the filter parameters added in the loop.
                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));
                string where = string.Empty;
                foreach (var item in storeFilter.FilterArray)
                {
                    // Keys are written straight into the SQL text as both a column name and a
                    // parameter name, so a key that is not identifier-shaped (for example "name
                    // desc" or "x;y") is skipped without error and its value is not used.
                    if (!Regex.IsMatch(item.Key ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        continue;
                    }

                    // The paired _from and _to keys become inclusive date bounds on Pms_Exp_Date.
                    // Both sides are cast to date, so the time of day is ignored.
                    if ((item.Key == "isd_Exp_Date_from" || item.Key == "isd_Exp_Date_to"))
                    {
                        if (item.Key == "isd_Exp_Date_from")
                        {
                            where += " Cast(Pms_Exp_Date as date) >= CAST(@isd_Exp_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Pms_Exp_Date as date) <=  CAST(@isd_Exp_Date_to as date) AND ";
                        }

                    }
                    else if ((item.Key == "isd_Mfg_Date_from" || item.Key == "isd_Mfg_Date_to"))
                    {
                        if (item.Key == "isd_Mfg_Date_from")
                        {
                            where += " Cast(Pms_Mfg_Date as date) >= CAST(@isd_Mfg_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Pms_Mfg_Date as date) <=  CAST(@isd_Mfg_Date_to as date) AND ";
                        }

                    }
                    else
                    {
                        where += $"{item.Key} LIKE @{item.Key} ESCAPE '~' AND ";
                    }

                    // Date values are passed as they stand so that CAST can parse them. Every
                    // other value goes through ToLike first, to match the LIKE clause built above.
                    param.Add((item.Key == "isd_Exp_Date_from" || item.Key == "isd_Exp_Date_to" || item.Key == "isd_Mfg_Date_from" || item.Key == "isd_Mfg_Date_to") ? item.Value.ToSqlParameter("@" + item.Key, SqlDbType.Text) :
                                                                                                               item.Value.ToLike().ToSqlParameter("@" + item.Key, SqlDbType.Text));
                }
                where = where.Length > 5 ? where.Trim().Substring(0, where.Length - 5) : "1=1";

                // Replace acts on every occurrence of 1=1 in the returned text, not only the
                // first.
                sqlQry = sqlQry.Replace("1=1", where);
                result = await _objContext.Database.SqlQuery<MedicineStockDetailVM>(sqlQry, param.ToArray()).ToListAsync();

            }
            else
            {
                // With no filters, the procedure's rows are read directly instead of its query
                // text.
                result = await _objContext.Database.SqlQuery<MedicineStockDetailVM>("EXEC [CPOS_Medicine_MedicineStockList] " + commonParameter,
                getFilterParam(storeFilter, CPOSEnum.sp_num_Rows)).ToListAsync();
            }

            // This assigns the response member inherited from CPOSCommon rather than a local, so
            // the value stays on the repository after the call.
            response = new ApiResponse(true)
            {
                Data = result
            };

            return response;
        }

        public async Task<dynamic> GetMedicineFilterData(CposFilter storeFilter)
        {
            var sqlparameters = new List<SqlParameter>();
            sqlparameters.Add(new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()));
            sqlparameters.Add(new SqlParameter("@PageNumber", storeFilter.PageNumber));
            sqlparameters.Add(new SqlParameter("@PageSize", storeFilter.PageSize));
            // A null ItemCode is sent as an empty search text. Otherwise it is passed through
            // ToLike before the procedure receives it.
            sqlparameters.Add(new SqlParameter("@Searchtext", storeFilter.ItemCode == null ? "" : storeFilter.ItemCode.ToLike()));

            var retVals = await _objContext.Database.SqlQuery<MedicineMasterDetailVM>("exec USP_Medicine_MasterList @Searchtext,@OrderBy,@PageNumber,@PageSize",
                sqlparameters.ToArray()).ToListAsync();
            return retVals;
        }
        public void Dispose()
        {
            // This disposes the context that was passed into the constructor, so it cannot be used
            // again after this call.
            _objContext.Dispose();
        }

        public async Task<dynamic> GetUomData()
        {
            // This filters on the creation date rather than a last-updated date, and projects to
            // an anonymous type with five columns. Callers therefore receive objects without the
            // entity's other fields.
            var uoms = await _objContext.UomMasters.Where(x => DbFunctions.DiffDays(x.Uom_CreatedDate,
                   DateTime.Today) <= _days)
                .Select(y => new { y.Uom_ID, y.Uom_Code, y.Uom_Name, y.Uom_CreatedDate, y.Uom_Size }).ToListAsync();
            return uoms;
        }

        public async Task<int> InsertPosMedicineStock(List<PosMedicineStockModel> stockData)
        {
            var mapper = new PosMedicineStockMapper();
            // Mapping runs before the try block, so a failure here propagates to the caller
            // instead of returning 0.
            var stocks = mapper.MapListOrEmpty(stockData);
            try
            {
                string Header = "";


                XmlSerializer xmlSerializerHeader = new XmlSerializer(typeof(List<PosMedicineStock>));
                using (var xmlStream = new System.IO.MemoryStream())
                {
                    // The mapped list is serialized to an in-memory stream and rewound, and
                    // XmlDocument then loads it so that InnerXml gives the whole document as a
                    // string for the XML parameter.
                    xmlSerializerHeader.Serialize(xmlStream, stocks);
                    xmlStream.Position = 0;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlStream);
                    Header = xmlDoc.InnerXml;
                }

                var para1 = new SqlParameter();
                para1.ParameterName = "@XML_DATA";
                para1.DbType = DbType.Xml;
                para1.Value = Header;

                var para2 = new SqlParameter();
                para2.ParameterName = "@STK_TYPE";
                para2.DbType = DbType.Int16;
                // Stock type 0 marks stock arriving through this method. AddPosStock sends 1 to
                // the same procedure.
                para2.Value = "0";

                // The single result is discarded. FirstOrDefaultAsync is what makes the command
                // actually execute.
                var result = await _objContext.Database.SqlQuery<object>("EXEC SP_INSERT_POS_STOCK_XML @XML_DATA, @STK_TYPE", para1, para2).FirstOrDefaultAsync();

                // Success is reported as 1 and any exception as 0, so callers must check the
                // number, because nothing is thrown.
                return 1;
            }
            catch (Exception ex)
            {
                // The error is appended to a text file under the application's Logs folder and
                // also sent to Logger. The timestamp uses a 12-hour clock with an AM/PM marker.
                string path = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLogStock.txt";
                string errorMsg = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " POS Stock Sync : " + ex.Message;
                System.IO.File.AppendAllText(path, errorMsg);
                Logger.Log(ex, LogType.ERROR);
                return 0;
            }
        }

        public async Task<int> AddPosStock(APIRequest request)
        {
            try
            {
                // The request body is decompressed to JSON. It is then wrapped as {"root": ...} so
                // that the conversion yields XML with a single root element, even when the payload
                // is an array.
                string output = APIHelper.DecompressRequest(request.inputData);
                output = "{\"root\":" + output + "}";
                string xmldoc = APIHelper.GetXmlString(output);

                string xmlString = xmldoc;


                List<SqlParameter> Param = new List<SqlParameter>();

                var para1 = new SqlParameter();
                para1.Value = xmlString;
                para1.ParameterName = "XML_DATA";
                para1.DbType = DbType.Xml;
                Param.Add(para1);

                var para2 = new SqlParameter();
                para2.Value = "1";
                para2.ParameterName = "STK_TYPE";
                para2.DbType = DbType.Int16;
                Param.Add(para2);

                // The inherited DbExecuteNonQueryAsync runs the procedure by its
                // database-qualified name, and its integer result is returned unchanged.
                return await DbExecuteNonQueryAsync("CPOS..SP_INSERT_POS_STOCK_XML", Param, false, System.Data.CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                // Unlike InsertPosMedicineStock, this logs to Logs\ErrorLog.txt and then rethrows,
                // so a failure reaches the caller as an exception rather than as 0.
                string path = AppDomain.CurrentDomain.BaseDirectory + "Logs\\ErrorLog.txt";
                string errorMsg = Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt") + " POS Sales Data GST Sync : " + ex.Message;
                System.IO.File.AppendAllText(path, errorMsg);
                Logger.Log(ex, LogType.ERROR);
                throw ex;
            }
        }
        public async Task<List<PosMedicineStockVM>> GetPosMedicineStock(CposFilter storeFilter)
        {
            // Item, store and batch codes each become an empty string when null and otherwise pass
            // through ToLike. Dates follow the same yyyy-MM-dd rule as GetMedicineStockList.
            var retVal = await _objContext.Database.SqlQuery<PosMedicineStockVM>("exec USP_Medicine_PosMedicineStock @ItemCode,@StoreCode,@BatchNo,@FromDate,@ToDate,@OrderBy,@PageNumber,@PageSize",
                       new SqlParameter("@ItemCode", storeFilter.ItemCode == null ? string.Empty : storeFilter.ItemCode.ToLike()),
                       new SqlParameter("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike()),
                       new SqlParameter("@BatchNo", storeFilter.BatchNo == null ? string.Empty : storeFilter.BatchNo.ToLike()),
                       new SqlParameter("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty),
                       new SqlParameter("@OrderBy", storeFilter.OrderBy.ToString()),
                       new SqlParameter("@PageNumber", storeFilter.PageNumber),
                       new SqlParameter("@PageSize", storeFilter.PageSize)).ToListAsync();

            return retVal;
        }

        public async Task<ApiResponse> CPOS_GetMedicineStock(CposFilter storeFilter)
        {
            List<PosMedicineStockVM> result;

            if (storeFilter.FilterArray != null && storeFilter.FilterArray.Count > 0)
            {

                // This uses the same two-step pattern as CPOS_GetMedicineStockList, against the
                // store stock procedure.
                var sqlQry = await _objContext.Database.SqlQuery<string>("EXEC [CPOS_StoreStockList] " + commonParameter,
                    getFilterParam(storeFilter, CPOSEnum.sp_num_Rows)).FirstOrDefaultAsync();



                List<SqlParameter> param = new List<SqlParameter>();
                param.Add(storeFilter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                param.Add(storeFilter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));
                string where = string.Empty;
                foreach (var item in storeFilter.FilterArray)
                {
                    if (!Regex.IsMatch(item.Key ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        continue;
                    }

                    // These four store fields are qualified with alias C. Other non-date keys use
                    // alias A, so both aliases must exist in the query text the procedure returns.
                    if (item.Key == "store_Name" || item.Key == "store_Contact_Person" || item.Key == "state" || item.Key == "mobile_No")
                    {
                        where += $"C.{item.Key} LIKE @{item.Key} ESCAPE '~' AND ";
                    }
                    else if ((item.Key == "pms_Exp_Date_from" || item.Key == "pms_Exp_Date_to"))
                    {
                        if (item.Key == "pms_Exp_Date_from")
                        {
                            where += " Cast(Pms_Exp_Date as date) >= CAST(@pms_Exp_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Pms_Exp_Date as date) <=  CAST(@pms_Exp_Date_to as date) AND ";
                        }

                    }
                    else if ((item.Key == "pms_Mfg_Date_from" || item.Key == "pms_Mfg_Date_to"))
                    {
                        if (item.Key == "pms_Mfg_Date_from")
                        {
                            where += " Cast(Pms_Mfg_Date as date) >= CAST(@pms_Mfg_Date_from as Date) AND ";
                        }
                        else
                        {
                            where += " Cast(Pms_Mfg_Date as date) <=  CAST(@pms_Mfg_Date_to as date) AND ";
                        }

                    }
                    else
                    {
                        where += $"A.{item.Key} LIKE @{item.Key} ESCAPE '~' AND ";
                    }

                    param.Add((item.Key == "pms_Exp_Date_from" || item.Key == "pms_Exp_Date_to" || item.Key == "pms_Mfg_Date_from" || item.Key == "pms_Mfg_Date_to") ? item.Value.ToSqlParameter("@" + item.Key, SqlDbType.Text) :
                                                                                                                item.Value.ToLike().ToSqlParameter("@" + item.Key, SqlDbType.Text));
                }
                where = where.Length > 5 ? where.Trim().Substring(0, where.Length - 5) : "1=1";

                sqlQry = sqlQry.Replace("1=1", where);
                result = await _objContext.Database.SqlQuery<PosMedicineStockVM>(sqlQry, param.ToArray()).ToListAsync();

            }
            else
            {
                result = await _objContext.Database.SqlQuery<PosMedicineStockVM>("EXEC [CPOS_StoreStockList] " + commonParameter,
                getFilterParam(storeFilter, CPOSEnum.sp_num_Rows)).ToListAsync();
            }

            response = new ApiResponse(true)
            {
                Data = result
            };

            return response;
        }
        public async Task<dynamic> GetDrugMaxMrpVELBEZA()
        {
            try
            {
                // The left joins keep every active medicine whose Mm_Is_Functional is 'F', even
                // one with no UOM or no MaxMRP row. In those cases Uom_Name comes back null and
                // MaximumMRP comes back 0 through ISNULL.
                var DrugMaxMrpModel = await _objContext.Database.SqlQuery<MaxMRPModel>("SELECT A.Mm_Code,A.Mm_Name,B.Uom_Name,ISNULL(C.MaximumMRP,0)AS MaximumMRP FROM\tMedicineMaster A LEFT JOIN UomMaster B ON A.Mm_SalesUomId=B.Uom_ID \r\nLEFT JOIN MaxMRP C\r\nON A.Mm_Code=C.DrugCode WHERE ISNULL(Mm_IsActive,0)=1 AND ISNULL(Mm_Is_Functional,'')='F'").ToListAsync();
                return DrugMaxMrpModel;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        public async Task<dynamic> GetMedicineRate()
        {
            try
            {
                // Rate rows come straight from the procedure. Only validation exceptions are
                // caught, and they are rethrown unchanged.
                var _MedicineRate = await _objContext.Database.SqlQuery<MedicineRate>("EXEC SP_GET_MEDICINE_RATE").ToListAsync();

                return _MedicineRate;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        public async Task<dynamic> GetMedicineBlockedbatch()
        {
            try
            {
                // Blocked batch rows come straight from the procedure, with the same exception
                // handling as GetMedicineRate.
                var _Blockedbatch = await _objContext.Database.SqlQuery<BlockedMedicineBatch>("EXEC SP_GET_BLOCKED_BATCH").ToListAsync();

                return _Blockedbatch;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
    }
}
