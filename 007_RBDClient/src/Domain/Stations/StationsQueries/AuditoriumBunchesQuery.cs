/*
 * Loads the auditorium bunches of the given stations that fall on the date of at least one of the
 * given exams. The shared base holds the station ids and exam ids as named query parameters, which
 * the SQL binds to :StationIds and :ExamGlobalIds. Results are mapped into AuditoriumBunchEntity,
 * whose properties mirror the selected columns.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    #region StationEntitiesQueryBase

    public abstract class StationEntitiesQueryBase<T> : ReportBaseQuery<T>
    {
        /// <summary>
        /// Ids are stored as passed, with no copy and no check for null or empty arrays.
        /// </summary>
        protected StationEntitiesQueryBase(int[] examIds, Guid[] stationIds) 
        {
            StationIds = stationIds;
            ExamGlobalIds = examIds;
        }

        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// Protected setter so that derived queries may replace the exam ids after construction;
        /// StationIds can only be set here.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; protected set; }
    }

    #endregion

    #region AuditoriumBunchesQuery

    public class AuditoriumBunchesQuery : StationEntitiesQueryBase<AuditoriumBunchEntity>
    {
        public AuditoriumBunchesQuery(int[] examIds, Guid[] stationIds) : base(examIds, stationIds)
        {
        }

        protected override string Query
        {
            get
            {
                // Bunches are matched by date, not by exam. Because EXISTS is used, a bunch is
                // returned once even when several of the listed exams share its ExamDate.
                return
                    @"SELECT ab.StationID,
	                        ab.AuditoriumBunchID,
	                        ab.BunchName,
	                        ab.BunchDescription,
	                        ab.Priority,
                            ab.BunchType,
                            ab.LimitPotencial,
                            ab.ExamDate
                        FROM orl_AuditoriumBunch ab
                        WHERE ab.StationID IN (:StationIds)
	                        AND EXISTS(SELECT 1
		                        FROM dat_Exams e
		                        WHERE e.ExamDate = ab.ExamDate
			                        AND e.ExamGlobalID IN (:ExamGlobalIds))";
            }
        }
    }

    #endregion

    #region AuditoriumBunchEntity

    /// <summary>
    /// Plain row holder for one bunch. ExamDate stays a string as selected, and Priority, BunchType
    /// and LimitPotencial carry the stored values unchanged.
    /// </summary>
    public class AuditoriumBunchEntity
    {
        private Guid stationId;
        private Guid auditoriumBunchId;
        private string bunchName;
        private int priority;
        private string bunchDescription;
        private AuditoriumBunchType bunchType;
        private LimitPotencial limitPotencial;
        private string examDate;

        #region Свойства

        public Guid StationId
        {
            get { return stationId; }
            set { stationId = value; }
        }

        public Guid AuditoriumBunchId
        {
            get { return auditoriumBunchId; }
            set { auditoriumBunchId = value; }
        }

        public string BunchName
        {
            get { return bunchName; }
            set { bunchName = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public string BunchDescription
        {
            get { return bunchDescription; }
            set { bunchDescription = value; }
        }

        public AuditoriumBunchType BunchType
        {
            get { return bunchType; }
            set { bunchType = value; }
        }

        public LimitPotencial LimitPotencial
        {
            get { return limitPotencial; }
            set { limitPotencial = value; }
        }

        public string ExamDate
        {
            get { return examDate; }
            set { examDate = value; }
        }

        #endregion
    }

    #endregion
}
