/*
 * Per-session gateway to the business repositories. Each property builds its repository on first
 * read, passing this unit to the constructor. Later reads return that same cached instance, so
 * nothing is created up front and a caller pays only for the repositories it touches. Callers
 * construct the unit with a UserSession, read repository properties as needed, and then dispose
 * it. Dispose releases five of the cached repositories, sets those fields to null and clears the
 * session.
 */
using VELBEZA.CPOS.BAL.AdjustPoints;
using VELBEZA.CPOS.BAL.BatchWiseSalesReport;
using VELBEZA.CPOS.BAL.BillScheme;
using VELBEZA.CPOS.BAL.Catagory;
using VELBEZA.CPOS.BAL.CashBook;
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.DocumentLibrary;
using VELBEZA.CPOS.BAL.EInvoice;
using VELBEZA.CPOS.BAL.Employee;
using VELBEZA.CPOS.BAL.EmailSchedule;
using VELBEZA.CPOS.BAL.Export;
using VELBEZA.CPOS.BAL.FFApp;
using VELBEZA.CPOS.BAL.GroupMaster;
using VELBEZA.CPOS.BAL.GstReport;
using VELBEZA.CPOS.BAL.Medicine;
using VELBEZA.CPOS.BAL.MasterSync;
using VELBEZA.CPOS.BAL.OdooSync;
using VELBEZA.CPOS.BAL.OrderandStockAssessment;
using VELBEZA.CPOS.BAL.ProductmovementReport;
using VELBEZA.CPOS.BAL.ProductWiseSalesReport;
using VELBEZA.CPOS.BAL.ReturnBatch;
using VELBEZA.CPOS.BAL.ReturnPolicy;
using VELBEZA.CPOS.BAL.SaltMaster;
using VELBEZA.CPOS.BAL.Scheme;
using VELBEZA.CPOS.BAL.Store;
using VELBEZA.CPOS.BAL.StoreNotification;
using VELBEZA.CPOS.BAL.StoreProcess;
using VELBEZA.CPOS.BAL.StoreTypePercentage;
using VELBEZA.CPOS.BAL.StoreVendorMapping;
using VELBEZA.CPOS.BAL.Users;
using VELBEZA.CPOS.BAL.Vendor;
using VELBEZA.CPOS.DAL.Common;
using System;

namespace SELSALIN.CPOS.BAL.Core.UnitFactory
{
    public class UnitOfWork : IDisposable
    {
        /// <summary>
        /// Set by the constructor and replaced with null at the end of Dispose; repositories built
        /// earlier still hold this unit and so see the change.
        /// </summary>
        public UserSession session { get; set; }
        private bool IsAnonymus { get; set; }

        /// <summary>
        /// The session is stored as given, with no null check, and the anonymous flag defaults to
        /// false.
        /// </summary>
        public UnitOfWork(UserSession _sesson, bool _isAnonymus = false)
        {
            session = _sesson;
            IsAnonymus = _isAnonymus;
        }

        UserMasterRepositories _userMaster;
        /// <summary>
        /// Every property below follows this pattern. The field is null until the first read, the
        /// repository is then built with this unit, and every later read returns the same object.
        /// The check and the assignment are not synchronized, so two first reads at the same moment
        /// could each build an instance, and only the last one assigned is kept and later disposed.
        /// </summary>
        public UserMasterRepositories UserMaster
        {
            get
            {
                if (_userMaster == null)
                {
                    _userMaster = new UserMasterRepositories(this);
                }
                return _userMaster;
            }
        }

        SaveDocumentRepository _document;
        /// <summary>
        /// One of the five repositories that Dispose releases. SyncUnitOfWork exposes the same type
        /// as DocumentLib, but there it is assigned from outside instead of being built here.
        /// </summary>
        public SaveDocumentRepository Document
        {
            get
            {
                if (_document == null)
                {
                    _document = new SaveDocumentRepository(this);
                }
                return _document;
            }
        }

