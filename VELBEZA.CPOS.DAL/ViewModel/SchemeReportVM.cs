/*
 * Extends Commonfilter with scheme report filters: scheme type, a search field and value, a scheme
 * date range, and state, store type, store, scheme and material ids passed as strings.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SchemeReportVM : Commonfilter
    {

        public Nullable<int> SchemeTypeId { get; set; }
        public string SchemeSearch { get; set; }
        public string SchemeSearchValue { get; set; }
        public Nullable<DateTime> SchemeFromDate { get; set; }
        public Nullable<DateTime> SchemeToDate { get; set; }

        public string StateIds { get; set; }
        public string StoreTypes { get; set; }
        public string StoreCodes { get; set; }
        public string SchemeIds { get; set; }
        public string MaterialIds { get; set; }
    }
}
