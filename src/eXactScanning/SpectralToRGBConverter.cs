/*
 * Converts a reflectance array to a Color via ColorLib.ReflToRGB under D50_2 and
 * ColorTranslator.FromWin32.
 */
using System;
using System.Drawing;
using AlraLio.ColorMath;
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
    public class SpectralToRGBConverter
    {
        public static Color GetRGBColor(double[] refls)
        {
            return ColorTranslator.FromWin32(ColorLib.ReflToRGB(refls, EIllumObs.D50_2));
        }
    }
}
