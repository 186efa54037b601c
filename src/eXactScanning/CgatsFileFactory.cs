/*
 * Holds one CgatsWriter preset with an originator, an instrument and a DEVCALSTD keyword, plus
 * write-only switches that choose which data blocks it outputs; spectral data is the only default.
 * CreateCgatsFile copies the per-file header values and measured strips onto that writer, stamps
 * the time and writes the file, so switch settings persist across calls.
 */
using System;
using System.Collections.Generic;

namespace eXactScanning
{
    internal class CgatsFileFactory
    {
        private readonly CgatsWriter _writer;

        public CgatsFileFactory()
        {
            _writer = new CgatsWriter();
            _writer.Originator = "eXact DataMeasure - AlraLio, Inc.";
            _writer.Instrument = "eXact Scan";

            this.OutputDensityData = false;
            this.OutputLabData = false;
            this.OutputSpectralData = true;
            // Left false here; turning it on passes straight to the writer and stays on for every
            // later file.
            this.Spectral380To730 = false;

            _writer.OptionalKeyWords.Add("DEVCALSTD", "XRGA");
        }

        public bool OutputDensityData
        {
            set { _writer.OutputDensityData = value; }
        }

        public bool OutputLabData
        {
            set { _writer.OutputLabData = value; }
        }

        public bool OutputSpectralData
        {
            set { _writer.OutputSpectralData = value; }
        }

        public bool Spectral380To730
        {
            set { _writer.Spectral380To730 = value; }
        }

        public void CreateCgatsFile(string filePath, string description, string deviceSerialNum, ColorCalculationSettings colorSettings, List<StripData> measuredData)
        {
            _writer.Descriptor = description;
            _writer.SerialNumber = deviceSerialNum;
            _writer.MeasurementCondition = colorSettings.MeasurementCondition;
            _writer.IlluminantObserver = colorSettings.IlluminantObserver;
            _writer.DensityStatus = colorSettings.DensityStatus;
            _writer.WhiteBase = colorSettings.WhiteBase;
            _writer.SetMeasuredData(measuredData);
            // The timestamp is taken just before writing, so it records when the file was created,
            // not when the strips were measured.
            _writer.DateTime = DateTime.Now;

            _writer.WriteCgatsFile(filePath);
        }
    }
}
