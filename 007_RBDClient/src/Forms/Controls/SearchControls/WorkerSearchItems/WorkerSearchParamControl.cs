/*
 * A worker search section with two check lists, positions in the station and education types,
 * which Bind fills from RbdcSWorkerPositions and RbdcEducationTypes as id–name pairs. Each list
 * with checked items adds an IN condition on the worker's own column, with the checked ids as a
 * list parameter. An empty list adds nothing, and the two conditions are ANDed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// Параметры работника ППЭ: должности в ППЭ и образование.
    /// </summary>
    public class WorkerSearchParamControl : WorkerSearchSection
    {
        private readonly CheckedListBox _positions;
        private readonly CheckedListBox _education;

        public WorkerSearchParamControl()
        {
            _positions = AddRow("Должность в ППЭ", NameList());
            _education = AddRow("Образование", NameList());
        }

        public override void Bind()
        {
            // Each record's PrimaryKey and NameField become the ID and Name that the check list
            // shows and returns.
            Fill(_positions, RbdcSWorkerPositions.FindAll().Select(x => (INameEntity<int>)new NameEntity<int> { ID = x.PrimaryKey, Name = x.NameField }));
            Fill(_education, RbdcEducationTypes.FindAll().Select(x => (INameEntity<int>)new NameEntity<int> { ID = x.PrimaryKey, Name = x.NameField }));
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Positions
        {
            get { return Checked(_positions); }
            set { Check(_positions, value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] EducationTypes
        {
            get { return Checked(_education); }
            set { Check(_education, value); }
        }

        public override bool HasChange
        {
            get { return Positions.Length > 0 || EducationTypes.Length > 0; }
        }

        public override void ClearForm()
        {
            // Both lists get the same empty array, which unchecks everything.
            Positions = EducationTypes = new int[0];
        }

        protected override string BuildParams(IDictionary<string, object> values)
        {
            var result = string.Empty;
            if (Positions.Length > 0)
            {
                // A worker matches if its position is any of the checked ones. For example,
                // checking ids 2 and 5 gives this condition with wPositions = [2, 5].
                result += " w.WorkerPositionID in (:wPositions) and ";
                values["wPositions"] = Positions;
            }
            if (EducationTypes.Length > 0)
            {
                result += " w.EducationTypeID in (:wEducation) and ";
                values["wEducation"] = EducationTypes;
            }
            return result;
        }
    }
}
