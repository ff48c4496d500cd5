/*
 * Subject-specialization condition for the worker search. A mode combo and a checkable subject
 * list feed BuildParams, which returns a SQL fragment over rbd_StationWorkersSubjects tied to
 * w.StationWorkerID. The fragment ends with "and", and its parameter values go into the dictionary
 * passed in. Bind loads the subjects, and HasChange reports whether any condition is set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// Специализации работника ППЭ: имеющих или не имеющих специализацию по любым или по всем
    /// отмеченным предметам, или без специализаций.
    /// </summary>
    public class WorkerSearchSubjectControl : WorkerSearchSection
    {
        private readonly ComboBox _mode;
        private readonly CheckedListBox _subjects;

        public WorkerSearchSubjectControl()
        {
            // The mode list comes from the WorkerSearchSubjects enum, and its first item starts
            // out selected.
            _mode = AddRow("Условие", EnumCombo(typeof(WorkerSearchSubjects)));
            _subjects = AddRow("Предметы", NameList());
        }

        public override void Bind()
        {
            // Reloading the subjects replaces the list and drops any checks, so Subjects has to be
            // set after Bind.
            Fill(_subjects, DatSubjects.FindNameEntityAll());
        }

        [DefaultValueControl(WorkerSearchSubjects.RegistationAnySubject), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkerSearchSubjects RegistryType
        {
            get { return (WorkerSearchSubjects)EnumValue(_mode); }
            set { SetEnumValue(_mode, (int)value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Subjects
        {
            get { return Checked(_subjects); }
            set { Check(_subjects, value); }
        }

        public override bool HasChange
        {
            // NoSubjects needs no checked subjects, so it counts as a change on its own. Every
            // other mode counts only when at least one subject is checked.
            get { return Subjects.Length > 0 || RegistryType == WorkerSearchSubjects.NoSubjects; }
        }

        public override void ClearForm()
        {
            // Resets to the any-subject mode with nothing checked, which makes HasChange false.
            RegistryType = WorkerSearchSubjects.RegistationAnySubject;
            Subjects = new int[0];
        }

        protected override string BuildParams(IDictionary<string, object> values)
        {
            // any matches a worker who has at least one checked subject; count gives how many
            // distinct checked subjects the worker has. Both use the :wSubjects list parameter.
            const string any = "exists (select 1 from rbd_StationWorkersSubjects wsb where wsb.StationWorkerID = w.StationWorkerID and wsb.SubjectCode in (:wSubjects))";
            const string count = "(select count(distinct wsb.SubjectCode) from rbd_StationWorkersSubjects wsb where wsb.StationWorkerID = w.StationWorkerID and wsb.SubjectCode in (:wSubjects))";
            // This is tested before the subject count, so NoSubjects yields a fragment even with
            // nothing checked, and it adds no parameters.
            if (RegistryType == WorkerSearchSubjects.NoSubjects)
                return " not exists (select 1 from rbd_StationWorkersSubjects wsb where wsb.StationWorkerID = w.StationWorkerID) and ";
            // Every other mode adds nothing to the query when no subject is checked.
            if (Subjects.Length == 0) return string.Empty;
            values["wSubjects"] = Subjects;
            switch (RegistryType)
            {
                // Example: subjects {1, 2, 5} give wSubjectsCount 3, and a worker matches only
                // when the count equals 3, that is, when the worker has all three.
                case WorkerSearchSubjects.RegistationAllSubject:
                    values["wSubjectsCount"] = Subjects.Length;
                    return string.Format(" {0} = :wSubjectsCount and ", count);
                case WorkerSearchSubjects.NotRegistationAnySubject:
                    return string.Format(" not {0} and ", any);
                // Matches workers who have fewer than all the checked subjects, including workers
                // who have none of them.
                case WorkerSearchSubjects.NotRegistationAllSubject:
                    values["wSubjectsCount"] = Subjects.Length;
                    return string.Format(" {0} < :wSubjectsCount and ", count);
                // RegistationAnySubject, and any enum value not listed above, use the exists form.
                default:
                    return string.Format(" {0} and ", any);
            }
        }
    }
}
