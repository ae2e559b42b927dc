/*
 * Registers the application's repository and service classes with an Autofac container as a module
 * that a host adds to its builder. One CPOSEntities instance is created per web request, and each
 * factory lambda below resolves that instance and passes it to the constructor, so every service
 * built within one request shares it. Callers depend only on the interfaces named in As, not on
 * the concrete classes.
 */
using Autofac;
using VELBEZA.CPOS.BAL.BillScheme;
using VELBEZA.CPOS.BAL.CouponCode;
using VELBEZA.CPOS.BAL.FFApp;
using VELBEZA.CPOS.BAL.FileUploader;
using VELBEZA.CPOS.BAL.Finance;
using VELBEZA.CPOS.BAL.Medicine;
using VELBEZA.CPOS.BAL.Odoo;
using VELBEZA.CPOS.BAL.Payment;
using VELBEZA.CPOS.BAL.PurchaseOrder;
using VELBEZA.CPOS.BAL.PurchaseOrderApporoval;
using VELBEZA.CPOS.BAL.Reports;
using VELBEZA.CPOS.BAL.Rivigo;
using VELBEZA.CPOS.BAL.Sales;
using VELBEZA.CPOS.BAL.UserRights;
using VELBEZA.CPOS.BAL.Users;
using VELBEZA.CPOS.BAL.XMLParser;
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.IOC
{
    public class DependencyResolver : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerRequest needs a request-tagged lifetime scope, such as the one Autofac's
            // web integration opens per request. Resolving CPOSEntities, or any service whose
            // factory resolves it, from the root container or outside a request fails with a
            // dependency resolution error.
            builder.RegisterType<CPOSEntities>().InstancePerRequest();
            // A lambda registration with no lifetime call uses Autofac's default of one new
            // instance per resolve. So each resolve creates a fresh repository, while the context
            // handed to it stays the single instance for the current request.
            builder.Register<UserRepository>(c => new UserRepository(c.Resolve<CPOSEntities>()))
                  .As<IUserRepository>();

            builder.Register<PurchaseRepository>(c => new PurchaseRepository(c.Resolve<CPOSEntities>()))
                  .As<IPurchaseRepository>();

            builder.Register<MedicineRepository>(c => new MedicineRepository(c.Resolve<CPOSEntities>()))
                  .As<IMedicineRepository>();

            builder.Register<SalesInvoice>(c => new SalesInvoice(c.Resolve<CPOSEntities>()))
                  .As<ISalesInvoice>();

            builder.Register<PaymentRepository>(c => new PaymentRepository(c.Resolve<CPOSEntities>()))
                  .As<IPaymentRepository>();

            builder.Register<PurchaseParserRepository>(c => new PurchaseParserRepository(c.Resolve<CPOSEntities>()))
                   .As<IParseXMLRepository>();

            builder.Register<BillSchemeRepository>(c => new BillSchemeRepository(c.Resolve<CPOSEntities>()))
                   .As<IBillSchemeRepository>();

            builder.Register<FileUploader>(c => new FileUploader(c.Resolve<CPOSEntities>()))
                   .As<IFileUploader>();

            builder.Register<FinanceRepository>(c => new FinanceRepository(c.Resolve<CPOSEntities>()))
                   .As<IFinanceRepository>();
            builder.Register<ReportsRepository>(c => new ReportsRepository(c.Resolve<CPOSEntities>()))
                   .As<IReportsRepository>();
            builder.Register<UserRightsRepository>(c => new UserRightsRepository(c.Resolve<CPOSEntities>()))
                  .As<IUserRights>();

            builder.Register<RivigoBooking>(c => new RivigoBooking(c.Resolve<CPOSEntities>()))
                   .As<IRivigoBooking>();
            builder.Register<FIeldForceApp>(c => new FIeldForceApp(c.Resolve<CPOSEntities>()))
                   .As<IFieldForceApp>();
            builder.Register<OdooRepository>(c => new OdooRepository(c.Resolve<CPOSEntities>()))
                   .As<IOdooRepository>();

            // These two are constructed with no arguments, so they are not given the request's
            // shared CPOSEntities and can be resolved without one.
            builder.Register<CouponCodeMasterRepository>(c => new CouponCodeMasterRepository())
                   .As<ICouponCodeMasterRepository>();

            builder.Register<PurchaseOrderApporovalRepository>(c => new PurchaseOrderApporovalRepository())
                   .As<IPurchaseOrderApporovalRepository>();
        }
    }
}
