/*
 * A DevExpress toolbar control that maps each ContentToolbarActions value to a bar item and an
 * optional handler, and passes that handler to OnAction subscribers when the action fires.
 * ToolBarInit builds the action table with empty handlers. Presenters then attach handlers with
 * SetAction, AddGroupAction or AddSection, and FixToolbarbuttonVisibility shows only the entries
 * that have one. OnLoad tags the fixed buttons with their actions so one click handler can route
 * them through Call. The page size is kept as edit-item text holding a number and a suffix, which
 * is parsed back by keeping only its digits.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;
using RBD.Client.Forms.MVP;

namespace RBD.Client.Forms
{
    public partial class ContentFormToolBar : DevExpress.XtraEditors.XtraUserControl, IContentToolbar
	{
        /// <summary>
        /// Upper bound for the page size. ParsePageSize clamps to it, and a digit string too long
        /// for an int also becomes this value.
        /// </summary>
        private const int MaxPageSize = 2000;
        #region Private fields

        /// <summary>
        /// Last page size that raised PagerPageSizeChanged, starting at 0, so that re-entering the
        /// same number raises nothing. The PageSize setter does not update it.
        /// </summary>
        private int _currentPageSize;

        #endregion

		public ContentFormToolBar()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the action table holds the designer-created
            // items.
            ToolBarInit();
        }

        protected override void OnLoad(EventArgs e) {
            // Tags are assigned before clicks are wired, so BarButtonItem_ItemClick can read the
            // action. Buttons without an action tag are subscribed too but are skipped there.
            BindActions();
            foreach (Object item in barManager1.Items) {
                if (item is BarButtonItem) {
                    (item as BarButtonItem).ItemClick += this.BarButtonItem_ItemClick;
                }
            }
            pageSizeBarEditItem.EditValueChanged += this.barEditItem3_EditValueChanged;
            base.OnLoad(e);
        }

        private void barEditItem3_EditValueChanged(object sender, EventArgs e) {
            // The text is always rewritten to its normalized form. For example, typed "abc50x"
            // parses to 50 and is shown as "50 записей", and typed "5000" becomes 2000.
            var newPageSize = ParsePageSize(pageSizeBarEditItem.EditValue as string);
            SetPagerSize(newPageSize);
            // Zero means the text had no digits. The text still shows 0, but no event is raised.
            if (newPageSize > 0&& _currentPageSize != newPageSize) {
                _currentPageSize = newPageSize;
                Call(ContentToolbarActions.PagerPageSizeChanged);
            }
        }

        private int ParsePageSize(string text)
        {
            if (text == null)
                return 0;

            // Digits are collected from anywhere in the text, so "1 0 0" gives 100 and "a1b2"
            // gives 12.
            var numericChars = text.Where(System.Char.IsDigit).ToArray();
            int parsed;
            // If the digits do not parse, for example "99999999999", which exceeds int, the result
            // is MaxPageSize.
            int result = numericChars.Any() ? (Int32.TryParse(new string(numericChars), out parsed) ? parsed : MaxPageSize) : 0;

            return Math.Min(result, MaxPageSize);
        }

        private void BindActions()  {
            // PagerPageSizeChanged gets no tag, because it is raised from the edit-value handler
            // instead of a click.
            ShowBlockedByDateButtonItem.Tag = ContentToolbarActions.ShowBlockedByDate;
            showDropoutButtonItem.Tag = ContentToolbarActions.ShowRemoved;
            printBarButtonItem.Tag = ContentToolbarActions.Print;
            xlsBarButtonItem.Tag = ContentToolbarActions.ExportExcel;
            findBarButtonItem.Tag = ContentToolbarActions.Search;
            clearFilterBarButtonItem.Tag = ContentToolbarActions.FilterClear; 
            csvBarButtonItem.Tag = ContentToolbarActions.FindParticipantByCsv; 
            findDoubleBarButtonItem.Tag = ContentToolbarActions.FindDuplicates;
            massBarButtonItem.Tag = ContentToolbarActions.MassInput;
            fontMinusBarButtonItem.Tag = ContentToolbarActions.FontMinus;
            fontStdBarButtonItem.Tag = ContentToolbarActions.FontDefault;
            fontPlusBarButtonItem.Tag = ContentToolbarActions.FontPlus;
        }

        void BarButtonItem_ItemClick(object sender, ItemClickEventArgs e) {
            if (e.Item.Tag is ContentToolbarActions) {
                ContentToolbarActions action = (ContentToolbarActions) e.Item.Tag;
                Call(action);
            }
        }

		#region IContentToolbar Members

        /// <summary>
        /// Subscribers receive the handler registered for the action. It is null when nothing was
        /// attached, because Call does not check it.
        /// </summary>
        public event Action<EventHandler> OnAction;

        public void DisableGroupActions(bool disable) {
            groupBarSubItem.Enabled = !disable;
        }

        public int PageSize {
            // Reads the displayed text, not _currentPageSize.
            get { return GetPagerSize(); }
            set { SetPagerSize(value); }
        }

        #endregion

        private int GetPagerSize()
        {
            var pageSize = ParsePageSize(pageSizeBarEditItem.EditValue as string);
            return Math.Max(pageSize, 0);
        }

        private void SetPagerSize(int pageSize) {
            // Detaching the handler stops the assignment below from re-entering
            // barEditItem3_EditValueChanged.
            pageSizeBarEditItem.EditValueChanged -= barEditItem3_EditValueChanged;
            pageSizeBarEditItem.EditValue = (String.Format("{0} записей", pageSize));
            pageSizeBarEditItem.EditValueChanged += barEditItem3_EditValueChanged;
        }

        /// <summary>
        /// Pairs a bar item with the handler for its action. Visible maps to the Always and Never
        /// visibility states.
        /// </summary>
        private class MyMenuItem
        {
            public MyMenuItem(BarItem item, EventHandler handler)
            {
                this.Item  = item;
                this.Handler = handler;
            }

            public BarItem Item { get; set; }
            public EventHandler Handler { get; set; }
            public bool Visible
            {
                get { return Item.Visibility == BarItemVisibility.Always; }
                set { Item.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
            }
        }

        /// <summary>
        /// Keyed by action. The indexer lookups in IsElementChecked, Call, ButtonUp and
        /// ButtonEnabled throw KeyNotFoundException for an unregistered action.
        /// </summary>
        Dictionary<ContentToolbarActions, MyMenuItem> _toolbarActions;
        
        private void ToolBarInit()
        {
            // Every entry starts with a null handler. ClearGroup calls this again, which drops all
            // handlers and any dynamically added group actions.
            this._toolbarActions = new Dictionary<ContentToolbarActions, MyMenuItem>{
                { ContentToolbarActions.PagerPageSizeChanged, new MyMenuItem(pageSizeBarEditItem, null) },
                { ContentToolbarActions.FilterClear, new MyMenuItem(clearFilterBarButtonItem, null) },
                { ContentToolbarActions.FindDuplicates, new MyMenuItem(findDoubleBarButtonItem, null) },
                { ContentToolbarActions.FindParticipantByCsv, new MyMenuItem(csvBarButtonItem, null) },
                { ContentToolbarActions.Print, new MyMenuItem(printBarButtonItem, null) },
                { ContentToolbarActions.FontMinus, new MyMenuItem(fontMinusBarButtonItem, null) },
                { ContentToolbarActions.FontDefault, new MyMenuItem(fontStdBarButtonItem, null) },
                { ContentToolbarActions.FontPlus, new MyMenuItem(fontPlusBarButtonItem, null) },
                { ContentToolbarActions.MassInput, new MyMenuItem(massBarButtonItem, null) },
                { ContentToolbarActions.ShowRemoved, new MyMenuItem(showDropoutButtonItem, null) },
                { ContentToolbarActions.ShowBlockedByDate, new MyMenuItem(ShowBlockedByDateButtonItem, null) },
                { ContentToolbarActions.Search, new MyMenuItem(findBarButtonItem, null) },
                { ContentToolbarActions.ExportExcel, new MyMenuItem(xlsBarButtonItem, null) },
            };
        }

        public bool IsElementChecked(ContentToolbarActions action)
        {
            var item = _toolbarActions[action];
            // Only button-type items have a Down state, so the page-size edit item always reports
            // false.
            var button = item != null ? item.Item as BarBaseButtonItem : null;
            return button != null ? button.Down : false;
        }

        public void Call(ContentToolbarActions action)
        {
            var item = _toolbarActions[action];

            if (item != null && OnAction != null)
                OnAction(item.Handler);
        }

        public void HideElement(ContentToolbarActions action) {
        // Removes the handler and hides the item. A missing action is ignored.
        if (_toolbarActions.ContainsKey(action)) {
                if (_toolbarActions[action].Handler != null) {
                    _toolbarActions[action].Handler = null;
                }
                if (_toolbarActions[action].Visible) {
                    _toolbarActions[action].Visible = false;
                }
            }
        }

        public void DisableElement(ContentToolbarActions action) {
            if (_toolbarActions.ContainsKey(action)) {
                if (_toolbarActions[action].Item.Enabled) {
                    _toolbarActions[action].Item.Enabled = false;
                }
            }
        }

        public void SetAction(ContentToolbarActions action, System.EventHandler act)
        {
            if(_toolbarActions.ContainsKey(action))
            {
                // A handler is set only when none exists, so a second SetAction for the same
                // action keeps the first handler. AddGroupAction, by contrast, combines handlers.
                if( _toolbarActions[action].Handler == null){
                    _toolbarActions[action].Handler = _toolbarActions[action].Handler + act;
                }
                if (  !_toolbarActions[action].Visible){
                    _toolbarActions[action].Visible = true;
                }
            }
        }


        /// <summary>
        /// Builds a submenu named subName. Actions already in the table get the extra handler
        /// combined into their multicast delegate, and new actions get a button in this submenu.
        /// </summary>
        public void AddSection(String subName, List<SubPassItem> items) {
            BarSubItem bsi = new BarSubItem();
            bsi.Caption = subName;

            foreach (var item in items) {

                // Stops at the first LastItem entry. The submenu is then not attached, although
                // entries handled before it are already registered.
                if (item.Action == ContentToolbarActions.LastItem) {
                    //group actions are not allowed to be shown when this flag is set
                    return;
                }


                if (_toolbarActions.ContainsKey(item.Action)) {
                    var itm = _toolbarActions[item.Action];
                    itm.Handler = itm.Handler + item.ActionHandler;
                }
                else {
                    BarButtonItem barSubItem = new BarButtonItem(barManager1, item.ActionName);
                    // Copied into a local so each lambda captures its own action.
                    var action = item.Action;
                    bsi.AddItem(barSubItem);
                    // Clicks go through Call, so OnAction receives the handler current at click
                    // time.
                    barSubItem.ItemClick += (o, e) => Call(action);
                    var mi = new MyMenuItem(barSubItem, item.ActionHandler);
                    this._toolbarActions.Add(item.Action, mi);
                }
            }
            // The submenu is added even when items is empty.
            groupBarSubItem.AddItem(bsi);
        }

        public void AddGroupAction(ContentToolbarActions action, string actionName, EventHandler actionHandler)
        {
            if (action == ContentToolbarActions.LastItem) {
                //action cannot be shown after this flag was set
                return;
            }

            if (_toolbarActions.ContainsKey(action)) {
                var curItem = _toolbarActions[action];
                // Delegates are combined with +, so adding the same handler twice makes it run
                // twice.
                curItem.Handler = curItem.Handler + actionHandler;
            }
            else {
                var barSubItem = new BarButtonItem(barManager1, actionName);
                groupBarSubItem.AddItem(barSubItem);
                barSubItem.ItemClick += (o, e) => Call(action);
                this._toolbarActions.Add(action, new MyMenuItem(barSubItem, actionHandler));
            }
        }

		public void AddGroupAction(ContentToolbarActions action, EventHandler actionHandler)
		{
            // The caption comes from the action's GetDescription.
            AddGroupAction(action, action.GetDescription(), actionHandler);
		}

		public void ClearGroup()
		{
            // The table is reset first, and the menu links are cleared afterwards.
            ToolBarInit();
			groupBarSubItem.ClearLinks();
		}

        public void ButtonUp(ContentToolbarActions action, bool upButton) {
            BarItem btn = _toolbarActions[action].Item; ;
            if (btn != null && btn is BarBaseButtonItem) {
                (btn as BarBaseButtonItem).Down = !upButton;
            }
        }

        public void ButtonEnabled(ContentToolbarActions action, bool enabled) {
            BarItem btn = _toolbarActions[action].Item; ;
            if (btn != null) {
                btn.Enabled = enabled;
            }
        }

        public void FixToolbarbuttonVisibility() {
            // The group menu stays hidden unless at least one of its items ends up visible.
            groupBarSubItem.Visibility = BarItemVisibility.Never;
            foreach (var item in _toolbarActions) {
                // Visibility depends only on having a handler, so call this after all handlers are
                // registered.
                var isVisible = item.Value.Handler != null;
                if (isVisible && groupBarSubItem.ContainsItem(item.Value.Item)) {
                    groupBarSubItem.Visibility = BarItemVisibility.Always;
                }
                item.Value.Visible = isVisible;
            }
        }

        public void UnsubscribeToolbar() {
            // The lambda nulls each entry's handler. Items keep their current visibility until
            // FixToolbarbuttonVisibility recomputes it.
            _toolbarActions.Do(x => x.Value.Handler = null);
        }
    }
}
