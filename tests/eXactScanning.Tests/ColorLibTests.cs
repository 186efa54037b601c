/*
 * Tests for ColorLib's conversions from 31-value reflectance spectra to CIELAB, XYZ, LCh,
 * densities and packed RGB, and for its color-difference formulas and a few formatter and default
 * helpers. Flat spectra give results that follow from closed forms. The fixed cyan and paper
 * spectra check relations between results: symmetry, sign, and agreement between one overload and
 * another. Unsupported illuminants, statuses and difference types must raise
 * ArgumentOutOfRangeException.
 */
using System;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.ColorMath;
using Xunit;
using static AlraLio.ColorEnumerations.ColorStructs;

namespace eXactScanning.Tests
{
    public class ColorLibTests
    {
        private static double[] Flat(double value)
        {
            // 31 values cover 400 to 700 nm in 10 nm steps, the length of every spectrum in this
            // file.
            return Enumerable.Repeat(value, 31).ToArray();
        }

        // 400 to 700 nm: high in the blue and green, low in the red, like a cyan ink.
        private static readonly double[] Cyan =
        {
            55, 60, 64, 67, 69, 70, 70, 69, 67, 64, 60, 54, 46, 37, 28, 20,
            13, 9, 6, 4, 3, 3, 3, 3, 3, 3, 3, 4, 5, 6, 8
        };

        // An unevenly white paper, a little bluish.
        private static readonly double[] Paper =
        {
            70, 80, 86, 89, 90, 90, 90, 89, 89, 88, 88, 88, 87, 87, 87, 87,
            86, 86, 86, 86, 86, 85, 85, 85, 85, 85, 85, 85, 85, 85, 85
        };

        // Each supported illuminant/observer pair, each with one of the supported statuses.
        [Theory]
        [InlineData(EIllumObs.D50_2, EDensityStatus.STATUS_E)]
        [InlineData(EIllumObs.D50_10, EDensityStatus.STATUS_T)]
        [InlineData(EIllumObs.D65_2, EDensityStatus.STATUS_A)]
        [InlineData(EIllumObs.D65_10, EDensityStatus.STATUS_I)]
        public void FlatSpectra(EIllumObs illumObs, EDensityStatus status)
        {
            // A 100 % flat reflector matches the reference white under any illuminant and
            // observer, so L is 100 and a and b are 0.
            CIELABCOORD white = ColorLib.ReflToCIELab(Flat(100), illumObs);
            Assert.Equal(100.0, white.L, 6);
            Assert.Equal(0.0, white.a, 6);
            Assert.Equal(0.0, white.b, 6);
            Assert.Equal(100.0, ColorLib.ReflToXYZ(Flat(100), illumObs).Y, 6);
            // Null in place of a paper gives absolute densities, and 100 % reflectance gives
            // -log10(1) = 0 in every channel.
            DENSITYSTRUCT whiteDensities = ColorLib.ReflToDensities(Flat(100), null, status);
            foreach (double d in new[] { whiteDensities.c, whiteDensities.m, whiteDensities.y, whiteDensities.v })
                Assert.Equal(0.0, d, 6);

            CIELABCOORD grey = ColorLib.ReflToCIELab(Flat(10), illumObs);
            // Here Y is 10, so L = 116 × 0.1^(1/3) − 16 = 116 × 0.4642 − 16 ≈ 37.84.
            Assert.Equal(37.84, grey.L, 2);
            Assert.Equal(0.0, grey.a, 6);
            Assert.Equal(0.0, grey.b, 6);
            DENSITYSTRUCT greyDensities = ColorLib.ReflToDensities(Flat(10), null, status);
            // With 10 % in every band, each filter sees the same value, so every status gives
            // -log10(0.10) = 1.00.
            foreach (double d in new[] { greyDensities.c, greyDensities.m, greyDensities.y, greyDensities.v })
                Assert.Equal(1.00, d, 6);
        }

