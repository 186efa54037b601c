/*
 * Defines the contract for a window that displays sample and standard strip data, along with
 * delegate shapes for simple event notifications and the codes for scan status. Implementations
 * take strips in, return strips and spectral packets, and show values pushed to them through
 * setters and Set methods.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using eXactScanning;


using Excel = Microsoft.Office.Interop.Excel;

namespace eXactScanning
{
    /// <summary>
    /// Delegate shapes for notifications that carry no value, an int, or a double.
    /// </summary>
    public delegate void GenericEventHandler();
    public delegate void GenericEventWithIntHandler( int value );
    public delegate void GenericEventWithDoubleHandler( double value );

    /// <summary>
    /// Extending IWin32Window lets any implementation be passed wherever Windows Forms expects an
    /// owner window.
    /// </summary>
    public interface IRegionEvaluatorView : IWin32Window
    {
        /// <summary>
        /// Set-only members such as this one only push values into the view for display; callers
        /// cannot read them back.
        /// </summary>
        double StripLength { set; }

        /// <summary>
        /// Sample and standard data follow the same pattern: set strips, then read back strips or
        /// spectral packets.
        /// </summary>
        void SetSampleStrips( List<StripData> sampleData );
        List<StripData> GetSampleStrips();
        List<SpectralPacket> GetSamplePackets();

        void SetStandardStrips( List<StripData> standardData );
        List<StripData> GetStandardStrips();
        List<SpectralPacket> GetStandardPackets();

        bool IsCompare { get; set; }
        double TickWidth { get; set; }
        double PatchWidth { get; set; }
        int PatchCount { get; set; }
        int StripCount { get; set; }
        bool IsRaw { get; set; }

        int StripIndex { set; }
        int PatchIndex { set; }
        double PatchPosition { set; }
        double[] PrimaryRefls { set; }
        double[] SecondaryRefls { set; }

        void SetPrimaryData( double l, double a, double b, double c, double h, double de );
        void SetDensityData( int response, double C, double M, double Y, double K );
        void SetDeltaDensityData( int response, double C, double M, double Y, double K );
        void SetSelection( int index );
    }

    /// <summary>
    /// ScanError is the only negative value; the remaining states run from 0 to 5.
    /// </summary>
    internal enum ScanStatus {
        ScanError = -1,
        Idle = 0,
        ReadyToScan = 1,
        ScanInProgress = 2,
        ScanComplete = 3,
        PaperInProgress = 4,
        PaperComplete = 5,
    }
}
