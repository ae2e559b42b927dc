/*
 * Declares a text and value pair contract and two enums of rights codes.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public interface IRights
    {
        string text { get; set; }
        int value { get; set; }
    }

    /// <summary>
    /// Powers of two combine bitwise: View | Edit | Print = 1 + 4 + 16 = 21.
    /// </summary>
    public enum AccessLevel
    {
        View = 1,
        Add = 2,
        Edit = 4,
        Delete = 8,
        Print = 16,
        Export = 32,
        Send = 64
    }

    /// <summary>
    /// Sequential, not bits: FirmDetails | StoreDetails = 3 = PrivacyPolicy.
    /// </summary>
    public enum StoreExecutionRights
    {
        FirmDetails = 1,
        StoreDetails = 2,
        PrivacyPolicy = 3,
        DlDetails = 4,
        StoreAgreement = 5,
        PaymentDetails = 6,
        InfrastructureDetails = 7,
        BrandingDetails = 8,
        FinalisationDetails = 9,
        OpeningDetails = 10,
        PersionDetails = 11,
        AccountDetails = 12,
        DispatchDetails = 13
    }
}
