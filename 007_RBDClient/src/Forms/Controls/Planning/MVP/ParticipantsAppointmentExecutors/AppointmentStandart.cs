/*
 * Places a given set of participants on one station for the method's Exam and, when present, its
 * VoiceExam, all inside one transaction scope. For each exam it selects those participants' exam
 * records that are not yet on any station. It gets the station-exam link from the factory and
 * creates one placement per record, adding each new id to the factory for undo.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.ParticipantsAppointmentExecutors
{
    class AppointmentStandart : AppointmentMethod
    {
        public AppointmentStandart(DateTime date, int subjectCode, GiaForm giaForm)
            : base(date, subjectCode, giaForm)
        {
        }

        /// <summary>
        /// The left join with "pos.Id is null" keeps only participant exams that have no station
        /// placement, so participants already placed are skipped.
        /// </summary>
        private const string HqlparticipantExam = @"select p.Id as X1, pe as X2 
                                            from RbdParticipantsExams pe 
                                            join pe.Participant p
                                            left outer join pe.ParticipantsExamsOnStation pos
                                            where pos.Id is null and p.Id in (:participantId) and pe.Exam=:exam";

        public override void Appiontment(AppointmentFactory factory, Guid[] participant, Guid station)
        {
            using (new TransactionScope())
            {
                Appiontment(factory, participant, station, Exam);
                if (VoiceExam != null)
                {
                    Appiontment(factory, participant, station, VoiceExam);
                }
            }
        }

        private void Appiontment(AppointmentFactory factory, Guid[] participant, Guid station, DatExams exam)
        {
            var q = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, RbdParticipantsExams>>(typeof(RbdParticipantsExams), HqlparticipantExam);
            q.SetParameterList("participantId", participant);
            q.SetParameter("exam", exam);
            q.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, RbdParticipantsExams>)));
            RBD.Client.Common.Entity.Tuple<Guid, RbdParticipantsExams>[] participantsExams = q.Execute();
            // If 10 participant ids are passed and only 7 are still unplaced for this exam, an
            // error "7 of 10" is logged and the 7 are placed.
            if (participantsExams.Length < participant.Length)
            {
                Logger.GetLogger().Error(string.Format("Будет распределено {0} участников из {1}", participantsExams.Length, participant.Length));
            }
            using (new TransactionScope())
            {
                foreach (RBD.Client.Common.Entity.Tuple<Guid, RbdParticipantsExams> participantsExam in participantsExams)
                {
                    
                    // GetPPEOnExam is called per participant; the first call finds or creates the
                    // link, and later calls reuse the cached id.
                    var examsOnStation = new RbdParticipantsExamsOnStation
                    {
                        StationExam = factory.GetPPEOnExam(station, exam),
                        ParticipantExam = participantsExam.X2,
                        Id = Guid.NewGuid()
                    };
                    examsOnStation.Create();
                    // Recording the id lets AppointmentFactory.UndoAppontment delete this
                    // placement.
                    factory.PartisipantOnStationList.Add(examsOnStation.Id);
                }
            }
        }

    }
}
