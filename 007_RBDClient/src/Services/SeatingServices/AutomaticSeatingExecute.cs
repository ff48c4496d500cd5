/*
 * Assigns participant groups to auditorium rows for automatic seating, and tallies how many
 * participants each station, exam, auditorium and subject combination received in a dictionary the
 * caller supplies. A factory picks one of two strategies from the fill order. Both strategies take
 * the same inputs and can be limited to one limit type. Each one considers only rows for the
 * group's station and exam that still have places, in SortOrder, and lowers PlaceCount on those
 * rows as it seats people. One strategy gives at most one seat per auditorium per pass, and the
 * other fills each auditorium before moving on; both change participant counts and place counts in
 * place, so the caller's objects show what is left unseated.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices
{
    public static class AutomaticSeatingExecute
    {
        /// <summary>
        /// Sequential yields the fill-first strategy, and every other AuditoriumFillOrder value
        /// gets the round-robin one.
        /// </summary>
        public static IAutomaticSeatingExecute GetMethod(Dictionary<AutomaticAppointmentResult, long> resultSeating, AuditoriumFillOrder fillOrder, bool allowNormalSeatToLimit)
        {
            switch(fillOrder)
            {
                case AuditoriumFillOrder.Sequential:
                    {
                        return new AscendingAppointed(resultSeating, allowNormalSeatToLimit);
                    }
                default:
                    {
                        return new UniformlyAllAppointed(resultSeating, allowNormalSeatToLimit);
                    }
            }
        }
    }

    public class UniformlyAllAppointed: IAutomaticSeatingExecute
    {
        /// <summary>
        /// When false, a participant group whose Limit is anything other than None is never placed
        /// in an auditorium whose Limit is None.
        /// </summary>
        private readonly bool AllowNormalSeatToLimit;
        /// <summary>
        /// The constructor replaces this initializer, so counts go into the caller's dictionary and
        /// keep adding up across Execute calls.
        /// </summary>
        private readonly Dictionary<AutomaticAppointmentResult, long> ResultSeating =
            new Dictionary<AutomaticAppointmentResult, long>();

        public UniformlyAllAppointed(Dictionary<AutomaticAppointmentResult, long> resultSeating, bool allowNormalSeatToLimit)
        {
            this.ResultSeating = resultSeating;
            AllowNormalSeatToLimit = allowNormalSeatToLimit;
        }

        /// <summary>
        /// Seats round-robin: for a group of N it makes up to N passes over the group's
        /// auditoriums, giving at most one seat per auditorium per pass. Example: 5 participants,
        /// room A (SortOrder 1, 3 places) and room B (SortOrder 2, 1 place); pass 1 seats one in A
        /// and one in B, passes 2 and 3 seat one each in A, and passes 4 and 5 find no rows left,
        /// so 4 are seated and 1 stays in ParticipantCount.
        /// </summary>
        public void Execute(Dictionary<SeatingLimitBase, PPEPartisipantSeating> participantsSeating, bool onlySpesial, IEnumerable<PPEAuditorySeating> auditorySeating, LimitPotencial limitType)
        {
            foreach (var parcipant in participantsSeating.Keys)
            {
                // With onlySpesial set, only groups whose Limit equals limitType are seated;
                // otherwise limitType is ignored.
                if (onlySpesial && parcipant.Limit != limitType)continue;

                // The query is deferred, so each pass runs it again and drops rows whose
                // PlaceCount reached 0 in earlier passes; OrderBy buffers the rows when a pass
                // starts.
                IOrderedEnumerable<PPEAuditorySeating> availableAudiences =
                auditorySeating.Where(
                    x =>
                    x.Station == parcipant.Station &&
                    x.ExamGlobalId == parcipant.ExamGlobalId &&
                    x.PlaceCount > 0)
                .OrderBy(x => x.SortOrder);

                // The pass count is fixed from the starting count; the check inside the loop stops
                // early once the group is fully seated.
                long participantCount = participantsSeating[parcipant].ParticipantCount;
                for (int i = 0; i < participantCount; i++)
                {
                    foreach (var seating in availableAudiences)
                    {
                        if (participantsSeating[parcipant].ParticipantCount == 0)
                        {
                            break;
                        }

                        var resultItem = new AutomaticAppointmentResult()
                        {
                            Station = parcipant.Station,
                            ExamGlobalId = parcipant.ExamGlobalId,
                            Auditory = seating.AuditoryID,
                            SubjectCode = parcipant.SubjectCode,
                            SubjectName = parcipant.SubjectName,
                            StationExam = parcipant.StationExam
                        };

                        // This check is needed inside a pass: the buffered list was filtered when
                        // the pass began, and a shared-room decrement made through another row may
                        // have emptied this row since then.
                        if (seating.PlaceCount == 0) continue;

                        // Skipping here leaves the participant for the next auditorium in the same
                        // pass.
                        if (!AllowNormalSeatToLimit && seating.Limit == LimitPotencial.None && parcipant.Limit != LimitPotencial.None)
                        {
                            continue;
                        }

                        // New keys start at 0 so the increment below also counts the first seat.
                        if (!ResultSeating.ContainsKey(resultItem))
                        {
                            ResultSeating.Add(resultItem, 0);
                        }
                        ResultSeating[resultItem]++;
                        participantsSeating[parcipant].ParticipantCount--;
                        
                        // With AuditoryAppointed 0, the seat is taken from every row that carries
                        // this AuditoryID, such as the same room listed for other exams; otherwise
                        // only this row loses the place.
                        if (seating.AuditoryAppointed == 0)
                        {
                            // The decrement is passed to Do for all rows with this AuditoryID,
                            // this row included, so this row needs no separate decrement.
                            auditorySeating.Where(x => x.AuditoryID == seating.AuditoryID).Do(x => x.PlaceCount--);  
                        }
                        else
                        {
                            seating.PlaceCount--;
                        }
                    }
                }
            }
        }
    }

    public class AscendingAppointed: IAutomaticSeatingExecute
    {
        private readonly bool AllowNormalSeatToLimit;
        private readonly Dictionary<AutomaticAppointmentResult, long> ResultSeating =
            new Dictionary<AutomaticAppointmentResult, long>();

        public AscendingAppointed(Dictionary<AutomaticAppointmentResult, long> resultSeating, bool allowNormalSeatToLimit)
        {
            this.ResultSeating = resultSeating;
            AllowNormalSeatToLimit = allowNormalSeatToLimit;
        }

        /// <summary>
        /// Fills auditoriums in SortOrder in a single pass, putting as many of the group into each
        /// one as fit before moving to the next. Example: 10 participants, room A with 4 places,
        /// then room B with 8; A takes 4 and drops to 0, and B takes the remaining 6 and keeps 2.
        /// </summary>
        public void Execute(Dictionary<SeatingLimitBase, PPEPartisipantSeating> participantsSeating, bool onlySpesial, IEnumerable<PPEAuditorySeating> auditorySeating, LimitPotencial limitType)
        {
            foreach (var parcipant in participantsSeating.Keys)
            {
                if (onlySpesial && parcipant.Limit != limitType)
                {
                    continue;
                }

                // OrderBy buffers the matching rows when the loop starts, so changes made by
                // ApplaySeat do not reorder or re-filter this loop.
                IOrderedEnumerable<PPEAuditorySeating> availableAudiences =
                    auditorySeating.Where(
                        x =>
                        x.Station == parcipant.Station &&
                        x.ExamGlobalId == parcipant.ExamGlobalId &&
                        x.PlaceCount > 0)
                    .OrderBy(x => x.SortOrder);

                foreach (var seating in availableAudiences)
                {
                    if (participantsSeating[parcipant].ParticipantCount == 0)
                    {
                        break;
                    }

                    var resultItem = new AutomaticAppointmentResult()
                                         {
                                             Station = parcipant.Station,
                                             ExamGlobalId = parcipant.ExamGlobalId,
                                             Auditory = seating.AuditoryID,
                                             SubjectCode = parcipant.SubjectCode,
                                             SubjectName = parcipant.SubjectName,
                                             StationExam = parcipant.StationExam
                                         };

                    // Limited groups skip unlimited rooms unless AllowNormalSeatToLimit is set,
                    // and then try the next auditorium.
                    if (!AllowNormalSeatToLimit &&
                        seating.Limit == LimitPotencial.None &&
                        parcipant.Limit != LimitPotencial.None)
                    {
                        continue;
                    }

                    if (!ResultSeating.ContainsKey(resultItem))
                    {
                        ResultSeating.Add(resultItem, 0);
                    }

                    this.ApplaySeat(participantsSeating[parcipant], resultItem, seating, auditorySeating);
                }
            }
        }

        /// <summary>
        /// Moves the smaller of PlaceCount and the group's remaining count into the result tally,
        /// and takes the same number of places from the auditorium rows.
        /// </summary>
        private void ApplaySeat(PPEPartisipantSeating participant, AutomaticAppointmentResult resultItem, PPEAuditorySeating auditorie, IEnumerable<PPEAuditorySeating> auditorySeating)
        {
            // Room too small: seat PlaceCount people and mark the room full. The subtraction and
            // the tally both read PlaceCount, so they must run before it is zeroed.
            if (auditorie.PlaceCount < participant.ParticipantCount)
            {
                participant.ParticipantCount -= auditorie.PlaceCount;

                ResultSeating[resultItem] += auditorie.PlaceCount;
                if (auditorie.AuditoryAppointed == 0)
                {
                    // Every row with this AuditoryID, whatever its exam, is set to 0 places.
                    auditorySeating.Where(x => x.AuditoryID == auditorie.AuditoryID).Do(x => x.PlaceCount = 0);
                }
                else
                {
                    auditorie.PlaceCount = 0;
                }
            }
            else
            {
                // Room big enough: the whole remainder of the group goes here.
                if (auditorie.AuditoryAppointed == 0)
                {
                    // Rows for the same room and exam lose the seated count, and the next line
                    // zeroes rows for the same room under other exams, which leaves no places in
                    // this room for them.
                    auditorySeating.Where(x => x.AuditoryID == auditorie.AuditoryID && x.ExamGlobalId == auditorie.ExamGlobalId).Do(x => x.PlaceCount -= participant.ParticipantCount);
                    auditorySeating.Where(x => x.AuditoryID == auditorie.AuditoryID && x.ExamGlobalId != auditorie.ExamGlobalId).Do(x => x.PlaceCount = 0);
                }
                else
                {
                    auditorie.PlaceCount -= participant.ParticipantCount;
                }

                // The tally reads ParticipantCount, so it must be updated before the count is
                // reset to 0.
                ResultSeating[resultItem] +=participant.ParticipantCount;
                participant.ParticipantCount = 0;
            }
        }
    }
}
