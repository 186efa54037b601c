/*
 * Makes a native measuring-device library callable from managed code in two layers. eXactdll
 * declares the raw platform-invoke entry points. eXact derives from it, implements XDS4Interface
 * and forwards every call to the matching entry point. eXact turns returned native character
 * pointers into managed strings, so callers of the interface see String rather than IntPtr. eXact
 * also builds a table from numeric error codes to resource text in its constructor, and
 * CreateLocalizedErrorString reads that table to format messages for display; apart from that
 * table, all device state lives in the native library.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AlraLio
{
    /// <summary>
    /// Each extern binds by name to the export of the same name in the library called eXact, which
    /// the runtime loads on the first call. Because no CharSet is given, String parameters are
    /// marshalled as ANSI, and bool results are marshalled as the four-byte Win32 BOOL, so the
    /// native signatures must match those types.
    /// </summary>
    public class eXactdll
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // eXact DLL Interface used by encapsulation class eXact
        //
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // eXact Methods
        //

        [DllImport("eXact")]
        public static extern bool Connect();

        [DllImport("eXact")]
        public static extern bool Disconnect();

        [DllImport("eXact")]
        public static extern bool IsConnected();

        [DllImport("eXact")]
        public static extern Int32 GetSpectralSetCount();

        [DllImport("eXact")]
        public static extern Int32 GetWavelengthCount();

        [DllImport("eXact")]
        public static extern Int32 GetWavelengthValue(Int32 index);

        [DllImport("eXact")]
        public static extern bool Measure();

        /// <summary>
        /// dataSet and wl are plain indices passed straight through; nothing on the managed side
        /// checks them against GetSpectralSetCount or GetWavelengthCount.
        /// </summary>
        [DllImport("eXact")]
        public static extern float GetSpectralData(Int32 dataSet, Int32 wl);

        [DllImport("eXact")]
        public static extern bool IsDataReady();

        [DllImport("eXact")]
        public static extern Int32 GetCalStatus();

        [DllImport("eXact")]
        public static extern bool Calibrate();

        [DllImport("eXact")]
        public static extern bool CalibrateStep(String calstep);

        [DllImport("eXact")]
        public static extern Int32 GetCalProgress();

        [DllImport("eXact")]
        public static extern bool AbortCalibration();

        [DllImport("eXact")]
        public static extern bool ClearSamples();

        [DllImport("eXact")]
        public static extern Int32 GetSampleCount();

        [DllImport("eXact")]
        public static extern bool SetCurrentSample(Int32 sample);

        /// <summary>
        /// Takes the same two indices as GetSpectralData but reads from whichever stored sample
        /// SetCurrentSample last selected, so that call has to come first.
        /// </summary>
        [DllImport("eXact")]
        public static extern float GetSampleData(Int32 dataSet, Int32 wl);

        [DllImport("eXact")]
        public static extern bool Configure();

        [DllImport("eXact")]
        public static extern bool SetOption(String setting, String option);

        [DllImport("eXact")]
        public static extern Int32 GetLastErrorCode();

        /// <summary>
        /// Every IntPtr result from here on points at a character buffer in native memory. eXact
        /// copies each one into a managed string and never frees it, so the buffer stays owned by
        /// the native library.
        /// </summary>
        [DllImport("eXact")]
        public static extern IntPtr GetSpectralSetName(Int32 index);

        [DllImport("eXact")]
        public static extern IntPtr GetSerialNum();

        [DllImport("eXact")]
        public static extern IntPtr GetCalSteps();

        [DllImport("eXact")]
        public static extern IntPtr GetCalMode();

        [DllImport("eXact")]
        public static extern IntPtr GetAvailableSettings();

        [DllImport("eXact")]
        public static extern IntPtr GetSettingOptions(String setting);

        [DllImport("eXact")]
        public static extern IntPtr GetOption(String setting);

        [DllImport("eXact")]
        public static extern IntPtr GetLastErrorString();

        /// <summary>
        /// cmdstring is marshalled as ANSI, and the reply comes back as a native string pointer,
        /// the same way the getters above return theirs.
        /// </summary>
        [DllImport("eXact")]
        public static extern IntPtr Execute(String cmdstring);


        /// <summary>
        /// The scan entry points mirror the single-measurement ones, except that ScanGetData
        /// returns each patch's data as a string pointer instead of as separate floats.
        /// </summary>
        [DllImport("eXact")]
        public static extern bool ScanIsSupported();

        [DllImport("eXact")]
        public static extern bool ScanConfig(Int32 patchCount, float patchWidth);

        [DllImport("eXact")]
        public static extern bool ScanStart();

        [DllImport("eXact")]
        public static extern bool ScanAbort();

        [DllImport("eXact")]
        public static extern Int32 ScanGetStatus();

        [DllImport("eXact")]
        public static extern Int32 ScanGetCount();

        [DllImport("eXact")]
        public static extern IntPtr ScanGetData(Int32 patchIndex, Int32 dataSet);

        /// <summary>
        /// The caller allocates outputBuffer, and [Out] makes the marshaller copy what the native
        /// side wrote back into that array. outputBufferSize tells the native side how much room it
        /// has. inputLength travels separately from the array, so it can be smaller than
        /// inputBuffer.Length.
        /// </summary>
        [DllImport("eXact")]
        public static extern int ExecuteBinary(byte[] inputBuffer, uint inputLength, uint timeout, [Out] byte[] outputBuffer, uint outputBufferSize);
    }


    // THis is the main class used to access the eXact DLL.
    public class eXact
        : eXactdll, XDS4Interface
    {
        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // Variables
        //

        private Dictionary<int, string> errorMap = new Dictionary<int, string>();

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // Constructor
        //

        public eXact()
        {
            // The table is filled here so that CreateLocalizedErrorString works as soon as the
            // object exists; nothing else populates it.
            InitErrorMap();
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        //
        // Methods
        //

        public bool Connect()
        {
            // Qualifying with eXactdll selects the inherited static import. This instance method
            // hides it, so an unqualified Connect() here would call itself endlessly. Every
            // forwarding method below relies on the same qualification.
            return eXactdll.Connect();
        }

        public bool Disconnect()
        {
            return eXactdll.Disconnect();
        }

        public bool IsConnected()
        {
            return eXactdll.IsConnected();
        }

        public Int32 GetSpectralSetCount()
        {
            return eXactdll.GetSpectralSetCount();
        }

        public Int32 GetWavelengthCount()
        {
            return eXactdll.GetWavelengthCount();
        }

        public Int32 GetWavelengthValue(Int32 index)
        {
            return eXactdll.GetWavelengthValue(index);
        }

        public bool Measure()
        {
            return eXactdll.Measure();
        }

        public float GetSpectralData(Int32 dataSet, Int32 wl)
        {
            return eXactdll.GetSpectralData(dataSet, wl);
        }

        public bool IsDataReady()
        {
            return eXactdll.IsDataReady();
        }

        public Int32 GetCalStatus()
        {
            return eXactdll.GetCalStatus();
        }

        public bool Calibrate()
        {
            return eXactdll.Calibrate();
        }

        public bool CalibrateStep(String calstep)
        {
            return eXactdll.CalibrateStep(calstep);
        }

        public Int32 GetCalProgress()
        {
            return eXactdll.GetCalProgress();
        }

        public bool AbortCalibration()
        {
            return eXactdll.AbortCalibration();
        }

        public bool ClearSamples()
        {
            return eXactdll.ClearSamples();
        }

        public Int32 GetSampleCount()
        {
            return eXactdll.GetSampleCount();
        }

        public bool SetCurrentSample(Int32 sample)
        {
            return eXactdll.SetCurrentSample(sample);
        }

        public float GetSampleData(Int32 dataSet, Int32 wl)
        {
            return eXactdll.GetSampleData(dataSet, wl);
        }

        public bool Configure()
        {
            return eXactdll.Configure();
        }

        public bool SetOption(String setting, String option)
        {
            return eXactdll.SetOption(setting, option);
        }

        public Int32 GetLastErrorCode()
        {
            return eXactdll.GetLastErrorCode();
        }

        public String GetSpectralSetName(Int32 index)
        {
            IntPtr unmanagedString = eXactdll.GetSpectralSetName(index);
            // PtrToStringAnsi copies bytes up to the first null into a new managed string and
            // returns null for a zero pointer, so a zero pointer from the library arrives here as
            // null rather than as an exception.
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public string GetSerialNum()
        {
            IntPtr unmanagedString = eXactdll.GetSerialNum();
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public string GetCalSteps()
        {
            IntPtr unmanagedString = eXactdll.GetCalSteps();
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String GetCalMode()
        {
            IntPtr unmanagedString = eXactdll.GetCalMode();
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String GetAvailableSettings()
        {
            IntPtr unmanagedString = eXactdll.GetAvailableSettings();
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String GetSettingOptions(String setting)
        {
            IntPtr unmanagedString = eXactdll.GetSettingOptions(setting);
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String GetOption(String setting)
        {
            IntPtr unmanagedString = eXactdll.GetOption(setting);
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String GetLastErrorString()
        {
            IntPtr unmanagedString = eXactdll.GetLastErrorString();
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        public String Execute(String setting)
        {
            // The argument named setting is handed on as the command string; the wrapper does not
            // change it.
            IntPtr unmanagedString = eXactdll.Execute(setting);
            return Marshal.PtrToStringAnsi(unmanagedString);
        }


        public bool ScanIsSupported()
        {
            return eXactdll.ScanIsSupported();
        }

        public bool ScanConfig(Int32 patchCount, float patchWidth)
        {
            return eXactdll.ScanConfig(patchCount, patchWidth);
        }

        public bool ScanStart()
        {
            return eXactdll.ScanStart();
        }

        public bool ScanAbort()
        {
            return eXactdll.ScanAbort();
        }

        public Int32 ScanGetStatus()
        {
            return eXactdll.ScanGetStatus();
        }

        public Int32 ScanGetCount()
        {
            return eXactdll.ScanGetCount();
        }

        public String ScanGetData(Int32 patchIndex, Int32 dataSet)
        {
            // The patch data comes back as text, copied like the other string results; splitting
            // it into values is left to the caller.
            IntPtr unmanagedString = eXactdll.ScanGetData(patchIndex, dataSet);
            return Marshal.PtrToStringAnsi(unmanagedString);
        }

        /// <summary>Executes a binary command.</summary>
        /// <param name="inputBuffer">  Buffer for input data. </param>
        /// <param name="inputLength">  Length of the input. </param>
        /// <param name="timeout">      The timeout. </param>
        /// <param name="outputBuffer">  [out] Buffer for output data. </param>
        /// <param name="outputBufferSize"> Size of the output buffer. </param>
        public int ExecuteBinary(byte[] inputBuffer,
                                    uint inputLength,
                                    uint timeout,
                                    [Out] byte[] outputBuffer,
                                    uint outputBufferSize)
        {
            // Both arrays pass through unchanged, so the output bytes land directly in the
            // caller's outputBuffer, and the int returned is whatever the native call returned.
            return eXactdll.ExecuteBinary(inputBuffer,
                inputLength,
                timeout,
                outputBuffer,
                outputBufferSize);
        }

        #region ErrorMapping

        /// <summary>
        /// suffix goes on the first line, and the message with the hex code goes on the second. For
        /// example, ("Connect failed", 0x5009) gives "Connect failed", a line break, then the
        /// DeviceNeedsCalibration text followed by " (0x5009)".
        /// </summary>
        public string CreateLocalizedErrorString(string suffix, int code)
        {
            string messageStr;

            // Any code not added in InitErrorMap, including 0 and every positive code outside the
            // listed ones, falls back to the generic CommunicationsError text.
            if (!this.errorMap.TryGetValue(code, out messageStr))
            {
                messageStr = eXactScanning.Properties.Resources.CommunicationsError;
            }

            // X4 pads the code to at least four hex digits. 180 prints as 00B4 and 10056 as 2748.
            // A negative code such as -1 prints as FFFFFFFF, because negative ints show all 32
            // bits in hex.
            return String.Format("{0}\r\n{1} (0x{2})", suffix, messageStr, code.ToString("X4"));
        }

        private void InitErrorMap()
        {
            // Clearing first means a rebuild does not throw on keys that are already present,
            // since Add rejects a duplicate key.
            this.errorMap.Clear();

            // The table is many-to-one: several codes share one message, but each code may appear
            // only once. The resource text is read here, once, so later reads of the table return
            // the strings as they resolved at construction.
            this.errorMap.Add(-1, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-2, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-3, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-6, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-7, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-8, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-9, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-10, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-11, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-12, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-99, eXactScanning.Properties.Resources.USBError);
            this.errorMap.Add(-4, eXactScanning.Properties.Resources.USBDeviceNotFound);
            this.errorMap.Add(-5, eXactScanning.Properties.Resources.USBDeviceNotFound);
            this.errorMap.Add(180, eXactScanning.Properties.Resources.TaskListDefinitionError);
            this.errorMap.Add(181, eXactScanning.Properties.Resources.TaskListDefinitionError);
            this.errorMap.Add(182, eXactScanning.Properties.Resources.TaskListDefinitionError);
            this.errorMap.Add(183, eXactScanning.Properties.Resources.TaskListDefinitionError);
            // This group and the USB group above are kept apart because each group maps to its own
            // resource text. Any new code must be checked against every group to avoid a duplicate
            // Add.
            this.errorMap.Add(10056, eXactScanning.Properties.Resources.BluetoothDeviceInUse);
            this.errorMap.Add(10060, eXactScanning.Properties.Resources.BluetoothDeviceNotFound);
            this.errorMap.Add(10093, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10022, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10050, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10048, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10037, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10049, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10047, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10061, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10014, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10051, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10065, eXactScanning.Properties.Resources.BluetoothError);
            this.errorMap.Add(10055, eXactScanning.Properties.Resources.BluetoothError);
            // The hex-valued codes sit in one contiguous block starting at 0x5000. They print back
            // in the same form through the X4 format in CreateLocalizedErrorString.
            this.errorMap.Add(0x5000, eXactScanning.Properties.Resources.DeviceNotFound);
            this.errorMap.Add(0x5008, eXactScanning.Properties.Resources.UnexpectedDeviceModel);
            this.errorMap.Add(0x5009, eXactScanning.Properties.Resources.DeviceNeedsCalibration);
            this.errorMap.Add(0x500A, eXactScanning.Properties.Resources.MeasurementError);
            this.errorMap.Add(0x5013, eXactScanning.Properties.Resources.MeasurementError);
            this.errorMap.Add(0x500B, eXactScanning.Properties.Resources.CalibrationError);
            this.errorMap.Add(0x500C, eXactScanning.Properties.Resources.CalibrationError);
            this.errorMap.Add(0x500D, eXactScanning.Properties.Resources.CalibrationError);
            this.errorMap.Add(0x500E, eXactScanning.Properties.Resources.CalibrationError);
            this.errorMap.Add(0x500F, eXactScanning.Properties.Resources.CalibrationError);
        }
        #endregion //ErrorMapping
    }
}
