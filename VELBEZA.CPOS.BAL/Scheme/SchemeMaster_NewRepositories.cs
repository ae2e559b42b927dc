/*
 * Reads and writes promotional schemes through stored procedures: a header, its slab details and
 * the items under each slab, plus lookup lists, search, Excel product checks and overlap checks.
 * Writes cascade downward. SaveOrUpdateSchemeHeader saves the header, then each detail through the
 * detail overload, and that overload saves each item through the item overload, passing each new
 * id down to the next level. On edit, the header save first loads the stored header, details and
 * store mappings, and after writing compares them with the incoming data to record change logs.
 * Every public method fills and returns the inherited response object rather than a new one.
 */
using System;
using Dapper;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Ethics.HelperModules;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using Npgsql;
using System.Xml.Linq;

namespace VELBEZA.CPOS.BAL.Scheme
{
    /// <summary>
    /// Relies on members of CPOSDapperCommon: the response object, the SetTransaction switch and
    /// the Dapper query helpers. One instance is bound to one user id.
    /// </summary>
    public class SchemeMaster_NewRepositories : CPOSDapperCommon
    {
        string spName = "USP_Scheme_Operations";
        int UserId = 0;

        public SchemeMaster_NewRepositories(int _UserId)
        {
            UserId = _UserId;
        }

        //GetSchemeById
        public async Task<ApiResponse> GetSchemeById(int Id)
        {
            // The "GetSchemeData" branch returns seven result sets. They must be read in exactly
            // this order, because each Read takes the next set from the grid; dropping or
            // reordering a read would shift every later set into the wrong variable.
            var param = new DynamicParameters();
            param.Add("@Id", Id);
            param.Add("@Sp_Status", "GetSchemeData");
            var reader = await QueryMultiple("USP_Get_Scheme_Header", param, CommandType.StoredProcedure);
            // FirstOrDefault leaves Header null when no scheme has this id, and the response still
            // reports success.
            var Header = reader.Read<dynamic>().FirstOrDefault();
            var Details = reader.Read<dynamic>().ToList();
            var StoreMappings = reader.Read<dynamic>().ToList();
            var StateId = reader.Read<dynamic>().ToList();
            var StoreCode = reader.Read<dynamic>().ToList();
            var StoreType = reader.Read<dynamic>().ToList();
            var SchemeData = reader.Read<dynamic>().ToList();

            response.Data = new
            {
                Header,
                Details,
                StateId,
                StoreCode,
                StoreType,
                SchemeData
            };
            response.Status = true;
            response.message = "Scheme Detail";
            return response;
        }

