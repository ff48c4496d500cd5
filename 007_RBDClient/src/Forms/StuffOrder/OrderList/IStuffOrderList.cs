/*
 * Order list view for exams: it adds exam date, subject, exam and technology filters to the shared
 * search surface and exposes the loaded rows. PlanningDataLoaded tells the view that planning for
 * the chosen date is loaded and the data can be shown.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    /// <summary>
    /// Представления заявок
    /// </summary>
    public interface IStuffOrderList : IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl,
                                        ISourceControl<StuffOrderListEntity>, IPageControl, IBaseOrderListSearch
    {
        event EventHandler OnExamDateChanged;

        List<INameEntity<string>> ExamDates { set; }
        /// <summary>
        /// The chosen value among the ExamDates items, which are keyed by string.
        /// </summary>
        string SelectedDate { get; set; }

        List<INameEntity<int>> SubjectsList { set; }
        int[] SelectedSubject { get; set; }

        /// <summary>
        /// Экзамены, которыми журнал отбирает заявки
        /// </summary>
        void SetExam(int[] examGlobalIds);
        int[] SelectedExams { get; }
        void SetTechnologies(IEnumerable<INameEntity<int>> data);
        int[] SelectedTechnologies { get; set; }

        /// <summary>
        /// Read-only access to the current rows as a list.
        /// </summary>
        IList<StuffOrderListEntity> DataSource { get; }

        /// <summary>
        /// Планирование даты захвата загружено, можно отображать данные
        /// </summary>
        void PlanningDataLoaded();

        void SetupPackVolumeColumns(int[] volumes);

        bool IsDistribGia9 { set; }
    }
}
