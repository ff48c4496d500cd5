/*
 * Keeps a dictionary selector in step with a government/area switch on the view and stores the
 * chosen ids for each mode. The constructor subscribes to the selector's select and click events
 * and to the view's switch change, builds one dialog presenter per mode, starts both id arrays
 * empty, pins non-VALNOREN users to their own government, then pushes the filter to the view.
 * Picks come back through Selector_OnSelect into Governments or Areas and are re-raised as
 * OnSelect. UpdateFilter sends the current mode's title, dialog presenter and stored ids back to
 * the selector.
 */
using System;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;

namespace RBD.Client.Forms.Controls.ControlCommon.MVP
{
    public class MoyoAteDictionarySelectorPresenter
    {
        private IMoyoAteDictionarySelector _view;
        private DictionarySelector Selector { get { return _view.Selector; } }

        public event EventHandler OnSelect;

        private GovernmentsDictionaryDialogPresenter _governmentsPresenter;
        private AreasDictionaryDialogPresenter _areasPresenter;
                          
        private ExamMainFilterType FilterType
        {
            get { return _view.SelectorType; }
        }

        public MoyoAteDictionarySelectorPresenter(IMoyoAteDictionarySelector view)
        {
            _view = view;
            Selector.OnSelect += Selector_OnSelect;
            // Each click re-applies the current mode's title, presenter and stored ids, so the
            // selector shows what this presenter holds.
            Selector.OnClick += (a, b) => UpdateFilter();
            // Switching mode only swaps which stored array is shown; neither array is cleared
            // until the next selection.
            _view.OnGovernmentAreaChange += (a, b) => UpdateFilter();
            _governmentsPresenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, false);
            _areasPresenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, false);
            // Both arrays start empty so UpdateFilter never hands null to SetSelectedValue.
            Governments = new Guid[] { };
            Areas = new Guid[] { };

            // Init must run before UpdateFilter so a non-VALNOREN user is already fixed to the
            // government list with their own id.
            Init();

            UpdateFilter();
        }

        public void Init()
        {
            // Non-VALNOREN users get no choice: the control is hidden and the filter is pinned to
            // their own MOYOId.
            if (!Key.IsValnoren)
            {
                _view.Visible = false;
                _view.SelectorType = ExamMainFilterType.Government;
                // Init itself does not refresh the selector; the constructor's later UpdateFilter
                // call is what shows this pinned id.
                Governments = new[] { Key.MOYOId };
            }
        }

        /// <summary>
        /// Replaces Governments only, leaves Areas as they are, and refreshes without raising
        /// OnSelect.
        /// </summary>
        public void SetGovernmentIds(Guid[] ids)
        {
            Governments = ids;
            UpdateFilter();
        }

        public Guid[] Governments { get; private set; }
        public Guid[] Areas { get; private set; }
       
       
        /// <summary>
        /// A pick in one mode clears the other array. For example, choosing two governments gives
        /// Governments = [g1, g2] and Areas = []. Cast&lt;Guid&gt; requires every selection to be a
        /// boxed Guid.
        /// </summary>
        private void Selector_OnSelect(object sender, EventArgs e)
        {
            switch (FilterType)
            {

                case ExamMainFilterType.Government:
                    Governments = Selector.Selections.Cast<Guid>().ToArray();
                    Areas = new Guid[] { };
                    break;
                case ExamMainFilterType.Area:
                    // Area selection keeps the user's own government when not VALNOREN, so the scope
                    // never widens beyond it.
                    Governments = Key.IsValnoren ? new Guid[] { } : new[] {Key.MOYOId};
                    Areas = Selector.Selections.Cast<Guid>().ToArray();
                    break;
            }

            // Re-raised with the presenter as sender and the selector's original event args.
            if (OnSelect != null)
                OnSelect(this, e);
        }

        /// <summary>
        /// For any FilterType other than the two cases, the presenter last assigned stays in place
        /// and is used below.
        /// </summary>
        private void UpdateFilter()
        {
            switch (FilterType)
            {
                case ExamMainFilterType.Government:
                    Selector.Title = "Справочник МСУ";
                    Selector.Presenter = _governmentsPresenter;
                    Selector.SetSelectedValue(Governments);
                    break;
                case ExamMainFilterType.Area:
                    Selector.Title = "Справочник АТЕ";
                    Selector.Presenter = _areasPresenter;
                    Selector.SetSelectedValue(Areas);
                    break;
            }
            // SetDisplayText must run before SelectedName is read, so the text shown matches the
            // ids just set.
            Selector.Presenter.SetDisplayText();
            Selector.Text = Selector.Presenter.SelectedName;
        }

        /// <summary>
        /// Resolved from the container on every access, not cached.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
