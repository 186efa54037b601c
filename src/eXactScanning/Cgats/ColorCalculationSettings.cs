/*
 * Holds the four color settings that CgatsFileFactory copies into CgatsWriter for one file.
 */
using AlraLio.ColorEnumerations;

namespace eXactScanning.Cgats {
    internal class ColorCalculationSettings {

        /// <summary>
        /// The only place the properties are set, since their setters are private. Nothing is
        /// checked here, so an unlisted measurement condition, white base or illuminant fails only
        /// later, in the CgatsLexicon lookups.
        /// </summary>
        public ColorCalculationSettings (EMeasurementCondition measurementCondition, EWhiteBase whiteBase, EIllumObs illumObs, EDensityStatus densityStatus) {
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
