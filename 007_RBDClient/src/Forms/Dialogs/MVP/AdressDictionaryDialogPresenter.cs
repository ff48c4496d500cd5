/*
 * Shows a school's addresses in a single-column dictionary dialog and reports the chosen address
 * as the selected name. On view load, it fills the grid with each address converted to an entity
 * that carries its general flag. On selection, the base class handles the event first, then the
 * chosen id is looked up among the same addresses to set the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Forms.Dialogs.Addresses;
using RBD.Client.Forms.Dialogs.Addresses.Utils;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    internal class AdressDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        /// <summary>
        /// Both the grid rows and the selection lookup come from this; only the two-argument
        /// constructor sets it.
        /// </summary>
        private RbdSchools School;

        public AdressDictionaryDialogPresenter()
            : base(typeof(CommonDictionaryDialog))
        {
            View.Load += new System.EventHandler(View_Load);
        }

        public AdressDictionaryDialogPresenter(Type form, RbdSchools school)
            : base(form)
        {
            School = school;
            View.Load += new System.EventHandler(View_Load);
        }

        protected void View_Load(object sender, System.EventArgs e)
        {
            // This is a single column, bound to each AddressEntity's FullName.
            var columns = new Dictionary<string, string>
                      {
                          {"FullName", "Адрес"}
                      };
            View.PopulateColumns(columns);
            View.SetSource<AddressEntity>(School.Addresses.Select(x => x.Address.ToEntity(x.IsGeneral)));
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            base.View_OnSelect(sender, e);
            // Cleared first, so an empty selection or an id not among the school's addresses
            // leaves no earlier name behind.
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                // The selected id is one of the school's addresses; its name is the address as
                // its row shows it.
                var address = School.Addresses.Select(x => x.Address).FirstOrDefault(x => x.Id == (Guid)e.Argument[0]);
                if (address != null)
                {
                    SelectedName = address.ToEntity().FullName;
                }
            }
        }
    }
}
