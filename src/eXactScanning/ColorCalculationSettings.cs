/*
 * Bundles the four colour-calculation choices into one object; the setters are private, so the
 * values are fixed once the constructor assigns them.
 */
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
	internal class ColorCalculationSettings
	{
		public ColorCalculationSettings(EMeasurementCondition measurementCondition, EWhiteBase whiteBase, EIllumObs illumObs, EDensityStatus densityStatus)
		{
			MeasurementCondition = measurementCondition;
			WhiteBase = whiteBase;
			IlluminantObserver = illumObs;
			DensityStatus = densityStatus;
		}
		public EMeasurementCondition MeasurementCondition { get; private set; }

		public EWhiteBase WhiteBase { get; private set; }

		public EIllumObs IlluminantObserver { get; private set; }

		public EDensityStatus DensityStatus { get; private set; }
	}
}
