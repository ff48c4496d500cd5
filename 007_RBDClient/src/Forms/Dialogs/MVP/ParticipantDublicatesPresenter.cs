using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Дубли участника (записи, помеченные дублями при переводе из ОО): список для просмотра.
    /// </summary>
    public class ParticipantDublicatesPresenter : Presenter<IParticipantDublicates, Form>
    {
        private readonly Guid _participantId;

        /// <summary>
        /// Сообщает владельцу, что записи дублей изменились и его список надо обновить.
        /// </summary>
        public event EventHandler Refresh = delegate { };

        public bool IsReadOnly { get; private set; }

        public ParticipantDublicatesPresenter(Type form, Guid participantId, bool isReadOnly)
            : base(form)
        {
            _participantId = participantId;
            IsReadOnly = isReadOnly;
            View.Load += (s, e) => View.Doubles = RbdParticipants.FindDoubles(_participantId);
        }
    }
}
