/*
 * Presents a dialog that lists stations, with optional multi-selection, and builds display text
 * for the stations that were picked. The constructors store the government, area and school
 * filters and hook View_Load to the view's Load event. The filters are read only when the station
 * list is loaded. SetDisplayText queries code and name for the selected Guids and joins them. A
 * subclass replaces the load step and lists only stations with participants for the chosen exams,
 * with a count for each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class StationsDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        /// <summary>
        /// Set only by the four-argument constructor. The other constructors leave Guid.Empty, and
        /// that value is still passed to FindAllEx.
        /// </summary>
        private readonly Guid School;

        private Guid[] _governmentIds;
        public Guid[] GovernmentIds
        {
            get { return _governmentIds; }
            set { _governmentIds = value; }
        }

        private Guid? _areaId;
        public Guid? AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        /// <summary>
        /// Uses CommonDictionaryDialog as the view with no filters, so GovernmentIds and AreaId
        /// stay null.
        /// </summary>
        public StationsDictionaryDialogPresenter()
            : this(typeof(CommonDictionaryDialog))
        {
        }

        public StationsDictionaryDialogPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
        }

        public StationsDictionaryDialogPresenter(Type form, Guid[] governmentIds, Guid? areaId, Guid school)
            : base(form)
        {
            School = school;
            GovernmentIds = governmentIds;
            AreaId = areaId;
            View.Load += View_Load;
        }

        /// <summary>
        /// Builds "code-name" pairs separated by "; " for the current Selections. Two stations, 101
        /// "North" and 102 "South", give "101-North; 102-South". The order follows the query
        /// results, which have no ordering clause.
        /// </summary>
        public override void SetDisplayText()
        {
            SelectedName = "";
            // A null or empty selection returns before any query runs and leaves SelectedName as
            // "".
            if (Selections == null)
                return;
            if (Selections.Count <= 0)
                return;
            var query = new SimpleQuery<Common.Entity.Tuple<Guid, int, string>>(typeof(RbdStations), @"select Id as X1, StationCode as X2, StationName as X3 from RbdStations where Id in (:id)");
            // Selections must hold Guids, or Cast throws.
            query.SetParameterList("id", Selections.Cast<Guid>().ToArray());
            query.SetResultTransformer(Transformers.AliasToBean(typeof(Common.Entity.Tuple<Guid, int, string>)));
            var names = query.Execute();
            foreach (var item in names)
            {
                // A row whose Id is Guid.Empty shows UndefinedText instead of a code and name.
                if (item.X1 != Guid.Empty)
                {
                    SelectedName += item.X2 + "-" + item.X3 + "; ";
                }
                else
                {
                    SelectedName += UndefinedText + "; ";
                }
            }
            // Drops the trailing separator left after the last item.
            if (SelectedName.EndsWith("; "))
                SelectedName = SelectedName.Substring(0, SelectedName.Length - 2);
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            // The base handler runs first. SetDisplayText then builds the text from Selections,
            // not from e.Argument. The argument only decides whether the text is rebuilt.
            base.View_OnSelect(sender, e);
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                SetDisplayText();
            }
        }

        /// <summary>
        /// This method is virtual, so a subclass can replace the whole load step, including the
        /// columns and the source.
        /// </summary>
        protected virtual void View_Load(object sender, EventArgs e)
        {
            var cols = new Dictionary<string, string>
                    {
                        {"StationCode", "Код"},
                        {"GovernmentCode", "Код МСУ"},
                        {"AreaCode", "Код АТЕ"},
                        {"StationName", "Наименование"},
                    };
            View.PopulateColumns(cols);
            // The third filter is always null here. School is Guid.Empty unless the four-argument
            // constructor set it.
            var stations = RbdStations.FindAllEx(GovernmentIds, AreaId, null, School);
            var res =
                stations.Select(
                    c =>
                    new StationsDictionaryEntry
                        {
                            Id = c.Id,
                            StationCode = c.StationCode,
                            GovernmentCode = c.GovernmentCode,
                            AreaCode = c.AreaCode,
                            StationName = c.StationName,
                            Choose = false
                        });
            View.SetSource(res);
        }
    }

    /// <summary>
    /// Lists only stations that have participant records for SelectedExams. Stations with no such
    /// records do not appear.
    /// </summary>
    public class StationWithAppointmentParticipantDictionaryDialogPresenter : StationsDictionaryDialogPresenter
    {
        public int[] SelectedExams { get; private set; }
        
        /// <summary>
        /// Calls base(form), which hooks View_Load. Because the method is virtual, the override
        /// below is the one that runs. The government, area and school filters are not used by this
        /// load.
        /// </summary>
        public StationWithAppointmentParticipantDictionaryDialogPresenter(Type form, int[] selectedExams)
            : base(form)
        {
            SelectedExams = selectedExams;
        }

        protected override void View_Load(object sender, EventArgs e)
        {
            var cols = new Dictionary<string, string>
                    {
                        {"StationCode", "Код"},
                        {"ShortName", "Наименование"},
                        {"StationParticipantCount", "Распределенные участники"},
                    };
            View.PopulateColumns(cols);

            var participantOnStations = RbdParticipantsExamsOnStation.FindAllByExams(SelectedExams);

            // Groups with the station object's default equality. Count is the number of
            // participant-exam records at a station, so a participant seen in two selected exams
            // there adds two.
            var groupByStation = participantOnStations.GroupBy(item => item.StationExam.Station);

            var result = groupByStation.Select(groupItem => new StationEntry
                                                                {
                                                                    Id = groupItem.Key.Id, 
                                                                    Choose = false,
                                                                    StationCode = groupItem.Key.StationCode,
                                                                    ShortName = groupItem.Key.StationName, 
                                                                    StationParticipantCount = groupItem.Count()
                                                                });
            View.SetSource(result);

        }
    }

    /// <summary>
    /// Row shape for the subclass grid. Id and Choose are not in its column list.
    /// </summary>
    public class StationEntry
    {
        public Guid Id { get; set; }
        public bool Choose { get; set; }
        public int StationCode { get; set; }
        public string ShortName { get; set; }
        public long StationParticipantCount { get; set; }
    }
}