        EInvoiceRepository _eInvoiceRepository;
        /// <summary>
        /// The property has the same name as its type. It is not among the repositories Dispose
        /// releases, so once built it stays referenced for as long as this unit does.
        /// </summary>
        public EInvoiceRepository EInvoiceRepository
        {
            get
            {
                if (_eInvoiceRepository == null)
                {
                    _eInvoiceRepository = new EInvoiceRepository(this);
                }
                return _eInvoiceRepository;
            }
        }
        DocumentLibraryRepository _documentlibrary;
        /// <summary>
        /// Separate from Document above: this is a DocumentLibraryRepository with its own cached
        /// field, so reading one never creates the other.
        /// </summary>
        public DocumentLibraryRepository DocumentLibrary
        {
            get
            {
                if (_documentlibrary == null)
                {
                    _documentlibrary = new DocumentLibraryRepository(this);
                }
                return _documentlibrary;
            }
        }

        StoreDocumentProcessRepository _StoreDocumentProcess;
        /// <summary>
        /// StoreDocumentProcess and StoreExecProcess come from the same StoreProcess namespace but
        /// use separate fields, so each is built on its own first read.
        /// </summary>
        public StoreDocumentProcessRepository StoreDocumentProcess
        {
            get
            {
                if (_StoreDocumentProcess == null)
                {
                    _StoreDocumentProcess = new StoreDocumentProcessRepository(this);
                }
                return _StoreDocumentProcess;
            }
        }

        StoreExecutionProcessRepository _StoreExecProcess;
        public StoreExecutionProcessRepository StoreExecProcess
        {
            get
            {
                if (_StoreExecProcess == null)
                {
                    _StoreExecProcess = new StoreExecutionProcessRepository(this);
                }
                return _StoreExecProcess;
            }
        }


        StoreVendorMappingRepository _StoreVendorMappingRepository;
        /// <summary>
        /// Property and type share the name StoreVendorMappingRepository, as with VendorRepository
        /// and MasterSyncRepository below; the member access always returns the cached instance.
        /// </summary>
        public StoreVendorMappingRepository StoreVendorMappingRepository
        {
            get
            {
                if (_StoreVendorMappingRepository == null)
                {
                    _StoreVendorMappingRepository = new StoreVendorMappingRepository(this);
                }
                return _StoreVendorMappingRepository;
            }
        }


        VendorRepository _VendorRepository;
        public VendorRepository VendorRepository
        {
            get
            {
                if (_VendorRepository == null)
                {
                    _VendorRepository = new VendorRepository(this);
                }
                return _VendorRepository;
            }
        }

        MasterSyncRepository _MasterSyncRepository;
        public MasterSyncRepository MasterSyncRepository
        {
            get
            {
                if (_MasterSyncRepository == null)
                {
                    _MasterSyncRepository = new MasterSyncRepository(this);
                }
                return _MasterSyncRepository;
            }
        }

        StoreTypePercentageRepository _StoreTypeWisePercentage;
        /// <summary>
        /// The property is named StoreTypeWisePercentage while the type is
        /// StoreTypePercentageRepository, so search by type name when tracing its callers.
        /// </summary>
        public StoreTypePercentageRepository StoreTypeWisePercentage
        {
            get
            {
                if (_StoreTypeWisePercentage == null)
                {
                    _StoreTypeWisePercentage = new StoreTypePercentageRepository(this);
                }
                return _StoreTypeWisePercentage;
            }
        }

        AdjustPointsRepository _AdjustPoints;
        public AdjustPointsRepository AdjustPoints
        {
            get
            {
                if (_AdjustPoints == null)
                {
                    _AdjustPoints = new AdjustPointsRepository(this);
                }
                return _AdjustPoints;
            }
        }


        /// <summary>
        /// The field sits apart from its property, but the lazy pattern is unchanged: GroupMaster
        /// is the only way to get an instance built.
        /// </summary>
        GroupMasterRepository _GroupMaster;


