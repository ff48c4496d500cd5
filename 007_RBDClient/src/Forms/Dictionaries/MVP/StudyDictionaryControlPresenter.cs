/*
 * Shows the study-form dictionary as a read-only two-column grid. When the view loads, it defines
 * the columns, reads every RbdcStudy record and binds each record's Code and Name to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;
using RBD.Client.MVP;
using RBD.Client.Domain;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Client.Forms.Dialogs;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    public class StudyDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public StudyDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
        }

        protected void View_Load(object sender, EventArgs e)
        {
            // Keys are the property names of the projected rows and values are the Russian column
            // captions, so each key must match a property selected below.
            Dictionary<string,string> columns = new Dictionary<string, string>();
            columns.Add("Code","Код");
            columns.Add("Name", "Наименование формы обучения");

            View.PopulateColumns(columns);

            HashSet<RbdcStudy> ents = RbdcDictionary<RbdcStudy>.FindAll();

            var query = ents.Select(x => new { x.Code, x.Name });

            View.SetSource(query.ToArray());
        }
    }
}
