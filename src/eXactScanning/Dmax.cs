/*
 * Computes maximum spectral density from a 31-point reflectance spectrum sampled every 10 nm from
 * 400 to 700 nm. Calculate optionally normalizes by a paper spectrum, scales percent reflectance
 * to a fraction, smooths it with a three-point bandpass and converts each point to density with
 * -log10. It then either picks a peak wavelength from flat, high-density regions or uses the
 * caller's wavelength. The result holds the density and smoothed reflectance at the chosen index,
 * plus two flags raised along the way: one for non-positive smoothed values and one for when no
 * region met the slope limits.
 */
using System;
using System.Linq;

namespace eXactScanning
{
    public static class Dmax
    {
        /// <summary>
        /// MaxDensityReflectance is the smoothed fractional reflectance on a 0 to 1 scale, not the
        /// percent input, and PeakWavelength is in nanometres.
        /// </summary>
        public struct Result
        {
            public double MaxDensity { get; }
            public double MaxDensityReflectance { get; }
            public int PeakWavelength { get; }
            public bool InputContainsNegativeReflectance { get; }
            public bool NoSatisfactorySlopeFound { get; }

            public Result(double maxDensity,
                          double maxDensityReflectance,
                          int peakWavelength,
                          bool inputContainsNegativeReflectance,
                          bool noSatisfactorySlopeFound)
            {
                MaxDensity = maxDensity;
                MaxDensityReflectance = maxDensityReflectance;
                PeakWavelength = peakWavelength;
                InputContainsNegativeReflectance = inputContainsNegativeReflectance;
                NoSatisfactorySlopeFound = noSatisfactorySlopeFound;
            }
        }
        
        /// <summary>
        /// Floor substituted for non-positive smoothed reflectances so that -log10 stays finite; it
        /// yields a density of 6.
        /// </summary>
        static double MinimumPositiveReflectance
        {
            get { return 1e-06; }
        }
        
        /// <summary>
        /// Per-nanometre limits on a window's steepest 20 nm reflectance and density change; a
        /// window qualifies only if both values are strictly below their limits.
        /// </summary>
        static double ReflectanceSlopeLimit
        {
            get { return 0.01; }
        }

        static double DensitySlopeLimit
        {
            get { return 0.015; }
        }

        /// <summary>
        /// Candidates must have a centre density of at least 98% of the largest candidate density,
        /// e.g. 1.47 or more when the largest is 1.5.
        /// </summary>
        static double RelativeDensityFactor
        {
            get { return 0.98; }
        }

        /// <summary>
        /// Calculate Dmax (maximum spectral density) from reflectance values.
        /// </summary>
        /// <param name="reflectances">An array of 31 reflectance values from the spectrophotometer.
        /// Samples at 10nm intervals from 400nm to 700nm.</param>
        /// <param name="paperReflectances">An optional array of 31 reflectance values that were measured 
        /// with a calibration standard the same density as printing stock. If not null, the input values
        /// are divided by the values in this field to normalize them before Dmax calculation.
        /// Samples at 10nm intervals from 400nm to 700nm.</param>
        /// <param name="wavelength">An optional wavelength from 400-700, step 10. If given, the results
        /// will reference this wavelength for density instead of the calculated peak wavelength.</param>
        public static Result Calculate(double[] reflectances, double[] paperReflectances = null, int? wavelength = null)
        {
            const int expectedReflectancesLength = 31;
            if (reflectances.Length != expectedReflectancesLength)
            {
                var errorMessage = "The length of the given reflectance array was expected to be " +
                                   string.Format("{0}, but was instead {1}.",
                                       expectedReflectancesLength,
                                       reflectances.Length);
                throw new ArgumentOutOfRangeException("reflectances", reflectances, errorMessage);
            }

            // Paper normalization keeps the percent scale, so the division by 100 that follows
            // applies in both cases.
            reflectances = AdjustForPaper(reflectances, paperReflectances);

            bool inputHasNegativeReflectance;
            var bandpassReflectances = Calculate20nmBandpass(
                reflectances.Select((refl) => refl / 100.0).ToArray(),
                out inputHasNegativeReflectance);
            var densities = bandpassReflectances.Select((refl) => -Math.Log10(refl)).ToArray();

            bool noSatisfactorySlopeFound;
            var peakWavelength = ComputePeakWavelength(bandpassReflectances, densities, out noSatisfactorySlopeFound);

            // The peak search runs even when a wavelength is given, so NoSatisfactorySlopeFound
            // describes the spectrum rather than the chosen wavelength.
            var wavelengthToUse = wavelength.HasValue ? IndexForWavelength(wavelength.Value) : peakWavelength;

            return new Result(densities[wavelengthToUse],
                              bandpassReflectances[wavelengthToUse],
                              400 + (10 * wavelengthToUse),
                              inputHasNegativeReflectance,
                              noSatisfactorySlopeFound);
        }

        static double[] AdjustForPaper(double[] reflectances, double[] paperReflectances)
        {
            if (paperReflectances == null)
            {
                return reflectances;
            }

            var adjustedReflectances = new double[31];

            for (var i = 0; i < 31; i++)
            {
                // Each sample becomes its percentage of the paper sample, e.g. 40 over 80 gives
                // 50.
                adjustedReflectances[i] = (reflectances[i] / paperReflectances[i]) * 100;
            }

            return adjustedReflectances;
        }