        public GroupMasterRepository GroupMaster
        {
            get
            {
                if (_GroupMaster == null)
                {
                    _GroupMaster = new GroupMasterRepository(this);
                }
                return _GroupMaster;
            }
        }

        CatagoryRepository _ProductCatagoryMaster;

        /// <summary>
        /// The property is named ProductCatagoryMaster while the type is CatagoryRepository from
        /// the Catagory namespace.
        /// </summary>
        public CatagoryRepository ProductCatagoryMaster
        {
            get
            {
                if (_ProductCatagoryMaster == null)
                {
                    _ProductCatagoryMaster = new CatagoryRepository(this);
                }
                return _ProductCatagoryMaster;
            }
        }
        EmployeeRepository _EmployeeMaster;
        /// <summary>
        /// Exposed as EmployeeMaster while the type is EmployeeRepository; it is not released by
        /// Dispose.
        /// </summary>
        public EmployeeRepository EmployeeMaster
        {
            get
            {
                if (_EmployeeMaster == null)
                {
                    _EmployeeMaster = new EmployeeRepository(this);
                }
                return _EmployeeMaster;
            }
        }

        ReturnPolicyRepository _returnPolicyRepository;
        /// <summary>
        /// From here several properties use lower-case names that match their fields apart from the
        /// leading underscore. Code inside this class that reads the field instead of the property
        /// gets null whenever the repository has not been built yet.
        /// </summary>
        public ReturnPolicyRepository returnPolicyRepository
        {
            get
            {
                if (_returnPolicyRepository == null)
                {
                    _returnPolicyRepository = new ReturnPolicyRepository(this);
                }
                return _returnPolicyRepository;
            }
        }

        BillSchemeDapperRepository _billSchemeDapperRepository;
        /// <summary>
        /// The bill scheme repository is cached like the rest; it is unrelated to the two scheme
        /// repositories further down.
        /// </summary>
        public BillSchemeDapperRepository billSchemeDapperRepository
        {
            get
            {
                if (_billSchemeDapperRepository == null)
                {
                    _billSchemeDapperRepository = new BillSchemeDapperRepository(this);
                }
                return _billSchemeDapperRepository;
            }
        }

        ReturnBatchRepository _returnBatchRepository;
        public ReturnBatchRepository returnBatchRepository
        {
            get
            {
                if (_returnBatchRepository == null)
                {
                    _returnBatchRepository = new ReturnBatchRepository(this);
                }
                return _returnBatchRepository;
            }
        }
        OdooSyncRepository _odooSyncRepository;
        /// <summary>
        /// Built lazily like the others and not released by Dispose.
        /// </summary>
        public OdooSyncRepository odooSyncRepository
        {
            get
            {
                if (_odooSyncRepository == null)
                {
                    _odooSyncRepository = new OdooSyncRepository(this);
                }
                return _odooSyncRepository;
            }
        }

        VELBEZA.CPOS.BAL.ExpenseCategory.ExpenseCategoryRepository _expenseCategoryRepository;
        /// <summary>
        /// Fully qualified because no using directive in this file covers the ExpenseCategory
        /// namespace.
        /// </summary>
        public VELBEZA.CPOS.BAL.ExpenseCategory.ExpenseCategoryRepository expenseCategoryRepository
        {
            get
            {
                if (_expenseCategoryRepository == null)
                {
                    _expenseCategoryRepository = new VELBEZA.CPOS.BAL.ExpenseCategory.ExpenseCategoryRepository(this);
                }
                return _expenseCategoryRepository;
            }
        }

        CashBookRepository _cashBookRepository;
        /// <summary>
        /// Cached on first read; the cash book and expense category repositories have separate
        /// fields and are built independently.
        /// </summary>
        public CashBookRepository cashBookRepository
        {
            get
            {
                if (_cashBookRepository == null)
                {
                    _cashBookRepository = new CashBookRepository(this);
                }
                return _cashBookRepository;
            }
        }

