/*
 * Modal dialog for assigning a participant to one PPE for an exam. The top bar switches between a
 * municipality (МСУ) and an area (АТЕ) dictionary. A pick in the dictionary selector is stored
 * into Governments or Areas and announced through OnGovernmentAreaChange, while a click on the
 * selector rebuilds its presenter from those stored arrays. The caller fills the list through
 * StationsList and listens to OnPppeParametrShowChanged to switch between all PPE and those
 * assigned to the exam. Appointing checks the chosen PPE, raises OnAppoint with its station ID and
 * closes the dialog with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Properties;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantsSinglePPEAppointment : RbdForm, IParticipantsSinglePPEAppointment
    {
        public ParticipantsSinglePPEAppointment()
        {
            InitializeComponent();

            // Both filters start as empty arrays rather than null, so the first UpdateFilter can
            // pass them straight to SetSelectedValue.
            Governments = new Guid[0];
            Areas = new Guid[0];

            // Outside VALNOREN mode the municipality is fixed to the user's own MOYOId, so the filter
            // icon is hidden; pe_Filter_VisibleChanged then shows pn_blank in its place.
            pe_Filter.Visible = !(Key.IsValnoren);
            if (!Key.IsValnoren)
            {
                Governments = new[] {Key.MOYOId};
                
            }
            else
            {
                // VALNOREN users start on the municipality dictionary (index 0, "МСУ").
                cb_selectorType.SelectedIndex = 0;
            }

            participantsPPEAppointmentControl1.HideLinkStation = true;
        }

        public bool AllStationViewEnabled
        {
            set
            {
                // This property only has a setter. Hiding radioPPE removes the all/assigned
                // switch, and PPEParametrShow keeps whatever index radioPPE last had, which is
                // index 1 from the designer.
                radioPPE.Visible = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // After this subscription, each click on the selector rebuilds its presenter through
            // UpdateFilter. The dictionary then opens with the currently stored Governments or
            // Areas preselected.
            dictionarySelector.OnSelect += Selector_OnSelect;
            dictionarySelector.OnClick += (a, b) => UpdateFilter();

            base.OnLoad(e);
        }

        /// <summary>
        /// Switches the dialog to re-appointment by hiding btAppoint and showing btEdit. Both
        /// buttons are wired to btAppoint_Click, so the checks and OnAppoint stay the same. The
        /// maroon panel names the station the participant already has.
        /// </summary>
        public void SetEditMode(int stationCode, string stationName)
        {
            btAppoint.Visible = false;
            pnStationName.Visible = btEdit.Visible = true;
            labelControl1.Text = string.Format("Участник назначен в ППЭ {0} {1}", stationCode, stationName);
        }

        public IParticipantsPPEAppointmentControl StationsList
        {
            get { return participantsPPEAppointmentControl1; }
        }

        public Guid[] Governments { get; private set; }

        public Guid[] Areas { get; private set; }

        public event Action<ExamMainFilterType> OnGovernmentAreaChange;

        /// <summary>
        /// This property is write-only. It looks up the exam by its code through DatExams.Find and
        /// shows the subject name and parsed date in the header label.
        /// </summary>
        public int ExamTitle
        {
            set
            {
                var exam = DatExams.Find(value);
                lb_examTitle.Text = string.Format("Экзамен {0}, дата: {1}", exam.SubjectCode.SubjectCodeName,
                                                  exam.ExamDateParsed);
            }
        }

        public event Action<Guid> OnAppoint;

        /// <summary>
        /// Replaces the municipality filter with one ID and refreshes the selector. Areas stays as
        /// it was, and OnGovernmentAreaChange is not raised.
        /// </summary>
        public void SetFilter(Guid government)
        {
            Governments = new Guid[] { government };

            UpdateFilter();
        }


        /// <summary>
        /// Applies a dictionary pick to the filter that matches the current selector type. Index 0
        /// replaces Governments and clears Areas, while index 1 replaces Areas and resets
        /// Governments as the constructor does. Any other index changes nothing and raises no
        /// event.
        /// </summary>
        private void Selector_OnSelect(object sender, EventArgs e)
        {
            switch (cb_selectorType.SelectedIndex)
            {
                case 0:
                    Governments = dictionarySelector.Selections.Cast<Guid>().ToArray();
                    Areas = new Guid[0];
                    
                    if (OnGovernmentAreaChange != null) OnGovernmentAreaChange(ExamMainFilterType.Government);
                    break;
                case 1:
                    // In area mode a non-VALNOREN user stays bound to their own municipality; an VALNOREN
                    // user gets no municipality restriction.
                    if (!Key.IsValnoren)
                    {
                        Governments = new[] {Key.MOYOId};
                    }
                    else
                    {
                        Governments = new Guid[0];
                    }
                    Areas = dictionarySelector.Selections.Cast<Guid>().ToArray();
                    
                    if (OnGovernmentAreaChange != null) OnGovernmentAreaChange(ExamMainFilterType.Area);
                    break;
            }
        }

        /// <summary>
        /// The key is resolved from the container on each access rather than cached.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public ShowType PPEParametrShow
        {
            // The radio index is cast directly to ShowType. Index 0 is the "Все ППЭ" item and
            // index 1 is "Назначенные на экзамен", so ShowType has to keep that order.
            get { return (ShowType) radioPPE.SelectedIndex; }
        }

        /// <summary>
        /// Rebuilds the dictionary presenter for the current selector type, preselects the stored
        /// IDs and then refreshes the displayed text. The default branch covers index 0 and also -1
        /// when nothing is selected, so the selector falls back to municipalities.
        /// </summary>
        private void UpdateFilter()
        {
            switch (cb_selectorType.SelectedIndex)
            {
                default:
                    dictionarySelector.Title = "Справочник МСУ";
                    dictionarySelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, false);
                    dictionarySelector.SetSelectedValue(Governments);
                    break;
                case 1:
                    dictionarySelector.Title = "Справочник АТЕ";
                    dictionarySelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, false);
                    dictionarySelector.SetSelectedValue(Areas);
                    break;
            }
            dictionarySelector.Presenter.SetDisplayText();
            dictionarySelector.Text = dictionarySelector.Presenter.SelectedName;
        }

        private void pe_Filter_VisibleChanged(object sender, EventArgs e)
        {
            pn_blank.Visible = !(pe_Filter.Visible);
        }
        private void cb_selectorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFilter();
        }

        private void btAppoint_Click(object sender, EventArgs e)
        {
            // Without an OnAppoint subscriber the click does nothing, and even the selection
            // checks are skipped.
            if (OnAppoint != null)
            {
                var ppe = participantsPPEAppointmentControl1.GetSelectedPPE;
                switch (ppe.Count)
                {
                    case 1:
                        // The negated comparison rejects both zero and negative free-place counts.
                        if (!(ppe[0].CalcRealPlaceFree > 0))
                        {
                            XtraMessageBox.Show(this, "В выбранном ППЭ недостаточно свободных мест для распределения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // OnAppoint runs while the form is still open. DialogResult OK then
                            // tells a ShowDialog caller that a station was chosen.
                            OnAppoint(ppe[0].StationID);
                            DialogResult = DialogResult.OK;
                            Close();
                        }
                        break;
                    case 0:
                        XtraMessageBox.Show(this, "Необходимо выбрать ППЭ для распределения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        XtraMessageBox.Show(this, "Необходимо выбрать только одно ППЭ для распределения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
                    
            }
        }
        public event EventHandler OnPppeParametrShowChanged;

        private void radioPPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(OnPppeParametrShowChanged != null)
                OnPppeParametrShowChanged(this, EventArgs.Empty);
        }
    }
}
