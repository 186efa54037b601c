/*
 * Declares the native eXact.dll entry points for connecting, calibrating, configuring, measuring
 * and scanning. It wraps the entries that return native ANSI strings as managed strings, and keeps
 * a table that turns device error codes into localized messages. StripData holds the measured
 * patches of one strip plus paper-white reflectances per measurement condition. Its static methods
 * move lists of strips between memory and files: a CSV reader rebuilds strips from 31-value
 * spectral columns, a CSV writer also serves tab-separated clipboard export, and a CGATS writer
 * hands the list to a factory. The reader starts a new strip at each row that doesn't begin with a
 * digit, which is how the writer's "Strip N" lines separate strips.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using static AlraLio.ColorEnumerations.ColorStructs;

namespace eXactScanning
{
    /// <summary>
    /// Raw P/Invoke bindings to eXact.dll. Under DllImport defaults, bool results marshal as a
    /// 4-byte Win32 BOOL and string arguments as ANSI. The protected entries return native string
    /// pointers that spectro converts.
    /// </summary>
    public class eXact
    {
        // System calls
        [DllImport("eXact.dll")]
        public static extern bool Connect();
        [DllImport("eXact.dll")]
        public static extern bool Disconnect();
        [DllImport("eXact.dll")]
        public static extern bool IsConnected();

        // Spectro operations
        [DllImport("eXact.dll")]
        public static extern int GetSpectralSetCount();
        [DllImport("eXact.dll")]
        public static extern int GetWavelengthCount();
        [DllImport("eXact.dll")]
        public static extern int GetWavelengthValue(int index);

        // Measurement calls
        [DllImport("eXact.dll")]
        public static extern bool Measure();
        [DllImport("eXact.dll")]
        public static extern float GetSpectralData(int dataSet, int wl);
        [DllImport("eXact.dll")]
        public static extern bool IsDataReady();

        // Calibration calls
        [DllImport("eXact.dll")]
        public static extern int GetCalStatus();
        [DllImport("eXact.dll")]
        public static extern bool Calibrate();
        [DllImport("eXact.dll")]
        public static extern bool CalibrateStep(string calstep);
        [DllImport("eXact.dll")]
        public static extern int GetCalProgress();
        [DllImport("eXact.dll")]
        public static extern bool AbortCalibration();

        // Sample Measurement calls
        [DllImport("eXact.dll")]
        public static extern bool ClearSamples();
        [DllImport("eXact.dll")]
        public static extern int GetSampleCount();
        [DllImport("eXact.dll")]
        public static extern bool SetCurrentSample(int sample);
        [DllImport("eXact.dll")]
        public static extern float GetSampleData(int dataSet, int wl);

        // Configuration calls
        [DllImport("eXact.dll")]
        public static extern bool Configure();
        [DllImport("eXact.dll")]
        public static extern bool SetOption(string setting, string option);
        [DllImport("eXact.dll")]
        public static extern int GetLastErrorCode();

		// Scanning calls
		[DllImport("eXact.dll")]
		public static extern bool ScanIsSupported();
		[DllImport("eXact.dll")]
		public static extern bool ScanConfig(int patchCount, float patchWidth);
		[DllImport("eXact.dll")]
		public static extern bool ScanStart();
		[DllImport("eXact.dll")]
		public static extern bool ScanAbort();
		[DllImport("eXact.dll")]
		public static extern int ScanGetStatus();
		[DllImport("eXact.dll")]
		public static extern int ScanGetCount();

        // String calls
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetSpectralSetName(int index);
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetSerialNum();
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetCalSteps();
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetCalMode();
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetAvailableSettings();
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetSettingOptions(string setting);
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetOption(string setting);
        [DllImport("eXact.dll")]
        protected static extern IntPtr GetLastErrorString();
        [DllImport("eXact.dll")]
        protected static extern IntPtr Execute(string cmdString);
		[DllImport("eXact.dll")]
		protected static extern IntPtr ScanGetData(int patchIndex, int dataSet);

        // USB API
        [DllImport("eXact.dll")]
        public static extern int ExecuteBinary(byte[] inputBuffer, uint inputLength, uint timeout, [Out] byte[] outputBuffer, uint outputBufferSize);
	}

    /// <summary>
    /// Derives from eXact so it can reach the protected string entries. Its static methods reuse
    /// the same names and hide them, so callers get managed strings, and each body qualifies the
    /// call with eXact to reach the extern rather than recursing.
    /// </summary>
    public class spectro : eXact
	{
		// string functions
		public static string GetSpectralSetName(int index)
		{
			// Marshal.PtrToStringAnsi copies the native text up to its terminating null into a new
			// managed string, and returns null for IntPtr.Zero. The native buffer is not freed
			// here.
			return Marshal.PtrToStringAnsi(eXact.GetSpectralSetName(index));
		}
		public static string GetSerialNum()
		{
			return Marshal.PtrToStringAnsi(eXact.GetSerialNum());
		}
		public static string GetCalSteps()
		{
			return Marshal.PtrToStringAnsi(eXact.GetCalSteps());
		}
		public static string GetCalMode()
		{
			return Marshal.PtrToStringAnsi(eXact.GetCalMode());
		}
		public static string GetAvailableSettings()
		{
			return Marshal.PtrToStringAnsi(eXact.GetAvailableSettings());
		}
		public static string GetSettingOptions(string setting)
		{
			return Marshal.PtrToStringAnsi(eXact.GetSettingOptions(setting));
		}
		public static string GetOption(string setting)
		{
			return Marshal.PtrToStringAnsi(eXact.GetOption(setting));
		}
		public static string GetLastErrorString()
		{
			return Marshal.PtrToStringAnsi(eXact.GetLastErrorString());
		}
		public static string Execute(string setting)
		{
			return Marshal.PtrToStringAnsi(eXact.Execute(setting));
		}
		public static string ScanGetData(int patchIndex, int dataSet)
		{
			return Marshal.PtrToStringAnsi(eXact.ScanGetData(patchIndex, dataSet));
		}

        /// <summary>
        /// Given the "suffix", which is the first part of the resulting
        /// error string, and the error code, and mapping it to a localized
        /// string and returning the result.
        /// </summary>
        /// <param name="suffix"></param>, First part of the resulting error 
        ///    string.  Usually some context, such as "Device is busy" or
        ///    "Failed to connect"..
        /// <param name="code"></param>, Error code from the device, usually
        ///    result from a call to spectro.GetLastErrorCode().
        /// <returns>Localized string.</returns>
        public static string CreateLocalizedErrorString ( string suffix, int code )
        {
            // A code missing from errorMap, such as 0, falls back to the generic
            // CommunicationsError text, which is read from resources on each call.
            String localizedString;
            // Check dictionary for error code.  If not found, set to a generic "COMM error" string.
            if (!errorMap.TryGetValue(code, out localizedString))
                localizedString = eXactScanning.Properties.Resources.CommunicationsError;
            // X4 pads to at least four hex digits, so 180 prints as "(0x00B4)" and 0x5009 as
            // "(0x5009)". A negative code such as -1 prints all eight digits, "(0xFFFFFFFF)".
            return string.Format("{0}\r\n{1} (0x{2})", suffix, 
                localizedString, code.ToString("X4"));
        }

        /// <summary>
        /// Filled once by the static constructor. Each entry's text is fetched at that moment and
        /// keeps the language current then.
        /// </summary>
        private static Dictionary<int, String> errorMap = new Dictionary<int,string>();

        /// <summary>
        /// Runs once, after the field initializer above and before the first use of a static member
        /// declared in spectro, so the map is filled before CreateLocalizedErrorString reads it.
        /// </summary>
        static spectro()
        {
            InitErrorMap();
        }

        private static void InitErrorMap ()
        {
            // Clearing first keeps a repeated call from failing, because Dictionary.Add throws
            // ArgumentException on a key already present. Each code below is added exactly once.
            errorMap.Clear();
            // "Generic USB errors"
            errorMap.Add(-1,    eXactScanning.Properties.Resources.USBError);
            // Many codes share one resource string. The message alone doesn't tell them apart;
            // only the hex code appended by CreateLocalizedErrorString does.
            errorMap.Add(-2,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-3,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-6,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-7,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-8,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-9,    eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-10,   eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-11,   eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-12,   eXactScanning.Properties.Resources.USBError);
            errorMap.Add(-99,   eXactScanning.Properties.Resources.USBError);
            // "Could not find the device"
            errorMap.Add(-4,    eXactScanning.Properties.Resources.USBDeviceNotFound);
            errorMap.Add(-5,    eXactScanning.Properties.Resources.USBDeviceNotFound);
            // "Invalid task list contents"
            errorMap.Add(180,   eXactScanning.Properties.Resources.TaskListDefinitionError);
            errorMap.Add(181,   eXactScanning.Properties.Resources.TaskListDefinitionError);
            errorMap.Add(182,   eXactScanning.Properties.Resources.TaskListDefinitionError);
            errorMap.Add(183,   eXactScanning.Properties.Resources.TaskListDefinitionError);
            // "Specified device is already busy. It may be in use by another application"
            errorMap.Add(10056, eXactScanning.Properties.Resources.BluetoothDeviceInUse);
            // "Failed to find Bluetooth device".
            errorMap.Add(10060, eXactScanning.Properties.Resources.BluetoothDeviceNotFound);
            // "Trouble with the Bluetooth device. Consider rebooting."
            errorMap.Add(10093, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10022, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10050, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10048, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10037, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10049, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10047, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10061, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10014, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10051, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10065, eXactScanning.Properties.Resources.BluetoothError);
            errorMap.Add(10055, eXactScanning.Properties.Resources.BluetoothError);
            // "Failed to communicate with device. Ensure device is properly attached."
            errorMap.Add(0x5000, eXactScanning.Properties.Resources.DeviceNotFound);
            // "Wrong device connected: model mismatch"
            errorMap.Add(0x5008, eXactScanning.Properties.Resources.UnexpectedDeviceModel);
            // "Needs calibration"
            errorMap.Add(0x5009, eXactScanning.Properties.Resources.DeviceNeedsCalibration);
            // "Error reading from device". "Failed to read measurement data".
            errorMap.Add(0x500A, eXactScanning.Properties.Resources.MeasurementError);
            errorMap.Add(0x5013, eXactScanning.Properties.Resources.MeasurementError);
            // "Error writing to device." First, "No response from device." Second: "Not responding to device."
            errorMap.Add(0x500B, eXactScanning.Properties.Resources.CalibrationError);
            errorMap.Add(0x500C, eXactScanning.Properties.Resources.CalibrationError);
            errorMap.Add(0x500D, eXactScanning.Properties.Resources.CalibrationError);
            errorMap.Add(0x500E, eXactScanning.Properties.Resources.CalibrationError);
            errorMap.Add(0x500F, eXactScanning.Properties.Resources.CalibrationError);
        }
    }

    /// <summary>
    /// One strip of measured patches. Each packet holds reflectances per measurement condition, and
    /// paperRefls holds the paper white per condition. patchCount is only set to packets.Count when
    /// the CSV loader completes a strip.
    /// </summary>
    public class StripData
    {
        public double tickWidth { get; set; }
        public double patchWidth { get; set; }
        public int patchCount { get; set; }
        public int spectralSetCount { get; set; }
        public ConditionCollection<double[]> paperRefls { get; set; }
        public List<SpectralPacket> packets { get; set; }

        public StripData(double _tickWidth, double _patchWidth, int _spectralSetCount, ConditionCollection<double[]> _paperRefls)
        {
            // patchCount starts at zero and is not derived from packets automatically.
            patchCount = 0;
            tickWidth = _tickWidth;
            patchWidth = _patchWidth;
            spectralSetCount = _spectralSetCount;
            packets = new List<SpectralPacket>();
            paperRefls = new ConditionCollection<double[]>(_paperRefls);
        }

        #region CSV file functions
        /// <summary>
        /// Replaces the list's contents with strips read from a CSV file and returns true.
        /// Malformed content throws ApplicationException and StreamReader errors propagate, so
        /// false is never returned. Strips are appended as they complete, so a failure part-way
        /// leaves the list holding only the strips finished before it.
        /// </summary>
        public static bool LoadStripDataFromFile(List<StripData> stripData, string path)
        {
            StripData strip;
            using (System.IO.StreamReader stream = new System.IO.StreamReader(path))
            {
                stripData.Clear();
                // --- Parse paper white records and get measurement modes and patch width and paper white and spectral set count
                string line = stream.ReadLine();    // Header line, N*41 columns for N spectral sets
                if (String.IsNullOrEmpty(line))
                    throw new ApplicationException("CSV file is not well formed");
                string[] items = line.Split(new char[] { ',' });
                double patchWidth;
                // Each set takes 41 columns, 31 reflectances plus 10 computed columns. The leading
                // label column is lost in the integer division: 165 columns give 4 sets, and 42
                // give 1.
                int spectralSetCount = items.Length / 41;
                // The patch width comes from the first header cell. "Patch(6.000mm)" splits at '('
                // into "6.000mm)", then at ')' or 'm' into "6.000", giving 6.0. This is the cell
                // WriteCsvHeader writes.
                string[] values = items[0].Split(new char[] { '(' });
                if (values.Length < 2)
                    throw new ApplicationException("CSV file is not well formed");
                values = values[1].Split(new char[] { ')', 'm' });
                if (values.Length == 0)
                    throw new ApplicationException("CSV file is not well formed");
                patchWidth = ParseStandard(values[0]);
                line = stream.ReadLine();           // Read second line now.  This will be first paper white line.
                if (String.IsNullOrEmpty(line))
                    throw new ApplicationException("CSV file is not well formed");
                items = line.Split(new char[] { ',' });
                if (items.Length == 0)
                    throw new ApplicationException("CSV file is not well formed");
                if (items.Length < spectralSetCount * 41)
                    throw new ApplicationException("CSV file is not well formed");
                // The four 31-value arrays allow at most four sets. A header implying five would
                // index past paperWhiteByMode and throw IndexOutOfRangeException. Arrays for sets
                // absent from the file stay filled with zeros.
                double[][] paperWhiteByMode = new double[][] { new double[31], new double[31], new double[31], new double[31] };
                // Should support up to 4 different measurement spectral sets.
                int position = 1;
                for (int i = 0; i < spectralSetCount; i++)
                {
                    for (int j = 0; j < 31; j++)
                    {
                        paperWhiteByMode[i][j] = ParseStandard(items[position++]);
                    }
                    // Reading starts at column 1, after the row label, and skips the 10 computed
                    // columns after each set. Set 0 reads columns 1–31 and set 1 starts at column
                    // 42.
                    position += 10;                 // Skip computed values
                }
                ConditionCollection<double[]> paperRefls;
                // With one set, its values go in the second slot, the one the writers read as M1
                // and that ProcessCsvLines fills for single-set rows. With several sets, file
                // positions 0, 3, 1, 2 are reordered to match the row mapping pass 0→M0, 1→M2,
                // 2→M3, 3→M1.
                if (spectralSetCount == 1)
                    paperRefls = new ConditionCollection<double[]>(new double[31], paperWhiteByMode[0], new double[31], new double[31]);
                else
                    paperRefls = new ConditionCollection<double[]>(paperWhiteByMode[0], paperWhiteByMode[3], paperWhiteByMode[1], paperWhiteByMode[2]);
                // --- Parse actual measurement records
                strip = null;
                // If the first body line is a patch row, the file holds a single unlabelled strip,
                // so a strip opens now. Otherwise strip stays null and the first "Strip N" line
                // opens one. If the file ends after the paper row, no strip is made and the list
                // stays empty.
                line = stream.ReadLine();
                if (!String.IsNullOrEmpty(line) && Char.IsDigit(line[0]))
                    strip = new StripData(1.25, patchWidth, spectralSetCount, paperRefls);
                strip = ProcessCsvLines(stripData, paperRefls, strip, stream, line, items, spectralSetCount, patchWidth);
                stream.Close();
            }
            // ProcessCsvLines returns the strip still open at end of file without adding it, so it
            // is completed and added here.
            if (strip != null)
            {
                strip.patchCount = strip.packets.Count;
                stripData.Add(strip);
            }
            return true;
        }

        /// <summary>
        /// Reads lines until end of file, starting with the line the caller already read. A line
        /// whose first character isn't a digit closes the current strip into stripData and opens a
        /// new one; digit lines become packets. For example, "Strip 1", two rows, "Strip 2", one
        /// row adds a strip of 2 packets and returns an open strip of 1.
        /// </summary>
        private static StripData ProcessCsvLines(List<StripData> stripData, ConditionCollection<double[]> paperReflectances, StripData strip, System.IO.StreamReader stream, string line, 
            string[] items, int dataSets, double patchWidth)
        {
            while (line != null)
            {
                items = line.Split(new char[] { ',' });
                if (items.Length == 0)
                    throw new ApplicationException("CSV file is not well formed");
                // --- Start new strip if we've reached another header line
                if (!Char.IsDigit(items[0][0]))
                {   // Append current strip
                    if (strip != null)
                    {
                        strip.patchCount = strip.packets.Count;
                        stripData.Add(strip);
                    }
                    // Start next strip
                    strip = new StripData(1.25, patchWidth, dataSets, paperReflectances);
                    // Discards the non-digit line just handled. The loop then examines the line
                    // read here.
                    line = stream.ReadLine();   // Skip next header line
                }
                else if (items.Length < dataSets * 41)
                    throw new ApplicationException("CSV file is not well formed");
                else
                {
                    int position = 0;
                    // The file's patch numbers are 1-based, as WriteCsvRowsForStrip writes them,
                    // and are stored 0-based. Convert.ToInt32 throws FormatException, not
                    // ApplicationException, on text such as "3.0".
                    int patchNo = Convert.ToInt32(items[position++]) - 1;
                    // tick is the patch centre: patch 3 at 6 mm width gives 2*6 + 3 = 15.
                    double tick = patchNo * patchWidth + (patchWidth / 2);
                    // One array is reused by every pass; the M setters copy it, so each M slot
                    // keeps its own set.
                    double[] reflectance = new double[31];
                    // With several sets the packet starts under M0, which pass 0 then fills. A
                    // single set is stored as M1.
                    EMeasurementCondition cond = (dataSets > 1) ? EMeasurementCondition.M0 : EMeasurementCondition.M1;
                    SpectralPacket packet = new SpectralPacket(patchNo, reflectance, cond, tick);
                    // Process each spectral set of the row
                    for (int pass = 0, itemIndex = position; pass < dataSets; itemIndex += 10, pass++)
                    {
                        // itemIndex starts at column 1 and moves 31 while reading plus 10 per
                        // pass, so pass 1 reads from column 42. The length check of dataSets*41
                        // above keeps the last read, column 41*dataSets-10, in range.
                        for (int index = 0; index < 31; index++)
                        {
                            reflectance[index] = ParseStandard(items[itemIndex++]);
                        }
                        // Passes follow the file column order M0, M2, M3, M1. With three sets only
                        // M0, M2 and M3 are filled, and with two sets only M0 and M2.
                        if (dataSets > 1)
                            switch (pass)
                            {
                                case 0: packet.M0 = reflectance; break;
                                case 1: packet.M2 = reflectance; break;
                                case 2: packet.M3 = reflectance; break;
                                case 3: packet.M1 = reflectance; break;
                            }
                        else
                            packet.M1 = reflectance;
                    }
                    if (strip != null)
                        strip.packets.Add(packet);
                    // Read next line, continue
                    line = stream.ReadLine();
                }
            }
            return strip;
        }

        /// <summary>
        /// Parses with en-US number rules whatever the thread culture is, so "0.5" is always one
        /// half. An empty cell or a single space reads as 0. Unparseable text throws the same
        /// ApplicationException as structural errors.
        /// </summary>
        private static double ParseStandard(string s)
        {
            if (s.Length == 0 || s.Equals(" "))
                return 0.0;
            // NumberStyles.Number accepts surrounding whitespace, a sign, a decimal point and
            // group separators. Commas never reach here because lines are already split on them.
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Number;
            System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            System.Globalization.NumberFormatInfo format = cultureInfo.NumberFormat;
            double x;
            if (Double.TryParse(s, styles, format, out x))
                return x;
            else
                throw new ApplicationException("CSV file is not well formed");
        }

        /// <summary>
        /// Returns the row fragment for one condition. Each value is preceded by options.separator,
        /// and each enabled group ends with separator plus a space, leaving a blank column between
        /// groups. Groups come in a fixed order, spectral, Lab, XYZ, density, spot density, the
        /// same order WriteCsvHeader titles them.
        /// </summary>
        public static string FormatData(double[] refls, double[] smpPaper, ExportOptions options)
        {
            StringBuilder sbLine = new StringBuilder();
            string end = options.separator + " ";
            if (options.isSpectral)    // reflections
            {
                // refls needs at least 31 entries. With "," and a '.' decimal format, reflectances
                // 12.3 and 45 print as ",12.30,45.00".
                for (int i = 0; i < 31; i++)
                    sbLine.Append(options.separator + refls[i].ToString("F2", options.numberFormat));

                sbLine.Append(end);
            }
            if (options.isLab)
            {
                CIELABCOORD lab = AlraLio.ColorMath.ColorLib.ReflToCIELab(refls, options.illumObs);
                sbLine.Append(options.separator + lab.L.ToString("F2", options.numberFormat));
                sbLine.Append(options.separator + lab.a.ToString("F2", options.numberFormat));
                sbLine.Append(options.separator + lab.b.ToString("F2", options.numberFormat));

                sbLine.Append(end);
            }
            if (options.isXYZ)
            {
                XYZCOORD xyz = AlraLio.ColorMath.ColorLib.ReflToXYZ(refls, options.illumObs);
                sbLine.Append(options.separator + xyz.X.ToString("F2", options.numberFormat));
                sbLine.Append(options.separator + xyz.Y.ToString("F2", options.numberFormat));
                sbLine.Append(options.separator + xyz.Z.ToString("F2", options.numberFormat));

                sbLine.Append(end);
            }
            if (options.isDensity)
            {
                // Paper-relative density gets the sample's paper reflectance; otherwise null is
                // passed. The paper row itself always arrives with smpPaper null, so its densities
                // are absolute either way.
                double[] pap = null;
                if (options.whiteBase == EWhiteBase.Paper)
                    pap = smpPaper;
                DENSITYSTRUCT density = AlraLio.ColorMath.ColorLib.ReflToDensities(refls, pap, options.densityStatus);
                sbLine.Append(options.separator + density.c.ToString("F3", options.numberFormat));
                sbLine.Append(options.separator + density.m.ToString("F3", options.numberFormat));
                sbLine.Append(options.separator + density.y.ToString("F3", options.numberFormat));
                sbLine.Append(options.separator + density.v.ToString("F3", options.numberFormat));

                sbLine.Append(end);
            }
            if (options.isSpotDensity)
            {
                Dmax.Result dmaxResult;
                if (options.whiteBase == EWhiteBase.Paper)
                    dmaxResult = Dmax.Calculate(refls, smpPaper);
                else
                    dmaxResult = Dmax.Calculate(refls, null);
                sbLine.Append(options.separator + dmaxResult.PeakWavelength.ToString());
                sbLine.Append(options.separator + dmaxResult.MaxDensity.ToString("F3", options.numberFormat));

                sbLine.Append(end);
            }

            return sbLine.ToString();
        }

        // Write expanded form of strip to CSV <filestream>
        public static SaveResult SaveStripDataToCSV ( List<StripData> stripData, 
                                              string path, ExportOptions options)
        {
            // Only the first strip is checked: no strips, or a first strip with no packets, writes
            // nothing. Later strips may be empty.
            if (stripData.Count == 0)
                return SaveResult.StripDataIsEmpty;
            int dataSets = stripData[0].spectralSetCount;
            int packetCount = stripData[0].packets.Count;
            if (packetCount == 0)
                return SaveResult.StripDataIsEmpty;

            System.IO.TextWriter outStream;
            // Clipboard export builds the text in memory. File export overwrites any existing file
            // with UTF-8 text, which Encoding.UTF8 prefixes with a byte-order mark.
            if (options.isClipboard)
                outStream = new System.IO.StringWriter();
            else
            {
                try
                {
                    // Only IOException and its subclasses, such as DirectoryNotFoundException,
                    // become SaveResult.IOException. Other constructor failures, such as
                    // UnauthorizedAccessException or a null path, propagate to the caller.
                    outStream = new System.IO.StreamWriter(path, false, Encoding.UTF8);
                }
                catch (System.IO.IOException)
                {
                    return SaveResult.IOException;
                }
            }

            try
            {
                if (options.isDateTime)
                {
                    DateTime systemDateTime = DateTime.Now;
                    // Only the first pattern of each kind in options.culture is used: 'd' is the
                    // short date and 'T' the long time.
                    string[] dateFormat = systemDateTime.GetDateTimeFormats('d', options.culture.DateTimeFormat);
                    string[] timeFormat = systemDateTime.GetDateTimeFormats('T', options.culture.DateTimeFormat);
                    string dateTimeLabel = String.Format(Properties.Resources.DateTime + @"{0}{1}{0}{2}", options.separator, dateFormat[0], timeFormat[0]);
                    outStream.WriteLine(dateTimeLabel);
                }
                if (options.isConfiguration)
                {
                    string productNo = "eXact_Advanced";
                    // These lines query the connected instrument. A null string result formats as
                    // empty, and any exception from the calls becomes UnknownProblem.
                    string serialNo = spectro.GetSerialNum();
                    string configuration = spectro.GetOption("Measurement_Area");
                    string instConfigString = String.Format(Properties.Resources.InstrumentConfiguration + @"{0}{1}{0}{2}{0}{3}", options.separator, productNo, serialNo, configuration);
                    outStream.WriteLine(instConfigString);
                }
                if (options.isParameters)
                {
                    string density;
                    // Any status other than A or E is written as T.
                    switch (options.densityStatus)
                    {
                        case EDensityStatus.STATUS_A:
                            density = "A"; break;
                        case EDensityStatus.STATUS_E:
                            density = "E"; break;
                        default:
                            density = "T"; break;
                    }
                    string smp = options.whiteBase == EWhiteBase.Paper ? Properties.Resources.MinusPaper : Properties.Resources.Absolute;
                    string measModes;
                    // The label follows the set count alone: 1 or 2 sets give M1, 3 give M0M2M3, 4
                    // give M0M1M2M3, and any other count gives M1.
                    switch (dataSets)
                    {
                        case 1: 
                        case 2:  measModes = "M1"; break;
                        case 3:  measModes = "M0M2M3"; break;
                        case 4:  measModes = "M0M1M2M3"; break;
                        default: measModes = "M1"; break;
                    }
                    string conditions = String.Format(Properties.Resources.MeasurementParameters + @"{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}",
                        options.separator, "XRGA", "Calibrated", "NetProfiler OFF", smp, options.illumObs, density, measModes);
                    outStream.WriteLine(conditions);
                }
                
                // If clipboard, there will be no titles.  If not clipboard, write titles
                if (!options.isClipboard)
                    WriteCsvHeader(stripData, options, outStream);

                // Writes the paper row, then every strip's patch rows.
                WriteCsvRows(stripData, options, outStream);

                if (options.isClipboard)
                {
                    // Clipboard calls need an STA thread, which the [STAThread] entry point gives
                    // the UI thread. The StringWriter's ToString returns all the text written to
                    // it.
                    Clipboard.Clear();
                    Clipboard.SetData(DataFormats.Text, outStream.ToString());
                }

                // On an exception, the writer is closed in the catch, and the method reports
                // UnknownProblem.
                outStream.Close();
                return SaveResult.Success;
            }
            catch (Exception)
            {
                outStream.Close();
                return SaveResult.UnknownProblem;
            }
        }

        /// <summary>
        /// Builds one title line, written only for file export.
        /// </summary>
        private static void WriteCsvHeader(List<StripData> stripData, ExportOptions options,
                                            System.IO.TextWriter outStream)
        {
            string pString = Properties.Resources.Patch;
            if (options.culture.Name.ToLower() == "en-us") pString = "Patch";

            // The first cell carries the first strip's patch width, e.g. "Patch(6.000mm),", which
            // the loader parses back. Each enabled condition then glues its tag onto its first
            // title, giving e.g. "(M1)400,410,…,700, ,L*,a*,b*, ," with spectral and Lab on.
            string titleLine = String.Format("{0}({1}mm){2}", pString, stripData[0].patchWidth.ToString("F3", options.numberFormat), options.separator);
            for (int iC = 0; iC < 4; iC++)
            {
                switch (iC)
                {
                    // continue applies to the enclosing for loop, so a disabled condition skips
                    // all its titles, not just the switch.
                    case 0: if (!options.isM0) continue; titleLine += "(M0)"; break;
                    case 1: if (!options.isM1) continue; titleLine += "(M1)"; break;
                    case 2: if (!options.isM2) continue; titleLine += "(M2)"; break;
                    case 3: if (!options.isM3) continue; titleLine += "(M3)"; break;
                }

                if (options.isSpectral)
                {
                    // These 31 titles, 400 to 700 in steps of 10, line up with the 31 reflectance
                    // values FormatData writes.
                    for (int wl = 400; wl <= 700; wl = wl + 10) titleLine = titleLine + wl.ToString() + options.separator;
                    titleLine += ' ' + options.separator;
                }
                if (options.isLab)
                {
                    titleLine += String.Format("L*{0}a*{0}b*{0} {0}", options.separator);
                }
                if (options.isXYZ)
                {
                    titleLine += String.Format("X{0}Y{0}Z{0} {0}", options.separator);
                }
                if (options.isDensity)
                {
                    titleLine += String.Format("C{0}M{0}Y{0}K{0} {0}", options.separator);
                }
                if (options.isSpotDensity)
                {
                    titleLine += String.Format("λ{0}D{0} {0}", options.separator);
                }
            }
            outStream.WriteLine(titleLine);

        }

        /// <summary>
        /// Writes the paper row first, then each strip's patch rows. A "Strip N" line, counted from
        /// 1, precedes each strip only when there are several; that is the non-digit line the
        /// loader uses to start a new strip. Returns the paper line text.
        /// </summary>
        private static string WriteCsvRows(List<StripData> stripData, ExportOptions options,
                                            System.IO.TextWriter outStream)
        {
            string pString = Properties.Resources.Paper;
            if (options.culture.Name.ToLower() == "en-us") pString = "Paper";

            for (int iC = 0; iC < 4; iC++)
            {
                switch (iC)
                {
                    case 0: if (!options.isM0) continue; break;
                    case 1: if (!options.isM1) continue; break;
                    case 2: if (!options.isM2) continue; break;
                    case 3: if (!options.isM3) continue; break;
                }
                // Every strip's export uses the first strip's paper reflectances, indexed 0–3 as
                // the condition loop counts.
                double[] paperRefls = stripData[0].paperRefls[iC];
                // A null smpPaper makes the paper row's densities absolute even when whiteBase is
                // Paper.
                pString += FormatData(paperRefls, null, options);
            }
            outStream.WriteLine(pString);

            for (int strip = 0; strip < stripData.Count; strip++)
            {
                // If there are multiple strips, add strip header line
                if (stripData.Count > 1)
                {
                    string sString = Properties.Resources.Strip;
                    if (options.culture.Name.ToLower() == "en-us") sString = "Strip";
                    outStream.WriteLine(string.Format("{0} {1}", sString, strip + 1));
                }

                WriteCsvRowsForStrip(stripData, options, outStream, strip);
            }
            return pString;
        }

        /// <summary>
        /// Numbers rows 1, 2, 3… by position in packets rather than by each packet's own patch
        /// number.
        /// </summary>
        private static void WriteCsvRowsForStrip(List<StripData> stripData, ExportOptions options,
                                                System.IO.TextWriter outStream, int strip)
        {
            int index = 1;
            foreach (SpectralPacket packet in stripData[strip].packets)
            {
                string dataLine = index.ToString();
                for (int iC = 0; iC < 4; iC++)
                {
                    switch (iC)
                    {
                        case 0: if (!options.isM0) continue; break;
                        case 1: if (!options.isM1) continue; break;
                        case 2: if (!options.isM2) continue; break;
                        case 3: if (!options.isM3) continue; break;
                    }
                    // The cast relies on EMeasurementCondition values 0–3 being M0–M3, in the
                    // order of the isM0…isM3 checks. Paper-relative values always use
                    // stripData[0]'s paper, whichever strip is written.
                    double[] refls = packet.GetReflectances((EMeasurementCondition)iC);
                    dataLine += FormatData(refls, stripData[0].paperRefls[iC], options);
                }
                outStream.WriteLine(dataLine);
                index++;
            }
        }

        #endregion

        #region CGATS file functions
        // Write expanded form of strip to CGATS <filestream>
        public static SaveResult SaveStripDataToCGATS(List<StripData> stripData, string path, ExportOptions options)
        {
            // Builds calculation settings from the export options and hands the whole list to
            // CgatsFileFactory, with a fixed title and the serial number read from the instrument
            // now. Any exception, including one from the serial query, becomes UnknownProblem
            // instead of being thrown.
            try
            {
                CgatsFileFactory cgatsFactory = new CgatsFileFactory();
                ColorCalculationSettings colorCalculationSettings = new ColorCalculationSettings(options.measCondition, 
                    options.whiteBase, options.illumObs, options.densityStatus);

                cgatsFactory.CreateCgatsFile(path, "Contoso eXact DataMeasure", spectro.GetSerialNum(), colorCalculationSettings, stripData);
                return SaveResult.Success;
            }
            catch (Exception)
            {
                return SaveResult.UnknownProblem;
            }
        }
        #endregion

        #region Clipboard functions (actually handled as csv files...)
        /// <summary>
        /// Sets isClipboard and a tab separator on the options object passed in, then reuses the
        /// CSV writer. The null path is never opened, since clipboard mode writes to a
        /// StringWriter, and no title line is written.
        /// </summary>
        public static SaveResult SaveStripDataToClipboard(List<StripData> stripData, ExportOptions options)
        {
            options.isClipboard = true;
            options.separator = "\t";
            return SaveStripDataToCSV(stripData, null, options);
        }
        #endregion

        /// <summary>
        /// IOException covers only failure to open the CSV file. Any later failure while writing,
        /// copying to the clipboard or creating a CGATS file is reported as UnknownProblem.
        /// </summary>
        public enum SaveResult
        {
            Success,
            StripDataIsEmpty,
            IOException,
            UnknownProblem
        }
    }
}