        static double[] Calculate20nmBandpass(double[] reflectances, out bool inputHasNegativeReflectance)
        {
            const int expectedReflectancesLength = 31;
            if (reflectances.Length != expectedReflectancesLength)
            {
                throw new ArgumentOutOfRangeException("reflectances");
            }

            // Repeats the first and last samples as padding so every point, including 400 and 700
            // nm, has two neighbours; output index i uses padded indices i to i+2, which are
            // original samples i-1, i and i+1.
            var reflectancesPlusSentinelValues = new[] { reflectances[0] }.Concat(reflectances).Concat(new[] { reflectances[30] }).ToArray();
            var returnValue = new double[31];

            inputHasNegativeReflectance = false;
            for(var wavelengthIndex = 0; wavelengthIndex < 31; wavelengthIndex++)
            {
                // The weights sum to 1.0, so a flat spectrum passes through unchanged; e.g.
                // neighbours 0.2, 0.4, 0.2 give 0.044 + 0.224 + 0.044 = 0.312.
                var value = 0.22 * reflectancesPlusSentinelValues[wavelengthIndex] +
                            0.56 * reflectancesPlusSentinelValues[wavelengthIndex + 1] +
                            0.22 * reflectancesPlusSentinelValues[wavelengthIndex + 2];
                if (value <= 0)
                {
                    value = MinimumPositiveReflectance;
                    inputHasNegativeReflectance = true;
                }
                returnValue[wavelengthIndex] = value;
            }

            return returnValue;
        }

        static int ComputePeakWavelength(double[] reflectances, double[] densities, out bool noSatisfactorySlopeFound)
        {
            const int expectedReflectancesLength = 31;
            if (reflectances.Length != expectedReflectancesLength)
            {
                throw new ArgumentOutOfRangeException("reflectances");
            }
            
            const int expectedDensitiesLength = 31;
            if (densities.Length != expectedDensitiesLength)
            {
                throw new ArgumentOutOfRangeException("densities");
            }

            const int wavelengthCount = 31;
            const int rollingWindowLength = 5;
            const int slopeIntervalLength = 20; // nm
            // A five-sample (40 nm) window slides across the 31 samples, giving 27 windows; window
            // i covers indices i to i+4 and is centred on i+2.
            const int resultArrayLength = wavelengthCount - rollingWindowLength + 1;

            var reflectanceDifferences = new double[resultArrayLength];
            var densityDifferences = new double[resultArrayLength];
            
            for (var i = 0; i < resultArrayLength; i++)
            {
                var lowIndex = i;
                var middleIndex = i + 2;
                var highIndex = i + 4;

                var leftReflectanceSlope = Math.Abs(reflectances[middleIndex] - reflectances[lowIndex]);
                var rightReflectanceSlope = Math.Abs(reflectances[highIndex] - reflectances[middleIndex]);
                // Takes the steeper of the two 20 nm halves and divides it by 20 to get a
                // per-nanometre slope; e.g. a fractional reflectance change of 0.2 gives 0.01,
                // which already fails the strict limit.
                reflectanceDifferences[i] = Math.Max(leftReflectanceSlope, rightReflectanceSlope) / slopeIntervalLength;
                
                var leftDensitySlope = Math.Abs(densities[middleIndex] - densities[lowIndex]);
                var rightDensitySlope = Math.Abs(densities[highIndex] - densities[middleIndex]);
                densityDifferences[i] = Math.Max(leftDensitySlope, rightDensitySlope) / slopeIntervalLength;
            }
            
            var satisfactorySlopeIndices = Enumerable.Range(0, resultArrayLength)
                .Where((index) => reflectanceDifferences[index] < ReflectanceSlopeLimit
                               && densityDifferences[index] < DensitySlopeLimit)
                .ToArray();

            noSatisfactorySlopeFound = satisfactorySlopeIndices.Length == 0;
            if (noSatisfactorySlopeFound)
            {
                // When no window is flat enough, every window becomes a candidate, and the flag
                // tells the caller that the peak came from this fallback.
                satisfactorySlopeIndices = Enumerable.Range(0, resultArrayLength).ToArray();
            }

            // rollingWindowLength / 2 is integer division giving 2, so each window is judged by
            // the density at its centre sample.
            var maximumDensity = satisfactorySlopeIndices.Select((index) => densities[index + rollingWindowLength / 2]).Max();
            satisfactorySlopeIndices = satisfactorySlopeIndices
                .Where((index) => densities[index + rollingWindowLength / 2] >= maximumDensity * RelativeDensityFactor)
                .ToArray();

            // Of the remaining candidates, the one with the flattest density slope is chosen;
            // indices stay in ascending order through each Where, so First gives the shortest such
            // wavelength.
            var minimumDensitySlope = satisfactorySlopeIndices.Select((index) => densityDifferences[index]).Min();
            // Using the absolute first is important because the target
            // can have multiple wavelengths with the same minimum density slope
            var peakWavelength = satisfactorySlopeIndices.Where((index) => densityDifferences[index] == minimumDensitySlope).First();

            // Converts the window index to its centre sample, so the result lies between 2 and 28,
            // i.e. 420 to 680 nm.
            return peakWavelength + rollingWindowLength / 2;
        }

        static int IndexForWavelength(int wavelength)
        {
            if (wavelength < 400 || wavelength > 700 || wavelength % 10 != 0)
            {
                var errorMessage = string.Format("The given wavelength, {0}, was not valid. A wavelength must be in ", wavelength) +
                                   "the range from 400 to 700 inclusive, and must be a multiple of 10.";
                throw new ArgumentOutOfRangeException("wavelength", wavelength, errorMessage);
            }

            // E.g. 550 gives (550 - 400) / 10 = 15; a value such as 555 has already been rejected
            // by the multiple-of-10 check.
            return (wavelength - 400) / 10;
        }
    }
}
