/*
 * Lists the deleted records of one object type in a shared view and lets the user restore them or
 * remove them. The static factory maps a SecureObjectType to a presenter subclass. The base
 * constructor hooks the view's Load event to set the type caption and the restore right, and each
 * subclass constructor then adds its own Load, restore and delete handlers. Every restore and
 * delete handler works through View.Selection inside one ActiveRecord scope and then reloads
 * View.DeletedObjectsList for Key.RegionCode. Restore handlers skip records that fail an Exists
 * check on code, name or passport, show one summary message, and several also rebuild the main
 * tree.
 */
#region

using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Components;

#endregion

namespace RBD.Client.Forms.Controls.MVP
{
    public abstract class DeletedObjectsPresenter : Presenter<IDeletedObjectsView, UserControl>
    {
        /// <summary>
        /// The deleted type is kept only by the Load closure below. Subclasses receive it again as
        /// their own constructor argument.
        /// </summary>
        protected DeletedObjectsPresenter(Type form, SecureObjectType deltype) : base(form)
        {
            // This handler is subscribed before any handler added by a subclass constructor,
            // because the base constructor runs first. Multicast handlers fire in subscription
            // order, so the caption and rights are set before the subclass loads its list.
            View.Load += (a, b) =>
            {
                View.ObjectTypeName = deltype.GetDescription();
                // Both rights are required. For example, a user with Edit on RbdDeleted but
                // without Access on RbdSchools gets CanRestore false for the schools list.
                View.CanRestore = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.RbdDeleted, Permissions.Edit)
                               && UserPrincipal.UserPermissions.AllowAccess(deltype, Permissions.Access);
            };
        }

        /// <summary>
        /// Представитель отвечает за контроллер удалённых объектов выбранного типа
        /// </summary>
        public static Presenter<IDeletedObjectsView, UserControl> Factory(Type form, SecureObjectType? type)
        {
            // A null type produces no presenter and no view wiring, so the caller must handle a
            // null result.
            if (type == null)
                return null;

            // Each case passes type.Value to the constructor, so the base sets the caption and
            // rights for the same type that chose the subclass.
            switch (type.Value)
            {
                case SecureObjectType.RbdUsers:
                    return new DeletedATEPresenter(form, type.Value);

                case SecureObjectType.RbdGovernments:
                    return new DeletedOYOPresenter(form, type.Value);

                case SecureObjectType.RbdSchools:
                    return new DeletedOYPresenter(form, type.Value);

                case SecureObjectType.RbdParticipants:
                    return new DeletedParticipantsPresenter(form, type.Value);

                case SecureObjectType.RbdStations:
                    return new DeletedPPEPresenter(form, type.Value);

                case SecureObjectType.RbdAuditoriums:
                    return new DeletedAuditoriumsPresenter(form, type.Value);

                case SecureObjectType.WorkerProtocol:
                    return new DeletedPPEWorkersPresenter(form, type.Value);

                case SecureObjectType.RbdExperts:
                    return new DeletedExpertsPresenter(form, type.Value);

                case SecureObjectType.RbdPCenters:
                    return new DeletedPPOIPresenter(form, type.Value);

                // Any enum value without a case throws, naming the parameter "type".
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }

    /// <summary>
    /// Restores a deleted PPOI record only when neither its name nor its code is reported by Exists
    /// within Key.RegionCode. The record's own Id is passed with each check.
    /// </summary>
    internal class DeletedPPOIPresenter : DeletedObjectsPresenter
    {
        public DeletedPPOIPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // The list and the "address" caption for the data column are set again on every Load.
            View.Load += (a, b) => { View.DeletedObjectsList = RbdPCenters.FindDeletedObjects(Key.RegionCode); View.DataColumnCaption = "Адрес"; };
            View.OnRestoreSelection += (a, b) =>
            {
                var found = false;
                // The using has no braces, so only the ForEach runs inside the session scope. The
                // message box and the refreshes run after the scope is disposed.
                using (new SessionScope())
                    View.Selection.ForEach(id =>
                    {
                        var station = RbdPCenters.Find(id);
                        // A clash on either the name or the code skips the record and sets the
                        // flag. The name check runs first, and the code check runs only if the
                        // name check finds nothing.
                        if (RbdPCenters.Exists(station.PCenterName, Key.RegionCode, station.Id) ||
                            RbdPCenters.Exists(station.PCenterCode, Key.RegionCode, station.Id))
                            found = true;
                        else
                            station.TryRestore(DeleteType.PCenterDelete);
                    });

                // One message is shown however many records were skipped, and it does not say
                // which ones.
                if (found)
                    XtraMessageBox.Show(CurrentView, "Некоторые ППОИ не восстановлены так как у них не уникальный код или наименование");

                // The main tree is cleared and a full update is requested so restored items show
                // up there. The deleted list is then reloaded so restored rows drop out of it.
                ServicesPresenter.MainTreeBuilder.Clear();
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
                View.DeletedObjectsList = RbdPCenters.FindDeletedObjects(Key.RegionCode);
            };
            View.OnDelete += (a, b) =>
                        {
                            // All selected ids are removed in one transaction. The list reload
                            // runs after the scope is disposed.
                            using (new TransactionScope())
                                View.Selection.ForEach(id => RbdPCenters.Remove(id, DeleteType.PCenterDelete));
                            View.DeletedObjectsList = RbdPCenters.FindDeletedObjects(Key.RegionCode);
                        };
        }
    }

