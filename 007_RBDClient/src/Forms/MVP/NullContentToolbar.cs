/*
 * Null-object toolbar: every action, section and group call is accepted and ignored, so presenters
 * can talk to a toolbar without checking whether one exists. The shared Instance can be used
 * wherever there is no real toolbar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Null pattern для тулбара
    /// </summary>
    class NullContentToolbar : IContentToolbar
    {
		private event Action<EventHandler> _onAction;
        /// <summary>
        /// One static button is shared by all calls to Button, so callers get the same non-null
        /// item for every action.
        /// </summary>
        private static readonly ToolStripButton ToolStripButton = new ToolStripButton();
        public static NullContentToolbar Instance = new NullContentToolbar();

		public void HideElement(ContentToolbarActions action)
		{
		}

    	public void SetAction(ContentToolbarActions action, EventHandler act)
        {}
    	
        public void AddSection(string subName, List<SubPassItem> items)
        {}

        public void AddGroupAction(ContentToolbarActions action, string actionName, EventHandler actionHandler)
       	{}
    		
        public void ClearGroup()
        {}

        /// <summary>
        /// Returns the shared button whatever action is asked for.
        /// </summary>
        public ToolStripItem Button(ContentToolbarActions action)
        {return ToolStripButton;}

        public void AddGroupAction(ContentToolbarActions action, EventHandler actionHandler)
        {}

        public void ButtonEnabled(ContentToolbarActions action, bool enabled)
        {}

        public void ButtonUp(ContentToolbarActions action, bool upButton)
		{}

		public event Action<EventHandler> OnAction
        {
            add { _onAction += value; }
            remove { _onAction -= value; }
        }

        /// <summary>
        /// Calling an action does nothing, so no handler runs.
        /// </summary>
        public void Call(ContentToolbarActions action)
        {}

        public void FixToolbarbuttonVisibility()
        { }

        public void UnsubscribeToolbar()
        { }

        /// <summary>
        /// A plain stored value with no paging behind it.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Reports every element as unchecked.
        /// </summary>
        public bool IsElementChecked(ContentToolbarActions action) { return false; }

        public void DisableGroupActions(bool disable) { }

        public void DisableElement(ContentToolbarActions action) { }
    }
}
