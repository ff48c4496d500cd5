/*
 * Shows the exam-wave dictionary as a read-only grid of wave codes and names, filled once when the
 * view loads.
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

namespace RBD.Client.Forms.Dictionaries.MVP
{
    public class WavesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public WavesDictionaryControlPresenter(Type form) : base(form)
        {
            View.Load += View_Load;
        }

        protected void View_Load(object sender, EventArgs e)
        {
            // Each key names a property of the anonymous rows built below and maps it to its
            // caption, so WaveName here must match the projected property.
            Dictionary<string, string> columns = new Dictionary<string, string>();
            columns.Add("Code", "Код");
            columns.Add("WaveName", "Наименование этапа экзамена");

            View.PopulateColumns(columns);

            HashSet<DatWaves> ents = DatWaves.FindAll();

            // Projects only the two shown fields, in HashSet enumeration order, into the array
            // bound as the grid source.
            var query = ents.Select(x => new { x.Code, x.WaveName });

            View.SetSource(query.ToArray());
        }
    }
}
