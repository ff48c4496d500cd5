/*
 * Specializes the generic presenter for ILoadingForm and RbdForm, adding no behavior of its own.
 */
using System;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public class LoadingFormPresenter : Presenter<ILoadingForm, RbdForm>
	{
        /// <summary>
        /// Hands the given form type unchanged to the base presenter.
        /// </summary>
        public LoadingFormPresenter(Type form) : base(form)
        {
        }
	}
}
