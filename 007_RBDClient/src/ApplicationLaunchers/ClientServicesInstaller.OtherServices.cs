/*
 * Registers with the Castle Windsor container the client's general services: user identity and
 * messages, reporting, scheduling, update and portal access, permission checks, the per-object
 * lockers, seating, CSV export, data restore and dictionary import, and the search dialogs and
 * search items. Install in the other part of the class calls this method after registering its own
 * batch, so both sets end up in one container. Windsor resolves lazily, so the order of entries
 * does not matter for dependencies between them.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using RBD.Client.BL;
using RBD.Client.Common;
using RBD.Client.Components;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Client.Services.Export.ExportCSV;
using RBD.Client.Services.Lockers;
using RBD.Client.Services.ParticpantExamPermision;
using RBD.Client.Services.Reporting;
using RBD.Client.Services.SeatingServices.SeatExecutors;
using RBD.Client.Services.TechnicalPortal;
using RBD.Common.Interfaces;

namespace RBD.Client.ApplicationLaunchers
{
    /// <summary>
    /// Остальные службы клиента (реализации приходят в сборку вместе с этой частью).
    /// </summary>
    public partial class ClientServicesInstaller
    {
        /// <summary>
        /// Implements the partial method declared in the other part; without this body the call in
        /// Install would be removed at compile time and none of these services could be resolved.
        /// </summary>
        partial void RegisterOtherServices(IWindsorContainer container)
        {
            // Components given only as For<T>() are registered under their own class, so callers
            // must ask for that class, not an interface. Every entry but the appointment panel is
            // a singleton: one instance shared by every resolver for the container's life, so a
            // search dialog resolved twice is the same object. Windsor names a component after its
            // implementation type by default, so adding a type that Install already registers
            // makes registration throw. The appointment panel is one component serving both of its
            // interfaces.
            container.Register(
                Component.For<IUserPrincipal>().ImplementedBy<UserPrincipal>().LifestyleSingleton(),
                Component.For<IMessages>().ImplementedBy<Messages>().LifestyleSingleton(),
                Component.For<IMainTreeBuilder>().ImplementedBy<MainTreeBuilder>().LifestyleSingleton(),
                Component.For<IUIService>().ImplementedBy<UIService>().LifestyleSingleton(),
                Component.For<IReportingService>().ImplementedBy<Services.Reporting.ReportingService>().LifestyleSingleton(),
                Component.For<IReportObserver>().ImplementedBy<ReportObserver>().LifestyleSingleton(),
                Component.For<Services.Shedulers.ISheduler>().ImplementedBy<Services.Shedulers.Scheduler>().LifestyleSingleton(),
                Component.For<ITechPortalService>().ImplementedBy<TechPortalService>().LifestyleSingleton(),
                Component.For<IAutoUpdateService>().ImplementedBy<AutoUpdateService>().LifestyleSingleton(),
                Component.For<IValidatorChecker>().ImplementedBy<ValidatorChecker>().LifestyleSingleton(),
                Component.For<IParticipantExamPermisionService>().ImplementedBy<ParticipantExamPermisionService>().LifestyleSingleton(),
                Component.For<IPermissionChecker>().ImplementedBy<PermissionChecker>().LifestyleSingleton(),
                Component.For<ISecureObjectHelper>().ImplementedBy<SecureObjectHelper>().LifestyleSingleton(),
                Component.For<ISecureAccessPermissionsHolder>().ImplementedBy<SecureAccessPermissionsHolder>().LifestyleSingleton(),
                Component.For<ProfileService>().LifestyleSingleton(),
                Component.For<ILocker>().ImplementedBy<Locker>().LifestyleSingleton(),
                Component.For<LockerWorker>().LifestyleSingleton(),
                Component.For<LockerStation>().LifestyleSingleton(),
                Component.For<LockerSchool>().LifestyleSingleton(),
                Component.For<LockerParticipant>().LifestyleSingleton(),
                Component.For<LockerAuditory>().LifestyleSingleton(),
                Component.For<LockerAdress>().LifestyleSingleton(),
                Component.For<SeatExecutor>().LifestyleSingleton(),
                Component.For<CSVExporter>().LifestyleSingleton(),
                Component.For<Services.Export.ExporterData>().LifestyleSingleton(),
                Component.For<TreeListAbstractMethod>().LifestyleSingleton(),
                Component.For<DublicationExDialog>().LifestyleSingleton(),
                Component.For<ExpertsSearchDialog>().LifestyleSingleton(),
                Component.For<WorkersSearchDialog>().LifestyleSingleton(),
                Component.For<ParticipantAppealSearchDialog>().LifestyleSingleton(),
                Component.For<ParticipantBlankSearchDialog>().LifestyleSingleton(),
                Component.For<ParticipantSearchItemTotalSubject>().LifestyleSingleton(),
                Component.For<ParticipantSearchItemRegistryExam>().LifestyleSingleton(),
                Component.For<ParticipantSearchItemBetweenDates>().LifestyleSingleton(),
                Component.For<ParticipantSearchItemExamFormat>().LifestyleSingleton(),
                // A panel a screen: each PPE appointment screen gets its own.
                Component.For<IPPEAppointmentParamsControl, IPPEAppointmentParamsControlGia>().ImplementedBy<PPEAppointmentParamsControl>().LifestyleTransient(),
                Component.For<Services.Restore.IRestoreDataService>().ImplementedBy<Services.Restore.RestoreDataService>().LifestyleSingleton(),
                Component.For<IImporterDataDictionarees>().ImplementedBy<Services.Import.ImporterDataDictionarees>().LifestyleSingleton(),
                Component.For<CommonComponents.Utils.RestoreDataContainer>().LifestyleSingleton());
        }
    }
}
