/*
 * Calibration modes, where Unmounted is the zero and therefore default value.
 */
namespace Telbezo.Palplus.Base {
	public enum CalibrationMode {
		Unmounted,
		Mounted,
		CheckCalibration,
	}
}
