/*
 * Presents a school's addresses in a common dictionary dialog and, on selection, builds a display
 * name for the chosen row. The constructors wire View_Load to the view's Load event, so School
 * must be set before the form loads. View_Load defines the single column and binds the rows, and
 * View_OnSelect runs after the base selection handling.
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
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;

namespace RBD.Client.Forms.Dialogs.MVP
{
    internal class AdressDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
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
            var columns = new Dictionary<string, string>
                      {
                          {"FullName", "Адрес"}
                      };
            View.PopulateColumns(columns);
            // Each school address link is turned into an AddressEntity with ToEntity, passing its
            // IsGeneral flag.
            View.SetSource<AddressEntity>(School.Addresses.Select(x => x.Address.ToEntity(x.IsGeneral)));
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            base.View_OnSelect(sender, e);
            // Cleared first so an empty selection or a school that is not found leaves no stale
            // name.
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                // The HQL aliases X1 and X2 let AliasToBean fill the Tuple's properties by name;
                // e.g. code 15 and name "Lyceum" yield SelectedName "15-Lyceum".
                var query = new ScalarQuery<RBD.Client.Common.Entity.Tuple<int, string>>(typeof(RbdAddress), "select SchoolCode as X1, SchoolName as X2 from RbdSchools where Id=:id");
                query.SetParameter("id", (Guid)e.Argument[0]);
                query.SetResultTransformer(Transformers.AliasToBean<RBD.Client.Common.Entity.Tuple<int, string>>());
                var school = query.Execute();
                if (school != null)
                {
                    SelectedName = string.Format("{0}-{1}", school.X1, school.X2);
                }
            }
        }
    }
}