        //Save or Edit scheme
        public async Task<ApiResponse> SaveOrUpdateSchemeHeader(SchemeHeaderViewModel schemeHeaderViewModel)
        {
            // Edit mode is SchemeID > 0. A null SchemeID compares false, so null and zero both
            // mean a new scheme.
            var param = new DynamicParameters();

            SchemeHeaderViewModel Header = new SchemeHeaderViewModel();
            List<SchemeDetailViewModel> Details = new List<SchemeDetailViewModel>();
            List<SchemeStoreMappingViewModel> StoreMapping = new List<SchemeStoreMappingViewModel>();
            // Snapshots the stored header, slabs and store mappings before any write. The detail
            // rows are deleted and rewritten below, so this is the only copy of the old values for
            // the change log.
            if (schemeHeaderViewModel.SchemeID > 0)
            {
                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeHeader");
                Header = await FirstOrDefaultQueryAsync<SchemeHeaderViewModel>("USP_Get_Scheme_Header", param, CommandType.StoredProcedure);

                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeDetail");
                var Detail = await SqlQueryToListAsync<SchemeDetailViewModel>("USP_Get_Scheme_Header", param, null, CommandType.StoredProcedure);
                Details = Detail.ToList();

                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeMapping");
                var StoreMap = await SqlQueryToListAsync<SchemeStoreMappingViewModel>("USP_Get_Scheme_Header", param, null, CommandType.StoredProcedure);
                StoreMapping = StoreMap.ToList();
            }

            try
            {
                // Moves the base class into a live transaction before the first write. Every write
                // below, including the nested detail and item saves, runs while this state is set,
                // until commit or rollback.
                this.SetTransaction = Transaction.live;

                param = new DynamicParameters();
                param.Add("@SP_STATUS", "SaveUpdateSchemeHeader");
                param.Add("@UserID", UserId);
                param.Add("@SchemeID", schemeHeaderViewModel.SchemeID);
                param.Add("@SchemeName", schemeHeaderViewModel.SchemeName);
                param.Add("@SchemeDesc", schemeHeaderViewModel.SchemeDesc);
                param.Add("@SchemeFromDate", schemeHeaderViewModel.SchemeFromDate);
                param.Add("@SchemeToDate", schemeHeaderViewModel.SchemeToDate);
                param.Add("@SchemeStatus", schemeHeaderViewModel.SchemeStatus);
                param.Add("@SchemeTypeID", schemeHeaderViewModel.SchemeTypeID);
                param.Add("@CustApponlyoneTime", schemeHeaderViewModel.CustApponlyoneTime);
                param.Add("@IncrementalCount", schemeHeaderViewModel.IncrementalCount);
                param.Add("@TotalBasketQty", schemeHeaderViewModel.TotalBasketQty);
                param.Add("@UniqueMatCount", schemeHeaderViewModel.UniqueMatCount);
                param.Add("@StateNames", schemeHeaderViewModel.StateNames);
                param.Add("@StoreCodes", schemeHeaderViewModel.StoreCodes);
                param.Add("@StoreTypes", schemeHeaderViewModel.StoreTypes);
                param.Add("@SchemeMandatory", schemeHeaderViewModel.SchemeMandatory);
                param.Add("@IsBeforeTax", schemeHeaderViewModel.IsBeforeTax);
                // The procedure returns the header's id as a scalar. Below, that value becomes the
                // parent key for every detail row.
                long schemeId = await ExecuteScalarQueryAsync<long>(spName, param, null, CommandType.StoredProcedure);

                //if update then delete scheme details
                if (schemeHeaderViewModel.SchemeID > 0)
                {
                    // On edit, the scheme's existing detail rows are removed first. The incoming
                    // SchemeDetails then replace them completely rather than being merged.
                    param = new DynamicParameters();
                    param.Add("@SP_STATUS", "DeleteSchemeDetail");
                    param.Add("@UserID", UserId);
                    param.Add("@SCHeaderID", schemeHeaderViewModel.SchemeID);
                    var delid=await ExecuteScalarQueryAsync<long>("USP_Scheme_Details_Operations", param, null, CommandType.StoredProcedure);
                }

                //save or update scheme details
                if (schemeId > 0 && schemeHeaderViewModel.SchemeDetails != null)
                {
                    for (int i = 0; i < schemeHeaderViewModel.SchemeDetails.Count; i++)
                    {
                        // Each detail takes the returned header id. For a new scheme the incoming
                        // detail has no parent yet.
                        schemeHeaderViewModel.SchemeDetails[i].SCHeaderID = schemeId;
                        // Inserts the detail row, then its items through the item overload.
                        var res = await SaveOrUpdateSchemeDetails(schemeHeaderViewModel.SchemeDetails[i]);
                    }
                }

                response.Status = true;
                response.Data = schemeId;
                if (schemeHeaderViewModel.SchemeID.GetValueOrDefault() > 0)
                {
                    var commonRepo = new CommonRepositories(UserId);
                    // Turns the stored mapping rows into comma lists: nulls removed, sorted,
                    // lowercased, de-duplicated. For example, rows "Goa", null and "Goa" give
                    // "goa".
                    Header.StateNames = string.Join(",", StoreMapping.Where(e => e.StateName != null).OrderBy(e => e.StateName).Select(e => e.StateName.ToLower()).Distinct());
                    Header.StoreCodes = string.Join(",", StoreMapping.Where(e => e.StoreCode != null).OrderBy(e => e.StoreCode).Select(e => e.StoreCode.ToLower()).Distinct());
                    Header.StoreTypes = string.Join(",", StoreMapping.Where(e => e.StoreType != null).OrderBy(e => e.StoreType).Select(e => e.StoreType.ToLower()).Distinct());
                    // Turns the incoming comma lists into the same lowercase sorted form so both
                    // sides of the change log match. For example, "Pune,Agra,Pune" gives
                    // "agra,pune". Distinct runs before ToLower, so "A,a" becomes "a,a". A null
                    // list makes Split throw, and the catch then rolls the transaction back.
                    schemeHeaderViewModel.StateNames = string.Join(",", schemeHeaderViewModel.StateNames.Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    schemeHeaderViewModel.StoreCodes = string.Join(",", schemeHeaderViewModel.StoreCodes.Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    schemeHeaderViewModel.StoreTypes = string.Join(",", schemeHeaderViewModel.StoreTypes.Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));

                    // Only for scheme type 7, each detail gets a text form of its items in
                    // schemeData_new. The change log can then compare it as one value.
                    if (schemeHeaderViewModel.SchemeTypeID == 7)
                    {
                        schemeHeaderViewModel.SchemeDetails = schemeHeaderViewModel.SchemeDetails.Select(detail =>
                        {
                            // Items are sorted by category, then code, then batch. Each item
                            // becomes "{" plus its non-blank category, name and batch joined by
                            // commas, plus "}". For example, category "Tab", name "Para" and a
                            // blank batch give "{Tab,Para}", and two items give "[{..},{..}]".
                            detail.schemeData_new = "[" + string.Join(",", detail.schemeData
                                .OrderBy(x => x.mm_Category)
                                .ThenBy(x => x.mm_Code)
                                .ThenBy(x => x.mm_Batch)
                                .Select(x =>
                                {
                                    var y = new List<string>();
                                    if (!string.IsNullOrWhiteSpace(x.mm_Category)) y.Add(x.mm_Category);
                                    if (!string.IsNullOrWhiteSpace(x.mm_name)) y.Add(x.mm_name);
                                    if (!string.IsNullOrWhiteSpace(x.mm_Batch)) y.Add(x.mm_Batch);
                                    return "{" + $"{string.Join(",", y)}" + "}";
                                })) + "]";
                            return detail;
                        }).ToList();
                    }

                    // Logs old against new header values. The "dd/MM/yyyy" argument is passed to
                    // SaveChangeLog for this header only; the detail logs pass an empty string.
                    await commonRepo.SaveChangeLog(Header, schemeHeaderViewModel, Convert.ToInt64(schemeHeaderViewModel.SchemeID), "Scheme_Header", "dd/MM/yyyy");
                    // Runs after the details are saved. Missing fields it fills on the incoming
                    // objects therefore affect only the log, not the stored rows.
                    await SaveSchemeDetailChangeLog(Details, schemeHeaderViewModel.SchemeDetails);
                    response.message = "Scheme has been updated successfully.";
                }
                else
                {
                    response.message = "Scheme has been saved successfully.";
                }
                // Commit is reached only when every save and log step above finished without
                // throwing.
                this.SetTransaction = Transaction.commit;
            }
            catch (Exception)
            {
                // Any failure in the saves or logs marks the transaction for rollback. The
                // exception is then rethrown to the caller unchanged.
                this.SetTransaction = Transaction.rollback;
                throw;
            }
            finally
            {
                // Always clears the transaction state, so later calls on this instance do not join
                // a finished transaction.
                this.SetTransaction = Transaction.none;
            }
            return response;
        }

        public async Task<ApiResponse> DeleteScheme(long? Id)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "DeleteScheme");
            param.Add("@UserID", UserId);
            param.Add("@SchemeID", Id);
            // Soft or hard deletion is decided inside the procedure's "DeleteScheme" branch.
            // Success is reported whatever scalar it returns.
            long schemeId = await ExecuteScalarQueryAsync<long>(spName, param, null, CommandType.StoredProcedure);
            response.Status = true;
            response.message = "Scheme has been deleted successfully.";

