/*
 * Wraps one CgatsWriter that has a fixed originator, instrument and keyword, and turns one call
 * with file path, description, serial number, color settings and strip data into one written CGATS
 * file. The writer is kept across calls, so each call overwrites its header fields and data. The
 * output toggles keep whatever value was last set.
 */
using System.Collections.Generic;
using AlraLio.ColorEnumerations;

namespace eXactScanning.Cgats 
{
    internal class CgatsFileFactory 
    {
        private readonly CgatsWriter _writer;

        public CgatsFileFactory ()
        {
            _writer = new CgatsWriter { 
                Originator = "eXact DataMeasure - Example Instruments, Inc.", 
                Instrument = "eXact Scan"
            };

            OutputDensityData = false;
            OutputLabData = false;
            OutputSpectralData = true;
            Spectral380To730 = false;

            // Added once here, so the DEVCALSTD keyword appears in every file this factory writes.
            _writer.OptionalKeyWords.Add("DEVCALSTD", "XRGA");
        }

        public bool OutputDensityData { set { _writer.OutputDensityData = value; } }

        public bool OutputLabData { set { _writer.OutputLabData = value; } }

        public bool OutputSpectralData { set { _writer.OutputSpectralData = value; } }

        public bool Spectral380To730 { set { _writer.Spectral380To730 = value; } }

        public void CreateCgatsFile (string filePath, string description, string deviceSerialNum, ColorCalculationSettings colorSettings, List<StripData> measuredData) 
        {
            _writer.Descriptor = description;
            _writer.SerialNumber = deviceSerialNum;
            _writer.MeasurementCondition = colorSettings.MeasurementCondition;
            _writer.IlluminantObserver = colorSettings.IlluminantObserver;
            _writer.DensityStatus = colorSettings.DensityStatus;
            _writer.WhiteBase = colorSettings.WhiteBase;

            _writer.SetMeasuredData(measuredData);
            // Local time at the moment of writing, printed later in the CREATED line.
            _writer.DateTime = System.DateTime.Now;

            _writer.WriteCgatsFile(filePath);
        }
    }
}
