/*
 * Builds the participant error report for a region, optionally narrowed by government, area or
 * school id. ParticipantControlReport only holds the region and delegates: each GetItems call
 * creates a fresh ParticipantsErrors, which loads participant rows, runs the attribute checks of
 * VerifyCustomReport over them and joins the errors back to the rows to copy out codes, names and
 * document. GetSPItems returns RbdParticipants.FindAllWithoutSchool for the same region.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using System.Linq;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Реализует контроль указанных участников по заполненности полей указанных обязательными
    /// </summary>
    public class ParticipantControlReport
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="selectedRegion">Регион, к которому относятся участники</param>
        public ParticipantControlReport(int? selectedRegion)
        {
            region = selectedRegion;

        }

        /// <summary>
        /// Регион
        /// </summary>
        private int? region { get; set; }
        /// <summary>
        /// Загружает все указанных Участников по региону
        /// </summary>
        /// <param name="areaId">Идентификатор площадки</param>
        /// <param name="schoolId">Идентификатор учебного заведения</param>
        /// <param name="governmentId">Идентификатор муниципального образования</param>
        /// <returns></returns>
        public ParticipantErrorItem[] GetItems(Guid? governmentId, Guid? areaId, Guid? schoolId)
        {
            // A new instance per call matters because the base class caches its rows after the
            // first validation; reusing one would keep validating the first loaded set.
            var errorReport = new ParticipantsErrors();
            // The region is passed as an argument because ParticipantsErrors never sets the base
            // region field.
            var listItems = errorReport.GetItems(governmentId, areaId, schoolId, region);
            return listItems;
        }

        public SPLinkItem[] GetSPItems()
        {
            return RbdParticipants.FindAllWithoutSchool(region);
        }
    }

    /// <summary>
    /// Контроль для участников
    /// </summary>
    public class ParticipantsErrors : VerifyCustomReport<ParticipantControlItem>
    {
        /// <summary>
        /// Filled by GetItems and handed to the base class through GetData; it stays null until
        /// GetItems runs.
        /// </summary>
        protected ParticipantControlItem[] Participants;

        /// <summary>
        /// Возвращает участников с ошибками заполнения
        /// </summary>
        /// <returns></returns>
        public ParticipantErrorItem[] GetItems(Guid? governmentId, Guid? areaId, Guid? schoolId, int? region)
        {
            // Must be assigned before GetErrorItems, since that call reads Items, which calls
            // GetData to return this array.
            Participants = RbdParticipants.FindAll(governmentId, areaId, schoolId, region);
            // Errors are joined to rows on the participant id cast to Guid?; FIO becomes
            // ParticipantName, and items whose error array is empty are dropped.
            return GetErrorItems()
                .Join(Participants,
                      error => error.Id,
                      participant => (Guid?)participant.ParticipantId,
                      (error, participant) => new ParticipantErrorItem
                      {
                          AreaCode = participant.AreaCode,
                          AreaId = participant.AreaId,
                          AreaName = participant.AreaName,
                          GovernmentCode = participant.GovernmentCode,
                          GovernmentId = participant.GovernmentId,
                          GovernmentName = participant.GovernmentName,
                          SchoolCode = participant.SchoolCode,
                          SchoolId = participant.SchoolId,
                          SchoolName = participant.SchoolName,
                          RoomName = participant.RoomName,
                          ParticipantCode = participant.ParticipantCode,
                          ParticipantName = participant.FIO,
                          ParticipantDoc = participant.ParticipantDoc,
                          ParticipantErrors = error.FieldErrors,
                      }).Where(x => x.ParticipantErrors.Length > 0).ToArray();
        }


        /// <summary>
        /// Возвращает загруженных участников
        /// </summary>
        /// <returns></returns>
        protected override ParticipantControlItem[] GetData()
        {
            return Participants;
        }
    }
}