        ExportRepository _eXPORT;
        /// <summary>
        /// The property name eXPORT differs from the type ExportRepository only in case pattern, so
        /// match the spelling exactly in callers.
        /// </summary>
        public ExportRepository eXPORT
        {
            get
            {
                if (_eXPORT == null)
                {
                    _eXPORT = new ExportRepository(this);
                }
                return _eXPORT;
            }
        }

        StoreNotificationRepository _storeNotificationRepository;
        /// <summary>
        /// Not released by Dispose; the instance keeps its reference to this unit after the session
        /// is cleared.
        /// </summary>
        public StoreNotificationRepository storeNotificationRepository
        {
            get
            {
                if (_storeNotificationRepository == null)
                {
                    _storeNotificationRepository = new StoreNotificationRepository(this);
                }
                return _storeNotificationRepository;
            }
        }

        FIeldForceAppDapperRepository _FIeldForceAppDapperRepository;
        /// <summary>
        /// Released second by Dispose; the property keeps the type's spelling, including the
        /// capital I.
        /// </summary>
        public FIeldForceAppDapperRepository FIeldForceAppDapperRepository
        {
            get
            {
                if (_FIeldForceAppDapperRepository == null)
                {
                    _FIeldForceAppDapperRepository = new FIeldForceAppDapperRepository(this);
                }
                return _FIeldForceAppDapperRepository;
            }
        }


        MedicineDapperRepository _medicineDapperRepository;
        /// <summary>
        /// Released third by Dispose, after the field force app repository.
        /// </summary>
        public MedicineDapperRepository medicineDapperRepository
        {
            get
            {
                if (_medicineDapperRepository == null)
                {
                    _medicineDapperRepository = new MedicineDapperRepository(this);
                }
                return _medicineDapperRepository;
            }
        }

        SaltMasterRepository _SaltMasterRepository;
        /// <summary>
        /// The property saltMasterRepository returns a SaltMasterRepository cached in
        /// _SaltMasterRepository, whose field casing differs from the property's.
        /// </summary>
        public SaltMasterRepository saltMasterRepository
        {
            get
            {
                if (_SaltMasterRepository == null)
                {
                    _SaltMasterRepository = new SaltMasterRepository(this);
                }
                return _SaltMasterRepository;
            }
        }




        SchemeRepositories _SchemeDapperRepository;
        /// <summary>
        /// The field and property mention Dapper, but the type is SchemeRepositories.
        /// SchemeMaster_NewDapperRepository below is a separate repository with its own field.
        /// </summary>
        public SchemeRepositories schemeDapperRepository
        {
            get
            {
                if (_SchemeDapperRepository == null)
                {
                    _SchemeDapperRepository = new SchemeRepositories(this);
                }
                return _SchemeDapperRepository;
            }
        }

        SchemeMaster_NewDapperRepository _SchemeMaster_NewDapperRepository;
        /// <summary>
        /// Cached separately from schemeDapperRepository, so reading one never builds the other.
        /// </summary>
        public SchemeMaster_NewDapperRepository schemeMaster_NewDapperRepository
        {
            get
            {
                if (_SchemeMaster_NewDapperRepository == null)
                {
                    _SchemeMaster_NewDapperRepository = new SchemeMaster_NewDapperRepository(this);
                }
                return _SchemeMaster_NewDapperRepository;
            }
        }

        StoreDapperRepository _StoreDapperRepository;
        /// <summary>
        /// Store repository, built on first read and not touched by Dispose.
        /// </summary>
        public StoreDapperRepository storeDapperRepository
        {
            get
            {
                if (_StoreDapperRepository == null)
                {
                    _StoreDapperRepository = new StoreDapperRepository(this);
                }
                return _StoreDapperRepository;
            }
        }

