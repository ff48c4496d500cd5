using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Интерфейс для взаимодействия презентера формы контроллера тулбара
    /// </summary>
    public interface IContentToolbar
    {
        /// <summary>
        /// Событие по нажатию на кнопу
        /// </summary>
        event Action<EventHandler> OnAction;

        /// <summary>
        /// Активация события для выполнения действия
        /// </summary>
        /// <param name="action">Действие <see cref="ContentToolbarActions"/></param>
        void Call(ContentToolbarActions action);

        /// <summary>
        /// Скрытие кнопки, которая выполняет действие
        /// </summary>
        /// <param name="action">Действие <see cref="ContentToolbarActions"/></param>
        void HideElement(ContentToolbarActions action);

        /// <summary>
        /// Устанавливает действие для кнопки
        /// </summary>
        /// <param name="action">Действие кнопки</param>
        /// <param name="act">Метод для вызова</param>
        void SetAction(ContentToolbarActions action, EventHandler act);

        /// <summary>
        /// Adds a group item with a shown caption; the overload without a name uses the action's
        /// default caption.
        /// </summary>
        void AddGroupAction(ContentToolbarActions action, string actionName, EventHandler actionHandler);

        /// <summary>Добавляет раздел с иерархической структрой элементов</summary>
        /// <param name="subName">Tитульное имя раздела</param>
        /// <param name="items">Иерархичесике элементы для добавления</param>
        void AddSection(string subName, List<SubPassItem> items);

        /// <summary>
        /// Same as the named overload, but without a caption of its own.
        /// </summary>
        void AddGroupAction(ContentToolbarActions action, EventHandler actionHandler);

        /// <summary>
        /// Removes the group items added by AddGroupAction, so the next content view can add its
        /// own.
        /// </summary>
        void ClearGroup();

        /// <summary>
        /// Disables the button but leaves it visible, unlike HideElement.
        /// </summary>
        void DisableElement(ContentToolbarActions action);

        /// <summary>
        /// Sets the enabled state either way, while DisableElement only turns it off.
        /// </summary>
        void ButtonEnabled(ContentToolbarActions action, bool enabled);

        /// <summary>
        /// When upButton is true, the toggle button is shown released instead of pressed.
        /// </summary>
        void ButtonUp(ContentToolbarActions action, bool upButton);

        /// <summary>Приводит отображение тулабарной кнопки в соответвие с общесистемной логикой областей видимости элементов.</summary>
        void FixToolbarbuttonVisibility();

        /// <summary>
        /// Detaches the toolbar handlers; call it before a new view subscribes, so no action runs
        /// twice.
        /// </summary>
        void UnsubscribeToolbar();

        /// <summary>
        /// Rows per page, read by paged grids, so changing it changes how much data each request
        /// fetches.
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// Возвращает, нажата ли указанная кнопка
        /// </summary>
        /// <param name="action">Действие кнопки</param>
        bool IsElementChecked(ContentToolbarActions action);

        /// <summary>Отключает действия группы</summary>
        /// <param name="disable"><value>true</value>отключить, <value>false</value>включить</param>
        void DisableGroupActions(bool disable);
    }
}
