using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Список шаблонов поиска: колонки и строки задает презентер, действия над выбранным шаблоном
    /// (его Id в аргументе) представление передает событиями.
    /// </summary>
    public interface ISearchTemplate : IView
    {
        event EventHandler OnCreate;
        event EventHandler<CustomEventArgs<Guid>> OnEdit;
        event EventHandler<CustomEventArgs<Guid>> OnDelete;
        /// <summary>
        /// Применить шаблон (поиск по нему)
        /// </summary>
        event EventHandler<CustomEventArgs<Guid>> OnSearch;
        event EventHandler<CustomEventArgs<Guid>> OnCopy;
        event EventHandler<CustomEventArgs<Guid>> OnPreview;

        void PopulateColumns(List<GridColumnEntity> columns);

        void SetSource(SearchTemplatesEntity[] source);
    }
}
