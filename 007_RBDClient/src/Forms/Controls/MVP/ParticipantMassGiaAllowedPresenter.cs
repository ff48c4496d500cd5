/*
 * Sets GiaAllowed to one value on a fixed set of participants in a single transaction, skipping
 * those the locker reports as locked to change. It then reports the counts, raises Refresh and
 * closes the view. The participant ids are captured once at construction, and both view buttons
 * lead into SetGiaAllowed, with true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Допуск к ГИА выбранных участников: «Допущен» или «Не допущен» для всех сразу, кроме
    /// участников, заблокированных к изменению; после записи список участников обновляется.
    /// </summary>
    public class ParticipantMassGiaAllowedPresenter : Presenter<IParticipantMassGiaAllowed, Form>
    {
        public event EventHandler Refresh;

        private readonly Guid[] _participants;

        public ParticipantMassGiaAllowedPresenter(Type form, IEnumerable<RbdParticipants> participants)
            : base(form)
        {
            // Only ids are kept; the entities are found again inside the transaction.
            _participants = participants.Select(x => x.Id).ToArray();
            View.OnGiaAllowed += (s, e) => SetGiaAllowed(true);
            View.OnGiaNotAllowed += (s, e) => SetGiaAllowed(false);
        }

        private void SetGiaAllowed(bool allowed)
        {
            var changed = 0;
            var locked = 0;
            // changed and locked are filled by this closure and read after ShowDialog returns, so
            // the message depends on the action having run by then. Ids that FindAll does not
            // return are counted in neither.
            EventHandler action = (a, b) =>
            {
                // All saves share this one transaction.
                using (new TransactionScope())
                {
                    foreach (var participant in RbdParticipants.FindAll(_participants))
                    {
                        if (Locker.IsParticipantLockedToChange(participant.Id).AsBool())
                        {
                            locked++;
                            continue;
                        }
                        participant.GiaAllowed = allowed;
                        participant.Save();
                        changed++;
                    }
                }
                // Clearing the session drops the entities loaded here, so later reads in this
                // session go back to the database.
                ServicesPresenter.SessionFactory.Session.Clear();
            };
            ShowDialog(new WaitWindow().Add(WaitWindow.CallDelegateMethod.Synh, action));

            var message = string.Format("{0} участников {1} к ГИА.", changed, allowed ? "допущены" : "не допущены");
            if (locked > 0)
                message += string.Format("\n{0} участников имеют блокировки и не изменены.", locked);
            View.ShowInfoMessage(message);
            // Subscribers hear Refresh before the view is closed.
            if (Refresh != null) Refresh(this, EventArgs.Empty);
            CurrentView.Close();
        }
    }
}
