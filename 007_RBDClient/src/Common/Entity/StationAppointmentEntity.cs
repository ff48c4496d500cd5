/*
 * Describes one exam station and the exams appointed to it. Totals and display strings are derived
 * from that exam list each time they are read. Exams should be attached through AddAppointmentExam
 * so that each one points back to this station. The computed properties then filter the list by
 * Choose, Places and ParticipantsApplied. The tmp_ properties and StationFlags are plain values
 * with no logic here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes;
using RBD.Common.Enums;
using System.ServiceModel;
using Castle.ActiveRecord;
using RBD.Client.Common.Enums;
using RBD;


namespace RBD.Client.Common.Entity
{
    public class StationAppointmentEntity
    {

        #region Public Properties


        public bool IsSpecialLimit { get; set; }
        public int Choose { get; set; }
        public Guid StationID { get; set; }
        public int StationCode { get; set; }

        public string StationName { get; set; }
        public string StationAddress { get; set; }

        public int VideoControl { get; set; }
        public int Volume { get; set; }

        public int ExecuteVerbalPlaceCount { get; set; }

        public int PrepareVerbalVolume { get; set; }
        public int WrittenVolume { get; set; }
        public int ExecuteVerbalVolume
        {
            get
            {
                // The volume comes from the preparation volume policy applied to
                // ExecuteVerbalPlaceCount. The Special limit is used when IsSpecialLimit is true,
                // and None otherwise.
                var potencial = IsSpecialLimit ? LimitPotencial.Special : LimitPotencial.None;
                return PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(ExecuteVerbalPlaceCount, potencial);
            }

        }
        public int VolumeLab { get; set; }

        public List<StationAppointmentExam> AppointmentExam { get; private set; }

        public StationAppointmentEntity()
        {
            AppointmentExam = new List<StationAppointmentExam>();
            IsSpecialLimit = false;
        }

        public void AddAppointmentExam(IEnumerable<StationAppointmentExam> exams)
        {
            AppointmentExam.AddRange(exams);
            // Do is called over the whole list, including exams added earlier. Its action first
            // points each exam back to this station and then calls InitHashCode, in that order.
            AppointmentExam.Do(x =>
            {
                x.Station = this;
                x.InitHashCode();
            });
        }

        public ExamTechnology Technologies
        {
            get
            {
                // ORs the technology flags of the chosen exams and adds Voice if any chosen exam
                // has VoiceTechnology. With nothing chosen, the result is None.
                var technologies = ExamTechnology.None;
                AppointmentExam
                    .Where(x => x.Choose)
                    .Do(x => technologies |= x.Technologies);
                if (AppointmentExam.Where(x => x.Choose).Any(x => x.VoiceTechnology))
                    technologies |= ExamTechnology.Voice;
                return technologies;
            }
        }

        public string TechnologyNames
        {
            get
            {
                // Returns an empty string when no exam is chosen. Chosen exams with no flags show
                // "Не указана"; otherwise the description of the flags is shown.
                if (!AppointmentExam.Any(x => x.Choose))
                    return string.Empty;

                return Technologies != ExamTechnology.None ? Technologies.GetDescription() : "Не указана";
            }
        }


        public int ParticipantsApplied
        {
            get
            {
                // Counts every exam, whether it is chosen or not.
                return AppointmentExam.Sum(x => x.ParticipantsApplied);
            }
        }

        public int FreeCount
        {
            get
            {
                // Each exam subtracts its Places when set, or else its ParticipantsApplied.
                // Example: Volume 100, one exam with Places 30 and one without Places that has 20
                // applied gives 50. The result can go below zero.
                return Volume
                       - AppointmentExam.Where(x => !x.Places.HasValue).Sum(x => x.ParticipantsApplied)
                       - AppointmentExam.Where(x => x.Places.HasValue).Sum(x => x.Places.Value);
            }
        }

        public string PPEAppointed
        {
            get
            {
                // preff stays empty when no exam is chosen, so string.Format then returns an empty
                // string.
                var preff = "";
                var subjects = "";
                // Example: two chosen exams, the first with 10 places and the second with none,
                // give "2: Name1(10),Name2" once the trailing comma is trimmed.
                foreach (var x in AppointmentExam.Where(x => x.Choose == true).OrderBy(x => x.SubjectCode))
                {
                    preff = "{0}: {1}";
                    subjects += x.SubjectName;
                    if (x.Places.HasValue)
                        subjects += ("(" + x.Places.Value + "),");
                    else
                        subjects += ",";
                }

                var result = string.Format(preff,
                                           AppointmentExam.Where(x => x.Choose).Count(),
                                           subjects.TrimEnd(','));
                return result;
            }
            // Assigned values are discarded, and the getter always recomputes its text from the
            // list.
            set 
            {
            }
        }


        public int IsStationLocked { get; set; }


        public bool HasLab { get; set; }

        #endregion

        #region tmp_
        //для фильтров на форме закрепления ППЭ



        public Guid? tmp_StationExam { get; set; }



        public Nullable<int> tmp_ExamGlobalId { get; set; }

        public Nullable<int> tmp_PlacesCount { get; set; }

        public int tmp_HasWorker { get; set; }

        public int tmp_HasAuditory { get; set; }

        public ExamTechnology tmp_Technologies { get; set; }

        /// <summary>
        /// Нужно для того что бы указать для каждого ппэ свой набор параметров
        /// Например - Разрешить наблюдателям выходить на улицу, в текущей экзаменационной сессии, 
        /// для одного конкретного пункта проведения экзаменов
        /// </summary>
        public StationFlags StationFlags { get; set; }

        #endregion
    }
}
