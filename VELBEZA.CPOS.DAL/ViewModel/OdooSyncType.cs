using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Enum class for mark particular type of data sync to odoo api
    /// </summary>
    public enum OdooSyncType : int
    {
        StoreDetail = 1,
        MedicineMaster = 2,
        SalesInvoiceHeader = 3,
        POStatus = 4,
        StoreWiseProductMapping = 5,
        StoreAddressMaster = 6,
        ProductWiseRateMaster = 7,
        RemoveStoreWiseProductMapping = 8,
        /// <summary>
        /// Takes its own value 9 rather than 3, so this sync type stays distinct from
        /// SalesInvoiceHeader.
        /// </summary>
        SalesInvoiceHeaderNew = 9
    }
}
