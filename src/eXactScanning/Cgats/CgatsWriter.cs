/*
 * Writes a CGATS.17 text file in three parts: a header of keyword lines built from the public
 * properties, a data format line whose columns depend on the Lab, density and spectral toggles,
 * and one row per measured patch. Callers set the properties, pass the strips through
 * SetMeasuredData, then call WriteCgatsFile. The strips must be set first, because the set count
 * and every data row are read from them. NUMBER_OF_FIELDS, the format line and each row are all
 * derived from the same toggles, which keeps the column counts equal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.ColorMath;

namespace eXactScanning.Cgats 
{
    internal class CgatsWriter 
    {
        /// <summary>
        /// Holds the caller's list reference itself; it stays null until SetMeasuredData is called.
        /// </summary>
        List<StripData> _strips;

        public CgatsWriter() 
        {
            OptionalKeyWords = new Dictionary<string, string>();
        }

        public bool OutputDensityData { get; set; }
        public bool OutputLabData { get; set; }
        public bool OutputSpectralData { get; set; }

        public string Descriptor { get; set; }
        public string Originator { get; set; }
        public string Instrument { get; set; }
        public string SerialNumber { get; set; }

        public EMeasurementCondition MeasurementCondition { get; set; }
        public EWhiteBase WhiteBase { get; set; }
        public EIllumObs IlluminantObserver { get; set; }
        public EDensityStatus DensityStatus { get; set; }

        public bool Spectral380To730 { get; set; }

        public DateTime DateTime { get; set; }

        /// <summary>
        /// Printed after the fixed header, in dictionary enumeration order. The setter is private,
        /// so the dictionary is created once in the constructor and only its contents change.
        /// </summary>
        public Dictionary<string, string> OptionalKeyWords { get; private set; }

        public void SetMeasuredData (List<StripData> measureData) 
        {
            _strips = measureData;
        }

        public void WriteCgatsFile (string filePath) 
        {
            // FileMode.Create replaces any existing file at the path.
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write)) 
            {
                using (var writer = new StreamWriter(fs)) 
                {
                    writer.WriteLine("CGATS.17");
                    writer.WriteLine();

                    writer.WriteLine("ORIGINATOR\t\"{0}\"", Originator);
                    writer.WriteLine("INSTRUMENTATION\t\"{0}; Serial number {1}\"", Instrument, SerialNumber);
                    writer.WriteLine("DESCRIPTOR\t\"{0}\"", Descriptor);

                    // Combines four lookups into one quoted, tab-separated value; the same
                    // illuminant and observer strings are repeated in the lines below.
                    writer.WriteLine("MEASUREMENT_SOURCE\t\"Illumination={0}\tObserverAngle={1}°\tWhiteBase={2}\tFilter={3}\"", CgatsLexicon.GetIlluminantString(IlluminantObserver), CgatsLexicon.GetObserverString(IlluminantObserver), CgatsLexicon.GetWhiteBaseString(WhiteBase), CgatsLexicon.GetFilterString(MeasurementCondition));
                    writer.WriteLine("ILLUMINATION_NAME\t\"{0}\"", CgatsLexicon.GetIlluminantString(IlluminantObserver));
                    writer.WriteLine("OBSERVER_ANGLE\t\"{0}\"", CgatsLexicon.GetObserverString(IlluminantObserver));
                    writer.WriteLine("FILTER\t\"{0}\"", CgatsLexicon.GetFilterString(MeasurementCondition));
                    writer.WriteLine("MEASUREMENT_CONDITION\t\"{0}\"", CgatsLexicon.GetMeasurementConditionString(MeasurementCondition));
                    writer.WriteLine("WEIGHTING_FUNCTION\t\"ILLUMINANT,\t{0}\"", CgatsLexicon.GetIlluminantString(IlluminantObserver));
                    writer.WriteLine("WEIGHTING_FUNCTION\t\"OBSERVER,\t{0} degree\"", CgatsLexicon.GetObserverString(IlluminantObserver));

                    // Each optional keyword is first declared with a KEYWORD line, then written as
                    // its own key with a quoted value, e.g. KEYWORD "DEVCALSTD" followed by
                    // DEVCALSTD "XRGA".
                    foreach (var keyValuePair in OptionalKeyWords)
                    {
                        writer.WriteLine("KEYWORD\t\"{0}\"", keyValuePair.Key);
                        writer.WriteLine("{0}\t\"{1}\"", keyValuePair.Key, keyValuePair.Value);
                    }

                    // The "s" format prints a sortable local time with a T between date and time
                    // and no offset.
                    writer.WriteLine("CREATED\t\"{0}\"", DateTime.ToString("s") );
                    writer.WriteLine();

                    // Must equal the number of columns named in the format line below; with Lab
                    // and 400–700 nm spectral data that is 1 + 3 + 0 + 31 = 35.
                    writer.WriteLine("NUMBER_OF_FIELDS\t{0}", GetTotalNumberOfDataFields());
                    writer.WriteLine("BEGIN_DATA_FORMAT");
                    writer.Write("SAMPLE_ID");

                    if (OutputLabData)
                        writer.Write("\tLAB_L\tLAB_A\tLAB_B");

                    if (OutputDensityData)
                        writer.Write("\tCMYK_C\tCMYK_M\tCMYK_Y\tCMYK_K");

                    if (OutputSpectralData)
                        writer.Write(GetSpectralFormat());

                    writer.WriteLine();
                    writer.WriteLine("END_DATA_FORMAT");
                    writer.WriteLine();

                    // Sum of patchCount over all strips, equal to the number of rows
                    // WriteStripData writes; an empty list gives 0.
                    writer.WriteLine("NUMBER_OF_SETS\t{0}", GetTotalNumberOfPatches());
                    writer.WriteLine("BEGIN_DATA");

                    WriteStripData(writer);

                    writer.WriteLine("END_DATA");
                    writer.WriteLine();
                }
            }
        }

        /// <summary>
        /// Writes one tab-separated row per patch, strip by strip, in the column order of the
        /// format line: the ID, then Lab, densities and reflectances as enabled.
        /// </summary>
        private void WriteStripData (StreamWriter writer)
        {
            // IDs run from 1 across all strips without restarting: strips with 3 and 2 patches
            // give IDs 1 to 5.
            int patchID = 0;
            for (var stripIndex=0; stripIndex < _strips.Count; stripIndex++)
            {
                var strip = _strips[stripIndex];

                // Loops up to patchCount rather than the length of packets, so packets must hold
                // at least patchCount entries.
                for (var patchIndex=0; patchIndex < _strips[stripIndex].patchCount; patchIndex++)
                {
                    patchID++;

                    var patch = strip.packets[patchIndex];

                    writer.Write("{0}", patchID);

                    // One reflectance array, chosen by MeasurementCondition, feeds all three kinds
                    // of output in the row.
                    var reflectances = GetReflectancesForCurrentFilter(patch);

                    if (OutputLabData)
                    {
                        var lab = ColorLib.ReflToCIELab(reflectances, IlluminantObserver);
                        writer.Write("\t{0}\t{1}\t{2}", lab.L.ToString("F2", CultureInfo.InvariantCulture), lab.a.ToString("F2", CultureInfo.InvariantCulture), lab.b.ToString("F2", CultureInfo.InvariantCulture));
                    }

                    if (OutputDensityData)
                    {
                        var densities = ColorLib.ReflToDensities(reflectances, null, DensityStatus);
                        // The CMYK_K column is filled from densities.v.
                        writer.Write("\t{0}\t{1}\t{2}\t{3}", densities.c.ToString("F2", CultureInfo.InvariantCulture), densities.m.ToString("F2", CultureInfo.InvariantCulture), densities.y.ToString("F2", CultureInfo.InvariantCulture), densities.v.ToString("F2", CultureInfo.InvariantCulture));
                    }

                    if (OutputSpectralData)
                    {
                        // Same counts as GetSpectralFieldCount: 36 for 380–730 nm and 31 for
                        // 400–700 nm, both in 10 nm steps. The check runs after this row's ID, Lab
                        // and density values have been written, so an exception here leaves the
                        // earlier rows and part of this row in the file.
                        var expectedReflectanceCount = Spectral380To730 ? 36 : 31;
                        if (reflectances.Length != expectedReflectanceCount) {
                            throw new ApplicationException (string.Format ("Incorrect number or reflectance values for Strip Index '{0}' and Patch Index '{1}'.  Expected {2}, but {3} values available.",
                                                                           stripIndex, patchIndex, expectedReflectanceCount, reflectances.Length));
                        }

                        WriteReflectanceOutput(writer, reflectances);
                    }

                    writer.WriteLine();
                }
            }
        }

        /// <summary>
        /// Each value is a percentage divided by 100 and printed with four decimals in invariant
        /// culture, so 45.5 becomes 0.4550 whatever the thread culture.
        /// </summary>
        private static void WriteReflectanceOutput (TextWriter writer, IEnumerable<double> reflectances) 
        {
            foreach (var value in reflectances)
                writer.Write("\t{0}", (value/100.0).ToString("F4", CultureInfo.InvariantCulture));  // Convert percentage reflectance to CGATS value of 0.0-1.0
        }

        /// <summary>
        /// Picks the patch's array for the current measurement condition, so every data row in one
        /// file comes from that single condition.
        /// </summary>
        private double[] GetReflectancesForCurrentFilter (SpectralPacket patch) 
        {
            switch (MeasurementCondition) 
            {
                case EMeasurementCondition.M0:
                    return patch.M0;

                case EMeasurementCondition.M1:
                    return patch.M1;

                case EMeasurementCondition.M2:
                    return patch.M2;

                case EMeasurementCondition.M3:
                    return patch.M3;
            }

            throw new ApplicationException(string.Format(@"The Measurement Condition [{0}] is not a recognized Measurement Condition", MeasurementCondition));
        }

        /// <summary>
        /// Converts a 1-based column number to letters in bijective base 26, where character code
        /// 65 is 'A'. For 28: modulo is 1, giving 'B', and dividend becomes 1; then modulo is 0,
        /// giving 'A'; the result is "AB". Zero or negative input returns an empty string.
        /// </summary>
        public static string GetExcelColumnName (int columnNumber) 
        {
            int dividend = columnNumber;
            var columnName = string.Empty;

            while (dividend > 0) 
            {
                var modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        private int GetTotalNumberOfPatches () 
        {
            return _strips.Sum(stripData => stripData.patchCount);
        }

        /// <summary>
        /// Lists one SPECTRAL_NM column per 10 nm step, either 36 names from 380 to 730 or 31 from
        /// 400 to 700. Each name is preceded by a tab so it follows the earlier columns.
        /// </summary>
        private string GetSpectralFormat () 
        {
            if (Spectral380To730)
                return "\tSPECTRAL_NM380\tSPECTRAL_NM390\tSPECTRAL_NM400\tSPECTRAL_NM410\tSPECTRAL_NM420\tSPECTRAL_NM430\tSPECTRAL_NM440\tSPECTRAL_NM450\tSPECTRAL_NM460\tSPECTRAL_NM470\tSPECTRAL_NM480\tSPECTRAL_NM490\tSPECTRAL_NM500\tSPECTRAL_NM510\tSPECTRAL_NM520\tSPECTRAL_NM530\tSPECTRAL_NM540\tSPECTRAL_NM550\tSPECTRAL_NM560\tSPECTRAL_NM570\tSPECTRAL_NM580\tSPECTRAL_NM590\tSPECTRAL_NM600\tSPECTRAL_NM610\tSPECTRAL_NM620\tSPECTRAL_NM630\tSPECTRAL_NM640\tSPECTRAL_NM650\tSPECTRAL_NM660\tSPECTRAL_NM670\tSPECTRAL_NM680\tSPECTRAL_NM690\tSPECTRAL_NM700\tSPECTRAL_NM710\tSPECTRAL_NM720\tSPECTRAL_NM730";
            else
                return "\tSPECTRAL_NM400\tSPECTRAL_NM410\tSPECTRAL_NM420\tSPECTRAL_NM430\tSPECTRAL_NM440\tSPECTRAL_NM450\tSPECTRAL_NM460\tSPECTRAL_NM470\tSPECTRAL_NM480\tSPECTRAL_NM490\tSPECTRAL_NM500\tSPECTRAL_NM510\tSPECTRAL_NM520\tSPECTRAL_NM530\tSPECTRAL_NM540\tSPECTRAL_NM550\tSPECTRAL_NM560\tSPECTRAL_NM570\tSPECTRAL_NM580\tSPECTRAL_NM590\tSPECTRAL_NM600\tSPECTRAL_NM610\tSPECTRAL_NM620\tSPECTRAL_NM630\tSPECTRAL_NM640\tSPECTRAL_NM650\tSPECTRAL_NM660\tSPECTRAL_NM670\tSPECTRAL_NM680\tSPECTRAL_NM690\tSPECTRAL_NM700";
        }

        /// <summary>
        /// The 1 counts the SAMPLE_ID column, which is written in every case.
        /// </summary>
        private int GetTotalNumberOfDataFields () 
        {
            return 1 + GetLabFieldCount() + GetDensityFieldCount() + GetSpectralFieldCount();
        }

        private int GetLabFieldCount () 
        {
            return OutputLabData ? 3 : 0;
        }

        private int GetDensityFieldCount () 
        {
            return OutputDensityData ? 4 : 0;
        }

        private int GetSpectralFieldCount () 
        {
            if (!OutputSpectralData) return 0;
            return Spectral380To730 ? 36 : 31;
        }
    }
}
