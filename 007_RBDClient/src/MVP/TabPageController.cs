using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Загрузка вкладок карточки справочника по мере надобности: вкладка загружается, когда она
    /// выбрана (или загружаются все — для редактирования), один раз на показанную запись, пока кэш не очищен.
    /// Представление просит загрузить выбранную вкладку, все вкладки или очистить кэш своими событиями.
    /// </summary>
    public class TabPageController : ITabPageController
    {
        private readonly Action<ITabPageController> _populateInfo;
        private readonly IViewSbor _view;
        private readonly HashSet<int> _loadedPages = new HashSet<int>();
        private Guid _loadedId;
        private HashSet<int> _availablePages;
        private bool _allPages;

        public TabPageController(Action<ITabPageController> populateInfo, IViewSbor view)
        {
            _populateInfo = populateInfo;
            _view = view;
            _view.OnPopulateInfo += (s, e) => Populate();
            _view.OnPopulateInfoAllPages += (s, e) => PopulateAllPages();
            _view.OnClearCache += (s, e) => Clear();
        }

        private Guid CurrentId
        {
            get
            {
                var row = _view.SelectedObject as IGuidKey;
                return row == null ? Guid.Empty : row.Id;
            }
        }

        /// <summary>
        /// Вкладку надо загрузить: она доступна, выбрана (у представления без вкладок — любая;
        /// при загрузке всех — каждая) и ещё не загружена для текущей записи. Ответ «да» отмечает
        /// её загруженной (кроме новой записи).
        /// </summary>
        public bool IsNeedLoadPage(int page)
        {
            var available = _availablePages ?? new HashSet<int>(_view.AvailableTabPages() ?? Enumerable.Empty<int>());
            if (available.Count > 0 && !available.Contains(page))
                return false;

            var selected = _view.GetSelectedTabPage();
            if (!_allPages && selected != -1 && selected != page)
                return false;

            // У всех новых записей один пустой Id: новая запись загружается всегда, кроме смены вкладки
            // при добавлении на уже загруженную (она хранит набранное; вкладку, которую загрузка всех не
            // коснулась, загружает её первый выбор); загруженные вкладки отмечаются и у неё, для IsLoad.
            var id = CurrentId;
            if (id != _loadedId)
            {
                // Вкладки показывают одну запись: загруженное для другой записи уже не на них.
                _loadedPages.Clear();
                _loadedId = id;
            }
            var added = _loadedPages.Add(page);
            return added || id == Guid.Empty && (_allPages || _view.CurrentMode != ControlMode.Add);
        }

        public void Populate()
        {
            _allPages = false;
            _populateInfo(this);
        }

        public void PopulateAllPages()
        {
            _allPages = true;
            try
            {
                _populateInfo(this);
            }
            finally
            {
                _allPages = false;
            }
        }

        public void Clear()
        {
            _loadedPages.Clear();
        }

        public bool IsLoad(Guid id, int page)
        {
            return id == _loadedId && _loadedPages.Contains(page);
        }

        public void SetAvailablePages(IEnumerable<int> availablePages)
        {
            _availablePages = availablePages == null ? null : new HashSet<int>(availablePages);
        }
    }
}
