/*
 * View contract for the import settings step: source path, subfolder and single-file options, wave
 * and exam date filters, auditorium correction and the duplicate check type. Waves are a
 * multi-select of Int32 keys, while the exam date is a single string value.
 */
using System;
using System.Collections.Generic;

using RBD.Client.MVP;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IImportSourceSelectorStep : IView
    {
        string ImportSourcePath { get; set; }
        bool DeleteImportedFilesAfterComplete { get; set; }
        bool IncludeSubfolders { get; set; }
        void HideIncludeSubfolders();
        bool AllowImportPlanning { get; set; }
        bool SingleFileMode { get; set; }
        int[] SelectedWaves { get; set; }

        void BindWaves(List<INameEntity<Int32>> source);

        void HideSelections();
        #region Exam Date

        void SetExamDatesSource(List<INameEntity<string>> dates);
        string SelectedExamDate { get; }
        void HideExamDates(bool hide);

        #endregion

        /// <summary>
        /// Проставлять ли ноль длу площадей аудиторий тем аудиториям, которые пришли без определённой площади расчитанной в pplSquare
        /// </summary>
        bool AuditoriumsCorrection { get; set; }
        void HideAuditoriumCorrection();
        DuplicateCheckType SelectedDuplicateCheckType { get; set; }
        /// <summary>
        /// OnSelectDoubleCheckType carries no arguments, so its handler has to read
        /// SelectedDuplicateCheckType to learn the new choice.
        /// </summary>
        event Action OnSelectDoubleCheckType;
    }
}
