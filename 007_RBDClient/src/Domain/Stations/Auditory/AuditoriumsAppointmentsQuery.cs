/*
 * Lists the auditoria of one station that belong to a given class parallel, with their counts of
 * usable places and computer places. It also joins each auditorium's appointments on exams held at
 * ExamDate. The constructor fixes all inputs. BeforeGetQuery then fills numbered placeholders {0}
 * to {11}, which add auditorium filters and, behind two feature switches, extra variant and
 * no-print columns. Rows map to AuditoriumsAppointmentOnExam, and the tmp_ columns carry the
 * appointment data.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.Auditory
{
    public class AuditoriumsAppointmentsQuery : ReportBaseQuery<AuditoriumsAppointmentOnExam>
    {
        protected override string Query
        {
            // The SE subquery is left-joined, so an auditorium with no appointment that day still
            // appears with null SE columns, and one appointed to several exams gives one row per
            // exam. The subjects join also adds a row per subject code. Volume counts distinct
            // good places; ComputerVolume counts only places with the Computer type.
            // AppointLimitPotencial takes the appointment's value and falls back to the
            // auditorium's when that value is null. The inner parallels join drops auditoria that
            // have no row for :GiaFromId.
            get { return @"SELECT
                        s.StationID as StationId,
                        a.AuditoriumID AS AuditoryId,
                        a.AuditoriumCode AS AuditoryCode, 
	                    a.AuditoriumName AS AuditoryName,
	                    count(DISTINCT cast(pl.PlacesID AS varchar(38))) AS Volume,
                        count(DISTINCT case when " + SqlHelper.FlagIsSet("pl.PlaceType", ":PlaceTypeComputer") + @" then pl.PlacesID end) as ComputerVolume,
	                    aus.SubjectCode AS tmp_SubjectProf,
	                    SE.StationsExamsID as tmp_StationsExamsID,
                        SE.ExamGlobalID as tmp_ExamGlobalID,
	                    SE.ExamFormatCode As ExamFormatCode,
                        {8}
                        {11}
                        SE.PlacesCount AS tmp_AppliedAuditoriumsPCnt,
                        cast(a.IsLab as integer) as IsLabInt,
                        a.LimitPotencial as LimitPotencial,
                        coalesce(SE.LimitPotencial, a.LimitPotencial) as AppointLimitPotencial,
                        cast(a.VideoControl as integer) as VideoControlInt
                    FROM rbd_Stations s
                    INNER JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0 {2}
                    JOIN rbd_AuditoriumParallels ap on ap.AuditoriumID = a.AuditoriumID
                    LEFT OUTER JOIN rbd_Places pl ON pl.AuditoriumID = a.AuditoriumID AND pl.IsBad = 0 {3}
                    LEFT OUTER JOIN rbd_AuditoriumsSubjects aus ON a.AuditoriumID = aus.AuditoriumID 
                    LEFT OUTER JOIN 
                    (
	                    SELECT se.StationID, 
			                    sa.AuditoriumID, 
			                    sa.PlacesCount, 
			                    ex.ExamGlobalID,
			                    se.StationsExamsID,
                                sa.LimitPotencial,
                                {7}
                                {10}
                                sa.ExamFormatCode
	                    FROM rbd_StationsExams se
	                    INNER JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
	                    JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID
                        {6}
                        {9}
	                    WHERE ex.ExamDate = :ExamDate and se.StationID = :StationID
                    ) SE ON se.StationID = s.StationID AND SE.AuditoriumID = a.AuditoriumID               
                    WHERE s.StationID = :StationID 
                        AND ap.ClassParallelID = :GiaFromId
                        {0} {1} {4} {5}
                    GROUP BY 
                        SE.StationsExamsID,
                        SE.ExamGlobalID,
                        SE.PlacesCount,
                        SE.LimitPotencial,
                        s.StationID,
                        a.AuditoriumID,
                        a.AuditoriumCode, 
	                    a.AuditoriumName,
	                    aus.SubjectCode,
                        SE.ExamFormatCode,
                        {8}
                        {11}
                        a.VideoControl,
                        a.IsLab,
                        a.LimitPotencial"; }
        }

        /// <summary>
        /// Placeholders {2} and {3} sit in join conditions. {2} is on the inner auditorium join, so
        /// it removes auditoria of the wrong form. {3} is on the left places join, so it only
        /// narrows which places are counted: a Gve auditorium with no ordinary places still
        /// appears, with Volume 0.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            if (LimitPotencialRestrict != null)
            {
                // The restriction goes into the SQL text as its integer value; it is not bound as
                // a parameter.
                SetStrParam(0, string.Format(" and a.LimitPotencial = {0}", (int) LimitPotencialRestrict.Value));
            }

            SetStrParam(1, VideoControlOnly, " and a.VideoControl = 1");

            // Only Gve also restricts places and the station's form. Voice restricts the
            // auditorium and the station. Preparation and Written restrict the auditorium only.
            // Any other form adds no form filter.
            if (ExamFormCode == ExamForm.Gve)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Gve));
                SetStrParam(3, " and " + SqlHelper.FlagIsSet("pl.PlaceType", PlaceType.Ordinary));
                SetStrParam(4, " and " + SqlHelper.FlagIsSet("s.ExamForm", ExamForm.Gve));
            }
            else if (ExamFormCode == ExamForm.Voice)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Voice));
                SetStrParam(4, " and " + SqlHelper.FlagIsSet("s.ExamForm", ExamForm.Voice));
            }
            else if (ExamFormCode == ExamForm.Preparation)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Preparation));
            }
            else if (ExamFormCode == ExamForm.Written)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Written));
            }
            // This applies whatever form was chosen: when set, auditoria that carry the Gve flag
            // are dropped.
            SetStrParam(5, ExcludeExecuteVerbal, " and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Gve));

            // {6}, {7} and {8} switch together. The join defines seap, {7} selects VariantName
            // inside SE, and {8} reads it in both the outer select and GROUP BY, which is why each
            // fragment ends with a comma. A missing property row gives an empty name.
            SetStrParam(6, Modules.WithGveVariant, @"LEFT JOIN rbd_StationExamAuditoryProps seap ON seap.StationExamAuditoryID = sa.StationExamAuditoryID AND seap.PropertyType = 0");
            SetStrParam(7, Modules.WithGveVariant, @"COALESCE(seap.PropertyValue, '') VariantName,");
            SetStrParam(8, Modules.WithGveVariant, @"SE.VariantName,");

            // The no-print property follows the same pattern under the alias seap1, so both joins
            // can coexist. A missing row yields NoPrintEvvetia 0. When either feature is off, its
            // column is absent from the result.
            SetStrParam(9, Forms.StuffOrder.TechnologyHelper.ExamTechnologiesFeature, @"LEFT JOIN rbd_StationExamAuditoryProps seap1 ON seap1.StationExamAuditoryID = sa.StationExamAuditoryID AND seap1.PropertyType = 1");
            SetStrParam(10, Forms.StuffOrder.TechnologyHelper.ExamTechnologiesFeature, @"cast(COALESCE(seap1.PropertyValue, '0') as integer) as NoPrintEvvetia,");
            SetStrParam(11, Forms.StuffOrder.TechnologyHelper.ExamTechnologiesFeature, @"SE.NoPrintEvvetia,");
        }

        /// <summary>
        /// StationID, ExamDate and GiaFromId are bound to the SQL; PlaceTypeComputer always
        /// supplies PlaceType.Computer for the ComputerVolume test.
        /// </summary>
        [Parameter] public Guid StationID { get; private set; }
        [Parameter] public PlaceType PlaceTypeComputer => PlaceType.Computer;
        [Parameter] public string ExamDate { get; private set; }
        [Parameter] public int GiaFromId { get; set; }

        /// <summary>
        /// These four have no [Parameter] attribute; they only steer BeforeGetQuery.
        /// </summary>
        public LimitPotencial? LimitPotencialRestrict { get; private set; }
        public bool VideoControlOnly { get; private set; }
        public ExamForm ExamFormCode { get; private set; }
        public bool ExcludeExecuteVerbal { get; private set; }

        public AuditoriumsAppointmentsQuery(Guid stationID, string examDate, 
            LimitPotencial? limitPotencialRestrict, bool videoControlOnly, 
            ExamForm examForm, bool excludeExecuteVerbal, int giaFromId)
        {
            this.StationID = stationID;
            this.ExamDate = examDate;
            this.LimitPotencialRestrict = limitPotencialRestrict;
            this.VideoControlOnly = videoControlOnly;
            this.ExamFormCode = examForm;
            this.ExcludeExecuteVerbal = excludeExecuteVerbal;
            this.GiaFromId = giaFromId;
        }
    }
}
