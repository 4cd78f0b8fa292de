using System.Collections.Generic;
using System.Linq;
using NLog;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Class providing functionality related to service handling
	/// </summary>
	public class ServiceInfrastructure
	{
		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ServiceInfrastructure).FullName);

		/// <summary>
		/// Gets all application services that have been registered with the service infrastructure.
		/// </summary>
		public IEnumerable<IApplicationService> ApplicationServices
		{
			// Returns the internal list itself, not a copy. Registering or unregistering while a
			// caller enumerates it throws InvalidOperationException.
			get { return applicationServices; }
		}

		/// <summary>
		/// Starts all registered application services.
		/// </summary>
		public void StartAll()
		{
			// Services start in registration order. If one Start throws, the loop ends and the
			// remaining services stay unstarted. A Start must not register or unregister services,
			// since that changes the list during this loop.
			foreach (var applicationService in applicationServices)
			{
				Start(applicationService);
			}
		}

		/// <summary>
		/// Starts a specific application service.
		/// </summary>
		/// <param name="service">The service to be started.</param>
		public void Start(IApplicationService service)
		{
			var startTime = System.DateTime.Now;
			logger.Info("trying to start service {0}: {1}", service.Name, startTime);
			service.Start();
			var stopTime = System.DateTime.Now;
			// Logged only after Start returns, so a throwing service leaves only the "trying"
			// line.
			logger.Info("started service {0}: {1}, duration {2}", service.Name, stopTime, stopTime - startTime);
		}

		/// <summary>
		/// Starts a specific service by its name. 
		/// </summary>
		/// <param name="serviceName">Name of the service to be started.</param>
		public void Start(string serviceName)
		{
			if (string.IsNullOrEmpty(serviceName))
			{
				throw new System.ArgumentException("Invalid serviceName specified");
			}

			foreach (var service in applicationServices)
			{
				// Ordinal, case-sensitive match. With duplicate names, only the first registered
				// service is used.
				if (serviceName.Equals(service.Name))
				{
					Start(service);
					return;
				}
			}

			throw new System.ArgumentException("Unknown service specified");
		}

		/// <summary>
		/// Stops a specific service.
		/// </summary>
		/// <param name="service">The service to be stopped.</param>
		public void Stop(IApplicationService service)
		{
			logger.Info("trying to stop service {0}", service.Name);
			service.Stop();
			logger.Info("stopped service {0}", service.Name);
		}

		/// <summary>
		/// Stops a specific service by its name. 
		/// </summary>
		/// <param name="serviceName">Name of the service to be stopped.</param>
		public void Stop(string serviceName)
		{
			if (string.IsNullOrEmpty(serviceName))
			{
				throw new System.ArgumentException("Invalid serviceName specified");
			}

			foreach (var service in applicationServices)
			{
				if (serviceName.Equals(service.Name))
				{
					Stop(service);
					return;
				}
			}

			throw new System.ArgumentException("Unknown service specified");
		}

		/// <summary>
		/// Stops all registered application services.
		/// </summary>
		public void StopAll()
		{
			// Reverse registration order, so a service registered after another is stopped before
			// it.
			foreach (var application in Enumerable.Reverse(applicationServices))
			{
				Stop(application);
			}
		}

		/// <summary>
		/// Registers a new application service with the service infrastructure. If
		/// the service has already been registered the method will have no effect.
		/// </summary>
		/// <param name="service">The service to be registered.</param>
		public void RegisterService(IApplicationService service)
		{
			// The duplicate check uses the service's Equals. A re-registered service keeps its
			// first position in the start order.
			if (!applicationServices.Contains(service))
			{
				applicationServices.Add(service);
			}
		}

		/// <summary>
		/// Unregisters an application service with the service infrastructure. If
		/// the service has not been registered, the method will have no effect.
		/// </summary>
		/// <param name="service">The service to be unregistered.</param>
		public void UnregisterService(IApplicationService service)
		{
			if (applicationServices.Contains(service))
			{
				applicationServices.Remove(service);
			}
		}

		private readonly List<IApplicationService> applicationServices = new List<IApplicationService>();
	}
}
