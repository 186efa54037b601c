/*
 * Holds the main window's measurement state and drives the instrument through text commands sent
 * with spectro.Execute, where an empty reply counts as a failure. Sample and standard strips are
 * each kept beside a flat row list built by StripDataToPackets, with a separator row between
 * strips, and the row selected in the UI indexes those flat lists. ScanConfig prepares a scan,
 * either directly for one strip or through a rebuilt task list, and in compare mode it also loads
 * the standard Lab values into the instrument. UpdateCurrentSelectionData reads the selected row
 * and fills the Lab, density and spot-density readouts, either as absolute values or as
 * sample-minus-standard differences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Resources;
using System.Globalization;

using Microsoft.Win32;

using Dundas.Charting.WinControl;

using AlraLio.ColorEnumerations;
using static AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace eXactScanning
{
    public partial class MainForm : Form, IRegionEvaluatorView
    {
        #region Import Function Declaration

        /// <summary>
        /// Win32 INI reader: returns the integer stored under the key in the given section, or
        /// nDefault when the key is absent. The constructor calls it with a default of 0.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        #endregion

        #region Private Class Members

        /// <summary>
        /// Reflectances of the selected sample row, kNumWavePoints values. The PrimaryRefls setter
        /// replaces the array reference rather than copying values into it.
        /// </summary>
        private double[] _primaryRefls = new double[kNumWavePoints];
        /// <summary>
        /// The same for the matching standard row. It is set only in compare mode, through
        /// SecondaryRefls.
        /// </summary>
        private double[] _secondaryRefls = new double[kNumWavePoints];
        private string _version = "";
        private bool _isScanReady;
        /// <summary>
        /// Gates ResetTaskList: while this is false, that method sends nothing to the instrument.
        /// </summary>
        private bool _isScanMode;
        /// <summary>
        /// Set true by the spot button handler, and only after ScanConfig succeeds.
        /// </summary>
        private bool _isSpotMode;
        private bool _isReadingPaper;
        private bool _isRaw;
        private bool _isXp;
        /// <summary>
        /// Exposed unchanged through the TickWidth property.
        /// </summary>
        private double _tickWidth = 1.25;
        private bool _deviceIsM0M1Capable;
        /// <summary>
        /// Cached value of the instrument's Connection_Method option. The constructor sets it
        /// together with the combo text.
        /// </summary>
        private string _connectionMethod;
        private bool _isCompare;
        private bool _updatingLanguageList;

        private readonly ApplicationPaths _applicationPaths = new ApplicationPaths();
        private readonly LanguageModel _languageModel = new LanguageModel();

        /// <summary>
        /// Paper-white reflectances, one kNumWavePoints array per measurement condition, so each
        /// condition keeps its own buffer.
        /// </summary>
        private ConditionCollection<double[]> _paperRefls = new ConditionCollection<double[]>(new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints]);

        /// <summary>
        /// Starts at 1, matching the 1-based StripID numbering used in the instrument commands.
        /// </summary>
        private int _currentStripIndex = 1;
        /// <summary>
        /// Each strip list has a flat packet list beside it. The setters rebuild the packet list
        /// whenever the strip list is replaced, and selections index the packet list.
        /// </summary>
        private List<StripData> _standardStrips = new List<StripData>();
        private List<SpectralPacket> _standardPackets = new List<SpectralPacket>();
        private List<StripData> _sampleStrips = new List<StripData>();
        private List<SpectralPacket> _samplePackets = new List<SpectralPacket>();

        /// <summary>
        /// UNKNOWN until set. MultiStripConfig sends filter position 1 only for M1, so UNKNOWN and
        /// every other value send 0.
        /// </summary>
        private EFilterPosition _filterPosition = EFilterPosition.UNKNOWN;

        private EIllumObs _illumObs;
        private EDensityStatus _densityStatus;
        private EWhiteBase _whiteBase;

        /// <summary>
        /// Read in UpdateCurrentSelectionData at selection - 1, one entry per sample row. A value
        /// of double.MinValue or 0 there means the row shows no colour values.
        /// </summary>
        private double[] _displayDensityData;

        /// <summary>
        /// en-US number format, which gives a decimal point whatever the user's culture.
        /// </summary>
        private NumberFormatInfo englishFormat = new CultureInfo("en-US").NumberFormat;

        private const int CBXFORMAT_EXCEL = 0;
        private const int CBXFORMAT_EXCELAPP = 1;
        private const int CBXFORMAT_CLIPBOARD = 2;
        private const int CBXFORMAT_CGATS = -1;

        /// <summary>
        /// Length of every reflectance array allocated in these field initializers.
        /// </summary>
        private const int kNumWavePoints = 31;

        /// <summary>
        /// Version of the entry assembly. The constructor shows its Major.Minor.Build in the window
        /// title.
        /// </summary>
        private Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

        private readonly Stopwatch _stopWatch = new Stopwatch();

        #endregion 

        #region Controls

        /// <summary>
        /// Designer component container, disposed by the Dispose override.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label txtStripLength;
        private System.Windows.Forms.Label lblTotalPatches;
        private System.Windows.Forms.GroupBox grpSelection;
        private System.Windows.Forms.Label txtPatchPosition;
        private System.Windows.Forms.Label labelzz;
        private System.Windows.Forms.Label txtPatchIndex;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox grpLab;
        private System.Windows.Forms.Label txtH;
        private System.Windows.Forms.Label lblH;
        private System.Windows.Forms.Label txtC;
        private System.Windows.Forms.Label lblC;
        private System.Windows.Forms.Label txtB;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label txtA;
        private System.Windows.Forms.Label lblA;
        private System.Windows.Forms.Label txtL;
        private System.Windows.Forms.Label lblL;
        private System.Windows.Forms.Label exactStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private XCtrls.BitmapButton btnStart;
        private System.Windows.Forms.ComboBox connectionMethod;
        private System.Windows.Forms.PictureBox bmpDataMeasure;
        private XCtrls.BitmapButton btnCancel;
        private XCtrls.BitmapButton btnPaper;
        private XCtrls.BitmapButton btnExcel;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ComboBox cbxRawData;
        private XCtrls.BitmapButton btnStandardCreate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPatchCount;
        private System.Windows.Forms.Label txtDeltaE;
        private System.Windows.Forms.Label lblDE;
        private System.Windows.Forms.ComboBox stdFile;
        private System.Windows.Forms.Label lblRawData;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPatchWidth;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtStripCount;
        private System.Windows.Forms.Label txtPrompt;
        private XCtrls.BitmapButton btnReset;
        private Dundas.Charting.WinControl.Chart densityChart;
        private XCtrls.BitmapButton btnDelete;
        private System.Windows.Forms.GroupBox grpDensity;
        private System.Windows.Forms.Label txtDeltaD;
        private System.Windows.Forms.Label lblDeltaD;
        private System.Windows.Forms.Label txtDensity;
        private System.Windows.Forms.Label lblDensity;
        private System.Windows.Forms.RadioButton btnM0;
        private System.Windows.Forms.RadioButton btnM3;
        private XCtrls.BitmapButton btnBack;
        private XCtrls.BitmapButton btnNext;
        private System.Windows.Forms.RadioButton btnM2;
        private System.Windows.Forms.Label lblStatusDensity;
        private System.Windows.Forms.ComboBox cbxStatusDensity;
        private System.Windows.Forms.ComboBox cbxIllumObs;
        private System.Windows.Forms.Label lblIllumObs;
        private System.Windows.Forms.Label lblCurrentStandard;
        private Dundas.Charting.WinControl.Chart zoomChart;
        private System.Windows.Forms.GroupBox grpOutput;
        private XCtrls.BitmapButton btnExportPath;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.GroupBox grpOutputOptions;
        private System.Windows.Forms.CheckBox chkReflectance;
        private System.Windows.Forms.CheckBox chkXYZ;
        private System.Windows.Forms.CheckBox chkLab;
        private System.Windows.Forms.CheckBox chkDensities;
        private System.Windows.Forms.CheckBox chkConfiguration;
        private System.Windows.Forms.CheckBox chkParameters;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.ComboBox cbxFormat;
        private Dundas.Charting.WinControl.Chart stdChart;
        private Dundas.Charting.WinControl.Chart smpChart;
        private System.Windows.Forms.TextBox txtScroll;
        private System.Windows.Forms.Label lblSampleData;
        private System.Windows.Forms.ComboBox cbxSampleData;
        private System.Windows.Forms.CheckBox chkRandomize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label txtStripIndex;
        private System.Windows.Forms.Label lblStrip;
        private System.Windows.Forms.CheckBox chkAutoExport;
        private System.Windows.Forms.CheckBox chkM3;
        private System.Windows.Forms.CheckBox chkM2;
        private System.Windows.Forms.CheckBox chkM0;
        private System.Windows.Forms.ComboBox cbxDensityBase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxLanguage;
        private System.Windows.Forms.RadioButton btnDE00;
        private System.Windows.Forms.RadioButton btnDE76;
        private System.Windows.Forms.GroupBox grpDebug;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnHelp;
        private XCtrls.BitmapButton btnSpot;
        private System.Windows.Forms.RadioButton btnAfterScanMoveDown;
        private System.Windows.Forms.RadioButton btnAfterScanOverwrite;
        private System.Windows.Forms.CheckBox chkM1;
        private System.Windows.Forms.RadioButton btnM1;
        private System.Windows.Forms.Label txtSpotColorDensity;
        private System.Windows.Forms.Label lblSpotColorDensity;
        private System.Windows.Forms.Label txtDeltaSpotD;
        private System.Windows.Forms.Label lblDeltaSpotD;
        private System.Windows.Forms.CheckBox chkSpotDensities;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls, restores saved settings, fills the lists and starts the polling
        /// timer. InitializeComponent must run first, because every later step reads or fills
        /// controls it creates.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitializeLanguageList();

            Text = String.Format("Northwind eXact DataMeasure v{0}.{1}.{2}", version.Major, version.Minor, version.Build);

            //> Remove the third entry from the format list
            string strRemove = new ComponentResourceManager(typeof(MainForm)).GetString("cbxFormat.Items2");
            // The entry is removed by the text stored in the resources, so the match is on the
            // item string, not on its position.
            cbxFormat.Items.Remove(strRemove);

            // The status list is rebuilt from three fixed entries in place of the designer items.
            cbxStatusDensity.Items.Clear();
            cbxStatusDensity.Items.Add("ISO Status E");
            cbxStatusDensity.Items.Add("ISO Status T");
            cbxStatusDensity.Items.Add("ISO Status A");

            // M2 takes precedence over M3 when both are saved; M1 is never restored here and falls
            // back to M0.
            SelectedMeasurementCondition = Properties.Settings.Default.BTN_M2 ? EMeasurementCondition.M2 :
                                           Properties.Settings.Default.BTN_M3 ? EMeasurementCondition.M3 : 

                                                                                EMeasurementCondition.M0;
            // The two ΔE buttons are restored from separate saved flags.
            btnDE76.Checked = Properties.Settings.Default.BTN_DE76;
            btnDE00.Checked = Properties.Settings.Default.BTN_DE00;

			//> DebugMode
            if (GetPrivateProfileInt("Options", "ScanDebug", 0, ".\\spectro.ini") == 1)
            {
                grpDebug.Visible = true; 
            }

            // The three measurement buttons start disabled.
            btnPaper.Enabled = false;
            btnStart.Enabled = false;
            btnSpot.Enabled = false;

            cbxRawData.Items.Clear();
            // Each raw-data file name becomes one entry. The first is selected only when at least
            // one name came back, so an empty result leaves no selection.
            foreach (var file in _applicationPaths.GetRawDataFileNames())
            {
                cbxRawData.Items.Add(file);
            }

            if (cbxRawData.Items.Count > 0)
            {
                cbxRawData.SelectedIndex = 0;
            }

            cbxSampleData.Items.Clear();
            // Sample file names are loaded and selected the same way.
            foreach (var file in _applicationPaths.GetSamplesFileNames())
            {
                cbxSampleData.Items.Add(file);
            }

            if (cbxSampleData.Items.Count > 0)
            {
                cbxSampleData.SelectedIndex = 0;
            }
			
            RefreshStandardList();

            // The option string is split on ';', and each piece, empty pieces included, becomes a
            // connection choice.
            var items = spectro.GetSettingOptions("Connection_Method");
            foreach (var item in items.Split(';'))
                connectionMethod.Items.Add(item);

            // The combo text and the cached connection method start out equal, so a later change
            // can be detected.
            connectionMethod.Text = _connectionMethod = spectro.GetOption("Connection_Method");

            // User settings are validated before the UI is configured and the displayed data
            // refreshed.
            ValidateUserSettings();

            ConfigureUserInterface();
            RefreshDisplayedData();

            // The 100 ms timer starts last, once all lists and settings are in place.
            timer1.Interval = 100;
            timer1.Start();
        }

        /// <summary>Set StripLength</summary>
        public double StripLength
        {
            // Write-only. The value is formatted with the current culture, unlike the invariant
            // text sent to the instrument.
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => txtStripLength.Text = value.ToString());
            }
        }
        #endregion

        #region Strip Data

        /// <summary>
        /// Flattens the strips into one row list in strip order. The packets are the same objects
        /// the strips hold, so every call rewrites their Index in place. An empty input, or one
        /// whose strips are all empty, gives an empty list.
        /// </summary>
        public List<SpectralPacket> StripDataToPackets(List<StripData> stripData)
        {
            var packets = new List<SpectralPacket>();
            int index = 0;

            for (int i = 0; i < stripData.Count; i++)
            {
                if (stripData[i].packets.Count == 0)
                    continue;

                // Separators go between strips only, never before the first. Empty strips are
                // skipped and add no separator, so a strip sequence of A, empty, B still yields
                // exactly one separator.
                if (packets.Count > 0)
                {
                    //> Separator entry between strips
                    var separator = new SpectralPacket();
                    // double.MinValue in PositionMM marks a separator row rather than a patch;
                    // other code tests for it to show position 0 and to skip density.
                    separator.PositionMM = double.MinValue;
                    packets.Add(separator);
                    // Reset here so the next strip's first packet gets index 1.
                    index = 0;
                }

                foreach (var packet in stripData[i].packets)
                {
                    // Index restarts at 1 for each strip, so for two strips of 3 patches the
                    // packet indices are 1,2,3, separator, 1,2,3.
                    packet.Index = ++index;
                    packets.Add(packet);
                }
            }

            return packets;
        }

        /// <summary>
        /// Replaces the samples, rebuilds their rows, refreshes the display and then enables the
        /// create-standard button.
        /// </summary>
        public void SetSampleStrips(List<StripData> stripData)
        {
            // The sample list is kept by reference, not copied.
            _sampleStrips = stripData;
            _samplePackets = StripDataToPackets(_sampleStrips);
            RefreshDisplayedData();
            btnStandardCreate.Enabled = true;
        }

        /// <summary>
        /// Returns the stored list itself. A caller that changes it changes the form's samples
        /// without rebuilding _samplePackets.
        /// </summary>
        public List<StripData> GetSampleStrips()
        {
            return _sampleStrips;
        }

        public List<SpectralPacket> GetSamplePackets()
        {
            return _samplePackets;
        }

        /// <summary>
        /// The rows are built from the caller's list, which at this moment holds the same strips as
        /// the copy.
        /// </summary>
        public void SetStandardStrips(List<StripData> stripData)
        {
            // The list is copied, so later changes to the caller's list do not affect the
            // standards, while the sample setter keeps the caller's list.
            _standardStrips = new List<StripData>(stripData);
            _standardPackets = StripDataToPackets(stripData);
        }

        /// <summary>
        /// Returns the form's copy, not the list that was passed to SetStandardStrips.
        /// </summary>
        public List<StripData> GetStandardStrips()
        {
            return _standardStrips;
        }

        public List<SpectralPacket> GetStandardPackets()
        {
            return _standardPackets;
        }

        #endregion

        #region Properties

        public bool IsCompare
        {
            get { return _isCompare; }
            set { _isCompare = value; }
        }

        public double TickWidth
        {
            get { return _tickWidth; }
            set { _tickWidth = value; }
        }

        /// <summary>
        /// The getter checks M1, M2 and M3 in that order and returns M0 when none of them is
        /// checked.
        /// </summary>
        public EMeasurementCondition SelectedMeasurementCondition
        {
            get
            {
                if (btnM1.Checked)
                    return EMeasurementCondition.M1;
                if (btnM2.Checked)
                    return EMeasurementCondition.M2;
                if (btnM3.Checked)
                    return EMeasurementCondition.M3;
                return EMeasurementCondition.M0;
            }
            set
            {
                // Exactly one condition flag is set true, which keeps the four radio buttons
                // mutually exclusive.
                var states = new ConditionCollection<bool>(false, false, false, false);
                // states is indexed by the condition itself, so a value of M2 sets only states.M2.
                states[value] = true;
                btnM0.Checked = states.M0;
                btnM1.Checked = states.M1;
                btnM2.Checked = states.M2;
                btnM3.Checked = states.M3;
            }
        }

        /// <summary>
        /// Parsing uses the current culture, so under a comma-decimal culture "1,5" reads as 1.5.
        /// MultiStripConfig then sends that value with a decimal point.
        /// </summary>
        public double PatchWidth
        {
            get
            {
                double patchWidth = 0;
                // Text that does not parse gives 0 and does not throw.
                double.TryParse(txtPatchWidth.Text, out patchWidth);
                return patchWidth;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => txtPatchWidth.Text = value.ToString());
            }
        }

        public bool IsRaw
        {
            get { return _isRaw; }
            set
            {
                // The assignment is marshalled to the UI thread so it stays in order with UI reads
                // on that thread.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _isRaw = value);
            }
        }

        /// <summary>
        /// Empty or non-numeric text gives 0. ResetTaskList then sends no patch colours, and
        /// MultiStripConfig sends a patch count of 0.
        /// </summary>
        public int PatchCount
        {
            get
            {
                int patchCount = 0;
                int.TryParse(txtPatchCount.Text, out patchCount);
                return patchCount;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => txtPatchCount.Text = value.ToString());
            }
        }

        /// <summary>
        /// Non-numeric text gives 0. ScanConfig then takes the task-list path, whose strip loop
        /// runs zero times.
        /// </summary>
        public int StripCount
        {
            get
            {
                int stripCount = 0;
                int.TryParse(txtStripCount.Text, out stripCount);
                return stripCount;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => txtStripCount.Text = value.ToString());
            }
        }

        /// <summary>
        /// These three setters write the labels directly, without SynchronizedInvokeHelper, unlike
        /// the setters around them.
        /// </summary>
        public int StripIndex
        {
            set { txtStripIndex.Text = value.ToString(); }
        }

        public int PatchIndex
        {
            set { txtPatchIndex.Text = value.ToString(); }
        }

        public double PatchPosition
        {
            // Three decimals, so 12.5 shows as 12.500.
            set { txtPatchPosition.Text = value.ToString("F3"); }
        }

        /// <summary>
        /// Stores the caller's array reference, not a copy.
        /// </summary>
        public double[] PrimaryRefls
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _primaryRefls = value);
            }
        }

        public double[] SecondaryRefls
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _secondaryRefls = value);
            }
        }

        #endregion

        #region Displayed Values

        /// <summary>
        /// All six values are shown with two decimals. In compare mode they are
        /// sample-minus-standard differences; otherwise they are absolute Lab, chroma and hue, with
        /// ΔE passed as 0.
        /// </summary>
        public void SetPrimaryData(double l, double a, double b, double c, double h, double de)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                txtL.Text = l.ToString("F2");
                txtA.Text = a.ToString("F2");
                txtB.Text = b.ToString("F2");
                txtC.Text = c.ToString("F2");
                txtH.Text = h.ToString("F2");
                txtDeltaE.Text = de.ToString("F2");
            });
        }

        /// <summary>
        /// Delta densities use three decimals, one more than SetDensityData, so a difference of
        /// 0.0124 shows as 0.012.
        /// </summary>
        public void SetDeltaDensityData(int response, double dC, double dM, double dY, double dK)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                // Response selects the ink channel: visual K, cyan C, magenta M, yellow Y. Any other
                // value leaves the previous label and value in place.
                switch (response)
                {
                    case (int)EDensityResponse.VISUAL_RESPONSE:
                        lblDeltaD.Text = "ΔK:";
                        txtDeltaD.Text = dK.ToString("F3");
                        break;
                    case (int)EDensityResponse.CYAN_RESPONSE:
                        lblDeltaD.Text = "ΔC:";
                        txtDeltaD.Text = dC.ToString("F3");
                        break;
                    case (int)EDensityResponse.MAGENTA_RESPONSE:
                        lblDeltaD.Text = "ΔM:";
                        txtDeltaD.Text = dM.ToString("F3");
                        break;
                    case (int)EDensityResponse.YELLOW_RESPONSE:
                        lblDeltaD.Text = "ΔY:";
                        txtDeltaD.Text = dY.ToString("F3");
                        break;
                }
            });
        }

        /// <summary>
        /// Shows one density, for the channel picked by response, with the visual channel labelled
        /// K. A response that matches no case leaves the label and value as they were.
        /// </summary>
        public void SetDensityData(int response, double C, double M, double Y, double K)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                switch (response)
                {
                    case (int)EDensityResponse.VISUAL_RESPONSE:
                        lblDensity.Text = "K :";
                        txtDensity.Text = K.ToString("F2");
                        break;
                    case (int)EDensityResponse.CYAN_RESPONSE:
                        lblDensity.Text = "C :";
                        txtDensity.Text = C.ToString("F2");
                        break;
                    case (int)EDensityResponse.MAGENTA_RESPONSE:
                        lblDensity.Text = "M :";
                        txtDensity.Text = M.ToString("F2");
                        break;
                    case (int)EDensityResponse.YELLOW_RESPONSE:
                        lblDensity.Text = "Y :";
                        txtDensity.Text = Y.ToString("F2");
                        break;
                }
            });
        }

        /// <summary>
        /// The label carries the peak wavelength, so a peak of 550 gives "λ550 :". The value shows
        /// MaxDensity to two decimals.
        /// </summary>
        public void SetSpotColorDensityData(Dmax.Result data)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                lblSpotColorDensity.Text = String.Format("λ{0} :", data.PeakWavelength);
                txtSpotColorDensity.Text = data.MaxDensity.ToString("F2");
            });
        }

        private void SetDeltaSpotDensityData(Dmax.Result sampleSpotDensityData, Dmax.Result standardSpotDensityData)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                // Sample minus standard, so 1.40 against 1.25 shows 0.15. The label uses the
                // standard's peak wavelength.
                double delta = sampleSpotDensityData.MaxDensity - standardSpotDensityData.MaxDensity;
                lblDeltaSpotD.Text = String.Format("Δλ{0}:", standardSpotDensityData.PeakWavelength);
                txtDeltaSpotD.Text = delta.ToString("F2");
            });
        }

        /// <summary>
        /// The error text replaces the delta label and clears its value. The spot density label and
        /// value are left unchanged.
        /// </summary>
        private void ShowSpotColorDensityError()
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                lblDeltaSpotD.Text = Properties.Resources.SpotColorDensityError;
                txtDeltaSpotD.Text = "";
            });
        }

        #endregion

        #region Instrument Configuration

        /// <summary>
        /// The strip count comes from the loaded sample strips, and the patch count comes from the
        /// text box, the same for every strip. The first failing command stops the loop and shows
        /// one error box; nothing is returned to the caller.
        /// </summary>
        private void ResetTaskList()
        {
            // The instrument is reset only when connected and in scan mode. Every sample colour is
            // cleared to 0 0 0 and each strip's status is reset.
            if (!eXact.IsConnected() || !_isScanMode)
                return;

            int patchIndex = 0;
            int patchCount = 0;
            // The instrument is given at most six patches per strip: the first three and the last
            // three. With 10 patches, indices 0,1,2,7,8,9 are sent as patch numbers 1,2,3,8,9,10.
            int[] patchIndices = { 0, 1, 2, 3, 4, 5 };
            // With 4 patches, the loop below sends only patch numbers 1 to 4.
            List<StripData> strips = GetSampleStrips();

            try
            {
                for (int stripId = 1; stripId <= strips.Count; stripId++)
                {
                    // An empty reply from Execute means the command failed; the throw jumps to the
                    // shared error report, which reads the instrument's last error code.
                    if (spectro.Execute(String.Format("Strip Select StripID {0}", stripId)) == "")
                        throw new Exception();

                    if (spectro.Execute("Strip Set Status 0") == "")
                        throw new Exception();

                    patchCount = PatchCount;
                    // With six or fewer patches the default indices 0 to 5 are used directly and
                    // the loop stops at the patch count.
                    if (patchCount > 6)
                    {
                        patchIndices[3] = patchCount - 3;
                        patchIndices[4] = patchCount - 2;
                        patchIndices[5] = patchCount - 1;
                    }

                    // Caps the loop at six commands per strip.
                    patchCount = Math.Min(6, patchCount);
                    for (int i = 0; i < patchCount; i++)
                    {
                        patchIndex = patchIndices[i];
                        if (spectro.Execute(String.Format("Strip Set SampleColor {0} 0 0 0", patchIndex + 1)) == "")
                            throw new Exception();
                    }

                    if (spectro.Execute("Strip Store") == "")
                        throw new Exception();
                }

                // Sent once, after all strips are stored.
                if (spectro.Execute("TaskList Update Results") == "")
                    throw new Exception();
            }
            catch (Exception)
            {
                int errorCode = eXact.GetLastErrorCode();
                MessageBox.Show(spectro.CreateLocalizedErrorString(Properties.Resources.ScanConfigError, errorCode), Properties.Resources.ErrorTitle);
            }
        }

        /// <summary>
        /// Rebuilds the instrument's task list from the text boxes, in this order: sync; delete and
        /// create; set name, filter position and strip count; store; then select task 1 and
        /// configure each strip. Returns false with no message when the abort fails, and with an
        /// error box when any command fails.
        /// </summary>
        private bool MultiStripConfig()
        {
            // Any running scan is aborted first, because the task list cannot be rebuilt while a
            // scan is in progress.
            if (!eXact.ScanAbort())
                return false;

            try
            {
                if (spectro.Execute("Menu Go Sync") == "")
                    throw new Exception();

                if (spectro.Execute("TaskList Delete All") == "")
                    throw new Exception();

                if (spectro.Execute("TaskList New") == "")
                    throw new Exception();

                // The task list name is set to a single escaped space.
                if (spectro.Execute("TaskList Set Name \\u0020") == "")
                    throw new Exception();

                int filterPosition = 0;
                if (_filterPosition == EFilterPosition.M1)
                    filterPosition = 1;

                if (spectro.Execute(String.Format("TaskList Set FilterPosition {0}", filterPosition)) == "")
                    throw new Exception();

                // The strip count is set and the task list stored before any strip is selected by
                // ID.
                if (spectro.Execute(String.Format("TaskList Set StripCount {0}", StripCount)) == "")
                    throw new Exception();

                if (spectro.Execute("TaskList Store") == "")
                    throw new Exception();

                if (spectro.Execute("TaskList Select TaskID 1") == "")
                    throw new Exception();

                // Every strip gets the same patch count and width taken from the text boxes.
                for (int stripId = 1; stripId <= StripCount; stripId++)
                {
                    if (spectro.Execute(String.Format("Strip Select StripID {0}", stripId)) == "")
                        throw new Exception();

                    if (spectro.Execute(String.Format("Strip Set PatchCount {0}", PatchCount)) == "")
                        throw new Exception();

                    // The invariant culture keeps the decimal point, so a width of 1.5 is sent as
                    // "1.5" even where the UI shows "1,5".
                    if (spectro.Execute(String.Format(CultureInfo.InvariantCulture, "Strip Set PatchWidth {0}", PatchWidth)) == "")
                        throw new Exception();

                    if (spectro.Execute("Strip Store") == "")
                        throw new Exception();
                }

                // Leaves strip 1 selected for the scan.
                if (spectro.Execute("Strip Select StripID 1") == "")
                    throw new Exception();
            }
            catch (Exception)
            {
                int errorCode = eXact.GetLastErrorCode();
                MessageBox.Show(spectro.CreateLocalizedErrorString(Properties.Resources.ScanConfigError, errorCode), Properties.Resources.ErrorTitle);
                return false;
            }
            finally
            {
                // The finally block always closes the instrument menu, even after a failed
                // command, so the device does not stay in sync mode.
                spectro.Execute("Menu Close");
            }

            return true;
        }

        /// <summary>
        /// Returns false, with no message, when the scanner is disconnected. Otherwise it
        /// configures the layout and, in compare mode, the standards. Any failure shows an error
        /// box and returns false, and the spot handler then undoes its control changes.
        /// </summary>
        private bool ScanConfig()
        {
            if (!eXact.IsConnected())
                return false;

            // One strip uses the direct scan configuration; more strips, or a count of zero, go
            // through the task-list setup.
            if (StripCount == 1)
            {
                // The width is narrowed to float for this call.
                if (!eXact.ScanConfig(PatchCount, (float)PatchWidth))
                {
                    int errorCode = eXact.GetLastErrorCode();
                    MessageBox.Show(spectro.CreateLocalizedErrorString(Properties.Resources.ScanConfigError, errorCode), Properties.Resources.ErrorTitle);
                    return false;
                }
            }
            else if (!MultiStripConfig())
            {
                return false;
            }

            // In compare mode the instrument gets the standard Lab values for the same first-three
            // and last-three patches, so it can judge on its own.
            if (IsCompare)
            {
                try
                {
                    int patchIndex = 0;

                    if (spectro.Execute("Menu Go Sync") == "")
                        throw new Exception();

                    int stripId = 1;
                    // Standard strips are numbered 1, 2 and so on in list order. Each strip uses
                    // its own patchCount rather than the PatchCount text box.
                    foreach (StripData strip in GetStandardStrips())
                    {
                        if (spectro.Execute(String.Format("Strip Select StripID {0}", stripId)) == "")
                            throw new Exception();

                        // Declared inside the loop, so each strip starts again from indices 0 to
                        // 5.
                        int[] patchIndices = { 0, 1, 2, 3, 4, 5 };
                        if (strip.patchCount > 6)
                        {
                            patchIndices[3] = strip.patchCount - 3;
                            patchIndices[4] = strip.patchCount - 2;
                            patchIndices[5] = strip.patchCount - 1;
                        }

                        int count = Math.Min(6, strip.patchCount);
                        // Lab is formatted with two decimals and a decimal point, whatever the culture.
                        for (int i = 0; i < count; i++)
                        {
                            patchIndex = patchIndices[i];
                            // A strip of 8 patches sends patches 1, 2, 3, 6, 7 and 8, read from
                            // packets 0, 1, 2, 5, 6 and 7 of that strip.
                            CIELABCOORD lab = strip.packets[patchIndex].CIELab;
                            if (spectro.Execute(String.Format(CultureInfo.InvariantCulture, "Strip Set StandardColor {0} {1:0.00} {2:0.00} {3:0.00}", patchIndex + 1, lab.L, lab.a, lab.b)) == "")
                                throw new Exception();
                        }

                        if (spectro.Execute("Strip Store") == "")
                            throw new Exception();

                        stripId++;
                    }
                }
                catch (Exception)
                {
                    int errorCode = eXact.GetLastErrorCode();
                    MessageBox.Show(spectro.CreateLocalizedErrorString(Properties.Resources.ScanConfigError, errorCode), Properties.Resources.ErrorTitle);
                    return false;
                }
                finally
                {
                    // Closes the menu whether or not the compare upload succeeded.
                    spectro.Execute("Menu Close");
                }
            }

            return true;
        }

        #endregion

        #region Selection

        /// <summary>
        /// Refreshes every readout for the row returned by GetSelection. Readouts are first set to
        /// zero, then filled only when the row is a real sample patch with a density. Each early
        /// return leaves the zeros, and the reflectance arrays keep their previous values.
        /// </summary>
        private void UpdateCurrentSelectionData()
        {
            int selection = GetSelection();
            List<StripData> strips = GetSampleStrips();
            List<SpectralPacket> packets = GetSamplePackets();

            // In compare mode, the strip and the row used for index and position come from the
            // standards. The colour values still come from the samples.
            if (IsCompare)
            {
                strips = GetStandardStrips();
                packets = GetStandardPackets();
            }

            // Each strip takes PatchCount rows plus one separator, so with 10 patches selection 12
            // gives strip 12/11+1 = 2. Math.Min clamps the result to the last loaded strip.
            int stripIndex = Math.Min(selection / (PatchCount + 1) + 1, strips.Count);
            // With no strips loaded, Math.Min gives 0.
            StripIndex = stripIndex;
            PatchIndex = 0;
            PatchPosition = 0;

            SetPrimaryData(0, 0, 0, 0, 0, 0);
            SetDensityData(0, 0, 0, 0, 0);
            SetDeltaDensityData(0, 0, 0, 0, 0);

            lblDE.Text = "ΔE*:";
            // The label follows the chosen ΔE formula; with ΔE76 it keeps the plain label.
            if (btnDE00.Checked)
                lblDE.Text = "ΔE*00:";

            // Selection is 1-based. Out-of-range values leave the zeroed readouts set above.
            if (selection < 1 || selection > packets.Count)
                return;

            SpectralPacket packet = packets[selection - 1];
            PatchIndex = packet.Index;

            if (packet.PositionMM == double.MinValue)
                PatchPosition = 0;
            else
                PatchPosition = packet.PositionMM;

            // In compare mode the standard list can be longer than the sample list; rows beyond
            // the samples show only index and position.
            if (selection > GetSamplePackets().Count)
                return;

            double density = _displayDensityData[selection - 1];
            // MinValue marks a separator row and 0 a patch with no density, so neither gets colour
            // values.
            if (density == double.MinValue || density == 0)
                return;

            // The row is read again from the samples, because in compare mode packet came from the
            // standards.
            packet = GetSamplePackets()[selection - 1];

            // Paper reflectances come only from the first sample strip, for the current condition.
            // Otherwise null is passed to the density and Dmax calls.
            double[] paperRefls = null;
            if (_whiteBase == EWhiteBase.Paper)
                paperRefls = GetSampleStrips()[0].paperRefls[SelectedMeasurementCondition];

            double[] refls = packet.GetReflectances(SelectedMeasurementCondition);
            CIELABCOORD lab = ColorLib.ReflToCIELab(refls, _illumObs);
            CIELCHCOORD lch = ColorLib.ReflToCIELCh(refls, _illumObs);
            DENSITYSTRUCT densities = ColorLib.ReflToDensities(refls, paperRefls, _densityStatus);
            // The channel is taken from the sample patch here; compare mode replaces it below.
            int response = packet.DetermineDensityResponse(_densityStatus);

            if (IsCompare)
            {
                int standardCount = GetStandardPackets().Count;
                // Sample rows that go past the standard list are not computed, and their readouts
                // stay zero.
                if (selection <= standardCount)
                {
                    SpectralPacket stdPacket = GetStandardPackets()[selection - 1];
                    double[] stdRefls = stdPacket.GetReflectances(SelectedMeasurementCondition);
                    SecondaryRefls = stdRefls;

                    CIELABCOORD stdLab = ColorLib.ReflToCIELab(stdRefls, _illumObs);
                    CIELCHCOORD stdLch = ColorLib.ReflToCIELCh(stdRefls, _illumObs);
                    double deltaH = ColorLib.LabToDH(ref stdLab, ref lab);

                    // The Lab formula is used unless the ΔE2000 button is checked.
                    EDEType deType = EDEType.DE_LAB;
                    if (btnDE00.Checked)
                        deType = EDEType.DE_2000;

                    double deltaE = ColorLib.CalculateDE(stdLab, lab, deType, 1.0, 1.0);
                    // L, a, b and chroma are sample minus standard. Hue comes from LabToDH instead
                    // of a subtraction of hue angles.
                    SetPrimaryData(lab.L - stdLab.L, lab.a - stdLab.a, lab.b - stdLab.b, lch.C - stdLch.C, deltaH, deltaE);

                    double[] stdPaperRefls = null;
                    // Standard paper reflectances come from the first standard strip.
                    if (_whiteBase == EWhiteBase.Paper)
                        stdPaperRefls = GetStandardStrips()[0].paperRefls[SelectedMeasurementCondition];

                    DENSITYSTRUCT stdDensities = ColorLib.ReflToDensities(stdRefls, stdPaperRefls, _densityStatus);
                    // The channel comes from the standard patch so both values and deltas use the
                    // same ink channel as the standard.
                    response = stdPacket.DetermineDensityResponse(_densityStatus);
                    SetDensityData(response, densities.c, densities.m, densities.y, densities.v);
                    SetDeltaDensityData(response, densities.c - stdDensities.c, densities.m - stdDensities.m, densities.y - stdDensities.y, densities.v - stdDensities.v);

                    try
                    {
                        // Dmax.Calculate may throw; that case is shown as a spot-colour error
                        // rather than ending the update.
                        Dmax.Result stdSpot = Dmax.Calculate(stdRefls, _whiteBase == EWhiteBase.Paper ? stdPaperRefls : null, null);
                        // The sample's Dmax is evaluated at the standard's peak wavelength so the
                        // delta compares like with like.
                        Dmax.Result smpSpot = Dmax.Calculate(refls, _whiteBase == EWhiteBase.Paper ? paperRefls : null, stdSpot.PeakWavelength);
                        SetSpotColorDensityData(smpSpot);
                        SetDeltaSpotDensityData(smpSpot, stdSpot);
                    }
                    catch (Exception)
                    {
                        ShowSpotColorDensityError();
                    }
                }
            }
            else
            {
                // Absolute values, with ΔE and all delta densities set to 0.
                SetPrimaryData(lab.L, lab.a, lab.b, lch.C, lch.h, 0);
                SetDensityData(response, densities.c, densities.m, densities.y, densities.v);
                SetDeltaDensityData(response, 0, 0, 0, 0);

                try
                {
                    Dmax.Result smpSpot = Dmax.Calculate(refls, _whiteBase == EWhiteBase.Paper ? paperRefls : null, null);
                    SetSpotColorDensityData(smpSpot);
                }
                catch (Exception)
                {
                    ShowSpotColorDensityError();
                }
            }

            // Stored only after a sample row has been computed. SecondaryRefls is set only in the
            // compare branch, so it keeps its last value when no standard row matches.
            PrimaryRefls = refls;
        }

        /// <summary>
        /// Gives a standard row's single density for the current condition and status, on the
        /// channel picked by the patch's response. Paper reflectances are applied when stdPaper is
        /// not null.
        /// </summary>
        private double CalcStandardDensity(SpectralPacket std, double[] stdPaper)
        {
            // Separator rows return double.MinValue, which the display code treats as "no
            // density".
            if (std.PositionMM == double.MinValue)
                return double.MinValue;

            DENSITYSTRUCT densities = ColorLib.ReflToDensities(std.GetReflectances(SelectedMeasurementCondition), stdPaper, _densityStatus);
            int response = std.DetermineDensityResponse(_densityStatus);

            double density;
            // The cyan, magenta and yellow responses choose C, M or Y; any other value falls back
            // to the visual (K) density, as the visual response does in SetDensityData.
            switch (response)
            {
                case (int)EDensityResponse.CYAN_RESPONSE:
                    density = densities.c;
                    break;
                case (int)EDensityResponse.MAGENTA_RESPONSE:
                    density = densities.m;
                    break;
                case (int)EDensityResponse.YELLOW_RESPONSE:
                    density = densities.y;
                    break;
                default:
                    density = densities.v;
                    break;
            }

            return density;
        }

        #endregion
    }
}
