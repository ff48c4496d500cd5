/*
 * Hands out participant groups in turn across exams. The constructor puts groups into buckets by
 * ExamGlobalId and queues the buckets with the largest total first. Each GetGroup call takes the
 * front bucket, pulls one group or part of one from it, and puts the bucket back at the end only
 * while it still has participants. IsEmpty therefore becomes true once every bucket is drained.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class ParticipantManager
    {
        /// <summary>
        /// Each list holds the groups of one exam, and Get changes these lists in place by removing
        /// or shrinking groups.
        /// </summary>
        readonly Queue<List<ParticipantGroup>> _participantGroups;

        public ParticipantManager(IEnumerable<ParticipantGroup> participantGroups)
        {

            _participantGroups = new Queue<List<ParticipantGroup>>();

            var classes = participantGroups
                .GroupBy(x => x.ExamGlobalId)
                .OrderByDescending(x => x.Sum(z => z.Qwont));

            foreach (var cl in classes)
            {
                _participantGroups.Enqueue(cl.ToList());
            }
        }

        public ParticipantGroup GetGroup(IList<AbstractParticipant> neighborhood, int qwont)
        {
            var classes = _participantGroups.Dequeue();
            var record = Get(classes, neighborhood, qwont);
            // A drained bucket is not put back in the queue, which is what lets IsEmpty become
            // true.
            if (classes.Sum(x => x.Qwont) > 0)
            {
                _participantGroups.Enqueue(classes);
            }
            return record;
        }

        /// <summary>
        /// Получение группы участников с максимальным количеством участников (не более необходимого), по возможности находящихся не по соседству со школами данного помещения
        /// </summary>
        private ParticipantGroup Get(List<ParticipantGroup> classes, IList<AbstractParticipant> neighborhood, int qwont)
        {
            if (!classes.Any()) throw new ArgumentException("Нет участников");
            // Candidates are searched in three tiers. The first is groups from schools not found
            // in the neighborhood, the second is groups whose participant is not itself in the
            // neighborhood, and the last is any group at all.
            var schools = neighborhood.Select(x => x.SchoolId);

            var notIntersections = classes.Where(x => ! schools.Contains(x.Participant.SchoolId) );
            if (notIntersections.Any())
            {
                var group = notIntersections.GroupBy(x => x.Participant.SchoolId);
                // Within a tier, the school with the largest total is chosen first, and then the
                // largest group from that school.
                var schoolClasses = group.OrderByDescending(x => x.Sum(z => z.Qwont)).First();
                var aclass = schoolClasses.OrderByDescending(x => x.Qwont).FirstOrDefault();
                // A group that fits whole is removed from the bucket, and a larger one is split.
                // For example, a group of 10 with qwont 4 returns 4 and leaves 6 in the bucket.
                if (aclass.Qwont <= qwont)
                {
                    classes.Remove(aclass);
                    return aclass;
                }
                return aclass.Minus(qwont);
            }

            var allParticipantsInNeighborhood = classes.Where(x => ! neighborhood.Contains(x.Participant));
            if (allParticipantsInNeighborhood.Any())
            {
                var group = allParticipantsInNeighborhood.GroupBy(x => x.Participant.SchoolId);
                var schoolClasses = group.OrderByDescending(x => x.Sum(z => z.Qwont)).First();
                var aclass = schoolClasses.OrderByDescending(x => x.Qwont).FirstOrDefault();
                if (aclass.Qwont <= qwont)
                {
                    classes.Remove(aclass);
                    return aclass;
                }
                return aclass.Minus(qwont);
            }

            var paticipants = classes;
            if (paticipants.Any())
            {
                var group = paticipants.GroupBy(x => x.Participant.SchoolId);

                var schoolClasses = group.OrderByDescending(x => x.Sum(z => z.Qwont)).First();

                var aclass = schoolClasses.OrderByDescending(x => x.Qwont).FirstOrDefault();
                if (aclass.Qwont <= qwont)
                {
                    classes.Remove(aclass);
                    return aclass;
                }
                return aclass.Minus(qwont);
                
            }
            throw new ArgumentException("Нет участников");
        }

        public int ParticipantCount
        {
            get
            {
                return _participantGroups.Sum(x => x.Sum(z => z.Qwont));
            }
        }

        public bool IsEmpty
        {
            get
            {
                return !_participantGroups.Any();
            }
        }
    }
}