        [Fact]
        public void PaperRelativeDensities()
        {
            DENSITYSTRUCT self = ColorLib.ReflToDensities(Paper, Paper, EDensityStatus.STATUS_I);
            // A paper measured against itself must give the default struct, every density zero.
            Assert.Equal(new DENSITYSTRUCT(), self);

            DENSITYSTRUCT absolute = ColorLib.ReflToDensities(Cyan, null, EDensityStatus.STATUS_E);
            DENSITYSTRUCT paper = ColorLib.ReflToDensities(Paper, null, EDensityStatus.STATUS_E);
            DENSITYSTRUCT relative = ColorLib.ReflToDensities(Cyan, Paper, EDensityStatus.STATUS_E);
            // Densities are logarithms, so the reflectance ratio to the paper becomes a
            // difference; nine decimal places require exact agreement with absolute minus paper.
            Assert.Equal(absolute.c - paper.c, relative.c, 9);
            Assert.Equal(absolute.v - paper.v, relative.v, 9);
        }

        // Pairs 1, 7, 13, 15, 17 and 25 of Sharma, Wu and Dalal's CIEDE2000 test data.
        [Theory]
        [InlineData(50.0, 2.6772, -79.7751, 50.0, 0.0, -82.7485, 2.0425)]
        [InlineData(50.0, 0.0, 0.0, 50.0, -1.0, 2.0, 2.3669)]
        [InlineData(50.0, 2.49, -0.001, 50.0, -2.49, 0.0009, 7.1792)]
        [InlineData(50.0, 2.49, -0.001, 50.0, -2.49, 0.0011, 7.2195)]
        [InlineData(50.0, 2.5, 0.0, 73.0, 25.0, -18.0, 27.1492)]
        [InlineData(60.2574, -34.0099, 36.2677, 60.4626, -34.1751, 39.4387, 1.2644)]
        public void CieDe2000(double l1, double a1, double b1, double l2, double a2, double b2, double expected)
        {
            var std = new CIELABCOORD(l1, a1, b1);
            var smp = new CIELABCOORD(l2, a2, b2);
            Assert.Equal(expected, ColorLib.CalculateDE(std, smp, EDEType.DE_2000, 1.0, 1.0), 4);
            // The swapped order must give the same value, since CIEDE2000 is symmetric in its two
            // colors.
            Assert.Equal(expected, ColorLib.CalculateDE(smp, std, EDEType.DE_2000, 1.0, 1.0), 4);
        }

        [Fact]
        public void Cie76()
        {
            // ΔE76 is the Euclidean distance: sqrt(3² + 4² + 12²) = sqrt(169) = 13.
            Assert.Equal(13.0, ColorLib.CalculateDE(new CIELABCOORD(50, 0, 0), new CIELABCOORD(53, 4, 12), EDEType.DE_LAB, 1.0, 1.0), 9);

            CIELABCOORD cyan = ColorLib.ReflToCIELab(Cyan, EIllumObs.D65_10);
            CIELABCOORD paper = ColorLib.ReflToCIELab(Paper, EIllumObs.D65_10);
            double expected = ColorLib.CalculateDE(paper, cyan, EDEType.DE_LAB, 1.0, 1.0);
            // The spectral overload must match converting both spectra to Lab under D65/10 and
            // taking ΔE76 with the paper as the first color.
            Assert.Equal(expected, ColorLib.CalculateDE(Paper, Cyan, EIllumObs.D65_10), 9);
        }

        [Fact]
        public void HueDifferenceSign()
        {
            var red = new CIELABCOORD(50, 10, 0);
            var yellow = new CIELABCOORD(50, 0, 10);
            // Red is at hue 0° and yellow at 90°, both with chroma 10, so ΔH =
            // 2·sqrt(10·10)·sin(45°) = sqrt(200); swapping the arguments flips only the sign.
            Assert.Equal(Math.Sqrt(200), ColorLib.LabToDH(ref red, ref yellow), 9);
            Assert.Equal(-Math.Sqrt(200), ColorLib.LabToDH(ref yellow, ref red), 9);

            // Across 0 degrees: 350 to 10 degrees is a positive step of 20 degrees.
            var h350 = new CIELABCOORD(50, 20 * Math.Cos(-Math.PI / 18), 20 * Math.Sin(-Math.PI / 18));
            var h10 = new CIELABCOORD(50, 20 * Math.Cos(Math.PI / 18), 20 * Math.Sin(Math.PI / 18));
            // A positive result shows that the hue step is taken the short way across 0°, +20°,
            // and not as a drop of 340°.
            Assert.True(ColorLib.LabToDH(ref h350, ref h10) > 0);

            CIELCHCOORD cyan = ColorLib.ReflToCIELCh(Cyan, EIllumObs.D50_2);
            // Between 180° and 270° both a and b are negative, the quadrant where a cyan lies;
            // chroma above 20 makes the hue meaningful.
            Assert.InRange(cyan.h, 180.0, 270.0);
            Assert.True(cyan.C > 20);
        }

