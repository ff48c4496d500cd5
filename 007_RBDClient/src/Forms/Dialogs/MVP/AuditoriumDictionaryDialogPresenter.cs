/*
 * When the view loads, fills a common dictionary dialog with the auditoriums found for a station,
 * an exam and an optional exam form. Each found entity becomes an AuditoriumDictionaryEntry that
 * carries only Id and Name, so Choose stays false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Элемент справочника аудиторий ППЭ
    /// </summary>
    public class AuditoriumDictionaryEntry
    {
        public Guid Id { get; set; }
        public bool Choose { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Выбор специализированной аудитории ППЭ, назначенной на экзамен (аудитории той же формы
    /// экзамена, с признаком специализированности).
    /// </summary>
    public class AuditoriumDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        private readonly Guid _stationId;
        private readonly int _examGlobalId;
        private readonly ExamForm? _examForm;

        public AuditoriumDictionaryDialogPresenter(Guid stationId, int examGlobalId, ExamForm? examForm)
            : base(typeof(CommonDictionaryDialog), false)
        {
            _stationId = stationId;
            _examGlobalId = examGlobalId;
            _examForm = examForm;
            FormTitle = "Аудитории ППЭ";
            View.Load += View_Load;
        }

        private void View_Load(object sender, EventArgs e)
        {
            // The single column is bound to Name, the only text property the entries carry.
            View.PopulateColumns(new Dictionary<string, string> { { "Name", "Аудитория" } });
            // Без формата экзамена выбираются специализированные аудитории.
            var auditoriums = RbdStationExamAuditory.FindAuditoriumsNameEntity(_stationId, _examGlobalId, _examForm, null);
            // ID is copied into Id. ToArray builds the entries once, at load, before they are
            // handed to the view.
            View.SetSource(auditoriums.Select(x => new AuditoriumDictionaryEntry { Id = x.ID, Name = x.Name }).ToArray());
        }
    }
}
