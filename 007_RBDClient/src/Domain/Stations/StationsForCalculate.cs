using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.Private.Queryes;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Запрос ППЭ для расчета.
    /// </summary>
    public class StationsForCalculate : ReportBaseQuery<StationAppointmentCalculateItem>
    {
        // ID экзаменов (глобальные).
        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        //Идентификаторы округов
        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        //Идентификаторы регионов
        [Parameter]
        public Guid[] AreaIds { get; set; }

        /// <summary>
        /// Только PPE c аудиториями для лиц с ограниченными возможностями здоровья
        /// </summary>
        [Parameter]
        public bool LimitAuditoriumsOnly { get; set; }


        /// <summary>
        ///  Только ППЭ с лабораториями.
        /// </summary>
        [Parameter]
        public bool OnlyStationsWithLab { get; set; }

        /// <summary>
        /// Запрос.
        /// </summary>
        protected override string Query
        {
            // The SQL text lives in resources. Placeholders {0} to {6} there must match the
            // fragments set in BeforeGetQuery.
            get { return Queryes.StationPlanningResource.StationsForCalculateQuery; }
        }

        /// <summary>
        /// Перед отправкой запроса.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            // GovernmentIds and AreaIds have no default here, so null arrays fail at Any(); set
            // them to empty arrays to turn the filters off.
            SetStrParam(0, GovernmentIds.Any(), " and s.GovernmentID in (:GovernmentIds)");
            SetStrParam(1, AreaIds.Any(), " and s.AreaID in (:AreaIds)");
            SetStrParam(2, LimitAuditoriumsOnly, " and a.LimitPotencial = 1 ");
            SetStrParam(3, OnlyStationsWithLab, " and a.IsLab = 1 ");
            // Fragments 4 to 6 are always filled. They test ExamForm bit flags on the classroom,
            // so their placement in the resource SQL decides which classroom forms get counted.
            SetStrParam(4, SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Sppe));
            SetStrParam(5, SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Fbs));
            SetStrParam(6, SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Sppe));
        }
    }
}
