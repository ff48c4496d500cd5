/*
 * Presents a dialog for choosing a wave. The constructor hooks View_Load to the view's Load event.
 * On load, the code and name columns are set and each DatWaves record is mapped to a
 * WavesDictionaryEntry. On selection, the first id is looked up with DatWaves.Find and its
 * WaveName becomes SelectedName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class WavesDictionaryEntry
    {
        public int Id { get; set; }
        public int WaveCode { get; set; }
        public string WaveName { get; set; }
    };

    public class WavesDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        /// <summary>
        /// Uses CommonDictionaryDialog as the view.
        /// </summary>
        public WavesDictionaryDialogPresenter()
            : this(typeof(CommonDictionaryDialog))
        {
        }

        public WavesDictionaryDialogPresenter(Type form)
            : base(form, false)
        {
            View.Load += View_Load;
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            base.View_OnSelect(sender, e);
            // Cleared first, so an empty argument or an unknown id leaves it empty.
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                // Only the first argument is read, and it must be a boxed int or the cast throws.
                int id = (int)e.Argument[0];
                var wave = DatWaves.Find(id);
                if (wave != null)
                {
                    SelectedName = wave.WaveName;
                }
            }
        }

        protected void View_Load(object sender, EventArgs e)
        {
            var cols = new Dictionary<string, string>
                    {
                        {"WaveCode", "Код"},
                        {"WaveName", "Этап"},
                    };
            View.PopulateColumns(cols);
            var waves = DatWaves.FindAll();
            // Id carries WaveGlobalID, while the grid shows Code as WaveCode. The two values are
            // kept separate, and DatWaves.Find in View_OnSelect is given the id from the argument.
            var res =
                waves.Select(
                    c =>
                    new WavesDictionaryEntry
                        {
                            Id = c.WaveGlobalID,
                            WaveCode = c.Code,
                            WaveName = c.WaveName
                        });
            View.SetSource(res);
        }
    }
}
