/*
 * Checks the lifecycle order and the name lookup of ServiceInfrastructure with RecordingService, a
 * stub that logs each start and stop into one shared list. StartAll runs the services in
 * registration order and StopAll runs them in reverse, and registering the same instance a second
 * time keeps a single entry. Starting and stopping by name affects only the matching service, and
 * empty, null or unknown names throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class ServiceInfrastructureTests
	{
		/// <summary>
		/// Starts in the Stopped state; Start and Stop switch the state and append to the shared
		/// log, so the order of calls across services can be checked.
		/// </summary>
		private class RecordingService : IApplicationService
		{
			private readonly List<string> log;

			public RecordingService(string name, List<string> log)
			{
				Name = name;
				this.log = log;
			}

			public string Name { get; }

			public ServiceState State { get; private set; } = ServiceState.Stopped;

			public void Start()
			{
				State = ServiceState.Running;
				log.Add("start " + Name);
			}

			public void Stop()
			{
				State = ServiceState.Stopped;
				log.Add("stop " + Name);
			}
		}

		[Fact]
		public void StartAllInRegistrationOrderAndStopAllInReverse()
		{
			var log = new List<string>();
			var infrastructure = new ServiceInfrastructure();
			var first = new RecordingService("first", log);
			infrastructure.RegisterService(first);
			infrastructure.RegisterService(new RecordingService("second", log));
			// Registering first again neither adds a second entry nor moves it to the end, as the
			// log order and the count of two show.
			infrastructure.RegisterService(first);

			infrastructure.StartAll();
			infrastructure.StopAll();

			Assert.Equal(new[] { "start first", "start second", "stop second", "stop first" }, log);
			Assert.Equal(2, new List<IApplicationService>(infrastructure.ApplicationServices).Count);
		}

		[Fact]
		public void StartAndStopByName()
		{
			var log = new List<string>();
			var infrastructure = new ServiceInfrastructure();
			var service = new RecordingService("db", log);
			infrastructure.RegisterService(new RecordingService("other", log));
			infrastructure.RegisterService(service);

			infrastructure.Start("db");
			Assert.Equal(ServiceState.Running, service.State);
			infrastructure.Stop("db");

			Assert.Equal(new[] { "start db", "stop db" }, log);
			// Empty, null and unknown names all fail the same way, for both Start and Stop.
			Assert.Throws<ArgumentException>(() => infrastructure.Start(""));
			Assert.Throws<ArgumentException>(() => infrastructure.Start("unknown"));
			Assert.Throws<ArgumentException>(() => infrastructure.Stop((string)null));
			Assert.Throws<ArgumentException>(() => infrastructure.Stop("unknown"));
		}
	}
}
