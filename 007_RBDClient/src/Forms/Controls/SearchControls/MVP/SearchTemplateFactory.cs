using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Шаблоны поиска одного вида списка (SearchTemplatePresenter выбирает по MainTreeType):
    /// хранение, редактирование условий в форме поиска и применение шаблона.
    /// ShowTemplate/EditTemplate запоминают условия, которые затем сохраняют Create/Save;
    /// EditTemplate показывает условия шаблона, прочитанного последним GetItem.
    /// </summary>
    public abstract class SearchTemplateFactory
    {
        /// <summary>
        /// Условия шаблона; null, если шаблона нет
        /// </summary>
        public abstract SearchTemplate GetTemplate(Guid id);

        /// <summary>
        /// Поиск по условиям шаблона
        /// </summary>
        public abstract void ApplayTemplate(SearchTemplate template);

        /// <summary>
        /// Задание условий нового шаблона; OK — условия запомнены для Create
        /// </summary>
        public abstract DialogResult ShowTemplate(IWin32Window owner, string code, string name);

        public abstract void Create(string code, string name);

        public abstract void Delete(Guid id);

        /// <summary>
        /// Код и название шаблона; его условия запоминаются для EditTemplate
        /// </summary>
        public abstract void GetItem(Guid id, out string code, out string name);

        /// <summary>
        /// Изменение условий шаблона, прочитанного GetItem; OK — условия запомнены для Save
        /// </summary>
        public abstract DialogResult EditTemplate(IWin32Window owner, string code, string name);

        public abstract void Save(Guid id, string code, string name);

        public abstract void UpdateCodeName(Guid id, string code, string name);

        public abstract void CopyItem(Guid id);

        public abstract SearchTemplatesEntity[] GetSource();
    }
}
