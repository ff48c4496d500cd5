/*
 * Declares the certificate search section, which has one yes/no/any condition over the
 * participant's prnf_CertificatePrintMain rows and passes "spr" as the exam-filter prefix.
 */
using System;
using System.ComponentModel;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Раздел поиска участников «Справки»: напечатанные справки (свидетельства) участника.
    /// </summary>
    public class ParticipantSearchSpravkiControl : ParticipantSearchTripletSection, ISearchContainer<ParticipantSearchSpravkiControl>
    {
        private readonly System.Windows.Forms.ComboBox _hasCertificates;

        public event Action<ParticipantSearchSpravkiControl> OnClose;

        public ParticipantSearchSpravkiControl()
            : base("Справки", "spr")
        {
            // A print record counts only if at least one of its marks comes from a res_HumanTests
            // row whose subject code and exam date match a dat_Exams row e. The exam filter at {0}
            // therefore narrows which printed certificates count; with no filter, any print record
            // with such a mark matches.
            _hasCertificates = AddTriplet("Справка напечатана", @"select 1 from prnf_CertificatePrintMain c where c.ParticipantFK = p.ParticipantID and exists (select 1 from prnf_CertificatePrintMainMarks m join res_HumanTests h on h.HumanTestID = m.HumanTestFK join dat_Exams e on e.SubjectCode = h.SubjectCode and e.ExamDate = h.ExamDate where m.CertificatePrintMainFK = c.CertificatePrintMainID {0})");
        }

        /// <summary>
        /// Passes the header's x click to OnClose subscribers with this section.
        /// </summary>
        protected override void OnCloseClick()
        {
            if (OnClose != null) OnClose(this);
        }

        [DefaultValueControl(ParticipantSearchTriplet.Wait), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchTriplet HasCertificates
        {
            get { return Get(_hasCertificates); }
            set { Set(_hasCertificates, value); }
        }
    }
}
