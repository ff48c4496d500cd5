using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    /// <summary>
    /// Интерфейс создания заявки на тиражирование
    /// </summary>
    public interface IAddStuffOrder : IView, IShowMessage
    {
        /// <summary>
        /// Создать заявку
        /// </summary>
        event EventHandler OnCreateOrder;

        /// <summary>
        /// Выбранная технология
        /// </summary>
        int Technology { get; }

        /// <summary>
        /// Выбранный ГВЭ-11
        /// </summary>
        int? SelectedExam { get; }

        /// <summary>
        /// Выбранный экзамен
        /// </summary>
        int? SelectedSubject { get; }

        /// <summary>
        /// Выбранный тип тестов
        /// </summary>
        int? SelectedTestType { get; }

        /// <summary>
        /// Видимость типа работ
        /// </summary>
        bool TestTypesVisible { set; }

        /// <summary>
        /// Видимость технологий
        /// </summary>
        bool TechnologyVisible { set; }

        /// <summary>
        /// Событие на изменение технологии
        /// </summary>
        event EventHandler OnTechnologyChanged;

        /// <summary>
        /// Событие на изменение типа запроса топографии (из заявки на МОУО/пользователя/регион)
        /// </summary>
        event EventHandler OnRegionQueryTypeChanged;
        
        /// <summary>
        /// Событие на изменение типа работ
        /// </summary>
        event EventHandler OnTestTypeChanged;

        /// <summary>
        /// Забиндить экзамены
        /// </summary>
        /// <param name="subjects"></param>
        void BindSubjects(IEnumerable<INameEntity<int>> subjects);

        /// <summary>
        /// Событие на изменение экзамена
        /// </summary>
        event EventHandler OnSubjectChanged;

        /// <summary>
        /// Забиндить экзамены
        /// </summary>
        /// <param name="exams"></param>
        void BindExams(IEnumerable<INameEntity<int>> exams);

        /// <summary>
        /// Забиндить технологии
        /// </summary>
        /// <param name="technologies"></param>
        void BindTechnologies(IEnumerable<INameEntity<int>> technologies);

        /// <summary>
        /// Fills the test type list that SelectedTestType reads from, and TestTypesVisible can hide
        /// it. The Bind* methods accept any IEnumerable. Technology is a plain int while exam,
        /// subject and test type are nullable, so only the technology is always reported. Separate
        /// change events exist for technology, subject, test type and region query type.
        /// </summary>
        void BindTestTypes(IEnumerable<INameEntity<int>> items);
    }
}
