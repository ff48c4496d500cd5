/*
 * Blocks and unblocks the participants selected in the re-registration view, then reloads the
 * list. The constructor wires every view event, so the view must exist before the base constructor
 * returns. Blocking a participant writes an IsBlocked property row, sets a block in Locker and
 * removes additional-wave planning. Unblocking deletes those property rows and clears the block.
 * Both paths then empty the session-scope stack and rebuild the list with the view's current
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class ReregistrationCheckPresenter : Presenter<IReregistractionCheck, Forms.Controls.ControlCommon.UserControlBase>
    {
        public ReregistrationCheckPresenter(Type form)
            : base(form)
        {
            // On load, the categories come from the dictionary and the status list starts empty.
            View.Load += (o, e) =>
            {
                View.ParticipiantCategories = RbdcDictionary<RbdcParticipantCategories>.FindNameEntityAll();
                View.Statuses = new List<INameEntity<string>>();
            };
            // The region is set only when the PPE control itself loads, using the key's region
            // code.
            View.PpeControl.Load += (a, b) => View.PpeControl.RegionNumber = ServicesPresenter.Key.RegionCode;
            View.ShowData += View_Show;
            View.Unblock += View_Unblock;
            View.Block += View_Block;
            View.ShowParticipantInfo += View_ShowParticipantInfo;
        }

        static void View_ShowParticipantInfo(object sender, CustomEventArgsSecondArgument<Guid, Guid> e)
        {
            ServicesPresenter.MessagesService.CallOpenParticipantInfo(e.Argument, e.SecondArgument);
        }

        void View_Show(object sender, EventArgs e)
        {
            RebuidList();
        }

        void View_Block(object sender, EventArgs e)
        {
            // This query runs lazily, so Any, the loop and the id projection each read the
            // selection again, and only rows not yet blocked are taken.
            var list = View.SelectedReregistrationList.Where(x => !x.Blocked);
            if (list.Any())
            {
                // Creating the property rows and deleting the planning happen inside one
                // TransactionScope.
                using (var scope = new TransactionScope())
                {
                    foreach (var x in list)
                    {

                        new RbdParticipantProperties
                        {
                            Id = Guid.NewGuid(),
                            Participant = ActiveRecordBase<RbdParticipants>.Find(x.ParticipantId),
                            ParticipantPropoperty = ParticipantPropopertyType.IsBlocked,
                            Value = string.Empty
                        }.Create();
                        // Each participant is blocked in Locker one by one, inside the loop, right
                        // after its property row is created.
                        Locker.ParticipantAddBlock(x.ParticipantId, true);
                    }
                    // Additional-wave planning is removed for all newly blocked participants in
                    // one call.
                    RbdParticipantsExams.DeleteAdditionalWavePlanning(list.Select(x => (x.ParticipantId)));
                }
                // The session-scope stack is popped until it holds no entries, and only then is
                // the list rebuilt.
                while (ServicesPresenter.CurrentSessionScope.CurrentStack.Count > 0)
                {
                    ServicesPresenter.CurrentSessionScope.CurrentStack.Pop();
                }
                RebuidList();
            }
        }

        void View_Unblock(object sender, EventArgs e)
        {
            // Only rows already marked Blocked are taken, so an empty selection, or one with no
            // blocked rows, does nothing.
            var list = View.SelectedReregistrationList.Where(x => x.Blocked);
            if (list.Any())
            {
                using (new TransactionScope())
                {
                    RbdParticipantProperties.RemoveProperties(list.Select(x => x.ParticipantId), ParticipantPropopertyType.IsBlocked);
                }
                // ToList takes a snapshot of the selection before Locker is cleared for each
                // participant.
                list.ToList().ForEach(x => Locker.ParticipantAddBlock(x.ParticipantId, false));
                RebuidList();
                // Here the stack is drained after the rebuild, which is the reverse of the order
                // used for blocking.
                while (ServicesPresenter.CurrentSessionScope.CurrentStack.Count > 0)
                {
                    ServicesPresenter.CurrentSessionScope.CurrentStack.Pop();
                }
            }
        }

        private void RebuidList()
        {
            // Every filter is read from the view at call time, so the list matches whatever the
            // user has chosen at that moment.
            View.ReregistrationList =
                RbdParticipants.FindReregistrations(
                    View.PpeControl, View.SelectedSchools, View.ParticipiantCategorySelected,
                    View.ShowAdditionalWaveOnly, View.DontShowBlocked, View.WithHumanTestOnly, View.WithFbsCertOnly, View.CheckDate, View.SelectedStatuses);
        }

    }
}
