/*
 * Holds the settings for a data export: culture, number format and list separator, flags choosing
 * which conditions and data kinds to include, and the illuminant/observer, density status, white
 * base and measurement condition to use. The constructor supplies every default.
 */
using System.Globalization;
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
    public class ExportOptions
    {
        public CultureInfo culture { get; set; }
        public NumberFormatInfo numberFormat { get; set; }
        public string separator { get; set; }

        public bool isClipboard { get; set; }
        public bool isM0 { get; set; }
        public bool isM1 { get; set; }
        public bool isM2 { get; set; }
        public bool isM3 { get; set; }
        public bool isDateTime { get; set; }
        public bool isConfiguration { get; set; }
        public bool isParameters { get; set; }
        public bool isDensity { get; set; }
        public bool isSpotDensity { get; set; }
        public bool isLab { get; set; }
        public bool isXYZ { get; set; }
        public bool isSpectral { get; set; }
        public EIllumObs illumObs { get; set; }
        public EDensityStatus densityStatus { get; set; }
        public EWhiteBase whiteBase { get; set; }
        public EMeasurementCondition measCondition { get; set; }

        public ExportOptions()
        {
            // The fixed en-US culture keeps the defaults the same on any machine. numberFormat and
            // separator are copied from it once here, so assigning another culture later does not
            // change them.
            culture = new CultureInfo("en-US");
            numberFormat = culture.NumberFormat;
            separator = culture.TextInfo.ListSeparator;
            isClipboard = false;
            // All four conditions, density, spot density, Lab and spectral start enabled, while
            // clipboard, date/time, parameters, configuration and XYZ start disabled.
            isM0 = true;
            isM1 = true;
            isM2 = true;
            isM3 = true;
            isDateTime = false;
            isParameters = false;
            isConfiguration = false;
            isXYZ = false;
            isDensity = true;
            isSpotDensity = true;
            isLab = true;
            isSpectral = true;
            illumObs = EIllumObs.D65_2;
            densityStatus = EDensityStatus.STATUS_I;
            whiteBase = EWhiteBase.Absolute;
            measCondition = EMeasurementCondition.M0;
        }
    }
}
