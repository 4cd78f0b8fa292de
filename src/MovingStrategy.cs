/*
 * Moving strategies from Safe, the zero and default value, to Parallel.
 */
namespace Telbezo.Palplus.Base {
	public enum MovingStrategy {
		Safe,
		ElevatedParallel,
		SemiParallel,
		Parallel,
	}
}
