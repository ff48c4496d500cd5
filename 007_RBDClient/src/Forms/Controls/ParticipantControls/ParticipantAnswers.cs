/*
 * Shows a participant's exam results in a read-only grid whose rows come from the Answers list. A
 * double-click on a row, or a single click on an Exam cell, opens a results-detail dialog through
 * a presenter. Cell drawing and the mouse-move tooltip run the same check. A row with a voice
 * subject code is matched to another row whose VoiceExamDate equals its ExamDate. Such rows are
 * drawn gray and get a hint naming the exam they are included in.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Forms.Controls.MVP;
using RBD.Resources.Wrapper;

using log4net;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantAnswers : UserControl
    {
        #region Fields

        /// <summary>
        /// Resolved from the container on every access rather than cached in a field.
        /// </summary>
        protected static IWrapper Resorce { get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); } }

        #endregion
        #region Properties
        
        public System.Collections.Generic.IList<AnswersMain> Answers
        {
            // Yields null whenever the grid's data source is not an IList of AnswersMain, so the
            // drawing and hint lookups below depend on the setter having been given such a list.
            get { return gridControlAnswers.DataSource as System.Collections.Generic.IList<AnswersMain>; }
            set { gridControlAnswers.DataSource = value; }
        }
        #endregion

        public ParticipantAnswers()
        {
            InitializeComponent();
            gridViewAnswers.Click += gridViewApells_Click;
            // обработчик двойного клика по строке
            gridViewAnswers.RowClick += gridViewApells_RowClick;

            // Убрал показ колонки 5ти-бальной шкалы
            Mark5.Visible = false;
        }

        private void gridViewApells_RowClick(object sender, RowClickEventArgs e)
        {
            // Only double clicks act here; single clicks reach the detail view only through the
            // Click handler, and only on the Exam column.
            if (e.Clicks == 2)
            {
                OpenDetailByRowHandle(e.RowHandle);
            }
        }

        private void gridViewApells_Click(object sender, EventArgs e)
        {
            // Mouse position is converted to this control's coordinates and used directly for
            // hit-testing, which works because the designer docks the grid to fill the control at
            // (0, 0).
            var mp = PointToClient(MousePosition);

            GridHitInfo info = gridViewAnswers.CalcHitInfo(mp);
            if (info != null && info.InRowCell && info.Column != null && info.Column.FieldName == "Exam")
            {
                OpenDetailByRowHandle(info.RowHandle);
            }
        }

        /// <summary>
        /// Показать детализацию результата по номеру строки в окне
        /// </summary>
        private void OpenDetailByRowHandle(int rowHandle)
        {
            var entity = gridViewAnswers.GetRow(rowHandle) as AnswersMain;
            if (entity != null)
            {
                var type = typeof(ParticipantAnswersDetail);
                // Opus tests get their own detail view type; every other test type code uses the
                // default detail view.
                if (entity.TestTypeCode == TestTypeCode.Opus)
                    type = typeof(ParticipantAnswersDetailOpus);
                // The presenter builds the view from the chosen type and the result's Id, and its
                // CurrentView is what is shown.
                var p = new ParticipantsAnswersDetailPresenter(type, entity.Id);
                // отобразить форму
                ShowDialog(p.CurrentView);
            }
        }

        private void ShowDialog<U>(U view) where U : System.Windows.Forms.UserControl
        {
            view.CreateFormByControl(string.Format("Детализация результатов {0}",TestTypeCode.Ege.GetDescription()), Resorce.Icon(), this);
        }

        private void gridViewAnswers_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var entity = gridViewAnswers.GetRow(e.RowHandle) as AnswersMain;
            if (entity != null)
            {
                // Gray takes priority over red. For example, a row with a voice subject code and
                // ExamDate D is gray when any row has VoiceExamDate D, even if its MinDegree is 1.
                // That match may be the row itself. Only rows that fail this test are painted red,
                // when MinDegree cast to int is 2 or less.
                if (DatSubjectsExtensions.VoiceSubjectCodes.Contains(entity.SubjectCode) && Answers.Any(x => x.VoiceExamDate == entity.ExamDate))
                {
                    e.Appearance.SetBackColor(Color.DarkGray);
                }
                else if ((int)entity.MinDegree <= 2)
                    e.Appearance.SetBackColor(Color.Red);

            }
        }

        private void gridViewAnswers_MouseLeave(object sender, EventArgs e)
        {
            toolTipExamInfo.HideHint();
        }

        private void gridViewAnswers_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(new Point(e.X, e.Y));
            if (hi.InRowCell)
            {
                var entity = gridViewAnswers.GetRow(hi.RowHandle) as AnswersMain;
                if (entity != null)
                {
                    if (DatSubjectsExtensions.VoiceSubjectCodes.Contains(entity.SubjectCode))
                    {
                        // Same matching as the gray fill, so the hint appears on exactly the
                        // grayed cells; the first matching row names the containing exam.
                        var examVoice = Answers.FirstOrDefault(x=>x.VoiceExamDate == entity.ExamDate);
                        if (examVoice != null)
                        {
                            string hintMessage = string.Format("Результат '{0}' включен в результат '{1}'", entity.Exam, examVoice.Exam);
                            toolTipExamInfo.ShowHint(hintMessage, MousePosition);
                            // Returning keeps the hint open; any other row cell falls through to
                            // HideHint. Positions outside row cells leave the hint as it is until
                            // MouseLeave hides it.
                            return;
                        }
                    }

                }
                toolTipExamInfo.HideHint();
            }
        }

    }
}
