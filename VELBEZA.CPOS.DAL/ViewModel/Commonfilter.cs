namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System;

  public  class Commonfilter
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public Commonfilter()
        {
            IsExport = false;
            // On a fresh instance both properties are still null at this point, so the defaults
            // become 1 and 10. Values from an object initializer or a deserializer are applied
            // after this and replace them, and an explicit null can clear them again.
            if (PageNumber == null) PageNumber = 1;
            if (PageSize == null) PageSize = 10;
        }
        #endregion
        public string StoreCode { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// 1,2,3 etc if null then only 1st page
        /// </summary>
        public int? PageNumber { get; set; }
        /// <summary>
        /// Page size(10,20,30) if null then only 10 records
        /// </summary>
        public int? PageSize { get; set; }
        /// <summary>
        /// Order By Ex: "invdate DESC"
        /// </summary>
        public string OrderBy { get; set; }
        /// <summary>
        /// Defaults to false in the constructor but is nullable, so it can be set to null later.
        /// </summary>
        public bool? IsExport { get; set; }

        public int? UserId { get; set; }
    }

}
