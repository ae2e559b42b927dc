/*
 * Assigns fixed, non-contiguous codes to document kinds; none is 0, the default of an unset field.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public enum DocumentType
    {
        CPOSUser = 1,
        SelsalinStoreDoc = 2,
        StoreNearBy = 8,
        StorePic = 21,
        ColorPic = 26,
        FurniturePic = 28,
        BrandingPest = 30,
        StockPaymentDetails = 41,
        AccountStockPaymentDetails = 42,
        DLChallanReceipt = 43
    }
}
