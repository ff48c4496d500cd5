/*
 * Maps rows of rbd_ParticipantProperties, each a typed value attached to one participant, through
 * ActiveRecord and offers static queries over them. Deletion and participant id lookups run raw
 * SQL through SimpleQuery. The DTO lookups fill one shared SELECT template with different WHERE
 * conditions and hand it to FindHugeData or FindByQuery. FindHugeByParticipants loads properties
 * by school and then narrows them to the requested participants in memory. Most methods that take
 * a collection return early when it is empty, before any query is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_ParticipantProperties", Lazy = true)]
    public class RbdParticipantProperties : BaseGuidKey<RbdParticipantProperties>
    {
        #region Member Variables

        private Guid _id;
        private RbdParticipants _participant;
        private ParticipantPropopertyType _participantPropoperty;
        private string _value;

        #endregion

        #region Properties

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "PropertyID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [BelongsTo("ParticipantID", NotNull = true)]
        public virtual RbdParticipants Participant
        {
            get { return _participant; }
            set { _participant = value; }
        }

        [Property("Property", NotNull = true)]
        public virtual ParticipantPropopertyType ParticipantPropoperty
        {
            get { return _participantPropoperty; }
            set { _participantPropoperty = value; }
        }

        [Property("PValue")]
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        public static void RemoveProperties(IEnumerable<Guid> participants, ParticipantPropopertyType propertyType)
        {
            // An empty list would leave the IN clause with no items, so the method returns without
            // touching the database.
            if (!participants.Any())
            {
                return;
            }

            // Only rows of the given property type are deleted for the listed participants; their
            // other property types stay.
            var q = new SimpleQuery<object>(typeof(RbdParticipantProperties), QueryLanguage.Sql,
                @"
				DELETE FROM rbd_ParticipantProperties WHERE Property = (:ptype) AND ParticipantID IN (
				SELECT pp.ParticipantID FROM rbd_ParticipantProperties pp WHERE pp.ParticipantID IN (:participants) AND pp.Property = (:ptype))");

            q.SetParameterList("participants", participants.ToArray());
            q.SetParameter("ptype", propertyType);
            q.Execute();
        }

        /// <summary>
        /// The {0} placeholder receives a WHERE condition through string.Format. The enum column is
        /// cast to an integer, and the aliases give the result column names for the DTO rows.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
                    pp.PropertyId as DtoID,
                    pp.ParticipantId as Participant,
                    CAST(pp.Property AS INTEGER) as PropertyProperty,
                    pp.PValue as PValue,
                    pp.Region as REGION                    
                FROM rbd_ParticipantProperties pp
	                JOIN rbd_Participants p ON pp.ParticipantId = p.ParticipantID                    
                WHERE {0}";

        public static List<ParticipantPropertiesDto> FindDtoAllByParticipants(IEnumerable<Guid> participantsIds)
        {
            if (!participantsIds.Any())
            {
                return new List<ParticipantPropertiesDto>();
            }

            // The :ids placeholder stays in the condition for FindHugeData to bind from
            // participantsIds.
            return participantsIds.FindHugeData<ParticipantPropertiesDto, RbdParticipantProperties, Guid>(string.Format(FindDtoAll_Query, "pp.ParticipantId IN (:ids)"));
        }

        /// <summary>
        /// Метод выполняет поиск всех свойств участников по идентификаторам учреждений (SchoolRegistration в Participants)
        /// Параметры поиска задаются в массиве participants
        /// </summary>
        public static ParticipantPropertiesDto[] FindHugeByParticipants(IEnumerable<ParticipantsDto> participants)
        {
            if (!participants.Any())
                return new ParticipantPropertiesDto[0];

            // Say two listed participants are in school A and one is in school B. The query then
            // fetches every property of both schools, and the Where below keeps only the rows of
            // the three listed participants.
            var schools = participants.Select(c => c.SchoolRegistration).Distinct();

            // The HashSet keeps each membership check in the filter below constant time.
            HashSet<Guid> participantsIds = new HashSet<Guid>(participants.Select(c => c.DtoID));

            var properties = FindAllBySchools(schools.ToArray());

            return properties.Where(c => participantsIds.Contains(c.Participant)).ToArray();
        }


        public static List<ParticipantPropertiesDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            if (!schoolsIds.Any())
            {
                return new List<ParticipantPropertiesDto>();
            }

            return schoolsIds.FindHugeData<ParticipantPropertiesDto, RbdParticipantProperties, Guid>(string.Format(FindDtoAll_Query, "p.SchoolRegistration IN (:ids)"));
        }

        public static RbdParticipantProperties[] FindAll(Guid participantId, ParticipantPropopertyType propopertyType)
        {
            // Both restrictions must hold: the participant is matched by its key through the
            // association, and the property by its enum type.
            return FindAll(new ICriterion[] { Restrictions.Eq("Participant.Id", participantId), Restrictions.Eq("ParticipantPropoperty", propopertyType) });
        }

        public static IEnumerable<Guid> GetBlockedParticipantIds()
        {
            return GetParticipantIds(ParticipantPropopertyType.IsBlocked);
        }

        public static IEnumerable<Guid> GetParticipantIds(ParticipantPropopertyType property)
        {
            // A participant counts only when the stored value is the string '1'. Without DISTINCT,
            // an id comes back once for each matching row.
            var q = new SimpleQuery<Guid>(typeof(RbdParticipantProperties), QueryLanguage.Sql,
                @"SELECT ParticipantId 
					FROM rbd_ParticipantProperties 
					WHERE Property = :Property
                        AND PValue = '1'");
            q.SetParameter("Property", property);
            return q.Execute();
        }

        public static ParticipantPropertiesDto[] FindDtoAllByRegion(int regionId)
        {
            // The inner Format places "pp.REGION = {0}" into the template, and the outer one puts
            // the number in. For example, regionId 77 gives WHERE pp.REGION = 77.
            return ActiveRecordExtensions.FindByQuery<ParticipantPropertiesDto, RbdParticipantProperties>(string.Format(string.Format(FindDtoAll_Query, "pp.REGION = {0}") , regionId)).ToArray();
        }
    }
}
