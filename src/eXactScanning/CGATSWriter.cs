/*
 * Writes measured strip data as a tab-separated CGATS.17 text file: keyword header lines built
 * from the configured illuminant, observer, white base and filter, then a data format line, then
 * one row per patch. Callers set the output flags and header properties and call SetMeasuredData
 * before WriteCgatsFile, which throws if no strip list was given. Each row's reflectances are
 * chosen by the measurement condition and, as the flags ask, turned into Lab and density values or
 * written out as spectral fractions. The field count, the column headings and the row contents all
 * follow the same flags, so they stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.ColorMath;

namespace eXactScanning
{
	internal class CgatsWriter
	{
		#region private fields

		/// <summary>
		/// Held by reference, not copied, so changes the caller makes to the list before writing
		/// appear in the file.
		/// </summary>
		private List<StripData> _strips;

		#endregion

		#region Public Properties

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
		/// Each entry is written as a KEYWORD declaration followed by a line with the key and its
		/// quoted value, in dictionary enumeration order.
		/// </summary>
		public Dictionary<string, string> OptionalKeyWords { get; private set; }

		#endregion

		#region Constructors

		public CgatsWriter()
		{
			OptionalKeyWords = new Dictionary<string, string>();
		}

		#endregion

		#region Public Methods

		public void SetMeasuredData(List<StripData> measureData)
		{
			_strips = measureData;
		}

		public void WriteCgatsFile(string filePath)
		{
			// FileMode.Create overwrites any existing file; if a row throws, the using block still
			// closes the stream, leaving the lines written up to that point.
			using (var writer = new StreamWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write)))
			{
				writer.WriteLine("CGATS.17");
				writer.WriteLine();
				writer.WriteLine("ORIGINATOR\t\"{0}\"", Originator);
				writer.WriteLine("INSTRUMENTATION\t\"{0}; Serial number {1}\"", Instrument, SerialNumber);
				writer.WriteLine("DESCRIPTOR\t\"{0}\"", Descriptor);
				writer.WriteLine("MEASUREMENT_SOURCE\t\"Illumination={0}\tObserverAngle={1}°\tWhiteBase={2}\tFilter={3}\""
					, CgatsLexicon.GetIlluminantString(IlluminantObserver)
					, CgatsLexicon.GetObserverString(IlluminantObserver)
					, CgatsLexicon.GetWhiteBaseString(WhiteBase)
					, CgatsLexicon.GetFilterString(MeasurementCondition));
				writer.WriteLine("ILLUMINATION_NAME\t\"{0}\"", CgatsLexicon.GetIlluminantString(IlluminantObserver));
				writer.WriteLine("OBSERVER_ANGLE\t\"{0}\"", CgatsLexicon.GetObserverString(IlluminantObserver));
				writer.WriteLine("FILTER\t\"{0}\"", CgatsLexicon.GetFilterString(MeasurementCondition));
				writer.WriteLine("MEASUREMENT_CONDITION\t\"{0}\"", CgatsLexicon.GetMeasurementConditionString(MeasurementCondition));
				writer.WriteLine("WEIGHTING_FUNCTION\t\"ILLUMINANT,\t{0}\"", CgatsLexicon.GetIlluminantString(IlluminantObserver));
				writer.WriteLine("WEIGHTING_FUNCTION\t\"OBSERVER,\t{0} degree\"", CgatsLexicon.GetObserverString(IlluminantObserver));
				foreach (var keyValues in OptionalKeyWords)
				{
					writer.WriteLine("KEYWORD\t\"{0}\"", keyValues.Key);
					writer.WriteLine("{0}\t\"{1}\"", keyValues.Key, keyValues.Value);
				}
				// The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss timestamp with no time zone.
				writer.WriteLine("CREATED\t\"{0}\"", DateTime.ToString("s"));
				writer.WriteLine();

				// Must equal the number of columns in each row; for example, Lab plus density plus
				// 31-point spectral gives 1 + 3 + 4 + 31 = 39.
				writer.WriteLine("NUMBER_OF_FIELDS\t{0}", GetTotalNumberOfDataFields());
				writer.WriteLine("BEGIN_DATA_FORMAT");
				writer.Write("SAMPLE_ID");
				if (OutputLabData) writer.Write("\tLAB_L\tLAB_A\tLAB_B");
				// The fourth density column, headed CMYK_K, is filled from the visual density v in
				// WriteStripData.
				if (OutputDensityData) writer.Write("\tCMYK_C\tCMYK_M\tCMYK_Y\tCMYK_K");
				if (OutputSpectralData) writer.Write(GetSpectralFormat());
				writer.WriteLine();

				writer.WriteLine("END_DATA_FORMAT");
				writer.WriteLine();

				writer.WriteLine("NUMBER_OF_SETS\t{0}", GetTotalNumberOfPatches());
				writer.WriteLine("BEGIN_DATA");
				WriteStripData(writer);
				writer.WriteLine("END_DATA");
				writer.WriteLine();
			}
		}
		#endregion

		#region Private Methods
		private void WriteStripData(StreamWriter writer)
		{
			// Sample IDs count up from 1 across all strips instead of restarting per strip; for
			// example, strips with 3 and 2 patches give IDs 1 to 5.
			int patchIndex = 0;
			for (int stripIndex = 0; stripIndex < _strips.Count; stripIndex++)
			{
				var stripData = _strips[stripIndex];
				// The loop is bounded by patchCount, not by the size of packets, so packets must
				// hold at least patchCount entries.
				for (int mIndex = 0; mIndex < _strips[stripIndex].patchCount; mIndex++)
				{
					patchIndex++;
					var patch = stripData.packets[mIndex];
					writer.Write("{0}", patchIndex);
					double[] reflectances = GetReflectancesForCurrentFilter(patch);

					if (OutputLabData)
					{
						var colorLab = ColorLib.ReflToCIELab(reflectances, IlluminantObserver);
						writer.Write("\t{0}\t{1}\t{2}", colorLab.L.ToString("F2", CultureInfo.InvariantCulture), colorLab.a.ToString("F2", CultureInfo.InvariantCulture), colorLab.b.ToString("F2", CultureInfo.InvariantCulture));
					}

					if (OutputDensityData)
					{
						var densityReadings = ColorLib.ReflToDensities(reflectances, null, DensityStatus);
						writer.Write("\t{0}\t{1}\t{2}\t{3}", densityReadings.c.ToString("F2", CultureInfo.InvariantCulture), densityReadings.m.ToString("F2", CultureInfo.InvariantCulture), densityReadings.y.ToString("F2", CultureInfo.InvariantCulture), densityReadings.v.ToString("F2", CultureInfo.InvariantCulture));
					}

					if (OutputSpectralData)
					{
						// The length check runs only when spectral output is on, so Lab-only or
						// density-only rows accept any array length; a mismatch aborts the whole
						// file.
						int expectedReflectanceCount = Spectral380To730 ? 36 : 31;
						if (reflectances.Length != expectedReflectanceCount) throw new ApplicationException(string.Format(
								  "Incorrect number or reflectance values for Strip Index '{0}' and Patch Index '{1}'.  Expected {2}, but {3} values available."
								  , stripIndex
								  , mIndex
								  , expectedReflectanceCount
								  , reflectances.Length));
						WriteReflectanceOutput(writer, reflectances);
					}
					writer.WriteLine();
				}
			}
		}

		private static void WriteReflectanceOutput(TextWriter writer, IEnumerable<double> reflectances)
		{
			foreach (double reflectance in reflectances)
			{
				// Divides by 100, so a stored 45.3 is written as 0.4530; the invariant culture
				// keeps the decimal separator a period in every locale.
				writer.Write("\t{0}", (reflectance/100.0).ToString("F4", CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Each condition reads its own array from the packet.
		/// </summary>
		private double[] GetReflectancesForCurrentFilter(SpectralPacket patch)
		{
			// M0 and M1 are resolved through GetReflectances, while M2 and M3 read the packet's
			// own arrays directly; any other condition throws.
			switch (MeasurementCondition)
			{
				case EMeasurementCondition.M0:
				case EMeasurementCondition.M1:
					return patch.GetReflectances(MeasurementCondition);
				case EMeasurementCondition.M2:
					return patch.M2;
				case EMeasurementCondition.M3:
					return patch.M3;
				default:
					throw new ApplicationException(string.Format("The Measurement Condition [{0}] is not a recognized Measurement Condition", MeasurementCondition));
			}
		}

		/// <summary>
		/// Builds a bijective base-26 name from letters A to Z; for example, 28 gives modulo 1
		/// ("B") and dividend 1, then modulo 0 ("A"), so the result is "AB". Zero or negative input
		/// returns an empty string.
		/// </summary>
		public static string GetExcelColumnName(int columnNumber)
		{
			int dividend = columnNumber;
			string columnName = String.Empty;
			while (dividend > 0)
			{
				int modulo = (dividend - 1) % 26;
				columnName = System.Convert.ToChar(65 + modulo) + columnName;
				dividend = (dividend - modulo) / 26;
			}
			return columnName;
		}

		private int GetTotalNumberOfPatches()
		{
			// Sums patchCount over all strips, which matches the number of rows WriteStripData
			// emits.
			return _strips.Sum(stripData => stripData.patchCount);
		}

		private string GetSpectralFormat()
		{
			// Must agree with GetSpectralFieldCount and the length check in WriteStripData: 36
			// columns from 380 to 730 nm, or 31 from 400 to 700 nm, in 10 nm steps.
			if (Spectral380To730) return "\tSPECTRAL_NM380\tSPECTRAL_NM390\tSPECTRAL_NM400\tSPECTRAL_NM410\tSPECTRAL_NM420\tSPECTRAL_NM430\tSPECTRAL_NM440\tSPECTRAL_NM450\tSPECTRAL_NM460\tSPECTRAL_NM470\tSPECTRAL_NM480\tSPECTRAL_NM490\tSPECTRAL_NM500\tSPECTRAL_NM510\tSPECTRAL_NM520\tSPECTRAL_NM530\tSPECTRAL_NM540\tSPECTRAL_NM550\tSPECTRAL_NM560\tSPECTRAL_NM570\tSPECTRAL_NM580\tSPECTRAL_NM590\tSPECTRAL_NM600\tSPECTRAL_NM610\tSPECTRAL_NM620\tSPECTRAL_NM630\tSPECTRAL_NM640\tSPECTRAL_NM650\tSPECTRAL_NM660\tSPECTRAL_NM670\tSPECTRAL_NM680\tSPECTRAL_NM690\tSPECTRAL_NM700\tSPECTRAL_NM710\tSPECTRAL_NM720\tSPECTRAL_NM730";
			return "\tSPECTRAL_NM400\tSPECTRAL_NM410\tSPECTRAL_NM420\tSPECTRAL_NM430\tSPECTRAL_NM440\tSPECTRAL_NM450\tSPECTRAL_NM460\tSPECTRAL_NM470\tSPECTRAL_NM480\tSPECTRAL_NM490\tSPECTRAL_NM500\tSPECTRAL_NM510\tSPECTRAL_NM520\tSPECTRAL_NM530\tSPECTRAL_NM540\tSPECTRAL_NM550\tSPECTRAL_NM560\tSPECTRAL_NM570\tSPECTRAL_NM580\tSPECTRAL_NM590\tSPECTRAL_NM600\tSPECTRAL_NM610\tSPECTRAL_NM620\tSPECTRAL_NM630\tSPECTRAL_NM640\tSPECTRAL_NM650\tSPECTRAL_NM660\tSPECTRAL_NM670\tSPECTRAL_NM680\tSPECTRAL_NM690\tSPECTRAL_NM700";
		}

		private int GetTotalNumberOfDataFields()
		{
			return 1 + GetLabFieldCount() + GetDensityFieldCount() + GetSpectralFieldCount();
		}

		private int GetLabFieldCount()
		{
			return OutputLabData ? 3 : 0;
		}

		private int GetDensityFieldCount()
		{
			return OutputDensityData ? 4 : 0;
		}

		private int GetSpectralFieldCount() {
            if (OutputSpectralData){
                return (Spectral380To730) ? 36 : 31;
            }
            return 0;
        }
		#endregion
	}
}
