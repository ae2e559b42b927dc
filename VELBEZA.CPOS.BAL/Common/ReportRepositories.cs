/*
 * Builds SQL filter text for report pages from a CposFilter, matching each filter key to a
 * MaterialTableConfig row by TableFieldName or by that name plus _from or _to.
 * PrepareDynamicSqlQuery writes @name placeholder conditions and splices them into a query
 * template at each column's ReplaceConditionWith text, and GetDynamicSearchParameters supplies
 * Dapper parameters under the same names. PrepareDynamicWhereCondition writes quoted values
 * straight into one condition string, and GetDynamicSearchWhereCondition writes a comma-separated
 * @name = value list. Two MultiSelect branches rewrite FieldTypeStr on the shared config rows, so
 * earlier calls change the types that later calls see.
 */
#region Namespaces

using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using System;

#endregion
namespace VELBEZA.CPOS.BAL.Common
{
    /// <summary>
    /// Plain holder of report request settings with no behaviour of its own.
    /// </summary>
    public class ReportRequestDetail
    {
        public int pageId { get; set; }
        public string filterColumn { get; set; }
        public string Exportcolumn { get; set; }
        public int RequestReportPageSize { get; set; }
        public string ReportName { get; set; }
    }
    /// <summary>
    /// Each instance serves one filter. PrepareDynamicSqlQuery fills Where and nothing clears it,
    /// so calling that method twice on the same instance appends every condition a second time.
    /// </summary>
    public class PrepareSqlQuery
    {

        #region Properties
        private CposFilter filter;
        private int type;
        private int userId;

        /// <summary>
        /// Maps each placeholder text in the template to the conditions that will replace it; every
        /// stored condition ends in " AND ", which AppendWhereCondition later cuts off.
        /// </summary>
        private List<FilterList> Where { get; set; }

        #endregion
        #region Constructor
        public PrepareSqlQuery(CposFilter _filter, int type, int userId, List<MaterialTableConfig> config)
        {
            filter = _filter;
            this.type = type;
            this.userId = userId;
            this.Where = new List<FilterList>();
            // Keeps the caller's list itself, so FieldTypeStr changes made below reach the caller
            // and any other PrepareSqlQuery built from the same list.
            TableColumnConfig = config;
        }

        #endregion

