/*
 * A dialog that hosts a participant exams panel for picking subjects and dates, with buttons that
 * raise Register and Unregister for a presenter to act on. The panel's presenter is created in the
 * constructor and holds the chosen subject list. The exam type is set when the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовая регистрация выбранных участников на экзамены: тот же выбор предметов и дат, что на
    /// вкладке экзаменов карточки участника, и кнопки «Зарегистрировать» и «Отменить регистрацию».
    /// </summary>
    public class MassExamRegistrationDialog : RbdForm, IMassExamRegistration
    {
        /// <summary>
        /// The panel is enabled from the start, so subjects can be picked at once.
        /// </summary>
        private readonly ParticipantExamsInfoControl _examsInfo = new ParticipantExamsInfoControl { Dock = DockStyle.Fill, IsEnabled = true };
        private readonly ParticipantExamsInfoControlPresenter _examsPresenter;

        public event Action Register;
        public event Action Unregister;

        public MassExamRegistrationDialog()
        {
            Text = "Регистрация участников на экзамены";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(760, 520);

            // The panel presenter must exist before the list properties below are used.
            _examsPresenter = ParticipantExamsInfoControlPresenter.Create(_examsInfo);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var register = new Button { Text = "Зарегистрировать", AutoSize = true };
            var unregister = new Button { Text = "Отменить регистрацию", AutoSize = true };
            // Register and Unregister are raised only when someone is subscribed, and the dialog
            // stays open after either.
            register.Click += (s, e) => { if (Register != null) Register(); };
            unregister.Click += (s, e) => { if (Unregister != null) Unregister(); };
            buttons.Controls.AddRange(new Control[] { close, register, unregister });
            Controls.Add(_examsInfo);
            Controls.Add(buttons);
            CancelButton = close;
            // Picks the GIA 9 exam type when the configuration says so, otherwise GIA 11.
            Load += (s, e) => _examsInfo.InitializeExamTypeChanger(
                WinsdorContainer.GetContainer.Resolve<RBD.Common.Interfaces.IConfigService>().IsDistribGia9 ? Gia.Gia9 : Gia.Gia11);
        }

        /// <summary>
        /// Reads come from the presenter, but writes go to the panel.
        /// </summary>
        public RbdBinding<SubjectExamEntity> SubjectsExamsList
        {
            get { return _examsPresenter.SubjectsExamsList; }
            set { _examsInfo.SubjectsExamsList = value; }
        }

        public IEnumerable<SubjectExamEntity> SubjectExamEntityList
        {
            get { return _examsPresenter.SubjectExamEntityList; }
            // Null becomes an empty set, and entries that SubjectExamEntity equality counts as
            // equal collapse into one.
            set { _examsPresenter.SubjectExamEntityList = new HashSet<SubjectExamEntity>(value ?? new SubjectExamEntity[0]); }
        }
    }
}
