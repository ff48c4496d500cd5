/*
 * View contract for picking exams. FillWaves and FillExams load choices, while BindTestTypCode and
 * BindGiaForms load the values their predicate selects. The caller reads or sets the current wave,
 * test type, GIA form and selected exam ids. OnSelect and OnSelectAndShow report the user's
 * choice.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning
{
    public interface IExamDateMainControl : IView
    {
        #region Свойства

        bool DisplayButtonVisible
        {
            get;
            set;
        }

        bool IsExamFormVerbal
        { get; }

        GiaForm GiaFormSelected
        {
            get;
            set;
        }

        IEnumerable<Int32> SelectedExamIds
        {
            get;
            set;
        }

        void FillWaves(IEnumerable<INameEntity<Waves>> waves, Waves selectedValue);

        void FillExams(IEnumerable<ExamInfoEntity> exams);

        TestTypeCode CurrentTestType
        {
            get;
            set;
        }

        Waves CurrentWave
        {
            get;
            set;
        }
        #endregion Свойства

        #region События

        event EventHandler OnSelect;
        event EventHandler OnSelectAndShow;

        #endregion События

        #region Методы
        /// <summary>
        /// The predicate decides, for each TestTypeCode, which values are bound.
        /// </summary>
        void BindTestTypCode(Predicate<TestTypeCode> filter);

        void EnabledVoicePlanning(bool enabled);
        void BindGiaForms(Predicate<GiaForm> filter);

        bool ExamFormVisible
        {
            set;
        }
        #endregion Методы
    }
}
