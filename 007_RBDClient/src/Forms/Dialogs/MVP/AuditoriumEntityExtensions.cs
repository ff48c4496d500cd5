using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Аудитория базы в виде записи карточки ППЭ (как её строит карточка ППЭ).
    /// </summary>
    internal static class AuditoriumEntityExtensions
    {
        public static AuditoryEntity ToEntity(this RbdAuditoriums auditorium)
        {
            return PPECardPresenter.ToEntity(auditorium);
        }
    }
}
