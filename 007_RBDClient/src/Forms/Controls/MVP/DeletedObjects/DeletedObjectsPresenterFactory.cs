/*
 * Picks the presenter that lists deleted objects of one secure-object type, or returns null when
 * no type is given. Seven types get dedicated presenters, and every other type is passed on to the
 * generic factory.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Enums;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.DeletedObjects
{
    /// <summary>
    /// Презентер списка удалённых объектов для вида объекта узла «Удалённые объекты»
    /// (защищаемые объекты карточек, допускающих восстановление).
    /// </summary>
    public static class DeletedObjectsPresenterFactory
    {
        /// <summary>
        /// Null для узла без вида объекта; виды, которых нет среди карточек, решает
        /// DeletedObjectsPresenter.Factory.
        /// </summary>
        public static Presenter<IDeletedObjectsView, UserControl> Create(Type form, SecureObjectType? type)
        {
            // A null type yields no presenter, so callers have to handle a null result.
            if (type == null)
                return null;

            // Each dedicated presenter is built from the form type and the unwrapped enum value.
            switch (type.Value)
            {
                case SecureObjectType.Gov:
                    return new DeletedOYOPresenter(form, type.Value);
                case SecureObjectType.School:
                    return new DeletedOYPresenter(form, type.Value);
                case SecureObjectType.Participants:
                    return new DeletedParticipantsPresenter(form, type.Value);
                case SecureObjectType.Station:
                    return new DeletedPPEPresenter(form, type.Value);
                case SecureObjectType.Workers:
                    return new DeletedPPEWorkersPresenter(form, type.Value);
                case SecureObjectType.Experts:
                    return new DeletedExpertsPresenter(form, type.Value);
                case SecureObjectType.ValnorenStationWorker:
                    return new DeletedValnorenWorkersPresenter(form, type.Value);
                default:
                    // Any other type is passed on, still nullable, and the generic factory decides
                    // what to return for it.
                    return RBD.Client.Forms.Controls.MVP.DeletedObjectsPresenter.Factory(form, type);
            }
        }
    }
}