        GstReportRepository _GstReportRepository;
        /// <summary>
        /// The GST report repository is cached like the others.
        /// </summary>
        public GstReportRepository gstReportRepository
        {
            get
            {
                if (_GstReportRepository == null)
                {
                    _GstReportRepository = new GstReportRepository(this);
                }
                return _GstReportRepository;
            }
        }

        BatchWiseSalesReportRepository _BatchWiseSalesReport;
        /// <summary>
        /// The batch-wise sales report repository is exposed in lower camel case as
        /// batchWiseSalesReport.
        /// </summary>
        public BatchWiseSalesReportRepository batchWiseSalesReport
        {
            get
            {
                if (_BatchWiseSalesReport == null)
                {
                    _BatchWiseSalesReport = new BatchWiseSalesReportRepository(this);
                }
                return _BatchWiseSalesReport;
            }
        }


        ProductMovementReportRepository _ProductMovement;
        /// <summary>
        /// The product movement report repository is exposed as ProductMovement.
        /// </summary>
        public ProductMovementReportRepository ProductMovement
        {
            get
            {
                if (_ProductMovement == null)
                {
                    _ProductMovement = new ProductMovementReportRepository(this);
                }
                return _ProductMovement;
            }
        }


        EmailSmsRepositories _emailSms;
        /// <summary>
        /// The type is EmailSmsRepositories, and it is the fifth and last repository released by
        /// Dispose.
        /// </summary>
        public EmailSmsRepositories EmailSms
        {
            get
            {
                if (_emailSms == null)
                {
                    _emailSms = new EmailSmsRepositories(this);
                }
                return _emailSms;
            }
        }
        ProductWiseSalesReportRepository _productwisesales;
        /// <summary>
        /// The product-wise sales report repository is exposed as productwisesales.
        /// </summary>
        public ProductWiseSalesReportRepository productwisesales
        {
            get
            {
                if (_productwisesales == null)
                {
                    _productwisesales = new ProductWiseSalesReportRepository(this);
                }
                return _productwisesales;
            }
        }

        OrderAndStockAssessmentRepository _OrderAndStockAssessmentRepository;
        /// <summary>
        /// Exposed as OrderandStockAssessment, with a lower-case "and" that differs from the type's
        /// casing.
        /// </summary>
        public OrderAndStockAssessmentRepository OrderandStockAssessment
        {
            get
            {
                if (_OrderAndStockAssessmentRepository == null)
                {
                    _OrderAndStockAssessmentRepository = new OrderAndStockAssessmentRepository(this);
                }
                return _OrderAndStockAssessmentRepository;
            }
        }


        EmailScheduleRepository _EmailSchedule;
        /// <summary>
        /// The email schedule repository is separate from EmailSms and is not released by Dispose.
        /// </summary>
        public EmailScheduleRepository EmailSchedule
        {
            get
            {
                if (_EmailSchedule == null)
                {
                    _EmailSchedule = new EmailScheduleRepository(this);
                }
                return _EmailSchedule;
            }
        }
        /// <summary>
        /// Releases only these five repositories, in this order, nulling each one. A repeat call
        /// skips them, and a later property read builds a new instance. Cached repositories not
        /// listed here are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (_userMaster != null)
            {
                _userMaster.Dispose();
                _userMaster = null;
            }
            if (_FIeldForceAppDapperRepository != null)
            {
                _FIeldForceAppDapperRepository.Dispose();
                _FIeldForceAppDapperRepository = null;
            }
            if (_medicineDapperRepository != null)
            {
                _medicineDapperRepository.Dispose();
                _medicineDapperRepository = null;
            }

            if (_document != null)
            {
                _document.Dispose();
                _document = null;
            }
            if (_emailSms != null)
            {
                _emailSms.Dispose();
                _emailSms = null;
            }
            // Cleared last, so the session is still set while the five Dispose calls above run.
            session = null;
        }
    }
}