    internal class DeletedExpertsPresenter : DeletedObjectsPresenter
    {
        public DeletedExpertsPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // Unlike the base handler, this one also sets the name column caption, to the
            // full-name heading.
            View.Load += (a, b) =>
            {
                View.DeletedObjectsList = RbdExperts.FindDeletedObjects(Key.RegionCode);
                View.NameColumnCaption = "Ф.И.О.";
                View.DataColumnCaption = "Паспортные данные";
            };
            View.OnRestoreSelection += (a, b) =>
            {
                var foundCode = false;
                var foundPass = false;
                using (new TransactionScope())
                    View.Selection.ForEach(id =>
                    {
                        var expert = RbdExperts.Find(id);
                        // The code check takes only the code and Key.RegionCode. The passport
                        // check below also receives the expert's Id.
                        bool existsExpertCode = RbdExperts.Exists(expert.ExpertCode, Key.RegionCode);
                        bool existsExpertPassport = false;
                        // An expert whose document has no DocumentType skips the passport check
                        // and counts as passport-unique.
                        if (expert.Document.DocumentType != null)
                            existsExpertPassport = RbdExperts.ExistsByPassport(expert.Document.DocumentType.DocumentTypeCode, expert.Document.DocumentSeries, expert.Document.DocumentNumber, expert.Id);

                        if (existsExpertCode)
                            foundCode = true;

                        if (existsExpertPassport)
                            foundPass = true;

                        // An expert is restored only if both checks are clear. The two flags are
                        // set independently, so one expert can set both.
                        if (!existsExpertCode && !existsExpertPassport )
                            expert.TryRestore(DeleteType.All);
                    });

                // Picks the most specific message. For example, one expert with a clashing code
                // and another with a clashing passport set both flags, and only the combined
                // message is shown.
                if (foundCode && foundPass)
                    XtraMessageBox.Show(CurrentView, "Некоторые эксперты не восстановлены так как у них не уникальный код и/или паспортные данные");
                else if (foundCode)
                    XtraMessageBox.Show(CurrentView, "Некоторые эксперты не восстановлены так как у них не уникальный код");
                else if (foundPass)
                    XtraMessageBox.Show(CurrentView, "Некоторые эксперты не восстановлены так как у них не уникальные паспортные данные");
                View.DeletedObjectsList = RbdExperts.FindDeletedObjects(Key.RegionCode);
            };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                    View.Selection.ForEach(id => RbdExperts.Remove(id, DeleteType.All));
                View.DeletedObjectsList = RbdExperts.FindDeletedObjects(Key.RegionCode);
            };
        }
    }

    internal class DeletedPPEWorkersPresenter : DeletedObjectsPresenter
    {
        public DeletedPPEWorkersPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            View.Load += (a,b) => {
                View.DeletedObjectsList = RbdStationWorkers.FindDeletedObjects(Key.RegionCode);
                View.NameColumnCaption = "Ф.И.О.";
                View.DataColumnCaption = "Паспортные данные";
            };
            View.OnRestoreSelection += (a,b) => {
                var foundPass = false;
                // The scope is held in a variable so that Flush can push the pending restore
                // changes to the database before the scope is disposed.
                using (var scope = new SessionScope())
                {
                    View.Selection.ForEach(id =>
                    {
                        var worker = RbdStationWorkers.Find(id);
                        bool existsWorkerPassport = false;
                        // As with experts, a missing DocumentType means the passport is not
                        // checked and the worker is restored.
                        if (worker.Document.DocumentType != null)
                            existsWorkerPassport = RbdStationWorkers.ExistsByPassport(worker.Document.DocumentType.DocumentTypeCode, worker.Document.DocumentSeries, worker.Document.DocumentNumber, worker.Id);

                        // The passport is the only check for workers; no code or name check is
                        // made.
                        if (existsWorkerPassport)
                            foundPass = true;
                        else
                            worker.TryRestore(DeleteType.StationWorkers);
                    });
                    scope.Flush();
                }
                if (foundPass)
                    XtraMessageBox.Show(CurrentView, "Некоторые Работники не восстановлены так как у них не уникальные паспортные данные");
                View.DeletedObjectsList = RbdStationWorkers.FindDeletedObjects(Key.RegionCode);
            };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                View.Selection.ForEach(id => RbdStationWorkers.Remove(id, DeleteType.StationWorkers));
                View.DeletedObjectsList = RbdStationWorkers.FindDeletedObjects(Key.RegionCode);
            };
        }

    }

    internal class DeletedAuditoriumsPresenter : DeletedObjectsPresenter
    {
        public DeletedAuditoriumsPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // The Load handler only loads the list, so the view keeps its default column captions.
            View.Load += (a, b) => View.DeletedObjectsList = RbdAuditoriums.FindDeletedObjects(Key.RegionCode);
            View.OnRestoreSelection += (a, b) =>
            {
                var found = false;
                using (new SessionScope())
                {
                    View.Selection.ForEach(id =>
                    {
                        var auditorium = RbdAuditoriums.Find(id);
                        // Name and code uniqueness is checked among records with the same
                        // Station.Id, with the auditorium's own Id passed in. The Station property
                        // must be set for this line to run.
                        if (RbdAuditoriums.ExistsByName(auditorium.AuditoriumName, auditorium.Id, auditorium.Station.Id)
                            || RbdAuditoriums.ExistsByCode(auditorium.AuditoriumCode, auditorium.Id, auditorium.Station.Id))
                            found = true;
                        else
                            auditorium.TryRestore(DeleteType.RbdAuditorium);
                    });
                    // Here the message box is shown while the session scope is still open, before
                    // the list is reloaded.
                    if (found)
                        XtraMessageBox.Show(CurrentView, "Некоторые аудитории не восстановлены так как у них не уникальны номер или наименование");
                }
                View.DeletedObjectsList = RbdAuditoriums.FindDeletedObjects(Key.RegionCode);
            };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                    View.Selection.ForEach(id => RbdAuditoriums.Remove(id, DeleteType.RbdAuditorium));
                View.DeletedObjectsList = RbdAuditoriums.FindDeletedObjects(Key.RegionCode);
            };
        }
    }

    internal class DeletedPPEPresenter : DeletedObjectsPresenter
    {
        public DeletedPPEPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            View.Load += (a, b) => View.DeletedObjectsList = RbdStations.FindDeletedObjects(Key.RegionCode);
            View.OnRestoreSelection += (a, b) =>
                    {
                        var foundCode = false;
                        var foundName = false;
                        using (new SessionScope())
                        View.Selection.ForEach(id =>
                        {
                            var station = RbdStations.TryFind(id);
                            // These Exists overloads take the Id first and then the code or name.
                            // Both results are computed before either flag is set.
                            bool existsStationCode= RbdStations.Exists(station.Id, station.StationCode);
                            bool existsStationName = RbdStations.Exists(station.Id, station.StationName);
                            if (existsStationCode)
                                foundCode = true;
                            if (existsStationName)
                                foundName = true;
                            // A station is restored only when neither the code nor the name is
                            // reported as existing.
                            if (!existsStationCode && !existsStationName)
                                station.TryRestore(DeleteType.RbdStations);
                        });

                        // As with experts, the combined message wins when both flags were set,
                        // possibly by different stations.
                        if (foundCode && foundName)
                            XtraMessageBox.Show(CurrentView,
                            "Некоторые ппэ не удалось восстановить так как у них не уникальные коды и/или наименования");
                        else if (foundCode)
                            XtraMessageBox.Show(CurrentView, "Некоторые ппэ не удалось восстановить так как у них не уникальные коды");
                        else if (foundName)
                            XtraMessageBox.Show(CurrentView, "Некоторые ппэ не удалось восстановить так как у них не уникальные наименования");
                        ServicesPresenter.MainTreeBuilder.Clear();
                        ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
                        View.DeletedObjectsList = RbdStations.FindDeletedObjects(Key.RegionCode);
                    };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                    View.Selection.ForEach(id => RbdStations.Remove(id, DeleteType.RbdStations));
                View.DeletedObjectsList = RbdStations.FindDeletedObjects(Key.RegionCode);
            };
            // This caption is set once at construction rather than on each Load, so it is already
            // in place when the view first loads.
            View.DataColumnCaption = "Адрес";
        }
    }

    /// <summary>
    /// Presenter for participants; the restores run in one transaction, as the schools' do.
    /// </summary>
    internal class DeletedParticipantsPresenter : DeletedObjectsPresenter
    {
        public DeletedParticipantsPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // FindDeletedObjects here also takes DeleteType.Participants, unlike the PPOI, expert,
            // worker, auditorium and PPE lists.
            View.Load += (a, b) => { View.DeletedObjectsList = RbdParticipants.FindDeletedObjects(Key.RegionCode, DeleteType.Participants); View.NameColumnCaption = "Ф.И.О."; View.DataColumnCaption = "Паспортные данные"; };
            View.OnRestoreSelection += (a, b) =>
            {
                var foundCode = false;
                var foundPass = false;
                var foundAssignmentSheets = false;
                // The using has no braces, so the foreach is its only statement. The messages and
                // refreshes run after the transaction scope ends.
                using (new TransactionScope())
                foreach (var partId in View.Selection)
                {
                    var part = RbdParticipants.TryFind(partId);
                    // An id that TryFind cannot resolve is skipped without setting any flag, so no
                    // message reports it.
                    if (part == null)
                        continue;

                    // The checks form an else-if chain, and the first one that matches decides. A
                    // participant with a clashing code is neither checked for passport nor
                    // restored. A null ParticipantCode skips the code check, and the code check is
                    // scoped to the participant's SchoolRegistration Id.
                    if (part.ParticipantCode != null && RbdParticipants.Exists(part.ParticipantCode, part.SchoolRegistration.Id))
                        foundCode = true;
                    else if (part.Document.DocumentType != null &&
                        RbdParticipants.ExistsByPassport(part.Document.DocumentType.DocumentTypeCode,
                                                  part.Document.DocumentSeries, part.Document.DocumentNumber, part.Id))
                        foundPass = true;
                    else
                    {
                        // TryRestore returns a list of per-item results, and any result other than
                        // Ok sets the flag. The |= keeps the flag true once set: if the first
                        // participant returns only Ok and the second returns one failure, the flag
                        // ends true.
                        foundAssignmentSheets |= part.TryRestore(DeleteType.Participants).Exists(x => x.RestoreResult != RestoreResult.Ok);
                    }
                }

                // Unlike experts, a participant cannot set both flags, so the combined message
                // only appears when different participants clash.
                if (foundCode && foundPass)
                    XtraMessageBox.Show(CurrentView, "Некоторые Участники не восстановлены так как у них не уникальный код и паспортные данные");
                else if (foundCode)
                    XtraMessageBox.Show(CurrentView, "Некоторые Участники не восстановлены так как у них не уникальный код");
                else if (foundPass)
                    XtraMessageBox.Show(CurrentView, "Некоторые Участники не восстановлены так как у них не уникальные паспортные данные");

                // This message is independent of the uniqueness messages, so the user may see two
                // boxes after one restore.
                if (foundAssignmentSheets)
                {
                    XtraMessageBox.Show(CurrentView, "Некоторые Участники не восстановлены так как у них есть бланк. ");
                }

                // Here the list is reloaded before the tree is rebuilt, the reverse of the PPOI
                // and PPE handlers.
                View.DeletedObjectsList = RbdParticipants.FindDeletedObjects(Key.RegionCode, DeleteType.Participants);
                ServicesPresenter.MainTreeBuilder.Clear();
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                    View.Selection.ForEach(id => RbdParticipants.Remove(id, DeleteType.Participants));
                View.DeletedObjectsList = RbdParticipants.FindDeletedObjects(Key.RegionCode, DeleteType.Participants);
            };
        }
    }

    internal class DeletedOYPresenter : DeletedObjectsPresenter
    {
        public DeletedOYPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // Only records found with DeleteType.Schools are listed, matching the type passed to
            // TryRestore and Remove below.
            View.Load += (a, b) => View.DeletedObjectsList = RbdSchools.FindDeletedObjects(Key.RegionCode, DeleteType.Schools);
            View.OnRestoreSelection += (a, b) =>
                    {
                        var found = false;
                        using (new TransactionScope())
                            View.Selection.ForEach(id =>
                            {
                                var school = RbdSchools.Find(id);
                                // The code must be free among the live schools of the school's region.
                                if (RbdSchools.Exists(school.SchoolCode, school.Region, school.Id))
                                    found = true;
                                else
                                    school.TryRestore(DeleteType.Schools);
                            });
                        if (found)
                            XtraMessageBox.Show(CurrentView, "Некоторые ОУ не восстановлены так как у них не уникальный код или наименование");
                        // The list reload and the tree rebuild run after the transaction scope has
                        // been disposed.
                        View.DeletedObjectsList = RbdSchools.FindDeletedObjects(Key.RegionCode, DeleteType.Schools);
                        ServicesPresenter.MainTreeBuilder.Clear();
                        ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
                    };
            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                View.Selection.ForEach(id => RbdSchools.Remove(id, DeleteType.Schools));
                View.DeletedObjectsList = RbdSchools.FindDeletedObjects(Key.RegionCode, DeleteType.Schools);
            };
            // As for PPE, the address caption is fixed at construction rather than in Load.
            View.DataColumnCaption = "Адрес";
        }
    }

    internal class DeletedOYOPresenter : DeletedObjectsPresenter
    {
        public DeletedOYOPresenter(Type form, SecureObjectType type) : base(form, type)
        {
            // The list and the "address" caption are reloaded on every Load, using
            // DeleteType.Governments.
            View.Load += (a,b) => { View.DeletedObjectsList = RbdGovernments.FindDeletedObjects(Key.RegionCode, DeleteType.Governments); View.DataColumnCaption = "Адрес"; };
            View.OnRestoreSelection += (a,b) =>
            {
                var found = false;
                using (new TransactionScope())
                View.Selection.ForEach(id => {
                    var gov = RbdGovernments.Find(id);
                    // Uniqueness uses Key.RegionCode, not a region taken from the record. A clash
                    // on either the name or the code skips the record.
                    if (RbdGovernments.Exists(gov.GovernmentName, Key.RegionCode, gov.Id) ||
                        RbdGovernments.Exists(gov.GovernmentCode, Key.RegionCode, gov.Id))
                        found = true;
                    else 
                        gov.TryRestore(DeleteType.Governments);
                });
                if (found)
                    XtraMessageBox.Show(CurrentView, "Некоторые МОУО не восстановлены так как у них не уникальный код или наименование");
                View.DeletedObjectsList = RbdGovernments.FindDeletedObjects(Key.RegionCode, DeleteType.Governments);
                ServicesPresenter.MainTreeBuilder.Clear();
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            };
            View.OnDelete += (a,b) =>
            {
                // As in the other delete handlers, all removals share one transaction and the list
                // is refreshed afterwards.
                using (new TransactionScope())
                View.Selection.ForEach(id => RbdGovernments.Remove(id, DeleteType.Governments));
                View.DeletedObjectsList = RbdGovernments.FindDeletedObjects(Key.RegionCode, DeleteType.Governments);
            };
        }
    }
}
