/*
 * Builds the list of stations that can host the exams chosen in an exam filter. Each station
 * carries the exams already appointed to it and, optionally, the requested exams it does not have
 * yet. GetStationsReservedToExam runs a station query and a station–exam query, groups the exam
 * rows by station, then builds an exam set for each station, prunes it by foreign-language and
 * exam-form rules, and sets a three-state Choose value. The obsolete variant does similar work
 * from two SQL strings whose filter fragments are spliced in with string.Format. Both can finish
 * by keeping only stations with a chosen Ege exam marked NotChooseTechnology.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;
using RBD.Common.Enums;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Domain.Stations
{
    public class StationAppointments
    {
        public static Guid[] GetStationsWithLab(IExamMainControl examFilter)
        {
            return new Guid[0];
        }

        /// <summary>
        /// Returns one StationAppointmentEntity per station kept by the station query. A station
        /// can still be skipped in OnlyAppoint mode, or dropped later by the technology filter.
        /// </summary>
        public static List<StationAppointmentEntity> GetStationsReservedToExam(IExamMainControl examFilter, IPPEAppointmentParamsControl stationFilter)
        {
            var stations = new StationEntityDtoQuery
            {
                AreaIds = examFilter.Areas,
                GovernmentIds = examFilter.Governments,
                OnlyStationsWithLab = stationFilter.OnlyStationsWithLab,
                LimitAuditoriumsOnly = stationFilter.LimitAuditoriumsOnly,
                VideoControlOnly = stationFilter.VideoControlOnly,
                OnlyAppointOnExamIds = stationFilter.OnlyAppoint ? examFilter.Exams : new int[0],
            }.Execute();

            var stationExams = new StationExamEntityDtoQuery()
            {
                AreaIds = examFilter.Areas,
                GovernmentIds = examFilter.Governments,
                LimitParticipantsOnly = stationFilter.LimitAuditoriumsOnly,
                ExamDate = examFilter.ExamDate.Value.ToExamDateString()
            }.Execute();

            var result = new List<StationAppointmentEntity>();


            // Group keys are unique, so ToDictionary cannot hit a duplicate key; each value is the
            // whole group of exam rows for one station.
            var groupedStationExam = stationExams.GroupBy(x => x.StationId, y => y).ToDictionary(x => x.Key);

            foreach (var station in stations)
            {
                var exams = new HashSet<StationAppointmentExam>();

                if (groupedStationExam.ContainsKey(station.StationId))
                {
                    // Turns every appointed station–exam row into an exam. WorkerCount is reduced
                    // to 1 or 0, and the seat and mixed-language counts become booleans by testing
                    // them for values above zero.
                    exams.UnionWith(new HashSet<StationAppointmentExam>(groupedStationExam[station.StationId].Select(x => new StationAppointmentExam(
                           examGlobalId: x.ExamGlobalId,
                           placeCount: x.PlacesCount,
                           participantCount: x.DistributedParticipantCount,
                           hasWorker: x.WorkerCount > 0 ? 1 : 0,
                           flagTechnologies: x.TechnologiesFlags,
                           lockBySeat: x.SeatParticipantCount > 0,
                           isMixedLingvo: x.MixedLingvo > 0))));
                }


                // Choose is three-state: 0 when the station has no appointed exam, 1 when it has
                // some, and -1 once requested but unappointed exams are added to a station that
                // already had appointed ones. A station with no appointed exam stays at 0 even
                // after exams are added.
                var choose = exams.Any() ? 1 : 0;
                if (!stationFilter.OnlyAppoint)
                {
                    // These are requested exam ids not yet appointed here. For example, with
                    // requested {5, 7} and appointed {7}, only 5 is added.
                    var unAppointed = examFilter.Exams.Except(exams.Select(x => x.ExamGlobalId));
                    foreach (var rDatExamsId in unAppointed)
                    {
                        var stationExam = new StationAppointmentExam(rDatExamsId)
                        {
                            LockBySeat = exams.Any(y => y.LockBySeat),
                            IsMixedLingvo = examFilter.GiaForm == RBD.Common.Enums.GiaForm.StandardAndVoice
                        };

                        exams.Add(stationExam);

                        if (choose == 1)
                        {
                            choose = -1;
                        }
                    }
                }

                //Удаляем экзамены ГВЭ иностранного языка + экзамены не ГВЭ,
                //Если выбраны экзамены ГВЭ иностранного + экзамены не ГВЭ.
                foreach (var stationExam in exams.Where(x => x.Choose && x.IsMixedLingvo).ToArray())
                {
                    // Looks for an exam whose SubjectCode is exactly 20 above the chosen
                    // mixed-language exam's code and removes it if found.
                    var appointmentExam = exams.FirstOrDefault(x => x.SubjectCode == stationExam.SubjectCode + 20);

                    if (appointmentExam != null)
                    {
                        exams.Remove(appointmentExam);
                    }
                }

                //Удаляем экзамены ГВЭ иностранного языка если выбраны экзамены не ГВЭ
                if (examFilter.GiaForm == RBD.Common.Enums.GiaForm.StandardAndVoice &&
                    exams.Where(x => x.Choose).Any(x => !x.IsMixedLingvo))
                {
                    // In StandardAndVoice form with a chosen non-mixed exam, unchosen
                    // mixed-language exams are dropped. The next block is the mirror case for the
                    // other forms.
                    exams.RemoveWhere(x => !x.Choose && x.IsMixedLingvo);
                }

                //Удаляем экзамены не ГВЭ иностранного языка если выбраны экзамены ГВЭ
                if (examFilter.GiaForm != RBD.Common.Enums.GiaForm.StandardAndVoice &&
                    exams.Where(x => x.Choose).Any(x => x.IsMixedLingvo))
                {
                    exams.RemoveWhere(x => !x.Choose && !x.IsMixedLingvo);
                }

                //Если присутствуют экзамены на иностранных языках (в том числе ГВЭ),
                //То автоматически не выбирать, кроме случая если выбран ГВЭ на иностранном языке.
                if (examFilter.GiaForm == RBD.Common.Enums.GiaForm.StandardAndVoice
                    && choose == 1
                    && exams.Where(x => DatExams.Find(x.ExamGlobalId).IsLingvo()).Any(x => !x.IsMixedLingvo))
                {

                    choose = -1;
                }

                if (stationFilter.OnlyAppoint)
                {
                    // In OnlyAppoint mode, a station survives only if one of its chosen exams is
                    // in the requested list and its IsMixedLingvo flag matches the filter's form.
                    // StandardAndVoice needs mixed-language exams; every other form needs
                    // non-mixed ones.
                    var examAndNeedExams = exams.Where(x => x.Choose).Where(x => x.IsMixedLingvo == (examFilter.GiaForm == RBD.Common.Enums.GiaForm.StandardAndVoice)).Select(x => x.ExamGlobalId);
                    if (!examAndNeedExams.Intersect(examFilter.Exams).Any())
                    {
                        // A skipped station gets no entity, so it is absent from the result rather
                        // than shown unchosen.
                        continue;
                    }
                }

                // Capacity figures come straight from the station row. HasLab is derived from
                // LabVolume being above zero.
                var entity = new StationAppointmentEntity
                {
                    IsSpecialLimit = stationFilter.LimitAuditoriumsOnly,
                    Choose = choose,
                    StationID = station.StationId,
                    StationCode = station.StationCode,
                    StationName = station.StationName,
                    StationAddress = station.StationAddress,
                    Volume = station.StandardVolume,
                    PrepareVerbalVolume = station.PrepareVerbalVolume,
                    ExecuteVerbalPlaceCount = station.ExecuteVerbalPlaceCount,
                    WrittenVolume = station.WrittenVolume,
                    HasLab = station.LabVolume > 0,
                    VolumeLab = station.LabVolume,
                    StationFlags = station.StationFlags
                };

                // The entity receives the exam set only after every removal above, so the pruning
                // shows in what it holds.
                entity.AddAppointmentExam(exams);

                result.Add(entity);
            }

            // Если выбран поиск станций без экзамена по технологии, то отсекаем станции,
            // которые имеют экзамены с выбранной технологией.
            if (stationFilter.WithoutTechnologyOnly)
            {
                // The removal keeps only stations that have a chosen ЕГЭ (Ege) exam with
                // NotChooseTechnology set; every other station is dropped.
                result.RemoveAll(x => !x.AppointmentExam.Any(
                    y => y.NotChooseTechnology &&
                        y.Choose &&
                        y.TestTypeCode == TestTypeCode.Ege));
            }

            return result;
        }

        [Obsolete]
        public static List<StationAppointmentEntity> GetStationsReservedToExamObsolete(IExamMainControl examFilter, IPPEAppointmentParamsControl stationFilter)
        {
            // The filter flags are read once into locals and reused across both SQL texts and the
            // later lambda.
            bool limit = stationFilter.LimitAuditoriumsOnly;
            bool appointed = stationFilter.OnlyAppoint;
            bool onlyStationsWithLab = stationFilter.OnlyStationsWithLab;
            bool videoControl = stationFilter.VideoControlOnly;

            string hql = examFilter.IsVerbalExam ? QueryRbdStations.VerbalStationsToExam : QueryRbdStations.StationsToExam;

            // Argument order must match the numbered placeholders in the chosen template. Only
            // fixed fragments are spliced in; filter values are bound as named parameters below.
            hql = string.Format(hql,
                examFilter.Governments.Length > 0 ? " and s.GovernmentID in (:governmentID)" : "",
                examFilter.Areas.Length > 0 ? " and s.AreaID in (:areaID) " : "",
                limit ? " and a.LimitPotencial = 1 " : "",
                appointed ? " and se.StationID is not null" : "",
                onlyStationsWithLab ? " and a.IsLab = 1 " : "",
                onlyStationsWithLab ? ", a.IsLab " : "",
                videoControl ? " and a.VideoControl = 1 " : "",
                videoControl ? " and a2.VideoControl = 1 " : "",
                limit ? " and a2.LimitPotencial = 1 " : ""
                );


            // The text is run as native SQL despite the variable name. AliasToBean then maps each
            // column alias onto the StationAppointmentEntity property of the same name.
            var query = new SimpleQuery<StationAppointmentEntity>(typeof(RbdStations), QueryLanguage.Sql, hql);

            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationAppointmentEntity)));

            // A list parameter is bound only when its fragment was added above, because binding a
            // name absent from the SQL would not match the query text.
            if (examFilter.Governments.Length > 0)
            {
                query.SetParameterList("governmentID", examFilter.Governments);
            }

            if (examFilter.Areas.Length > 0)
            {
                query.SetParameterList("areaID", examFilter.Areas);
            }
            // The verbal template needs these four extra parameters, so the flag that chose the
            // template must also guard these bindings.
            if (examFilter.IsVerbalExam)
            {
                query.SetParameter("placeVerbal", PlaceType.Verbal);
                query.SetParameter("executeVerbal", ExamForm.Voice);
                query.SetParameter("preparationVerbal", ExamForm.Preparation);
                query.SetParameter("verbalForm", ExamForm.Voice);
            }
            query.SetParameter("ExamDate", examFilter.ExamDate.Value.ToString("yyyy.MM.dd"));

            var items = query.Execute();

            // When only appointed stations are wanted, rows for exams of that date that were not
            // requested are found. A station is dropped entirely if none of its rows carries a
            // requested exam.
            if (appointed)
            {
                var unAppointed = DatExams.Find(examFilter.ExamDate.Value).Select(x => x.ExamGlobalID).Except(examFilter.Exams);
                var act = (from x in items
                           where x.tmp_ExamGlobalId.HasValue && unAppointed.Contains(x.tmp_ExamGlobalId.Value)
                           select x).ToArray();

                // This snapshot is taken before any filtering, so the check below still sees the
                // station's original rows.
                var itemsWithExam = (from r in items
                                     where r.tmp_ExamGlobalId.HasValue
                                     select r).ToArray();

                foreach (var entity in act)
                {
                    if (!(from x in itemsWithExam
                          where x.StationID == entity.StationID
                          select x).Any(x => examFilter.Exams.Contains(x.tmp_ExamGlobalId.Value)))
                    {
                        // All rows of the station are removed, not just the unrequested row. Items
                        // is rebuilt for each such row.
                        items = items.Where(x => x.StationID != entity.StationID).ToArray();
                    }

                }
            }

            // Counts participants per station and exam. The X1, X2 and X3 aliases feed the Tuple
            // properties as station id, count and exam id.
            hql = @"SELECT s.StationID as X1, COUNT(pe.region) as X2, ex.ExamGlobalID as X3
                        FROM rbd_Stations s
                            JOIN rbd_StationsExams se ON se.StationID = s.StationID
                            JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID 
                            JOIN rbd_ParticipantsExamsOnStation pe ON 
                                    se.StationsExamsID = pe.StationsExamsID AND 
                                    se.ExamGlobalID = pe.ExamGlobalID
                            {3}
                        WHERE s.DeleteType = 0 AND ex.ExamDate = :ExamDate and ex.SubjectCode in (:SubjectCode) {0} {1} {2}
                        GROUP BY s.StationID, ex.ExamGlobalID";

            // Fragments {2} and {3} both depend on limit, because the p alias used in {2} exists
            // only through the joins in {3}.
            hql = string.Format(hql,
               examFilter.Governments.Length > 0 ? " and s.GovernmentID in (:governmentID)" : "",
               examFilter.Areas.Length > 0 ? " and s.AreaID in (:areaID) " : "",
               limit ? " and p.LimitPotencial = 1 " : "",
               limit ? @"JOIN rbd_ParticipantsExams pex ON pe.ExamGlobalID = pex.ExamGlobalID
				                JOIN rbd_Participants p ON pex.ParticipantID = p.ParticipantID" : ""
               );

            var query2 = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, int, int>>(typeof(RbdStations), QueryLanguage.Sql, hql);

            query2.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, int, int>)));

            query2.SetParameter("ExamDate", examFilter.ExamDate.Value.ToString("yyyy.MM.dd"));
            // SubjectCode is always bound, because the template always contains the IN clause.
            query2.SetParameterList("SubjectCode", examFilter.Subjects);

            if (examFilter.Governments.Length > 0)
            {
                query2.SetParameterList("governmentID", examFilter.Governments);
            }

            if (examFilter.Areas.Length > 0)
            {
                query2.SetParameterList("areaID", examFilter.Areas);
            }

            var appointresult = query2.Execute();

            var stationsWithLab = GetStationsWithLab(examFilter);


            // The lambda fills the list passed in. It runs once, with an empty list created just
            // below.
            Action<List<StationAppointmentEntity>> action = res =>
            {
                var parms = new StationsReservedToExamParams
                {
                    AppointedOnly = appointed,
                    Items = items,
                    Appointresult = appointresult,
                    StationId = new HashSet<Guid>(items.Select(x => x.StationID)),
                    ExamIds = examFilter.Exams,
                    StationsWithLab = new HashSet<Guid>(stationsWithLab),
                    IsSpecialLimit = limit,
                    WithoutTechnologyOnly = stationFilter.WithoutTechnologyOnly
                };

                // StationId is a set, so each station is handled once even though Items has one
                // row per station–exam pair.
                foreach (var station in parms.StationId)
                {
                    //выбраные станции
                    var r_stations = parms.Items.Where(x => x.StationID == station);

                    var exams = new HashSet<StationAppointmentExam>(
                        from x in r_stations
                        where x.tmp_ExamGlobalId.HasValue
                        select new StationAppointmentExam(
                            examGlobalId: x.tmp_ExamGlobalId.Value,
                            placeCount: x.tmp_PlacesCount,
                            participantCount: (from y in parms.Appointresult
                                               where y.X1 == x.StationID && y.X3 == x.tmp_ExamGlobalId.Value
                                               select y).FirstOrDefault() == null ?
                                               0 : (from y in parms.Appointresult
                                                    where y.X1 == x.StationID && y.X3 == x.tmp_ExamGlobalId.Value
                                                    select y).FirstOrDefault().X2,
                            hasWorker: x.tmp_HasWorker,
                            flagTechnologies: x.tmp_Technologies,
                            lockBySeat: false,
                            isMixedLingvo: false
                        )
                    );

                    // Same three-state Choose rule as the main method.
                    var choose = exams.Count > 0 ? 1 : 0;
                    if (!parms.AppointedOnly)
                    {
                        var unAppointed = parms.ExamIds.Except(from x in r_stations
                                                               where x.tmp_ExamGlobalId.HasValue
                                                               select x.tmp_ExamGlobalId.Value);

                        foreach (var examGlobalId in unAppointed)
                        {
                            exams.Add(new StationAppointmentExam(examGlobalId));
                            if (choose == 1)
                            {
                                choose = -1;
                            }
                        }
                    }


                    var entity = new StationAppointmentEntity
                    {
                        IsSpecialLimit = parms.IsSpecialLimit,
                        Choose = choose,
                        StationID = station,
                        StationCode = r_stations.First().StationCode,
                        StationName = r_stations.First().StationName,
                        StationAddress = r_stations.First().StationAddress,
                        Volume = r_stations.Where(x => x.tmp_ExamGlobalId == r_stations.First().tmp_ExamGlobalId).Sum(x => x.Volume),
                        PrepareVerbalVolume = r_stations.Where(x => x.tmp_ExamGlobalId == r_stations.First().tmp_ExamGlobalId).Sum(x => x.PrepareVerbalVolume),
                        ExecuteVerbalPlaceCount = r_stations.Where(x => x.tmp_ExamGlobalId == r_stations.First().tmp_ExamGlobalId).Sum(x => x.ExecuteVerbalPlaceCount),
                        WrittenVolume = r_stations.Where(x => x.tmp_ExamGlobalId == r_stations.First().tmp_ExamGlobalId).Sum(x => x.WrittenVolume),
                        HasLab = parms.StationsWithLab.Contains(station),
                        VolumeLab = r_stations.First().VolumeLab,
                        StationFlags = r_stations.First().StationFlags
                    };

                    entity.AddAppointmentExam(exams);

                    res.Add(entity);

                }

                // Если выбран поиск станций без экзамена по технологии, то отсекаем станции,
                // которые имеют экзамены с выбранной технологией.
                if (parms.WithoutTechnologyOnly)
                {
                    // Keeps only stations with a chosen Ege exam marked NotChooseTechnology, as in
                    // the main method.
                    res.RemoveAll(rem => !rem.AppointmentExam.Any(
                        exam => exam.NotChooseTechnology &&
                            exam.Choose &&
                            exam.TestTypeCode == TestTypeCode.Ege));
                }
            };

            var stations = new List<StationAppointmentEntity>();

            action(stations);

            return stations;
        }

        /// <summary>
        /// Bundles the inputs the obsolete method's lambda reads, all filled once just before the
        /// per-station loop.
        /// </summary>
        class StationsReservedToExamParams
        {
            public Action<List<StationAppointmentEntity>> Action { get; set; }
            public bool AppointedOnly;
            public StationAppointmentEntity[] Items { get; set; }
            /// <summary>
            /// Holds the per-station, per-exam participant counts from the second query.
            /// </summary>
            public RBD.Client.Common.Entity.Tuple<Guid, int, int>[] Appointresult { get; set; }
            /// <summary>
            /// Holds the distinct station ids from Items, which drive the per-station loop.
            /// </summary>
            public HashSet<Guid> StationId { get; set; }
            public int[] ExamIds;
            public HashSet<Guid> StationsWithLab { get; set; }
            public bool IsSpecialLimit { get; set; }
            public bool WithoutTechnologyOnly { get; set; }
        }
    }
}
