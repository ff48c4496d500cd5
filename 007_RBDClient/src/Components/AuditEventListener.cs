/*
 * Hooks into NHibernate's save and delete events. Before an insert or update of an entity that
 * implements IAuditInformation, it stamps the creation and update times from the container's date
 * service. Before a station assignment row is deleted, it marks the linked exam passport as
 * canceled. Every hook returns false, so no operation is vetoed, and the async forms only wrap the
 * synchronous ones. A separate static helper recomputes a station's seat capacity from its
 * auditoriums.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NHibernate.Event;
using NHibernate.Persister.Entity;
using RBD.Client.Domain;
using RBD.Client.Services;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Components
{
    public class AuditEventListener : IPreUpdateEventListener, IPreInsertEventListener, IPreDeleteEventListener, IPostUpdateEventListener, IPostInsertEventListener
    {
        /// <summary>
        /// Resolved from the container on every access and not cached, so each event uses whichever
        /// service is registered at that moment.
        /// </summary>
        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        public bool OnPreInsert(PreInsertEvent @event)
        {
            var auditInfo = @event.Entity as IAuditInformation;
            if (auditInfo == null) return false;

            var now = DateTimeService.Now;
            // DateTime.MinValue is the unset default, so a creation date the caller already
            // assigned is kept; the update date below is overwritten on every insert.
            if (auditInfo.CreateDate == DateTime.MinValue)
            {
                // By this point NHibernate has already copied property values into State, and
                // State is what gets written. Changing only the entity would not reach the INSERT,
                // so both are set.
                Set(@event.Persister, @event.State, "CreateDate", now);
                auditInfo.CreateDate = now;
            }

            Set(@event.Persister, @event.State, "UpdateDate", now);
            auditInfo.UpdateDate = now;

            return false;
        }

        public bool OnPreUpdate(PreUpdateEvent @event)
        {
            var auditInfo = @event.Entity as IAuditInformation;
            if (auditInfo == null)
                return false;

            var now = DateTimeService.Now;
            Set(@event.Persister, @event.State, "UpdateDate", now);
            auditInfo.UpdateDate = now;

            return false;
        }

        public bool OnPreDelete(PreDeleteEvent @event)
        {
            var participantExamOnStation = @event.Entity as RbdParticipantsExamsOnStation;
            if (participantExamOnStation != null)
            {
                // Deleting a participant's station assignment cancels that participant exam's
                // passport; when no passport is found, nothing else happens.
                var examPassport = RbdExamPassport.GetExamPassport(participantExamOnStation.ParticipantExam.Id);
                if (examPassport != null) examPassport.SetExamPassStatus(ExamPassType.Canceled);
            }

            return false;
        }

        private static void Set(IEntityPersister persister, object[] state, string propertyName, object value)
        {
            // Names are matched exactly; an entity whose mapping lacks the named property is left
            // untouched instead of failing.
            var index = Array.IndexOf(persister.PropertyNames, propertyName);
            if (index == -1) return;
            state[index] = value;
        }

        public void OnPostUpdate(PostUpdateEvent @event)
        {
        }

        public void OnPostInsert(PostInsertEvent @event)
        {
        }

        // NHibernate 5 asks every listener for the asynchronous forms too; they run the same code.
        public Task<bool> OnPreInsertAsync(PreInsertEvent @event, CancellationToken cancellationToken)
        {
            return Task.FromResult(OnPreInsert(@event));
        }

        public Task<bool> OnPreUpdateAsync(PreUpdateEvent @event, CancellationToken cancellationToken)
        {
            return Task.FromResult(OnPreUpdate(@event));
        }

        public Task<bool> OnPreDeleteAsync(PreDeleteEvent @event, CancellationToken cancellationToken)
        {
            return Task.FromResult(OnPreDelete(@event));
        }

        public Task OnPostUpdateAsync(PostUpdateEvent @event, CancellationToken cancellationToken)
        {
            OnPostUpdate(@event);
            return Task.CompletedTask;
        }

        public Task OnPostInsertAsync(PostInsertEvent @event, CancellationToken cancellationToken)
        {
            OnPostInsert(@event);
            return Task.CompletedTask;
        }
    }

    public static class AuditEventListenerStation
    {
        public static void UpdateVolume(RbdAuditoriums auditory)
        {
            // Capacity is the count of places not flagged IsBad across all of the station's
            // auditoriums. For example, two auditoriums with 10 places (one bad) and 12 places
            // give 9 + 12 = 21.
            auditory.Station.sVolume = auditory.Station.Auditoriums.Sum(x => x.Places.Count(z => !z.IsBad));
            auditory.Station.AuditoriumsCountNeeded = auditory.Station.Auditoriums.Count;
        }
    }
}
