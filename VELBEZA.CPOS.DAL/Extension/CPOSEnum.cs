/*
 * Declares integer enums with explicit values, so reordering members never changes the number each
 * one stands for.
 */
namespace VELBEZA.CPOS.DAL.Extension
{
    /// <summary>
    /// Codes are sparse and out of declaration order (Store_POSSales_Details is 32, DebitNote 87),
    /// so check any new value against all members.
    /// </summary>
    public enum CPOSEnum
    {
        /// <summary>
        /// Zero is the default; casting an unlisted number such as 20 gives an unnamed value that
        /// Enum.IsDefined rejects.
        /// </summary>
        None = 0,
        User = 1,
        UserRegistration = 2,
        UserRights = 3,
        StoreList = 4,
        LiveStoreList = 5,
        StoreInfo = 6,
        StorePo = 7,
        POSSale = 8,
        SAPSale = 9,
        SalesMISReport = 10,
        StorePoDetail = 11,
        PaymentOustanding = 12,
        XML = 13,
        sp_num_Rows = 14,
        Export = 15,
        PoOrderList = 16,

        Report_Daywise_Average_Sale = 37,

        Report_StateWise_Report = 38,

        Report_GSTR1 = 39,
        Store_POSSales_Details = 32,

        Report_GSTR2 = 40,

        Report_Sales_Report = 41,

        Report_Distributor_Dispatch = 45,

        Report_Fast_MovingItem = 46,

        Report_Slow_MovingItem = 47,

        Report_Store_Purchase_Details = 49,

        Report_Saving = 50,

        Report_Demand_Vs_Supply = 55,

        Customer_Wise_Sales_Purchase_Summary = 71,

        Report_Sales_Detail_Summary = 72,

        Report_Product_wise_Sales = 73,

        Todayusers = 101,

        Return_Policy = 106,

        DebitNote = 87,
        POSSalesReport = 107,
        POSPoductWiseSalesReport = 108,
        DayWiseAveragePenSale = 109,
        SalesSummary = 110,
        SalesInvoiceSummarywithBarcode = 111,
        SalesInvoiceSummarywithoutBarcode = 112,
        SalesInvoiceLinewise = 113,
        StoreDeletionList = 114,
    }

    public enum DeleteEntityType
    {
        State = 1,
        City = 2,
        Area = 3,
        Zip = 4
    }

    public enum MasterDataEnum
    {
        StoreMaster = 1
    }

    /// <summary>
    /// UnApprove is 0, so an unset POStatus reads as UnApprove.
    /// </summary>
    public enum POStatus
    {
       UnApprove = 0,
       Approved = 1,
       Rejected = 2,
       Dispatch = 3,
       Hold = 4
    }

    /// <summary>
    /// No member is 0, so default(PurchaseTypeStatus) has no name.
    /// </summary>
    public enum PurchaseTypeStatus
    {
        Open = 1,
        InTransit = 2,
        Delivered = 3
    }

    public enum StockType
    {
        Saleable = 1,
        NearExpiery = 2,
        Expired = 3,
        Total = 4
    }

    /// <summary>
    /// Custom, being 0, is the default mapping.
    /// </summary>
    public enum StoreMappingType
    {
        Custom = 0,
        State = 1,
        District = 2,
        AllStore = 3
    }
}
