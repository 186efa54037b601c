/*
 * Declares scan status codes and the instrument interface for connecting, measuring, calibrating,
 * reading samples, scanning and configuring options. Spectral and sample readings are fetched one
 * value at a time by data-set index and wavelength index. Scan methods apply only when
 * ScanIsSupported reports support. This using directive supplies the Out attribute used by
 * ExecuteBinary.
 */
using System.Runtime.InteropServices;

namespace AlraLio
{
    /// <summary>
    /// Current scan status
    /// </summary>
    internal enum ScanStatus
    {
        /// <summary>
        /// ScanError is the only negative code; the progress states run from 0 to 5.
        /// </summary>
        ScanError = -1,
        Idle = 0,
        ReadyToScan = 1,
        ScanInProgress = 2,
        ScanComplete = 3,
        PaperInProgress = 4,
        PaperComplete = 5,
    }

    /// <summary>
    /// Members report results as bool, int or string rather than through return objects; error
    /// detail comes from GetLastErrorCode and GetLastErrorString.
    /// </summary>
    public interface XDS4Interface
    {
        // Connect / Disconnect                                                 
        bool Connect();
        bool Disconnect();
        bool IsConnected();

        // Get Measurement Data                                                 
        bool Measure();
        bool IsDataReady();
        int GetSpectralSetCount();
        int GetWavelengthCount();
        /// <summary>
        /// This maps a wavelength index, the wl argument of the data readers, to its wavelength as
        /// an int.
        /// </summary>
        int GetWavelengthValue(int index);
        float GetSpectralData(int dataSet, int wl);

        // Calibration                                                          
        bool Calibrate();
        bool CalibrateStep(string calstep);
        int GetCalProgress();
        bool AbortCalibration();
        int GetCalStatus();

        // Get/Clear Samples                                                    
        bool ClearSamples();
        int GetSampleCount();
        bool SetCurrentSample(int sample);
        /// <summary>
        /// It takes the same arguments as GetSpectralData; SetCurrentSample is this interface's
        /// only way to pick which sample is read.
        /// </summary>
        float GetSampleData(int dataSet, int wl);

        // Scan                                                                 
        // These methods are supported only for the XDS according to the   
        // ScanIsSupported method.                                              
        bool ScanIsSupported();
        bool ScanConfig(int patchCount, float patchWidth);
        bool ScanStart();
        bool ScanAbort();
        int ScanGetStatus();
        int ScanGetCount();
        /// <summary>
        /// Unlike the float readers, scan results come back as one string for each patch and data
        /// set.
        /// </summary>
        string ScanGetData(int patchIndex, int dataSet);

        // Miscellaneous                                                        
        bool Configure();
        bool SetOption(string setting, string option);
        int GetLastErrorCode();
        string GetSpectralSetName(int index);
        string GetSerialNum();
        string GetCalSteps();
        string GetCalMode();
        string GetAvailableSettings();
        string GetSettingOptions(string setting);
        string GetOption(string setting);
        string GetLastErrorString();
        /// <summary>
        /// The lengths are passed as separate uint values, so they need not match the arrays'
        /// lengths; Out marks outputBuffer as filled by the callee.
        /// </summary>
        int ExecuteBinary(byte[] inputBuffer, uint inputLength, uint timeout,
             [Out] byte[] outputBuffer, uint outputBufferSize);
        string Execute(string setting);
        string CreateLocalizedErrorString(string suffix, int code);
    }
}
