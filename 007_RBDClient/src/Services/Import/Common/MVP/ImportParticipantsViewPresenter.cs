/*
 * Shows imported participants in a grid dialog, and opens a second dialog listing one
 * participant's exams when that participant's Exams cell is clicked. ShowDialog stores the
 * participants, their exam records and the subjects in fields, optionally dropping hidden items,
 * and then shows the view. The Load handler turns those same fields into grid columns and rows,
 * and subjects are used for both. The cell-click handler filters the stored exam records by
 * participant id and passes them to a CsvObjectsViewPresenter, so ShowDialog must fill the fields
 * before the view loads or a cell is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using System.Windows.Forms;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Common.MVP
{
    /// <summary>
    /// Презентер просмотра импортированных объектов
    /// </summary>
    public class ImportParticipantsViewPresenter : Presenter<IImportObjectsView, Form>
    {
        /// <summary>
        /// Объекты
        /// </summary>
        IEnumerable<ImportParticipantEntity> _items;

        /// <summary>
        /// Объекты
        /// </summary>
        IEnumerable<ImportEntity<ParticipantsExamsDto>> _participantExams;
        /// <summary>
        /// Объекты
        /// </summary>
        IEnumerable<ImportEntity<SubjectsDto>> _subjects;

        /// <summary>
        /// Выделенные элементы
        /// </summary>
        public HashSet<object> Selections { get { return View.Selections; } }

        /// <summary>
        /// Невыделенные элементы
        /// </summary>
        public HashSet<object> Unselections { get { return View.Unselections; } }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ImportParticipantsViewPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
            // The view reports the clicked row object and the column's field name, and only the
            // "Exams" column is handled below.
            View.OnCellClick += new Action<object, string>(View_OnCellClick);
        }

        /// <summary>
        /// Выбор ячейки
        /// </summary>
        void View_OnCellClick(object entity, string fieldName)
        {
            var item = entity as ParticipantViewEntity;
            // Clicks on rows that are not ParticipantViewEntity, or on any column other than
            // "Exams", do nothing.
            if (fieldName == "Exams" && item != null)
            {
                // Keeps the exam records whose Participant equals the row's Id. The cast needs Id
                // to hold a Guid, or it throws InvalidCastException. ToList evaluates the filter
                // once, so the nested dialog gets a fixed list.
                var exams = _participantExams.Where(x => x.Item.Participant == (Guid)item.Id).ToList();
                var parms = new ViewObjectsParamsEntity()
                {
                    Title = "Просмотр экземпляров объектов",
                    ObjectsCategory = "Экзамены участника",
                    DialogInfoVisible = false,
                    GridInfoTitle = string.Format("Экзамены участника - {0}", item.Fio)
                };
                // Each click creates a new presenter and dialog. The two-argument overload passes
                // showHidden as true, so hidden exams of the participant are shown too.
                var presenter = new CsvObjectsViewPresenter(typeof(ImportObjectsViewDialog));
                presenter.ShowDialog(exams.OfType<IImportEntity>(), parms);
            }
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="items">Объекты для отображения</param>
        /// <param name="parms">Параметры отображения</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(IEnumerable<ImportParticipantEntity> items,
            IEnumerable<ImportEntity<ParticipantsExamsDto>> participantExams,
            IEnumerable<ImportEntity<SubjectsDto>> subjects,
            ViewObjectsParamsEntity parms)
        {
            return ShowDialog(items, participantExams, subjects, parms, true);
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="items">Объекты для отображения</param>
        /// <param name="parms">Параметры отображения</param>
        /// <param name="showHidden">Показывать скрытые объекты</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(
            IEnumerable<ImportParticipantEntity> items,
            IEnumerable<ImportEntity<ParticipantsExamsDto>> participantExams,
            IEnumerable<ImportEntity<SubjectsDto>> subjects,
            ViewObjectsParamsEntity parms, bool showHidden)
        {
            View.Params = parms;
            _items = items;

            _subjects = subjects;
            _participantExams = participantExams;

            // Where is deferred, so hidden items are only filtered out when View_Load enumerates
            // these sequences. All three inputs must be non-null here, or Where throws
            // ArgumentNullException.
            if (!showHidden)
            {
                _items = _items.Where(c => !c.IsHidden);
                _subjects = _subjects.Where(c => !c.IsHidden);
                _participantExams = _participantExams.Where(c => !c.IsHidden);
            }

            // Blocks until the dialog closes and returns its DialogResult.
            return CurrentView.ShowDialog();
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.PopulateColumns(GridColumnsBuilder.
                BuildGridColumns(_items, _subjects));

            // Columns are built above even when _items is null, but rows are bound only when it is
            // not.
            if (_items != null)
                View.SetSource(GridColumnsBuilder.
                    GetDataSource(_items, _participantExams, _subjects).OfType<Object>());
        }
    }
}