            return response;
        }

        //save or update scheme details
        public async Task<ApiResponse> SaveOrUpdateSchemeDetails(SchemeDetailViewModel schemeDetailViewModel)
        {
            // Writes one slab row under SCHeaderID. Its scalar result is the new detail row's id,
            // which the items below are keyed to.
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "SaveSchemeDetail");
            param.Add("@UserID", UserId);
            param.Add("@SCHeaderID", schemeDetailViewModel.SCHeaderID);
            param.Add("@SlabNo", schemeDetailViewModel.SlabNo);
            param.Add("@SlabName", schemeDetailViewModel.SlabName);
            param.Add("@BillFrom_Value", schemeDetailViewModel.BillFrom_Value);
            param.Add("@BillTo_Value", schemeDetailViewModel.BillTo_Value);
            param.Add("@BuyItemCode", schemeDetailViewModel.BuyItemCode);
            param.Add("@BuyItemQty", schemeDetailViewModel.BuyItemQty);
            param.Add("@FreeItemCode", schemeDetailViewModel.FreeItemCode);
            param.Add("@FreeItemQty", schemeDetailViewModel.FreeItemQty);
            param.Add("@MinItemDiscQty", schemeDetailViewModel.MinItemDiscQty);
            param.Add("@IsMatMandatory", schemeDetailViewModel.IsMatMandatory);
            param.Add("@DiscAmt", schemeDetailViewModel.DiscAmt);
            param.Add("@DiscPerc", schemeDetailViewModel.DiscPerc);
            param.Add("@IsIncrementalScheme", schemeDetailViewModel.IsIncrementalScheme);
            param.Add("@CustApponlyoneTime", schemeDetailViewModel.CustApponlyoneTime);
            param.Add("@freeValueMrp", schemeDetailViewModel.freeValueMrp);
            param.Add("@freeItemBatch", schemeDetailViewModel.freeItemBatch);
            param.Add("@BuyItemBatch", schemeDetailViewModel.BuyItemBatch);
            param.Add("@IsBatchWise", schemeDetailViewModel.isBatchWise);
            param.Add("@ProductMappingId", schemeDetailViewModel.productMappingId);
            long delid = await ExecuteScalarQueryAsync<long>("USP_Scheme_Details_Operations", param, null, CommandType.StoredProcedure);

