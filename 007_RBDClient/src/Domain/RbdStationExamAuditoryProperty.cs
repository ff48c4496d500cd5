using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Свойство отвода участника на станцию
    /// </summary>
    [ActiveRecord("rbd_StationExamAuditoryProps", Lazy = true)]
    public class RbdStationExamAuditoryProperty : BaseGuidCreateDate<RbdStationExamAuditoryProperty>
    {
        /// <summary>
        /// ID свойства
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationExamAuditoryPropertyID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// ID станции для сдачи экзамена
        /// </summary>
        [Property(NotNull = true)]
        public virtual Guid StationExamAuditoryId { get; set; }
        
        /// <summary>
        /// Тип свойства
        /// </summary>
        [Property(NotNull = true)]
        public virtual StationExamAuditoryPropertyType PropertyType { get; set; }
        
        /// <summary>
        /// Значение свойства
        /// </summary>
        [Property]
        public virtual string PropertyValue { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        [Property]
        public virtual DateTime? PropertyDate { get; set; }
        
        /// <summary>
        /// Признак удаления
        /// </summary>
        [Property("IsDeleted")]
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Parameterless constructor needed by ActiveRecord to materialise rows.
        /// </summary>
        public RbdStationExamAuditoryProperty()
        {
        }
    
        /// <summary>
        /// The properties (not deleted) of the auditoriums appointed on exams at the given stations,
        /// with the station, exam and auditorium code they belong to.
        /// </summary>
        public static TORNETOR.Client.Dto.StationExamAuditoryPropsDto[] FindDtoAllByStation(Guid[] stationIds)
        {
            const string query = @"
                SELECT 
                    seap.Region as REGION,
                    seap.StationExamAuditoryPropertyID as DtoID,
                    sea.StationExamAuditoryID as StationExamAuditory,
                    se.StationID as Station,
                    se.ExamGlobalID as Exam,
                    a.AuditoriumCode as AuditoriumCode,
                    CAST(seap.PropertyType AS INTEGER) as PropertyProperty,
                    seap.PropertyValue as PropertyValue,
                    seap.PropertyDate as PropertyDate,
                    seap.CreateDate,
                    seap.UpdateDate
                FROM rbd_StationExamAuditoryProps seap
                    JOIN rbd_StationExamAuditory sea ON sea.StationExamAuditoryID = seap.StationExamAuditoryID
                    JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                    JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                WHERE seap.IsDeleted = 0 and se.StationID IN (:ids)";
            return ActiveRecordExtensions.FindHugeData<TORNETOR.Client.Dto.StationExamAuditoryPropsDto, RbdStationExamAuditoryProperty, Guid>(stationIds, query).ToArray();
        }
}
}
