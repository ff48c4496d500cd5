/*
 * Models one exam at one station for the stations report. It holds stored auditorium and place
 * counts, including a group per exam form, along with lists of workers, auditoriums and seated
 * people. Most count and list properties are computed afresh on every read by filtering `Workers`
 * or `AvgAuditoriums`, so nothing is cached. `Workers`, `AvgAuditoriums`, `Planting` and
 * `PlantingVoice` must be assigned before the getters that read them are used. `Clone` gives the
 * copy its own auditorium list, while every other list stays shared with the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.Domain.Queryes;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationsReportExamsItem : ICloneable
    {
        /// <summary>
        /// Backing field for `VoicePlaces`, so that its setter can also copy the value into
        /// `WorkerPlacesCountInVoice`.
        /// </summary>
        private long _voicePlaces;
        
        public Guid StationId { get; set; }

        public int ExamGlobalId { get; set; }

        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }

        public string ExamDate { get; set; }

        public DateTime PlantingDate { get; set; }

        public TestTypeCode TestTypeCode { get; set; }

        /// <summary>
        /// Each of the five forms (Voice, Std, Dict, Essay, Narr) has four values: auditoriums,
        /// auditorium limit, places and place limit.
        /// </summary>
        public int GveVoiceAudCount { get; set; }

        public long GveVoiceLimitAudCount { get; set; }

        public long GveVoicePlaceCount { get; set; }

        public long GveVoiceLimitPlaceCount { get; set; }

        public int GveStdAudCount { get; set; }

        public long GveStdLimitAudCount { get; set; }

        public long GveStdPlaceCount { get; set; }

        public long GveStdLimitPlaceCount { get; set; }

        public int GveDictAudCount { get; set; }

        public long GveDictLimitAudCount { get; set; }

        public long GveDictPlaceCount { get; set; }

        public long GveDictLimitPlaceCount { get; set; }

        public int GveEssayAudCount { get; set; }

        public long GveEssayLimitAudCount { get; set; }

        public long GveEssayPlaceCount { get; set; }

        public long GveEssayLimitPlaceCount { get; set; }

        public int GveNarrAudCount { get; set; }

        public long GveNarrLimitAudCount { get; set; }

        public long GveNarrPlaceCount { get; set; }

        public long GveNarrLimitPlaceCount { get; set; }

        /// <summary>
        /// Each set also overwrites `WorkerPlacesCountInVoice`, so the later assignment wins.
        /// Setting `VoicePlaces = 30` and then `WorkerPlacesCountInVoice = 25` leaves 25, but the
        /// reverse order leaves 30.
        /// </summary>
        public long VoicePlaces { get { return _voicePlaces;} set { _voicePlaces = value; WorkerPlacesCountInVoice = value; } }

        public long VoicePlacesShare { get; set; }

        public long VoicePlacesLimit { get; set; }

        public long TrainingPlaces { get; set; }

        public long Places { get; set; }

        public long Auditoriums { get; set; }

        public long Limits { get; set; }

        public long LimitPlaces { get; set; }

        public long LimitAuditoriums { get; set; }

        public long VoiceAuditoriumsPlaning { get; set; }

        public long TrainingAuditoriumsPlaning { get; set; }

        public long LimitVoicePlaces { get; set; }

        public long LimitVoiceAuditoriums { get; set; }

        public long WorkerLimitPlacesCountInVoice { get; set; }

        /// <summary>
        /// A plain auto-property, but every write to `VoicePlaces` also changes it.
        /// </summary>
        public long WorkerPlacesCountInVoice
        {
            get; set;
        }

        /// <summary>
        /// Количество мест во всех аудиториях в которых проходит устная часть
        /// </summary>
        public long PlacesInVerbalAuditoriums
        {
            // For example, 20 voice places plus 10 training places gives 30. Both operands are
            // stored values, not counts taken from the auditorium lists.
            get { return VoicePlaces + TrainingPlaces; }
        }

        #region Workers

        public List<SRWorkerItem> Workers { get; set; }

        public SRWorkerItem Director
        {
            // Takes the first worker in the manager position, or null if there is none. The two
            // name properties below fall back to an empty string in that case.
            get { return Workers.ByPosition(WorkerPositionCode.Manager).FirstOrDefault(); }
        }

        public string DirectorFullName
        {
            get { return Director != null ? Director.FullFIO : String.Empty; }
        }

        public string DirectorShortName
        {
            get { return Director != null ? Director.FIO : String.Empty; }
        }

        /// <summary>
        /// Организаторы в аудиториях
        /// </summary>
        public List<SRWorkerItem> InsideAudManagers
        {
            // This list and the other position lists in this region are filtered again on each
            // read. Callers that read them often pay for the filtering every time.
            get { return Workers.ByPosition(WorkerPositionCode.Organizer); }
        }

        /// <summary>
        /// Организаторы вне аудиторий
        /// </summary>
        public List<SRWorkerItem> OutsideAudManagers
        {
            get { return Workers.ByPosition(WorkerPositionCode.OrganizerOutAuditorium); }
        }

        public List<SRWorkerItem> Assistant
        {
            get { return Workers.ByPosition(WorkerPositionCode.Assistant); }
        }

        public List<SRWorkerItem> AuthorizedGeks
        {
            get { return Workers.ByPosition(WorkerPositionCode.GekMember); }
        }

        public List<SRWorkerItem> PublicObservers
        {
            get { return Workers.ByPosition(WorkerPositionCode.Observer); }
        }

        public List<SRWorkerItem> TechSpecialist
        {
            get { return Workers.ByPosition(WorkerPositionCode.Technical); }
        }

        public List<SRWorkerItem> Laborant
        {
            get { return Workers.ByPosition(WorkerPositionCode.Laborant); }
        }

        public List<SRWorkerItem> Medics
        {
            get { return Workers.ByPosition(WorkerPositionCode.Medic); }
        }

        public List<SRWorkerItem> ExamenatorVoice
        {
            get { return Workers.ByPosition(WorkerPositionCode.Interlocutor); }
        }

        public List<SRWorkerItem> ChemicalExperts
        {
            get { return Workers.ByPosition(WorkerPositionCode.ChemicalExpert); }
        }

	    #endregion

        #region Auditoriums

	    public List<StationsReportSchoolsItem> Schools { get; set; }

	    public List<SRAuditoriumsItem> AvgAuditoriums { get; set; }

	    public List<SRAuditoriumsItem> ExamAuditoriums { get; set; }

        public List<SRAuditoriumsItem> AvgAuditoriumsMixVoice { get; set; }

	    /// <summary>
        /// Получить список устных аудиторий
        /// </summary>
	    public SRAuditoriumsItem[] VoiceAuditoriums
        {
            // Only `IsPreparation` values 0 and 1 are sorted into a list. Any other value lands in
            // neither the voice nor the training list, so their two counts can add up to less than
            // `AvgAuditoriumsCount`.
            get { return AvgAuditoriums.Where(x => x.IsPreparation == 0).ToArray(); }
        }

        /// <summary>
        /// Количество всех аудиторий
        /// </summary>
        public int AvgAuditoriumsCount
        {
            // Throws if `AvgAuditoriums` was never assigned, because `Count` is read on a null
            // list.
            get { return AvgAuditoriums.Count; }
        }
        
        /// <summary>
        /// Количество устных аудиторий
        /// </summary>
        public int VoiceAuditoriumsCount
        {
            // Builds the filtered array anew just to count it.
            get { return VoiceAuditoriums.Count(); }
        }
        
        /// <summary>
        /// Список аудиторий подготовки
        /// </summary>
        public SRAuditoriumsItem[] TrainingAuditoriums
        {
            get { return AvgAuditoriums.Where(x => x.IsPreparation == 1).ToArray(); }
        }

        /// <summary>
        /// Количество аудиторий подготовки
        /// </summary>
        public int TrainingAuditoriumsCount
        {
            get { return TrainingAuditoriums.Count(); }
        }

	    #endregion

        public List<RBD.Client.Common.Entity.Reporting.StationsReport.StationsReportDistributedItem> DistributedPeople { get; set; }

        public List<StationsReportVoicePlantingItem> PlantingVoice { get; set; }

        public List<StationsReportPlantingItem> Planting { get; set; }

        #region Count Values

        public int Managers
        {
            // Adds organizers inside and outside auditoriums; other positions are not included.
            get { return InsideAudManagers.Count + OutsideAudManagers.Count; }
        }

        public int InsideManagersCount
        {
            get { return InsideAudManagers.Count; }
        }

        public int InsideManagersAudCount
        {
            // Counts distinct workers who have an auditorium assigned, so one worker listed in two
            // auditoriums counts once. Entries (A, aud1), (A, aud2) and (B, no auditorium) give 1.
            get { return InsideAudManagers.Where(x => x.AuditoriumId != Guid.Empty).Select(x => x.StationWorkerId).Distinct().Count(); }
        }

        public int OutsideManagersCount
        {
            get { return OutsideAudManagers.Count; }
        }

        public int PublicObserversCount
        {
            get { return PublicObservers.Count; }
        }

        public int TechSpecialistCount
        {
            get { return TechSpecialist.Count; }
        }

        public int LaborantCount
        {
            get { return Laborant.Count; }
        }

        public int MedicsCount
        {
            get { return Medics.Count; }
        }

        public int AssistantCount
        {
            get { return Assistant.Count; }
        }

        public int InsideAssistantsAudCount
        {
            get
            {
                // Follows the same rule for assistants: entries without an auditorium are skipped,
                // and repeated `StationWorkerId` values count once.
                return
                    Assistant.Where(x => x.AuditoriumId != Guid.Empty).Select(x => x.StationWorkerId).
                        Distinct().Count();
            }
        }

        public int PlantingPeoples
        {
            // Counts rows in `Planting`. This throws if the list was never assigned;
            // `PlantingVoicePeoples` below behaves the same way.
            get { return Planting.Count; }
        }

        public int PlantingVoicePeoples
        {
            get { return PlantingVoice.Count; }
        }

        /// <summary>
        /// Gives a member only when there are at most two GEK members; with three or more, both
        /// slots return `SRWorkerItem.Empty`. With one member, First is that member and Second is
        /// Empty.
        /// </summary>
        public SRWorkerItem AuthorizedGekFirst { get { return AuthorizedGeks.Count <= 2 ? GetAuthorizedGekByIndex(0) : SRWorkerItem.Empty; } }

        public SRWorkerItem AuthorizedGekSecond { get { return AuthorizedGeks.Count <= 2 ? GetAuthorizedGekByIndex(1) : SRWorkerItem.Empty; } }

        private SRWorkerItem GetAuthorizedGekByIndex(int index)
        {
            // Skips past `index` entries. If the list is too short, `FirstOrDefault` yields null,
            // which is replaced by `SRWorkerItem.Empty` so that callers never get null.
            return AuthorizedGeks.Skip(index).FirstOrDefault() ?? SRWorkerItem.Empty;
        }

        #endregion

        public object Clone()
        {
            // Copies all fields, including `_voicePlaces` directly without running its setter.
            // Reference-type lists come over as shared references.
            var clone = (StationsReportExamsItem)MemberwiseClone();
            // Replaces only the auditorium list with a new list of cloned items, so edits to the
            // clone's auditoriums do not reach the original. `Workers`, `Schools`, `Planting` and
            // the other lists are still shared. This throws if `AvgAuditoriums` is null.
            clone.AvgAuditoriums = new List<SRAuditoriumsItem>();
            foreach (var audItem in AvgAuditoriums)
            {
                clone.AvgAuditoriums.Add((SRAuditoriumsItem)audItem.Clone());
            }
            return clone;
        }
    }
}
