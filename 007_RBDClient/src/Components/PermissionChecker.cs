/*
 * Decides whether the current user may act on a view's data, using the user key resolved from the
 * container. CheckObjectPermissions lets Normal requests and Valnoren users through first. Level
 * then maps the requested action to an ownership level, and CheckObject dispatches on the view's
 * interface to a helper. Each helper compares the card's MSU or school number, or the selected
 * row's owner, with the key's MOYOId or OYId. RoleAttribute stores a Permissions value behind a
 * private property.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Components
{
    public class PermissionChecker : IPermissionChecker
    {
        /// <summary>
        /// Passes None, which Level leaves unchanged except on an MSU card, where it becomes
        /// FullControlOYOnly. A non-Valnoren user is then refused on station, workers and school
        /// cards, and on participants unless a school key owns a saved row. Unlisted views and the
        /// appointment exam ignore the level.
        /// </summary>
        public bool CheckObjectPermissions(IView view)
        {
            return CheckObjectPermissions(view, Common.Enums.Permissions.None);
        }

        /// <summary>
        /// Normal grants access to everyone, and IsValnoren users pass every check before any view type
        /// is looked at.
        /// </summary>
        public bool CheckObjectPermissions(IView view, Common.Enums.Permissions permissions)
        {
            if (permissions == Common.Enums.Permissions.Normal)
                return true;
            if (Key.IsValnoren)
                return true;
            // Example: a non-school user asking Update on a school card gets FullControl from
            // Level, so SchoolAllowed requires a saved row whose X1.Government.Id equals MOYOId. A
            // school key gets FullControlOYOnly instead and needs X1.Id equal to OYId.
            return CheckObject(view, Level(view, permissions));
        }

        /// <summary>
        /// PresenterSbor asks for an action; the checks below compare the level it needs: viewing the card and adding
        /// a record concern the MSU or school the card shows (SameOYMOYO), the other actions the selected row's owner
        /// (FullControl; FullControlOYOnly for a school key). On the MSU card viewing and editing concern the selected
        /// MSU itself (FullControlOYOnly); adding and deleting an MSU stay refused there.
        /// </summary>
        private static Common.Enums.Permissions Level(IView view, Common.Enums.Permissions action)
        {
            if (view is IMOYOCard && action != Common.Enums.Permissions.Create && action != Common.Enums.Permissions.Delete)
                return Common.Enums.Permissions.FullControlOYOnly;
            if (action == Common.Enums.Permissions.View || action == Common.Enums.Permissions.Create)
                return Common.Enums.Permissions.SameOYMOYO;
            if (action == Common.Enums.Permissions.Update || action == Common.Enums.Permissions.UpdateExceptCode || action == Common.Enums.Permissions.Delete)
                return Key.IsSchool ? Common.Enums.Permissions.FullControlOYOnly : Common.Enums.Permissions.FullControl;
            // ReadOnly and any other unlisted value pass through unchanged, and the helpers treat
            // ReadOnly like FullControl.
            return action;
        }

        /// <summary>
        /// Views of an unlisted type are allowed; a few card types are always denied to non-Valnoren
        /// users.
        /// </summary>
        private static bool CheckObject(IView view, Common.Enums.Permissions permissions)
        {
            if (view is IParticipants)
                return ParticipantAllowed(view as IParticipants, permissions);
            if (view is IPPECard)
                return StationAllowed(view as IPPECard, permissions);
            if (view is IPPEWorkersCard)
                return WorkersAllowed(view as IPPEWorkersCard, permissions);
            if (view is IYOCard)
                return SchoolAllowed(view as IYOCard, permissions);
            if (view is IMOYOCard)
                return GovernmentAllowed(view as IMOYOCard, permissions);
            if (view is IPPOICard)
                return false;
            if (view is IATECard)
                return false;
            if (view is IRegionCard)
                return false;
            // Ignores the requested level and checks only the selected row's Government against
            // MOYOId.
            if (view is IWorkersAppointmentExam)
                return ((IWorkersAppointmentExam)view).SelectedRow.Government == Key.MOYOId;
            if (view is IOrganizationRolesCard)
                return false;
            return true;
        }

        /// <summary>
        /// Has no school-key branch. A school user asking View or Create reaches SameOYMOYO and is
        /// compared by MOYOId, while Update or Delete becomes FullControlOYOnly and falls to the
        /// default refusal.
        /// </summary>
        private static bool WorkersAllowed(IPPEWorkersCard view, Common.Enums.Permissions permissions)
        {
            switch (permissions)
            {
                case Common.Enums.Permissions.SameOYMOYO:
                    return view.MOYONumber == Key.MOYOId;
                case Common.Enums.Permissions.FullControl:
                case Common.Enums.Permissions.ReadOnly:
                    return view.SelectedRow.GovernmentId == Key.MOYOId;
                default:
                    return false;
            }
        }

        private static bool StationAllowed(IPPECard view, Common.Enums.Permissions permissions)
        {
            // A school key passes only at FullControlOYOnly on its own station row, so View and
            // Create, which arrive as SameOYMOYO, are refused for it.
            if (Key.IsSchool)
                return permissions == Common.Enums.Permissions.FullControlOYOnly && view.SelectedRow.School == Key.OYId;

            switch (permissions)
            {
                case Common.Enums.Permissions.SameOYMOYO:
                    return view.MOYONumber == Key.MOYOId;
                case Common.Enums.Permissions.FullControl:
                case Common.Enums.Permissions.ReadOnly:
                    return view.SelectedRow.Government == Key.MOYOId;
                default:
                    return false;
            }
        }

        private static bool ParticipantAllowed(IParticipants view, Common.Enums.Permissions permissions)
        {
            if (Key.IsSchool)
            {
                switch (permissions)
                {
                    case Common.Enums.Permissions.SameOYMOYO:
                        return view.OYNumber == Key.OYId;
                    default:
                        // Any level other than SameOYMOYO, including None, needs a saved row
                        // registered to the user's school. The IsNew test short-circuits before
                        // SchoolRegistration is read.
                        return !view.SelectedRow.IsNew && view.SelectedRow.SchoolRegistration.Id == Key.OYId;
                }
            }
            switch (permissions)
            {
                case Common.Enums.Permissions.SameOYMOYO:
                    return view.MOYONumber == Key.MOYOId;
                case Common.Enums.Permissions.FullControl:
                case Common.Enums.Permissions.ReadOnly:
                    // A new row is refused before its registration's Government is read.
                    return !view.SelectedRow.IsNew && view.SelectedRow.SchoolRegistration.Government.Id == Key.MOYOId;
                default:
                    return false;
            }
        }

        private static bool SchoolAllowed(IYOCard view, Common.Enums.Permissions permissions)
        {
            if (Key.IsSchool)
                return (permissions == Common.Enums.Permissions.FullControlOYOnly && !view.SelectedRow.IsNew && view.SelectedRow.X1.Id == Key.OYId);

            if (permissions == Common.Enums.Permissions.SameOYMOYO)
                return view.MOYONumber == Key.MOYOId;
            return (permissions == Common.Enums.Permissions.FullControl || permissions == Common.Enums.Permissions.ReadOnly)
                   && !view.SelectedRow.IsNew && view.SelectedRow.X1.Government.Id == Key.MOYOId;
        }

        private static bool GovernmentAllowed(IMOYOCard view, Common.Enums.Permissions permissions)
        {
            if (Key.IsSchool)
                return false;
            // Other keys pass only when the selected MSU is their own. Create and Delete reach
            // here unchanged and are refused.
            return permissions == Common.Enums.Permissions.FullControlOYOnly && view.SelectedRow.Id == Key.MOYOId;
        }

        private static IKeyCode Key
        {
            // Resolved from the container on every read, so each check uses whatever IKeyCode the
            // container returns at that moment.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }

    /// <summary>
    /// Carries a Permissions value that only code inside the class can read or set, through the
    /// private property.
    /// </summary>
    public class RoleAttribute : Attribute
    {
        private Common.Enums.Permissions permissions;

        public RoleAttribute()
        {
        }

        private Common.Enums.Permissions Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }
    }
}
