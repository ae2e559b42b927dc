/*
 * Describes one column of a configurable table: field name, header, display order, type, CSS and
 * flags for display, export and search. FieldType turns the FieldTypeStr text into a numeric code,
 * and DisplayName returns TableFieldName. Both are therefore read-only views of other properties
 * and change only when those properties change.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class MaterialTableConfig
    {
        public int? PageId { get; set; }
        public int? DisplayOrder { get; set; }
        public string TableFieldName { get; set; }
        public int? SubReportId { get; set; }
        /// <summary>
        /// DisplayName has no setter and always mirrors TableFieldName; to change it, set
        /// TableFieldName.
        /// </summary>
        public string DisplayName { get { return TableFieldName; } }
        public string HeaderName { get; set; }
        public string FieldTypeStr { get; set; }
        /// <summary>
        /// The match is exact and case-sensitive. For example, "Date" gives 6 and "SubReport" gives
        /// 13, but "date", null or any unlisted string falls to default and gives 1, the same code
        /// as "Text".
        /// </summary>
        public int FieldType
        {
            get
            {
                switch (FieldTypeStr)
                {
                    case "Text":
                        return 1;
                    case "Email":
                        return 2;
                    case "Phone":
                        return 3;
                    case "Mobile":
                        return 4;
                    case "Number":
                        return 5;
                    case "Date":
                        return 6;
                    case "IsActive":
                        return 7;
                    case "Amount":
                        return 8;
                    case "Dropdown":
                        return 9;
                    case "HTML":
                        return 10;
                    case "Index":
                        return 11;
                    case "DateTime":
                        return 12;
                    case "SubReport":
                        return 13;
                    default:
                        return 1;
                }
            }
        }
        public string FooterFields { get; set; }
        public string CellCss { get; set; }
        public bool? ShowFieldDDL { get; set; }
        public bool? HasTooltipField { get; set; }
        public bool? IsDefaultSearch { get; set; }
        public bool? IsDisplay { get; set; }
        public bool? IsExport { get; set; }
        public string FieldPrefix { get; set; }
        public string SubReportKeyField { get; set; }
        public string ReplaceConditionWith { get; set; }
        public string AutoSearchKey { get; set; }
        public int? DefDateDurationInDays { get; set; }
    }
}
