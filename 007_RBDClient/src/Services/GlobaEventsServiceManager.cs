/*
 * Keeps one GlobalEventsService for each Guid and creates it on first access through the
 * ActiveFormId setter or the indexer. Remove drops a service, so a later access makes a fresh one
 * with no earlier handlers.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Services
{
	public class GlobaEventsServiceManager
	{
		private Guid _activeFormId;
		public GlobaEventsServiceManager()
		{
			Services = new Dictionary<Guid, GlobalEventsService>();
		}

		private Dictionary<Guid, GlobalEventsService> Services { get; set; }

		public Guid ActiveFormId
		{
			get
			{
				return _activeFormId;
			}
			set
			{
				if (!Services.ContainsKey(value)) Services.Add(value, new GlobalEventsService());
				_activeFormId = value;
			}
		}

		public GlobalEventsService this[Guid serviceId]
		{
			get
			{
				if (!Services.ContainsKey(serviceId)) Services.Add(serviceId, new GlobalEventsService());
				return Services[serviceId];
			}
		}

		public void Remove(Guid serviceId)
		{
			if (Services.ContainsKey(serviceId)) Services.Remove(serviceId);
		}
	}
}
