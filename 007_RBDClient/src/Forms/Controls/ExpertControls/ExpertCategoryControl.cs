/*
 * Wraps a category drop-down and a third-check checkbox as one editor. Its properties read and
 * write the two controls directly, and every change of the drop-down's value is forwarded to
 * subscribers of OnChangeCategory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.ExpertControls
{
	public partial class ExpertCategoryControl : UserControl
	{
		public ExpertCategoryControl()
		{
			InitializeComponent();

            lookUp_ExpertCategories.EditValueChanged += LookUpExpertCategoriesOnEditValueChanged;		    
		}

	

		public bool ThirdVerifyAcc
		{
			get { return chb_ThirdVerifyAcc.Checked; }
			set { chb_ThirdVerifyAcc.Checked = value; }
		}

		public bool AllowedThirdVerifyAcc
		{
			set { chb_ThirdVerifyAcc.Properties.ReadOnly = !value; }
		}

		public int? SelectedExpertCategory
		{
			// Unboxing to int? gives null when the drop-down holds no value.
			get { return (int?)lookUp_ExpertCategories.EditValue; }
			set { lookUp_ExpertCategories.EditValue = value; }
		}

		public List<INameEntity<int>> ExpertCategoriesList
		{
			set { lookUp_ExpertCategories.Bind(value); }			
		}

	    private void LookUpExpertCategoriesOnEditValueChanged(object sender, EventArgs eventArgs)
	    {
	       select.Invoke();
	    }

	    /// <summary>
	    /// Starts with an empty handler so that the Invoke in the change handler has a target even
	    /// when nobody has subscribed.
	    /// </summary>
	    private event Action select = () => {};
        public event Action OnChangeCategory
	    {
	        add { select += value; }
	        remove { select -= value; }
	    }
	}
}
