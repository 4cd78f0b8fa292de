/*
 * Contract for a named service exposing its ServiceState and Start and Stop operations.
 */
namespace Telbezo.Palplus.Base {
	public interface IApplicationService {
		string Name {
			get;
		}

		ServiceState State {
			get;
		}

		void Start();

		void Stop();
	}
}
