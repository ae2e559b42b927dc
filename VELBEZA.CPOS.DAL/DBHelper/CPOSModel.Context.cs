/*
 * Gives the data layer one Entity Framework 6 session over the store database. The constructor
 * binds to a named connection string, and each DbSet property exposes a table or view for LINQ
 * queries and change tracking. The two methods run stored procedures through the underlying
 * ObjectContext instead of through the sets. Entities read through any set on one instance share
 * that instance's change tracker, so edits to them are written by that same instance's
 * SaveChanges. Disposing the instance releases its connection and its tracked objects.
 */
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// DbContext finds every public DbSet property with a setter and assigns it a set when the
    /// context is constructed, so none of these needs to be initialised by hand.
    /// </summary>
    public class CPOSEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look up a connection string called CPOSEntities in the
        /// application config and throw if there is none. EF will not fall back to a
        /// convention-named database. Because of the override below, that entry has to be an
        /// EntityClient string that points at model metadata.
        /// </summary>
        public CPOSEntities()
            : base("name=CPOSEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops EF from building a model from these classes by convention. The
            // mapping must come from the metadata named in the connection string. If a plain SQL
            // connection string is used, EF calls this method and the exception surfaces on the
            // first query.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The sets are virtual, so a subclass or a mocking library can replace them without a
        /// database.
        /// </summary>
        public virtual DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        public virtual DbSet<AspNetUserClaim> AspNetUserClaims { get; set; }
        public virtual DbSet<AspNetUserLogin> AspNetUserLogins { get; set; }
        public virtual DbSet<AuditLog> AuditLogs { get; set; }
        public virtual DbSet<Client> Clients { get; set; }
        public virtual DbSet<Dataload_Log> Dataload_Log { get; set; }
        public virtual DbSet<DispatchDetail> DispatchDetails { get; set; }
        public virtual DbSet<InvoicePendingPayment> InvoicePendingPayments { get; set; }
        public virtual DbSet<MedicineBrandMater> MedicineBrandMaters { get; set; }
        public virtual DbSet<MedicineCategoryMaster> MedicineCategoryMasters { get; set; }
        public virtual DbSet<MedicineGroupMaster> MedicineGroupMasters { get; set; }
        public virtual DbSet<MedicineMaster> MedicineMasters { get; set; }
        public virtual DbSet<MedicineStockDetail> MedicineStockDetails { get; set; }
        public virtual DbSet<MedicineUomMaster> MedicineUomMasters { get; set; }
        public virtual DbSet<MedicineWiseTaxMaster> MedicineWiseTaxMasters { get; set; }
        public virtual DbSet<OpeningSalesPurchase> OpeningSalesPurchases { get; set; }
        public virtual DbSet<PaymentOutstandingDetail> PaymentOutstandingDetails { get; set; }
        public virtual DbSet<PoHeader> PoHeaders { get; set; }
        public virtual DbSet<PoItemDetail> PoItemDetails { get; set; }
        public virtual DbSet<PosMedicineStock> PosMedicineStocks { get; set; }
        public virtual DbSet<SalesInvoiceItemDetail_POS> SalesInvoiceItemDetail_POS { get; set; }
        public virtual DbSet<SMSApiConfig> SMSApiConfigs { get; set; }
        public virtual DbSet<StoreOTPDetail> StoreOTPDetails { get; set; }
        public virtual DbSet<StorePaymentDetail> StorePaymentDetails { get; set; }
        public virtual DbSet<tblPublish_Db> tblPublish_Db { get; set; }
        public virtual DbSet<tblPublish_Exe> tblPublish_Exe { get; set; }
        public virtual DbSet<tblPublish_Store> tblPublish_Store { get; set; }
        public virtual DbSet<UomMaster> UomMasters { get; set; }
        public virtual DbSet<UserStoreMapping> UserStoreMappings { get; set; }
        public virtual DbSet<DispatchHeader> DispatchHeaders { get; set; }
        public virtual DbSet<StoreInvoicePaymentDetail> StoreInvoicePaymentDetails { get; set; }
        public virtual DbSet<SalesInvoiceHeader> SalesInvoiceHeaders { get; set; }
        public virtual DbSet<SalesInvoiceItemDetail> SalesInvoiceItemDetails { get; set; }
        public virtual DbSet<tblAutoUpdateVersion> tblAutoUpdateVersions { get; set; }
        public virtual DbSet<Paid_Incentive> Paid_Incentive { get; set; }
        public virtual DbSet<PatientMaster_POS> PatientMaster_POS { get; set; }
        public virtual DbSet<PurchaseReturnHeader> PurchaseReturnHeaders { get; set; }
        public virtual DbSet<PurchaseReturnDetail> PurchaseReturnDetails { get; set; }
        public virtual DbSet<Store_Detail> Store_Detail { get; set; }
        public virtual DbSet<MaxMRP> MaxMRPs { get; set; }
        public virtual DbSet<SalesInvoiceHeader_POS> SalesInvoiceHeader_POS { get; set; }
        public virtual DbSet<StatusReason> StatusReasons { get; set; }
        public virtual DbSet<StatusType> StatusTypes { get; set; }
        public virtual DbSet<vwSalesInvoiceHeader> vwSalesInvoiceHeaders { get; set; }
        public virtual DbSet<vwSalesInvoiceItemDetail> vwSalesInvoiceItemDetails { get; set; }
        public virtual DbSet<MedicineStockDetail_old> MedicineStockDetail_old { get; set; }
        public virtual DbSet<Store_Detail_old> Store_Detail_old { get; set; }
        public virtual DbSet<StoreMaster_POS> StoreMaster_POS { get; set; }
        public virtual DbSet<NavMenuDetail> NavMenuDetails { get; set; }
        public virtual DbSet<UserRightsAccessType> UserRightsAccessTypes { get; set; }
        public virtual DbSet<UserWiseMenu> UserWiseMenus { get; set; }
        public virtual DbSet<Sales_Order_Item_Stock> Sales_Order_Item_Stock { get; set; }
        public virtual DbSet<QUICK_QURY_UPDATE> QUICK_QURY_UPDATE { get; set; }
        public virtual DbSet<StockOutDetail_POS> StockOutDetail_POS { get; set; }
        public virtual DbSet<StockOutHeader_POS> StockOutHeader_POS { get; set; }
        public virtual DbSet<UserRightsMaster> UserRightsMasters { get; set; }
        public virtual DbSet<AspNetUser> AspNetUsers { get; set; }
        public virtual DbSet<AspNetRole> AspNetRoles { get; set; }
        public virtual DbSet<Store_Detail_Clone> Store_Detail_Clone { get; set; }
        /// <summary>
        /// A null poID is sent as a typed null int parameter, which reaches the procedure as a
        /// database NULL rather than being dropped. The parameter name "PoID" must match the
        /// function import's parameter name in the model.
        /// </summary>
        public virtual ObjectResult<USP_PurchaseOrder_Result> USP_PurchaseOrder(Nullable<int> poID)
        {
            var poIDParameter = poID.HasValue ?
                new ObjectParameter("PoID", poID) :
                new ObjectParameter("PoID", typeof(int));
    
            // The rows are materialised into USP_PurchaseOrder_Result by matching column names.
            // The returned ObjectResult streams from an open reader, so it can be enumerated only
            // once and has to be consumed before the context is disposed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_PurchaseOrder_Result>("USP_PurchaseOrder", poIDParameter);
        }
    
        /// <summary>
        /// The dates travel as strings, so their format is whatever the caller passes and parsing
        /// happens inside the procedure. The int returned is the affected-row count reported by the
        /// non-generic ExecuteFunction, not the stock rows. It is -1 when the procedure suppresses
        /// row counts.
        /// </summary>
        public virtual int USP_Medicine_PosMedicineStock(string itemCode, string storeCode, string batchNo, string fromDate, string toDate, string orderBy, Nullable<int> pageNumber, Nullable<int> pageSize)
        {
            var itemCodeParameter = itemCode != null ?
                new ObjectParameter("ItemCode", itemCode) :
                new ObjectParameter("ItemCode", typeof(string));
    
            var storeCodeParameter = storeCode != null ?
                new ObjectParameter("StoreCode", storeCode) :
                new ObjectParameter("StoreCode", typeof(string));
    
            var batchNoParameter = batchNo != null ?
                new ObjectParameter("BatchNo", batchNo) :
                new ObjectParameter("BatchNo", typeof(string));
    
            var fromDateParameter = fromDate != null ?
                new ObjectParameter("FromDate", fromDate) :
                new ObjectParameter("FromDate", typeof(string));
    
            var toDateParameter = toDate != null ?
                new ObjectParameter("ToDate", toDate) :
                new ObjectParameter("ToDate", typeof(string));
    
            var orderByParameter = orderBy != null ?
                new ObjectParameter("OrderBy", orderBy) :
                new ObjectParameter("OrderBy", typeof(string));
    
            // Null paging values become typed null int parameters in the same way as the string
            // filters above.
            var pageNumberParameter = pageNumber.HasValue ?
                new ObjectParameter("PageNumber", pageNumber) :
                new ObjectParameter("PageNumber", typeof(int));
    
            var pageSizeParameter = pageSize.HasValue ?
                new ObjectParameter("PageSize", pageSize) :
                new ObjectParameter("PageSize", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_Medicine_PosMedicineStock", itemCodeParameter, storeCodeParameter, batchNoParameter, fromDateParameter, toDateParameter, orderByParameter, pageNumberParameter, pageSizeParameter);
        }
    }
}
