/*
 * Adds one tri-state condition, whether the participant filed an appeal, to the participant search
 * through the triplet base. It raises OnClose with itself when the base reports a close click.
 * HasAppeals reads and writes the combo box that AddTriplet created.
 */
using System;
using System.ComponentModel;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Раздел поиска участников «Апелляции»: апелляции участника по экзаменам фильтра.
    /// </summary>
    public class ParticipantSearchAppealsControl : ParticipantSearchTripletSection, ISearchContainer<ParticipantSearchAppealsControl>
    {
        private readonly System.Windows.Forms.ComboBox _hasAppeals;

        public event Action<ParticipantSearchAppealsControl> OnClose;

        public ParticipantSearchAppealsControl()
            : base("Апелляции", "apl")
        {
            // The subquery links appeals to tests by HumanTestFK, and tests to dat_Exams by
            // subject and date under the alias e, the alias that ExamCondition's clauses use; {0}
            // is a format slot.
            _hasAppeals = AddTriplet("Подавал апелляцию", @"select 1 from ac_Appeals a join res_HumanTests h on h.HumanTestID = a.HumanTestFK join dat_Exams e on e.SubjectCode = h.SubjectCode and e.ExamDate = h.ExamDate where h.ParticipantFK = p.ParticipantID {0}");
        }

        protected override void OnCloseClick()
        {
            if (OnClose != null) OnClose(this);
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet HasAppeals
        {
            get { return Get(_hasAppeals); }
            set { Set(_hasAppeals, value); }
        }
    }
}
