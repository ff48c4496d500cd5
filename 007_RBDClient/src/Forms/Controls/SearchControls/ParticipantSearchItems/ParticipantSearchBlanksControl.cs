/*
 * Adds one tri-state condition, whether the participant has blanks, to the participant search
 * through the triplet base. It raises OnClose with itself when the base reports a close click.
 * HasBlanks reads and writes the combo box that AddTriplet created.
 */
using System;
using System.ComponentModel;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Раздел поиска участников «Бланки»: бланки участника на экзаменах фильтра.
    /// </summary>
    public class ParticipantSearchBlanksControl : ParticipantSearchTripletSection, ISearchContainer<ParticipantSearchBlanksControl>
    {
        private readonly System.Windows.Forms.ComboBox _hasBlanks;

        public event Action<ParticipantSearchBlanksControl> OnClose;

        public ParticipantSearchBlanksControl()
            : base("Бланки", "blk")
        {
            // The subquery joins the participant's tests to res_Complects by ComplectID =
            // HumanTestID, and to dat_Exams by subject and date under the alias e, the alias that
            // ExamCondition's clauses use; {0} is a format slot.
            _hasBlanks = AddTriplet("Есть бланки", @"select 1 from res_HumanTests h join res_Complects cp on cp.ComplectID = h.HumanTestID join dat_Exams e on e.SubjectCode = h.SubjectCode and e.ExamDate = h.ExamDate where h.ParticipantFK = p.ParticipantID {0}");
        }

        protected override void OnCloseClick()
        {
            if (OnClose != null) OnClose(this);
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet HasBlanks
        {
            get { return Get(_hasBlanks); }
            set { Set(_hasBlanks, value); }
        }
    }
}