        [Fact]
        public void DensityResponse()
        {
            foreach (EDensityStatus status in new[] { EDensityStatus.STATUS_E, EDensityStatus.STATUS_T, EDensityStatus.STATUS_A, EDensityStatus.STATUS_I })
            {
                // The result is an int, hence the casts. Cyan must be identified under every
                // status, while the flat grey and the nearly flat paper fall to the visual
                // response.
                Assert.Equal((int)EDensityResponse.CYAN_RESPONSE, ColorLib.DetermineDensityResponse(Cyan, status, null));
                Assert.Equal((int)EDensityResponse.VISUAL_RESPONSE, ColorLib.DetermineDensityResponse(Flat(20), status, null));
                Assert.Equal((int)EDensityResponse.VISUAL_RESPONSE, ColorLib.DetermineDensityResponse(Paper, status, null));
            }
        }

        [Fact]
        public void RgbIsColorRef()
        {
            // A COLORREF keeps red in the low byte and blue in bits 16 to 23. White fills all
            // three bytes, and the 18 % grey gives 118 (0x76) in each.
            Assert.Equal(0xFFFFFF, ColorLib.ReflToRGB(Flat(100), EIllumObs.D50_2));
            Assert.Equal(0x767676, ColorLib.ReflToRGB(Flat(18), EIllumObs.D65_2));
            int cyan = ColorLib.ReflToRGB(Cyan, EIllumObs.D50_2);
            // For cyan, the red byte must be lower than the blue one.
            Assert.True((cyan & 0xFF) < ((cyan >> 16) & 0xFF));
        }

        [Fact]
        public void UnsupportedSelectionsThrow()
        {
            // Each call picks an option the enumerations offer but ColorLib does not support here:
            // illuminant A, the HiFi status and the CMC difference.
            Assert.Throws<ArgumentOutOfRangeException>(() => ColorLib.ReflToCIELab(Flat(50), EIllumObs.A_2));
            Assert.Throws<ArgumentOutOfRangeException>(() => ColorLib.ReflToDensities(Flat(50), null, EDensityStatus.STATUS_HIFI));
            Assert.Throws<ArgumentOutOfRangeException>(() => ColorLib.CalculateDE(new CIELABCOORD(), new CIELABCOORD(), EDEType.DE_CMC, 1.0, 1.0));
        }

        [Fact]
        public void DensityStatusFormatterNamesStatus()
        {
            Assert.Equal("T", new DensityStatusFormatter().Status(EDensityStatus.STATUS_T));
        }

        [Fact]
        public void IllumObsFormatterSplitsPair()
        {
            var formatter = new IllumObsFormatter();
            Assert.Equal("D50", formatter.Illuminant(EIllumObs.D50_10));
            Assert.Equal("10", formatter.Observer(EIllumObs.D50_10));
        }

        [Fact]
        public void CalSpaceTypeUtilityDefault()
        {
            // The spectro-eye setting is switched on before the defaults are read, so both
            // expected values are the defaults with that setting on.
            CalSpaceTypeUtility.SetSpectroEyeEnabled(true);
            Assert.Equal(ECalSpaceType.FORMER_GT, CalSpaceTypeUtility.GetDefaultCalSpace(false));
            Assert.Equal(ECalSpaceType.ALRALIO08, CalSpaceTypeUtility.GetDefaultCalSpace(true));
        }
    }
}
