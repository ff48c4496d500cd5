/*
 * Lets a selector drive a dictionary dialog form and read back what the user picked. The
 * constructor subscribes View_OnSelect to the view's OnSelect event, and that handler replaces
 * Selections with the chosen objects. Write-only properties pass settings such as multiselect,
 * title, focus row and visibility straight to the view or form without keeping a copy.
 * SelectedName and UndefinedText are only stored; nothing in this class reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using System.Windows.Forms;



namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Dictionary dialog presenter behind a DictionarySelector (IDictionaryPresenter): the dialog's
    /// view T is ICommonDictionaryDialog or one derived from it.
    /// </summary>
    public class BaseDictionaryDialogPresenter<T> : Presenter<T, Form>, IDictionaryPresenter
        where T : class, ICommonDictionaryDialog
    {
        private List<object> _selections;
        private string _selectedName;
        private string _undefinedText;

        public BaseDictionaryDialogPresenter(Type form) : this(form, false)
        {
            
        }
       
        /// <summary>
        /// Selections starts as an empty list, so callers get an empty list rather than null before
        /// any OnSelect; each time the form is shown the grid takes focus.
        /// </summary>
        public BaseDictionaryDialogPresenter(Type form, bool showAppayButton) : base(form)
        {
            Selections = new List<object>();
            View.OnSelect += View_OnSelect;
            View.ShowAppayButton = showAppayButton;
            CurrentView.Shown += (o, e) => View.Grid.Focus();
        }

        public List<object> Selections
        {
            get { return _selections; }
            set { _selections = value; }
        }

        public string SelectedName
        {
            get { return _selectedName; }
            set { _selectedName = value; }
        }

        /// <summary>
        /// Empty virtual hook for derived presenters to override.
        /// </summary>
        public virtual void SetDisplayText()
        {
        }

        public string UndefinedText
        {
            get { return _undefinedText; }
            set { _undefinedText = value; }
        }

        public List<object> ObjectsList
        {
            get { return View.ObjectsList; }
        }

        public bool AllowMultiselect
        {
            set { View.AllowMultiselect = value; }
        }

        public string FormTitle
        {
            set { View.FormTitle = value; }
        }

        public object SetFocusRow
        {
            set { View.SetFocusRow = value; }
        }

        public bool Visible
        {
            set { CurrentView.Visible = value; }
        }

        /// <summary>
        /// A null argument leaves the earlier Selections as they were; otherwise the array becomes
        /// a new list, so picking two rows yields a two-item list that replaces any earlier one.
        /// </summary>
        public virtual void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            if (e.Argument != null)
            {
                Selections = e.Argument.ToList();
            }

        }
    }
}
