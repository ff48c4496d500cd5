/*
 * Presenter for the dialog where a participant's list of schools (ОО) is edited and one priority
 * school is chosen. The caller sets SchoolParticipantsIds and PrioritySchoolId before the view
 * loads. On load, BuildList merges the priority school into the list and fills the view. Add
 * brings in schools picked in a multi-select school dictionary, and Del drops the checked rows.
 * Save writes the edited lists back into the two properties for the caller to read after the
 * dialog closes.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Queryes;
using System.Windows.Forms;
using RBD.Client.Domain.Base;
using System.Data.SqlClient;
using System.Data;
using RBD.Common.Enums;
using RBD.Client.MVP;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Presenter окна изменения ОО участников ЕГЭ
    /// </summary>
    public class AllRegPlacesPresenter : Presenter<IAllRegPlaces, Form>
    {
        #region Private Fields
        private RbdParticipants _participant;
        #endregion Private Fields
        #region Public Properties
        public bool IsOyLeafSelected { get; set; }

        public Guid? PrioritySchoolId { get; set; }

        public Guid[] SchoolParticipantsIds { get; set; }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Конструктор Presenter окна изменения ОО участников ЕГЭ
        /// </summary>
        /// <param name="form"></param>
        /// <param name="pid"></param>
        public AllRegPlacesPresenter(Type form, Guid pid, bool isOyLeafSelected) : base(form)
        {
            IsOyLeafSelected = isOyLeafSelected;

            // With an empty pid no participant is loaded and no view handlers are attached, so
            // View_Load, which reads _participant.Id, never runs with a null participant.
            if (pid != Guid.Empty)
            {
                _participant = RbdParticipants.Find(pid);
                View.Load += View_Load;
                View.OnAdd += View_OnAdd;
                View.OnDel += View_OnDel;
                View.OnSave += View_OnSave;
            }
        }

        private void View_Load(object sender, EventArgs e)
        {
            BuildList();
            View.AllowAddDel = ServicesPresenter.Key.IsValnoren;
            // Changing the priority school is allowed only when the participant has no blanks, is
            // not locked for change, and IsOyLeafSelected is false.
            View.AllowChangePrioritySchool = !Locker.IsParticipantHasBlanks(_participant.Id) &&
                                             !Locker.IsParticipantLockedToChange(_participant.Id).AsBool() &&
                                             !IsOyLeafSelected;
        }

        private void View_OnSave(object sender, EventArgs e)
        {
            // The priority school is left out of SchoolParticipantsIds because it is returned
            // separately in PrioritySchoolId.
            SchoolParticipantsIds = View.Schools.Where(x => !x.IsPrioritySchool).Select(x => x.SchoolId).ToArray();
            PrioritySchoolId = View.PrioritySchoolId;
        }

        private void View_OnDel(object sender, EventArgs e)
        {
            // Removes every row whose Choose flag is set, then redraws the grid.
            View.Schools.RemoveAll(x => x.Choose);
            View.RefreshData();
        }

        private void View_OnAdd(object sender, EventArgs e)
        {
            SchoolsDictionaryDialogPresenter presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), (Guid?)null, null);
            presenter.View.AllowMultiselect = true;
            presenter.View.FormTitle = "Выберите ОО";
            if (presenter.CurrentView.ShowDialog((Form)sender) == DialogResult.OK)
            {
                // Nothing here checks the view for duplicates, so a school already in the list can
                // be added a second time.
                var ids = (presenter.Selections.Select(x=> (Guid)x)).ToArray();
                var objectSchools =  RbdSchools.FindAll(ids);
                foreach (var school in objectSchools)
                {
                    View.Schools.Add(CreateEntityBySchool(school));
                }
                View.RefreshData();
            }
        }
        #endregion Constructors

        #region Private Methods
        void BuildList()
        {
            // Union also removes duplicates: with ids {A, B}, priority B keeps {A, B}, while
            // priority C gives {A, B, C}.
            if(PrioritySchoolId.HasValue)
                SchoolParticipantsIds = SchoolParticipantsIds.Union(new[] { PrioritySchoolId.Value }).ToArray();
            var schools =  RbdSchools.FindAll(SchoolParticipantsIds).ToList();
            View.Schools = schools.Select(school => CreateEntityBySchool(school)).ToList();
            if(PrioritySchoolId.HasValue)
                View.PrioritySchoolId = PrioritySchoolId.Value;
        }

        /// <summary>
        /// Only code, name and id are copied; Choose and IsPrioritySchool keep their default
        /// values.
        /// </summary>
        private static AllRegPlaceEntity CreateEntityBySchool(RbdSchools school)
        {
            return new AllRegPlaceEntity
            { SchoolCode = school.SchoolCode, 
                SchoolName = school.SchoolName, 
                SchoolId = school.Id
            };
        }
        #endregion Private Methods
    }
}
