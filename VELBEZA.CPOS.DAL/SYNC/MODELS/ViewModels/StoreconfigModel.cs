namespace SYNC.MODELS.ViewModels
{
    /// <summary>The configuration a POS store sends to get its sync data.</summary>
    public class StoreconfigModel
    {
        public string StoreCode { get; set; }
        /// <summary>
        /// A single string, though it carries a list of codes for the store.
        /// </summary>
        public string MM_CodeList { get; set; }
    }
}