        #region private Methods
        private void AddCondition(String value, string ReplaceConditionWith)
        {
            var index = Where.FindIndex(_ => _.Key == ReplaceConditionWith);
            if (index != -1)
            {
                var whr = Where[index];
                whr.Value = whr.Value + value;
            }
            else {
                this.Where.Add(new FilterList()
                {
                    Key = ReplaceConditionWith,
                    Value = value
                });
            }

        }
        /// <summary>
        /// Replaces every occurrence of each key in the template with its conditions minus the last
        /// AND; a key whose value is empty leaves its placeholder text in the query unchanged.
        /// </summary>
        private string AppendWhereCondition(string sqlQueryStr)
        {
            if (Where.Any())
            {
                string whereCondition = string.Empty;
                // Inside this loop, filter is the Where entry and hides the CposFilter field of
                // the same name.
                foreach (var filter in Where)
                {
                    // The cut length comes from the untrimmed string. For example, "a = @a AND "
                    // has 11 characters, trims to "a = @a AND", and Substring(0, 6) leaves "a =
                    // @a"; a leading space only leaves one extra character at the end.
                    whereCondition = filter.Value == null || filter.Value.ToString() == string.Empty ? string.Empty : filter.Value.ToString().Trim().Substring(0, filter.Value.ToString().Length - 5);
                    if (!string.IsNullOrEmpty(whereCondition))
                    {
                        sqlQueryStr = sqlQueryStr.Replace(filter.Key, whereCondition);
                    }
                }
            }
            return sqlQueryStr;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal, e.g. it's becomes
        /// it''s; a null value gives null, which string.Format prints as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        private List<MaterialTableConfig> TableColumnConfig { get; set; }
        #endregion



        /// <summary>
        /// Each matched filter item yields one parameterised condition, filed under its column's
        /// ReplaceConditionWith. The Example text is filed under "1=1". The grouped conditions are
        /// then spliced into sqlQuery, and keys with no matching column are skipped without a log
        /// entry.
        /// </summary>
        public string PrepareDynamicSqlQuery(string sqlQuery)
        {
            string condition = "";
            string fieldPrefix = "";

            foreach (var item in filter.FilterArray)
            {
                // The first match wins; a key such as "Sc_FromDate_from" matches the column whose
                // TableFieldName is "Sc_FromDate".
                var column = TableColumnConfig.Where(t => t.TableFieldName == item.Key || t.TableFieldName + "_from" == item.Key || t.TableFieldName + "_to" == item.Key).FirstOrDefault();

                if (column != null)
                {
                    condition = "";
                    fieldPrefix = string.IsNullOrEmpty(column.FieldPrefix) ? "" : column.FieldPrefix + ".";


                    // From here on, a MultiSelect value without a comma is treated as plain text.
                    // "5" becomes a LIKE @name condition, while "5,7" becomes an IN over
                    // STRING_SPLIT. The change is written to the config row and stays for later
                    // filters and calls.
                    if (column.FieldTypeStr == "MultiSelect")
                    {
                        column.FieldTypeStr = (column.FieldTypeStr == "MultiSelect" && item.Value.ToString().Contains(",")) ? "MultiSelect" : "Text";
                    }

                    // One condition covers both bounds and is emitted only for the _from key, so
                    // both @name_from and @name_to must be supplied. The _to key falls through
                    // every branch and adds an empty condition, so a filter with only a _to key
                    // applies no date bound.
                    if ((column.FieldTypeStr == "Date" || column.FieldTypeStr == "DateTime") && column.TableFieldName + "_from" == item.Key)
                    {
                        condition = string.Format(" (CAST({0}{1} AS DATE) >= CAST(@{1}_from as Date) AND Cast({0}{1} AS DATE) <=  CAST(@{1}_to as Date)) AND ", fieldPrefix, column.TableFieldName);
                    }   
                    
                    else if (column.FieldTypeStr == "MultiSelect")
                    {
                        condition = string.Format("{0}{1} IN(select Value  from dbo.STRING_SPLIT(@{1}, ',')) AND ", fieldPrefix, column.TableFieldName);

                    }
                    else if (column.FieldTypeStr != "Date" && column.FieldTypeStr != "DateTime")
                    {
                        // Sub-report rows compare their SubReportKeyField, without a prefix, to
                        // the column's parameter, and only when no Example text is set; with
                        // Example set they fall to the branches below.
                        if (column.SubReportId > 0 && !string.IsNullOrEmpty(column.SubReportKeyField) && string.IsNullOrEmpty(filter.Example))
                        {
                            condition = string.Format(" {0} = @{1} AND ", column.SubReportKeyField, column.TableFieldName);
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "MONTH")
                        {
                            // MONTH and YEAR filters always test Sc_FromDate and ignore
                            // FieldPrefix; the month parameter is compared with DATENAME, so it
                            // must hold a month name such as "March".
                            condition = string.Format(" DATENAME(MONTH, Sc_FromDate) = @{0} AND ", column.TableFieldName);
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "YEAR")
                        {
                            condition = string.Format(" YEAR(Sc_FromDate) = @{0} AND ", column.TableFieldName);
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "ISACTIVE")
                        {
                            // Yes/Y and No/N, in any letter case, become the literals 1 and 0; any
                            // other value still goes through the parameter.
                            if (item.Value.ToString().ToUpper() == "YES" || item.Value.ToString().ToUpper() == "Y")
                            {
                                condition = string.Format(" {0}{1} LIKE 1 ESCAPE '~' AND ", fieldPrefix, column.TableFieldName);
                            }
                            else if (item.Value.ToString().ToUpper() == "NO" || item.Value.ToString().ToUpper() == "N")
                            {
                                condition = string.Format(" {0}{1} LIKE 0 ESCAPE '~' AND ", fieldPrefix, column.TableFieldName);
                            }
                            else
                            {
                                condition = string.Format(" {0}{1} LIKE @{1} ESCAPE '~' AND ", fieldPrefix, column.TableFieldName);
                            }
                        }
                        else
                        {
                            // These two columns are passed through dbo.Fun_Decryption before the
                            // LIKE, so the comparison runs on the function's result and not on the
                            // stored value.
                            if (column.TableFieldName.ToUpper() == "pm_Fullname".ToUpper() || column.TableFieldName.ToUpper() == "pm_Mob".ToUpper())
                            {
                               condition = string.Format(" dbo.Fun_Decryption({0}{1}) LIKE @{1} ESCAPE '~' AND ", fieldPrefix, column.TableFieldName);
                            }
                            else
                            {
                                // The value for this LIKE parameter comes from ToLike in
                                // GetDynamicSearchParameters.
                                condition = string.Format(" {0}{1} LIKE @{1} ESCAPE '~' AND ", fieldPrefix, column.TableFieldName);
                            }
                        }
                    }
                    AddCondition(condition, column.ReplaceConditionWith);
                }
            }
            // Example is raw SQL text filed under the key "1=1", so AppendWhereCondition puts it
            // in place of every "1=1" in the template.
            if (!string.IsNullOrEmpty(filter.Example))
            {
                AddCondition(filter.Example + " AND ", "1=1");
            }
            string res = AppendWhereCondition(sqlQuery);
            return res;





        }

        public DynamicParameters GetDefaultSearchParameters
        {
            get
            {
                var param = new DynamicParameters();
                param.Add("@UserId", userId);
                param.Add("@OrderBy", filter.OrderBy);
                param.Add("@PageSize", filter.PageSize);
                param.Add("@PageNumber", filter.PageNumber);
                param.Add("@IsMultiFilter", filter.FilterArray.Count > 0);

                return param;
            }
        }

        public object GetDynamicSearchParameters
        {
            get
            {
                var param = GetDefaultSearchParameters;
                DateTime dDate;

                foreach (var item in filter.FilterArray)
                {
                    var column = TableColumnConfig.Where(t => t.TableFieldName + "_from" == item.Key || t.TableFieldName + "_to" == item.Key || t.TableFieldName == item.Key).FirstOrDefault() ?? TableColumnConfig.Where(t => t.SubReportId > 0).FirstOrDefault();
                    // Items with a null value, or with no column even after the fallback, get no
                    // parameter and are logged.
                    if (column != null && item.Value != null)
                    {
                        if (column.FieldTypeStr == "MultiSelect")
                        {
                            column.FieldTypeStr = (column.FieldTypeStr == "MultiSelect" && item.Value.ToString().Contains(",")) ? "MultiSelect" : "Text";
                        }
                        // Any value that DateTime.TryParse accepts under the current culture is
                        // passed unchanged, even for a text column, so it skips ToLike.
                        if (column.FieldTypeStr == "Date" || DateTime.TryParse(item.Value.ToString(), out dDate))
                        {
                            param.Add("@" + item.Key, item.Value);
                        }
                        else if (column.FieldTypeStr == "MultiSelect")
                        {
                            param.Add("@" + item.Key, item.Value);
                        }
                        else if (item.Key == "storeApproved" || item.Key == "isActive")
                        {
                            if (item.Value.ToString().ToUpper() == "NO" || item.Value.ToString().ToUpper() == "N")
                            {
                                param.Add("@" + item.Key, "0");
                            }
                            else if (item.Value.ToString().ToUpper() == "YES" || item.Value.ToString().ToUpper() == "Y")
                            {
                                param.Add("@" + item.Key, "1");
                            }
                            else
                            {
                                param.Add("@" + item.Key, item.Value);
                            }
                        }
                        else if (item.Key.ToUpper() == "MONTH" || item.Key.ToUpper() == "YEAR")
                        {
                            param.Add("@" + item.Key, item.Value);
                        }
                        else if (!string.IsNullOrEmpty(column.SubReportKeyField))
                        {
                            // Sub-report key values are passed as they are, for the equality test
                            // built above.
                            param.Add("@" + item.Key, item.Value);
                        }
                        else
                        {
                            // Remaining text values go through ToLike to match the LIKE ... ESCAPE
                            // '~' conditions.
                            param.Add("@" + item.Key, item.Value.ToLike());
                        }
                    }
                    else
                    {
                        // column is null when nothing matched, so PageId and FieldName print
                        // empty.
                        Ethics.HelperModules.Logging.Logger.Log(string.Format("Problem With material table config in filter: PageId {0},FieldName:{1}", column?.PageId, column?.TableFieldName), Ethics.HelperModules.Logging.LogType.Error);
                    }

                }
                return param;
            }
        }

        /// <summary>
        /// Builds the whole condition with values written into the SQL instead of parameters,
        /// except in the sub-report branch. It returns the result without the final AND, or an
        /// empty string when nothing matched. Unlike PrepareDynamicSqlQuery, each date bound is its
        /// own condition, so a lone _from or _to still filters.
        /// </summary>
        public string PrepareDynamicWhereCondition()
        {
            string condition = "";

             string fieldPrefix = "";

            foreach (var item in filter.FilterArray)
            {
                var column = TableColumnConfig.Where(t => t.TableFieldName == item.Key || t.TableFieldName + "_from" == item.Key || t.TableFieldName + "_to" == item.Key).FirstOrDefault();

                if (column != null)
                {
                    fieldPrefix = string.IsNullOrEmpty(column.FieldPrefix) ? "" : column.FieldPrefix + ".";

                    if ((column.FieldTypeStr == "Date" || column.FieldTypeStr == "DateTime") && column.TableFieldName + "_from" == item.Key)
                    {
                        // Convert.ToDateTime reads the value with the current culture; only the
                        // date part counts, since CAST(... AS DATE) drops the time portion of the
                        // formatted text.
                        condition += string.Format(" CAST({0}{1} AS DATE) >= CAST('{2}' as DATE)  AND ", fieldPrefix, column.TableFieldName, (Convert.ToDateTime(item.Value, System.Globalization.CultureInfo.CurrentCulture).ToString("MM/dd/yyyy hh:MM:ss")));
                    }
                    else if ((column.FieldTypeStr == "Date" || column.FieldTypeStr == "DateTime") && column.TableFieldName + "_to" == item.Key)
                    {
                        condition += string.Format("  Cast({0}{1} AS DATE) <=   CAST('{2}' as DATE)  AND ", fieldPrefix, column.TableFieldName, (Convert.ToDateTime(item.Value, System.Globalization.CultureInfo.CurrentCulture).ToString("MM/dd/yyyy hh:MM:ss")));
                    }
                    else if (column.FieldTypeStr == "MultiSelect")
                    {
                        // Here MultiSelect stays MultiSelect even without a comma; a single value
                        // such as "5" splits to one row, so IN still matches exactly.
                        condition += string.Format("{0}{1} IN(select Value  from dbo.STRING_SPLIT('{2}', ',')) AND ", fieldPrefix, column.TableFieldName, EscapeSqlLiteral(item.Value));
                    }
                    else if (column.FieldTypeStr != "Date" && column.FieldTypeStr != "DateTime")
                    {
                        if (column.SubReportId > 0 && !string.IsNullOrEmpty(column.SubReportKeyField) && string.IsNullOrEmpty(filter.Example))
                        {
                            // This branch still emits an @key placeholder, so the caller must
                            // supply that parameter separately.
                            condition += string.Format(" {0} = @{1} AND ", column.SubReportKeyField, item.Key);
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "MONTH")
                        {
                            // Only argument {1} is used; the month name is quoted after its quotes
                            // are doubled.
                            condition += string.Format(" DATENAME(MONTH, Sc_FromDate) = '{1}' AND ", column.TableFieldName, EscapeSqlLiteral(item.Value));
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "YEAR")
                        {
                            condition += string.Format(" YEAR(Sc_FromDate) = '{1}' AND ", column.TableFieldName, EscapeSqlLiteral(item.Value));
                        }
                        else if (!string.IsNullOrEmpty(column.TableFieldName) && column.TableFieldName.ToUpper() == "ISACTIVE")
                        {
                            if (item.Value.ToString().ToUpper() == "YES" || item.Value.ToString().ToUpper() == "Y")
                            {
                                condition += string.Format(" {0}{1} LIKE 1  AND ", fieldPrefix, column.TableFieldName);
                            }
                            else if (item.Value.ToString().ToUpper() == "NO" || item.Value.ToString().ToUpper() == "N")
                            {
                                condition += string.Format(" {0}{1} LIKE 0 AND ", fieldPrefix, column.TableFieldName);
                            }
                            else
                            {
                                condition += string.Format(" {0}{1} LIKE '%{2}%'  AND ", fieldPrefix, column.TableFieldName, EscapeSqlLiteral(item.Value));
                            }
                        }
                        else
                        {
                            // Default text filters match the value as a substring, e.g. ab becomes
                            // LIKE '%ab%'.
                            condition += string.Format(" {0}{1} LIKE '%{2}%' AND ", fieldPrefix, column.TableFieldName, EscapeSqlLiteral(item.Value));
                        }
                    }
                }
            }

            // now remove extra "AND operator" at the end of the query string.
            string result = string.IsNullOrEmpty(condition) ? condition : condition.Trim().Substring(0, condition.Length - 5);
            // here you will get you encapsulated portion of your whole query
            return result;
        }

        public string GetDynamicSearchWhereCondition()
        {
            string param = null;
            DateTime dDate;

            // With no filters, every IsDefaultSearch column is listed with an empty or null value
            // instead.
            if (filter.FilterArray.Count() > 0)
            {
                foreach (var item in filter.FilterArray)
                {
                    var column = TableColumnConfig.Where(t => t.TableFieldName + "_from" == item.Key || t.TableFieldName + "_to" == item.Key || t.TableFieldName == item.Key).FirstOrDefault() ?? TableColumnConfig.Where(t => t.SubReportId > 0).FirstOrDefault();
                    if (column != null && item.Value != null)
                    {
                        if (column.FieldTypeStr == "Date" || DateTime.TryParse(item.Value.ToString(), out dDate))
                        {

                            // Date-like values are reformatted as MM/dd/yyyy with a time part; the
                            // leading comma appears only after the first pair.
                            param += string.Format("{2} @{0} = '{1}'", item.Key, Convert.ToDateTime(item.Value, System.Globalization.CultureInfo.CurrentCulture).ToString("MM/dd/yyyy hh:MM:ss"), !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (column.FieldTypeStr == "MultiSelect")
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.Key, EscapeSqlLiteral(item.Value), !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (item.Key == "storeApproved" || item.Key == "isActive")
                        {
                            if (item.Value.ToString().ToUpper() == "NO" || item.Value.ToString().ToUpper() == "N")
                            {
                                param += string.Format("{2} @{0} = {1}", item.Key, 0, !string.IsNullOrEmpty(param) ? "," : "");
                            }
                            else if (item.Value.ToString().ToUpper() == "YES" || item.Value.ToString().ToUpper() == "Y")
                            {
                                param += string.Format("{2} @{0} = {1}", item.Key, 1, !string.IsNullOrEmpty(param) ? "," : "");
                            }
                            else
                            {
                                param += string.Format("{2} @{0} = '{1}'", item.Key, EscapeSqlLiteral(item.Value), !string.IsNullOrEmpty(param) ? "," : "");
                            }
                        }
                        else if (item.Key.ToUpper() == "MONTH" || item.Key.ToUpper() == "YEAR")
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.Key, EscapeSqlLiteral(item.Value), !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (!string.IsNullOrEmpty(column.SubReportKeyField))
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.Key, EscapeSqlLiteral(item.Value), !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.Key, EscapeSqlLiteral(item.Value), !string.IsNullOrEmpty(param) ? "," : "");
                        }
                    }
                    else
                    {
                        // Logs and skips items with a null value or no usable column.
                        Ethics.HelperModules.Logging.Logger.Log(string.Format("Problem With material table config in filter: PageId {0},FieldName:{1}", column?.PageId, column?.TableFieldName), Ethics.HelperModules.Logging.LogType.Error);
                    }

                }
            }
            else
            {
                var column = TableColumnConfig.Where(t => t.IsDefaultSearch == true).ToList();
                foreach (var item in column)
                {
                    if (item != null)
                    {
                        // Date columns get two entries, @name_from=null and @name_to=null, using
                        // the SQL null keyword.
                        if (item.FieldTypeStr == "Date")
                        {
                            param += string.Format("{1}@{0}_from=null", item.TableFieldName, !string.IsNullOrEmpty(param) ? "," : "");
                            param += string.Format("{1}@{0}_to=null", item.TableFieldName, !string.IsNullOrEmpty(param) ? "," : "");

                        }
                        else if (item.FieldTypeStr == "MultiSelect")
                        {
                            // A null argument prints as nothing, so these entries read @name = '',
                            // an empty string literal and not NULL.
                            param += string.Format("{2} @{0} = '{1}'", item.TableFieldName, null, !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (item.TableFieldName == "storeApproved" || item.TableFieldName == "isActive")
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.TableFieldName, null, !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (item.TableFieldName.ToUpper() == "MONTH" || item.TableFieldName.ToUpper() == "YEAR")
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.TableFieldName, null, !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else if (!string.IsNullOrEmpty(item.SubReportKeyField))
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.TableFieldName, null, !string.IsNullOrEmpty(param) ? "," : "");
                        }
                        else
                        {
                            param += string.Format("{2} @{0} = '{1}'", item.TableFieldName, null, !string.IsNullOrEmpty(param) ? "," : "");
                        }
                    }
                    else
                    {
                       
                        Ethics.HelperModules.Logging.Logger.Log(string.Format("Problem With material table config in filter: PageId {0},FieldName:{1}", item.PageId, item.TableFieldName), Ethics.HelperModules.Logging.LogType.Error);
                    }
                }
            }
            return param;
        }
    }
}
