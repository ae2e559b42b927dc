/*
 * Returns a list of bill schemes through Entity Framework raw SQL queries. Without filters, it
 * runs Filter_BillScheme directly and maps the rows it returns. With filters, the same call
 * returns SQL text instead of rows. The code then swaps the text's "1=1" placeholder for LIKE
 * conditions built from the filter keys and runs that text with paging and filter parameters.
 * commonParameter, getFilterParam and response come from the CPOSCommon base.
 */
namespace VELBEZA.CPOS.BAL.BillScheme
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VELBEZA.CPOS.BAL.Configuration;
    using VELBEZA.CPOS.DAL.DBHelper;
    using VELBEZA.CPOS.DAL.ViewModel;
    using System.Threading.Tasks;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using Ethics.HelperModules.ExtensionMethods;
    using System.Data;
    using VELBEZA.CPOS.DAL.Extension;
    public class BillSchemeRepository : CPOSCommon, IBillSchemeRepository, IDisposable
    {
        /// <summary>
        /// The caller supplies this context, and every query in the class runs against it.
        /// </summary>
        private readonly CPOSEntities _objContext;
        #region Constructors
        public BillSchemeRepository(CPOSEntities objContext)
        {
            this._objContext = objContext;
        }
        #endregion

        /// <summary>
        /// Get BillScheme list
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>List of  BillSchemeMasterVM</returns>
        public async Task<ApiResponse> GetBillSchemeList(CposFilter filter)
        {
            try
            {
                List<BillSchemeMasterVM> objBillSchemeMasterVM;
                List<SqlParameter> param = new List<SqlParameter>();
                if (filter.FilterArray != null && filter.FilterArray.Count > 0)
                {
                    // In filter mode the procedure's first value is SQL text that is edited and
                    // run below.
                    string sqlStr = await _objContext.Database.SqlQuery<string>("EXEC [Filter_BillScheme] " + commonParameter, getFilterParam(filter)).FirstOrDefaultAsync();

                    // Paging is passed as named parameters for the returned SQL text to reference.
                    param.Add(filter.PageNumber.ToSqlParameter("PageNumber", SqlDbType.Text));
                    param.Add(filter.PageSize.ToSqlParameter("PageSize", SqlDbType.Text));

                    string where = string.Empty;
                    foreach (var item in filter.FilterArray)
                    {
                        // Each key is placed straight into the SQL text as a column and parameter
                        // name, so keys that are not plain identifiers are skipped; "bsm_No"
                        // passes, "bsm No" does not.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(item.Key ?? string.Empty, "^[A-Za-z_][A-Za-z0-9_]*$"))
                        {
                            continue;
                        }
                        // bsm_StoreType and bsm_No get the A alias and bsm_BillValue gets B, while
                        // other keys stay unqualified; key bsm_No yields " A.bsm_No LIKE @bsm_No
                        // ESCAPE '~' AND ".
                        if (item.Key == "bsm_StoreType")
                        {
                            where += string.Format(" A.{0} LIKE @{1} ESCAPE '~' AND ", item.Key, item.Key);
                        }
                        else if (item.Key == "bsm_No")
                        {
                            where += string.Format(" A.{0} LIKE @{1} ESCAPE '~' AND ", item.Key, item.Key);
                        }
                       else if (item.Key == "bsm_BillValue")
                        {
                            where += string.Format(" B.{0} LIKE @{1} ESCAPE '~' AND ", item.Key, item.Key);
                        }
                        else
                        {
                            where += string.Format(" {0} LIKE @{1} ESCAPE '~' AND ", item.Key, item.Key);
                        }
                        
                        // The value goes through ToLike and is bound as a text parameter named
                        // after its key.
                        param.Add(item.Value.ToLike().ToSqlParameter("@" + item.Key, System.Data.SqlDbType.Text));
                    }

                    // Length is measured before Trim, so trimming removes two spaces and Substring
                    // drops three more characters, the final "AND"; if every key was skipped,
                    // "1=1" stays and nothing is filtered.
                    if (where.Length > 0)
                    {
                        where = where.Trim().Substring(0, where.Length - 5);
                        // Every occurrence of "1=1" in the returned text is replaced.
                        sqlStr = sqlStr.Replace("1=1", where);
                    }
                    objBillSchemeMasterVM = await _objContext.Database.SqlQuery<BillSchemeMasterVM>(sqlStr, param.ToArray()).ToListAsync();
                }
                else
                {
                    // With no filter entries, the procedure's own rows are the result.
                    objBillSchemeMasterVM = await _objContext.Database.SqlQuery<BillSchemeMasterVM>(
                   "EXEC [Filter_BillScheme] " + commonParameter, getFilterParam(filter)

                ).ToListAsync();
                }
                response = new ApiResponse(true) { Data = objBillSchemeMasterVM };

                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
