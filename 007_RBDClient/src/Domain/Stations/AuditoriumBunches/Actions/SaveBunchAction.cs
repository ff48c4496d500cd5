/*
 * Saves a bunch as an OrlAuditoriumBunch record inside a Castle ActiveRecord transaction scope. It
 * creates the record from the bunch's station, group name, priority, date, limit and type, then
 * attaches each auditorium with an ExamForm.
 */
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class SaveBunchAction : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            // Creating the record and every AddAuditorium call run inside this one scope, so they
            // make up a single transaction.
            using (var scope = new Castle.ActiveRecord.TransactionScope())
            {
                var orlBunch = OrlAuditoriumBunch.CreateBunch(bunch.Station.StationId, bunch.GroupName, bunch.Priority,
                                                              bunch.ExamDate, bunch.LimitPotencial, bunch.BunchType);

                foreach (var auditorium in bunch.VoiceAuditoriums)
                {
                    // Voice auditoriums are stored with ExamForm.Written, the same form used for
                    // the optional written auditorium below.
                    orlBunch.AddAuditorium(auditorium.AuditoriumId, ExamForm.Written);
                }

                // The preparation auditorium is always added, and it is the only one given
                // ExamForm.Preparation.
                orlBunch.AddAuditorium(bunch.PreparationAuditorium.AuditoriumId, ExamForm.Preparation);

                // The written auditorium is optional and is added only when it is set.
                if (bunch.WrittenAuditorium != null)
                {
                    orlBunch.AddAuditorium(bunch.WrittenAuditorium.AuditoriumId, ExamForm.Written);
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            using (var scope = new Castle.ActiveRecord.TransactionScope())
            {
                var orlBunch = OrlAuditoriumBunch.CreateBunch(bunch.Station.StationId, bunch.GroupName, bunch.Priority,
                                                              bunch.ExamDate, bunch.LimitPotencial, bunch.BunchType);
                // A singleton stores its single auditorium as ExamForm.Written.
                orlBunch.AddAuditorium(bunch.Auditorium.AuditoriumId, ExamForm.Written);
            }
        }
    }
}
