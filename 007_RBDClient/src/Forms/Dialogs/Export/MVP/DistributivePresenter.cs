/*
 * Presenter for the distributive view. On Load it fills in the captions and picks a window title
 * from the key's flags. It turns OnCreate into a FolderService.CreateDistributive call on the
 * chosen path, and it forwards global progress events to the view's progress bar while the dialog
 * is open.
 */
using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    class DistributivePresenter : Presenter<IDistributiveView, UserControlBase>
    {
        public DistributivePresenter(Type form)
            : base(form)
        {
            View.Load += delegate
            {
                View.LabelInfoText = "Выберите папку для сохранения дистрибутива:";

                View.ButtonOKText = "Создать дистрибутив";

                View.ButtonCancelText = "Закрыть";

                // When neither flag is set, the title is left empty.
                if (ServicesPresenter.Key.IsValnoren)
                    View.TitleText = "Создание дистрибутива МСУ/ОО";
                else if (ServicesPresenter.Key.IsMoyo)
                    View.TitleText = "Создание дистрибутива ОО";
                else
                    View.TitleText = "";
            };

            View.OnCreate += delegate
            {
                if (!string.IsNullOrEmpty(View.Path))
                {
                    ServicesPresenter.FolderService.CreateDistributive(View.Path);
                }
            };

            // The subscription is made at Load, when ParentForm exists. It is removed on Closing
            // so the shared progress event stops calling this presenter after the dialog is gone.
            View.Load += delegate
            {
                ServicesPresenter.ProgressBar.OnProgressBarChange += ProgressBar_OnProgressBarChange;
                View.ParentForm.Closing +=
                    delegate { ServicesPresenter.ProgressBar.OnProgressBarChange -= ProgressBar_OnProgressBarChange; };
            };
        }
        void ProgressBar_OnProgressBarChange(Type T, string ControlID, CustomEventArgs<int> e)
        {
            // Progress events are shared by all views, so any event whose source type differs from
            // this view's type is ignored.
            if (T != CurrentView.GetType()) return;

            View.SetProgress = e.Argument;
        }
    }
}
