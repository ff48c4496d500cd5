/*
 * Declares the planning search section, which has two yes/no/any conditions on a participant's
 * exam records. The first asks whether the participant has a station assignment for an exam; the
 * second also asks for a row in RBD_PARTICIPANTSEXAMPSTATION for that assignment. Each query joins
 * dat_Exams as e so the base class can put the shared exam filter at {0}, passing "pln" as the
 * filter's prefix.
 */
using System;
using System.ComponentModel;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Раздел поиска участников «Планирование»: назначение участников в ППЭ на экзамены фильтра.
    /// </summary>
    public class ParticipantSearchPlanningControl : ParticipantSearchTripletSection, ISearchContainer<ParticipantSearchPlanningControl>
    {
        private readonly System.Windows.Forms.ComboBox _onStation;
        private readonly System.Windows.Forms.ComboBox _seated;

        public event Action<ParticipantSearchPlanningControl> OnClose;

        public ParticipantSearchPlanningControl()
            : base("Планирование", "pln")
        {
            // Matches when at least one of the participant's exam rows has a station record for an
            // exam that passes the filter.
            _onStation = AddTriplet("Назначен в ППЭ", @"select 1 from rbd_ParticipantsExams pe join rbd_ParticipantsExamsOnStation pes on pes.ParticipantsExamsID = pe.ParticipantsExamsID join dat_Exams e on e.ExamGlobalID = pe.ExamGlobalID where pe.ParticipantID = p.ParticipantID {0}");
            // Same chain with one more join through the station record, so under the same filter
            // every participant matching here also matches the condition above.
            _seated = AddTriplet("Рассажен в аудиторию", @"select 1 from rbd_ParticipantsExams pe join rbd_ParticipantsExamsOnStation pes on pes.ParticipantsExamsID = pe.ParticipantsExamsID join RBD_PARTICIPANTSEXAMPSTATION pl on pl.ParticipantsExamsOnStationID = pes.ParticipantsExamsOnStationID join dat_Exams e on e.ExamGlobalID = pe.ExamGlobalID where pe.ParticipantID = p.ParticipantID {0}");
        }

        /// <summary>
        /// Passes the header's x click to OnClose subscribers with this section; with no subscriber
        /// nothing happens.
        /// </summary>
        protected override void OnCloseClick()
        {
            if (OnClose != null) OnClose(this);
        }

        /// <summary>
        /// Reads Wait when the combo has no selection; the property is hidden from the designer and
        /// not serialized by it.
        /// </summary>
        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet OnStation
        {
            get { return Get(_onStation); }
            set { Set(_onStation, value); }
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet Seated
        {
            get { return Get(_seated); }
            set { Set(_seated, value); }
        }
    }
}