            // Each item gets the new detail id and is saved. The items are
            // clsSchemeDetailItemViewModel, so the call binds to the item overload below, not back
            // to this method. A null schemeData saves the slab with no items.
            if (schemeDetailViewModel.schemeData != null)
            {
                foreach (var item in schemeDetailViewModel.schemeData)
                {
                    item.schDetItm_SCDeatilID = delid;
                    var res = await SaveOrUpdateSchemeDetails(item);
                }
            }

            response.Status = true;

            return response;
        }

        #region scheme Details items

        //save or update scheme details
        public async Task<ApiResponse> SaveOrUpdateSchemeDetails(clsSchemeDetailItemViewModel schemeDetailItemViewModel)
        {
            // Maps the item's mm_ fields onto the procedure's schDetItm_ parameters. The returned
            // id is placed in response.Data, where a later call on the same instance may overwrite
            // it.
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "SaveSchemeDetailItem");
            param.Add("@schDetItm_SCDeatilID", schemeDetailItemViewModel.schDetItm_SCDeatilID);
            param.Add("@schDetItm_Code", schemeDetailItemViewModel.mm_Code);
            param.Add("@schDetItm_Mrp", schemeDetailItemViewModel.MM_MRP);
            param.Add("@schDetItm_Batch", schemeDetailItemViewModel.mm_Batch);
            param.Add("@schDetItm_CategoryName", schemeDetailItemViewModel.mm_Category);
            param.Add("@schDetItm_Category_id", schemeDetailItemViewModel.mm_cat_id);
            long val = await ExecuteScalarQueryAsync<long>("USP_Scheme_Details_Item_Operations", param, null, CommandType.StoredProcedure);

            response.Data = val;
            response.Status = true;
            return response;
        }

        #endregion

        #region Scheme Search

        public async Task<ApiResponse> GetSchemeList(SchemeSearchVM schemeSearchVM)
        {
            // Server-side filtered, paged search. PageNumber and PageSize go straight to
            // Filter_Scheme_Header, and @IsMultiFilter is always 0 here.
            var param = new DynamicParameters();
            param.Add("@UserID", UserId);
            param.Add("@StoreTypeId", schemeSearchVM.StoreTypeId);
            param.Add("@StoreCode", schemeSearchVM.StoreCode);
            param.Add("@SchemeTypeId", schemeSearchVM.SchemeTypeId);
            param.Add("@SchemeStatus", schemeSearchVM.SchemeStatus);
            param.Add("@SchemeMaterialId", schemeSearchVM.SchemeMaterialId);
            param.Add("@FromDate", schemeSearchVM.FromDate);
            param.Add("@ToDate", schemeSearchVM.ToDate);
            param.Add("@OrderBy", schemeSearchVM.OrderBy);
            param.Add("@PageNumber", schemeSearchVM.PageNumber);
            param.Add("@PageSize", schemeSearchVM.PageSize);
            param.Add("@IsMultiFilter", 0);

            var schemeList = await SqlQueryToListAsync<dynamic>("Filter_Scheme_Header", param, null, CommandType.StoredProcedure);

            response.Data = schemeList;
            response.message = "Scheme List";
            response.Status = true;

            return response;
        }

        // GetstoreTypeList
        public async Task<ApiResponse> GetStoreTypeList(string StateNames)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreTypeList");
            // StateNames is passed as one string, in whatever form the caller supplies, for the
            // procedure to filter on.
            param.Add("@StateNames", StateNames);
            response.Data = await SqlQueryToListAsync<PosStoreTypeMaster>(spName, param, null, CommandType.StoredProcedure);
            return response;
        }

        // GetstoreList
        public async Task<ApiResponse> GetStoreCodeList(StoreCodeFilter storeCodeFilter)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreCodeList");
            // Store codes are narrowed by both the state list and the store type list.
            param.Add("@StateNames", storeCodeFilter.StateNames);
            param.Add("@StoreTypes", storeCodeFilter.StoreTypes);
            response.Data = await SqlQueryToListAsync<object>(spName, param, null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetSchemeTypeList()
        {
            // No parameters; the procedure returns every scheme type.
            response.Data = await SqlQueryToListAsync<object>("Filter_SchemeType", null, null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetMadicineList()
        {
            // Inline T-SQL rather than a procedure. A placeholder row with Id 0 is combined with
            // one "code | name" row per medicine. UNION also removes duplicate rows, and there is
            // no ORDER BY, so row order is left to the database. NOLOCK lets the read run without
            // waiting on locks.
            response.Data = await SqlQueryToListAsync<object>("SELECT 0 AS Id, '0 | ' + '-- Select Material --' AS Name UNION SELECT MM_Code AS Id, Mm_Code + ' | ' + [Mm_Name] AS Name FROM [dbo].[MedicineMaster] WITH(NOLOCK);", null, null, CommandType.Text);
            response.Status = true;
            return response;
        }

        public async Task<ApiResponse> GetSchemeSearchStoreTypeData()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreType");
            response.Data = await SqlQueryToListAsync<object>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);
            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> GetSchemeProductMappingAndItemCategory()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetSchemeProductMappingAndItemCategory");

            // Two result sets, read in order: product mappings, then item categories. The using
            // block disposes the grid after both reads.
            using (var multi = await QueryMultiple("USP_GetSchemeSearch", param, CommandType.StoredProcedure))
            {
                List<dynamic> productMapping = (await multi.ReadAsync<object>()).ToList();
                List<dynamic> itemCategory = (await multi.ReadAsync<object>()).ToList();

                response.Data = new
                {
                    productMapping,
                    itemCategory
                };
            }
            response.Status = true;

            return response;
        }

        /// <summary>
        /// The empty-string default is sent as is, so the procedure's "GetItemCodesByItemCategory"
        /// branch decides what an empty category returns.
        /// </summary>
        public async Task<ApiResponse> GetItemCode(string ItemCategory = "")
        {

            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetItemCodesByItemCategory");
            param.Add("@ItemCategory", ItemCategory);

            response.Data = await SqlQueryToListAsync<dynamic>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);

            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> ValidateSchemeExcelProducts(int selectedProductMappingType, List<clsSchemeDetailItemViewModel> products)
        {
            // Packs the uploaded rows into one XML document so the procedure can validate them in
            // one call. Null fields become empty elements. For example, code "X1" with no batch or
            // category gives a Product whose MmBatch and MmCategory are empty and whose MmCode is
            // "X1". An empty list gives just "<Products />".
            var xml = new XElement("Products",
                products.Select(p => new XElement("Product",
                    new XElement("MmBatch", p.mm_Batch ?? string.Empty),
                    new XElement("MmCategory", p.mm_Category ?? string.Empty),
                    new XElement("MmCode", p.mm_Code ?? string.Empty)
                ))
            );

            var parameters = new DynamicParameters();
            parameters.Add("@ProductMappingType", selectedProductMappingType);
            parameters.Add("@ProductXml", xml.ToString());
            // For the "BOGO" check, Mrp and IsBatchWise are fixed at 0. Only the mapping type and
            // the XML vary.
            parameters.Add("@Mrp", 0);
            parameters.Add("@IsBatchWise", 0);
            parameters.Add("@status", "BOGO");

            response.Data = await SqlQueryToListAsync<dynamic>("USP_SchemeExcelProductValidate", parameters, null, CommandType.StoredProcedure);
            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> ValidateFreeMaterialSchemeExcelProducts(bool? isBatchWise, decimal? itemMrp, List<clsSchemeDetailItemViewModel> products)
        {
            // Same XML shape as the BOGO check but without MmCategory, since this check is keyed
            // by code and batch only.
            var xml = new XElement("Products",
                products.Select(p => new XElement("Product",
                    new XElement("MmBatch", p.mm_Batch ?? string.Empty),
                    new XElement("MmCode", p.mm_Code ?? string.Empty)
                ))
            );

            var parameters = new DynamicParameters();
            parameters.Add("@ProductMappingType", 0);
            // Here batch-wise mode and MRP come from the caller. Both are nullable and are passed
            // through unchanged.
            parameters.Add("@IsBatchWise", isBatchWise);
            parameters.Add("@ProductXml", xml.ToString());
            parameters.Add("@Mrp", itemMrp);
            parameters.Add("@status", "FreeMaterialOnBillValue");

            response.Data = await SqlQueryToListAsync<dynamic>("USP_SchemeExcelProductValidate", parameters, null, CommandType.StoredProcedure);
            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> validateDisPercentOnMaterialexcelproducts(List<SchemeDetailViewModel> products)
        {
            // Each row carries its buy item, batch, minimum quantity and discount percent. Null
            // numbers are written as 0, so a row missing DiscPerc is validated as a 0% discount.
            var xml = new XElement("Products",
                products.Select(p => new XElement("Product",
                            new XElement("BuyItemBatch", p.BuyItemBatch ?? string.Empty),
                            new XElement("BuyItemCode", p.BuyItemCode ?? string.Empty),
                            new XElement("MinItemDiscQty", p.MinItemDiscQty ?? 0),
                            new XElement("DiscPerc", p.DiscPerc ?? 0)
                ))
            );

            var parameters = new DynamicParameters();
            parameters.Add("@ProductMappingType", 0);
            parameters.Add("@IsBatchWise", 0);
            parameters.Add("@ProductXml", xml.ToString());
            parameters.Add("@Mrp", 0);
            parameters.Add("@status", "DiscountPerOnMaterial");

            response.Data = await SqlQueryToListAsync<dynamic>("USP_SchemeExcelProductValidate", parameters, null, CommandType.StoredProcedure);
            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> GetSchemeSearchStoreData(SchemeSearchVM schemeSearchVM)
        {
            var param = new DynamicParameters();
            // Lists the stores for the chosen store type, for the search screen.
            param.Add("@SP_STATUS", "GetStore");
            param.Add("@StoreTypeId", schemeSearchVM.StoreTypeId);
            response.Data = await SqlQueryToListAsync<dynamic>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);

            response.Status = true;

            return response;
        }


        public async Task<ApiResponse> GetSchemeSearchSchemeTypeData(SchemeSearchVM schemeSearchVM)
        {
            var param = new DynamicParameters();
            // Lists the scheme types available at the chosen store code.
            param.Add("@SP_STATUS", "GetSchemeType");
            param.Add("@StoreCode", schemeSearchVM.StoreCode);
            response.Data = await SqlQueryToListAsync<object>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);

            response.Status = true;

            return response;
        }

        public async Task<ApiResponse> itemByMrpByItem(decimal? itemMrp, string itemCodes)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetItemByMrpByItemCodes");
            param.Add("@itemMrp", itemMrp);
            // itemCodes is a single string; how it is split into codes is up to the procedure's
            // "GetItemByMrpByItemCodes" branch.
            param.Add("@itemCodes", itemCodes);

            response.Data = await SqlQueryToListAsync<dynamic>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);

            return response;
        }

        public async Task<ApiResponse> GetItemBatch(string itemCodes)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetItemBatch");
            // Returns batches for the given item codes through the "GetItemBatch" branch.
            param.Add("@itemCodes", itemCodes);

            response.Data = await SqlQueryToListAsync<dynamic>("USP_GetSchemeSearch", param, null, CommandType.StoredProcedure);

            return response;
        }

        public async Task<ApiResponse> CheckScheme(SchemeHeaderViewModel schemeHeaderViewModel)
        {
            // Checks a draft scheme against existing ones before saving, using its dates, stores,
            // items, type, mandatory flag, category and description.
            var param = new DynamicParameters();
            SchemeHeaderViewModel Header = new SchemeHeaderViewModel();

            param = new DynamicParameters();
            param.Add("@SP_STATUS", "CheckScheme");
            param.Add("@UserID", UserId);
            param.Add("@SchemeID", schemeHeaderViewModel.SchemeID);
            param.Add("@SchemeFromDate", schemeHeaderViewModel.SchemeFromDate);
            param.Add("@SchemeToDate", schemeHeaderViewModel.SchemeToDate);
            param.Add("@StoreCodes", schemeHeaderViewModel.StoreCodes);
            param.Add("@ItemCodes", schemeHeaderViewModel.ItemCodes);
            param.Add("@SchemeTypeID", schemeHeaderViewModel.SchemeTypeID);
            param.Add("@SchemeMandatory", schemeHeaderViewModel.SchemeMandatory);
            param.Add("@categoryId", schemeHeaderViewModel.categoryId);
            param.Add("@SchemeDesc", schemeHeaderViewModel.SchemeDesc);
            // The "CheckScheme" branch returns four result sets. They are read in this order:
            // material conflicts, store conflicts, then two single integers.
            var reader = await QueryMultiple(spName, param, CommandType.StoredProcedure);
            var chkMaterial = reader.Read<dynamic>().ToList();
            var chkStore = reader.Read<SchemeHeaderViewModel>().ToList();
            // SingleOrDefault gives 0 when the set is empty and throws if the procedure returns
            // more than one row.
            int SchemeMandatoryMismatch = reader.Read<int>().AsEnumerable().SingleOrDefault();
            int SchemeWithSameDescription = reader.Read<int>().AsEnumerable().SingleOrDefault();

            // The conflict lists are reduced to flags. chkStoreId takes the SchemeID from the
            // first store conflict, or 0 when there is none. A non-positive description count is
            // reported as 0; for example, 3 stays 3 and -1 becomes 0.
            response.Data = new
            {
                chkMaterial = chkMaterial.Count > 0 ? true : false,
                chkStore = chkStore.Count > 0 ? true : false,
                chkStoreId = chkStore.Count > 0 ? chkStore[0].SchemeID : 0,
                SchemeMandatoryMismatch = SchemeMandatoryMismatch,
                checkSchemeWithDescription = SchemeWithSameDescription > 0 ? SchemeWithSameDescription : 0
            };
            response.Status = true;

            return response;
        }

        /// <summary>
        /// Slabs are matched between the old and new lists by SlabName. Old slabs whose name is
        /// absent from the new list count as deleted.
        /// </summary>
        private async Task<bool> SaveSchemeDetailChangeLog(List<SchemeDetailViewModel> oldList, List<SchemeDetailViewModel> newList)
        {
            var deleteitem = oldList.Where(n => !newList.Select(n1 => n1.SlabName).Contains(n.SlabName)).ToList();
            foreach (SchemeDetailViewModel detail in newList)
            {
                SchemeDetailViewModel preDetail = new SchemeDetailViewModel();
                // For a matched slab, each field left null or empty in the incoming detail is
                // filled from the stored one, so omitted fields log as unchanged. When two old
                // slabs share a name, the first one is used.
                if (oldList.Where(t => t.SlabName == detail.SlabName).Any())
                {
                    preDetail = oldList.Where(t => t.SlabName == detail.SlabName).FirstOrDefault();
                    if (!detail.BillFrom_Value.HasValue) detail.BillFrom_Value = preDetail.BillFrom_Value;
                    if (!detail.BillTo_Value.HasValue) detail.BillTo_Value = preDetail.BillTo_Value;
                    if (string.IsNullOrEmpty(detail.BuyItemCode)) detail.BuyItemCode = preDetail.BuyItemCode;
                    if (!detail.BuyItemQty.HasValue) detail.BuyItemQty = preDetail.BuyItemQty;
                    if (string.IsNullOrEmpty(detail.FreeItemCode)) detail.FreeItemCode = preDetail.FreeItemCode;
                    if (!detail.FreeItemQty.HasValue) detail.FreeItemQty = preDetail.FreeItemQty;
                    if (!detail.IsMatMandatory.HasValue) detail.IsMatMandatory = preDetail.IsMatMandatory;
                    if (!detail.DiscAmt.HasValue) detail.DiscAmt = preDetail.DiscAmt;
                    if (!detail.DiscPerc.HasValue) detail.DiscPerc = preDetail.DiscPerc;
                    if (!detail.MinItemDiscQty.HasValue) detail.MinItemDiscQty = preDetail.MinItemDiscQty;
                    if (!detail.IsIncrementalScheme.HasValue) detail.IsIncrementalScheme = preDetail.IsIncrementalScheme;
                    if (!detail.CustApponlyoneTime.HasValue) detail.CustApponlyoneTime = preDetail.CustApponlyoneTime;

                    if (preDetail == null) preDetail = new SchemeDetailViewModel();
                }
                // A new slab with no match is logged against a blank detail. All detail logs use
                // "Scheme_Header" as the table name and the detail's SCHeaderID, or 0 when that is
                // null.
                var commonRepo = new CommonRepositories(UserId);
                await commonRepo.SaveChangeLog(preDetail, detail, detail.SCHeaderID.GetValueOrDefault(), "Scheme_Header", "");
            }

            //delete
            if (deleteitem.Count > 0)
            {
                // Deleted slabs are logged in the other direction, from the stored values to a
                // blank detail.
                foreach (var detail in deleteitem)
                {
                    var commonRepo = new CommonRepositories(UserId);
                    SchemeDetailViewModel preDetail = new SchemeDetailViewModel();
                    await commonRepo.SaveChangeLog(detail, preDetail, detail.SCHeaderID.GetValueOrDefault(), "Scheme_Header", "");
                }
            }

            // Returns true whenever the loops finish. A failing SaveChangeLog call throws instead,
            // which the caller's catch turns into a rollback.
            return true;
        }

        #endregion
    }
}
