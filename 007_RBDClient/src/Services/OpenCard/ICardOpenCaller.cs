/*
 * Declares the contract for opening cards of schools, stations, workers, participants, experts,
 * governments, areas and processing points, each by its Guid or by an entity object already
 * loaded. Every Open method returns void, so the only error channel the contract exposes is the
 * OnErrorMessage callback, and GetActionList builds a menu of action names mapped to handlers for
 * a given sender.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;

namespace RBD.Client.Services.OpenCard
{
    /// <summary>
    /// Интерфейс для реализации вызова карточек
    /// </summary>
    public interface ICardOpenCaller
    {
        void OpenSearchResult(Guid[] searchResult);
        Action<string> OnErrorMessage { get; set; }

        /// <summary>
        /// Публичный метод для формирования виртуального меню, в зависимости от типа и объекта
        /// </summary>
        /// <param name="sender">объект, который формирует меню</param>
        /// <returns>Список всех возможных действий</returns>
        Dictionary<string, EventHandler> GetActionList(object sender);

        void OpenSchool(Guid schoolId);
        void OpenSchool(RbdSchools school);

        void OpenStation(Guid stationId);
        void OpenStation(RbdStations station);

        void OpenWorker(Guid workerId);
        void OpenWorker(RbdStationWorkers worker);

        void OpenParticipant(Guid participantId);
        void OpenParticipant(RbdParticipants participant);

        void OpenExpert(Guid expertId);
        void OpenExpert(RbdExperts expert);

        void OpenGovernment(Guid governmentId);
        void OpenGovernment(RbdGovernments government);

        void OpenArea(Guid areaId);
        void OpenArea(RbdAreas area);

        void OpenPpoi(Guid ppoiId);
        void OpenPpoi(RbdPCenters ppoi);

        void OpenWorkerList(Guid schoolId);

        /// <summary>
        /// Unlike the worker and participant lists, which take only a school id, the expert list
        /// takes the whole school object.
        /// </summary>
        void OpenExpertList(RbdSchools school);

        void OpenParticipantList(Guid schoolId);

        void OpenParticipantDublicates(Guid participantId, bool isReadOnly);

        void OpenRbdCertificate(Guid certId);
    }
}
