using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Windows.Forms;

using AlraLio.ColorEnumerations;
using static AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

using Dundas.Charting.WinControl;

namespace eXactScanning
{
    #region Data Measure Main Window
    /// <summary>
    /// The main window with which the user interacts.
    /// </summary>
    public partial class MainForm : Form, IRegionEvaluatorView
    {
        #region Calculations
        /// <summary>
        /// Calculates the density of the given <c>SpectralPacket</c>, optionally based on a reference <c>SpectralPacket</c>.
        /// </summary>
        /// <param name="smp">The <c>SpectralPacket</c> to be evaluated.</param>
        /// <param name="std">If not null, the response from this <c>SpectralPacket</c> will be used for the default color of the evaluation; for comparison operations.</param>
        /// <param name="smpPaper">An array of double-precision floating-point values indicating the paper reflectances for the given measurement condition.</param>
        private double CalcSampleDensity(SpectralPacket smp, SpectralPacket std, double[] smpPaper)
        {
            // A position of double.MinValue marks a packet with no measurement; the sentinel is
            // passed through so callers can draw it as a clipped patch instead of a density.
            if (smp.PositionMM == double.MinValue)
            {
                return double.MinValue;
            }
            else if (smp.IsBlankPacket)
            {
                // Blank packets (padding added for missing patches) yield 0.0, which every caller
                // treats as "draw nothing".
                return 0.0;
            }

            int responsivityCondition;

            // Handle print-sample comparison
            DENSITYSTRUCT dsSmp = ColorLib.ReflToDensities(smp.GetReflectances(SelectedMeasurementCondition), smpPaper, _densityStatus);

            // In compare mode the reference decides which ink channel is read, so sample and
            // reference densities come from the same channel and their difference is meaningful.
            if (std != null)
            {
                responsivityCondition = std.DetermineDensityResponse(_densityStatus);
            }
            else
            {
                responsivityCondition = smp.DetermineDensityResponse(_densityStatus);
            }

            double density;
            {
                // The cyan, magenta and yellow responses select their densities; any other value
                // falls back to visual density.
                switch (responsivityCondition)
                {
                    case (int)EDensityResponse.CYAN_RESPONSE:
                        {
                            // Cyan
                            density = dsSmp.c;
                            break;
                        }
                    case (int)EDensityResponse.MAGENTA_RESPONSE:
                        {
                            // Magenta
                            density = dsSmp.m;
                            break;
                        }
                    case (int)EDensityResponse.YELLOW_RESPONSE:
                        {
                            // Yellow
                            density = dsSmp.y;
                            break;
                        }
                    default:
                        {
                            // Visual
                            density = dsSmp.v;
                            break;
                        }
                }
            }

            return density;
        }

        /// <summary>
        /// Loops through the current <c>SpectralPacket</c>s and calculates the appropriate colorimetric data for populating the graph.
        /// </summary>
        private void CalculateDisplayData()
        {
            int numStds, numSamples, numDisplayData;
            double stdDensity, smpDensity;
            SpectralPacket std;
            SpectralPacket smp;

            // Get the data sets
            List<SpectralPacket> samplePackets = GetSamplePackets();
            List<SpectralPacket> standardPackets = GetStandardPackets();
            numStds = standardPackets.Count;
            numSamples = samplePackets.Count;
            // Compare mode makes one entry per reference patch, plain mode one per sample patch;
            // the shorter list is filled out with zero densities below.
            if (IsCompare)
            {
                numDisplayData = numStds;
            }
            else
            {
                numDisplayData = numSamples;
            }

            _displayDensityData = new double[numDisplayData];

            // Get sample strip and M2 condition for paper flute correction
            double[] smpPaperRefls = null;

            // Paper reflectances are only passed when the white base is the paper; otherwise they
            // stay null. Only the first strip's paper values are used for every packet.
            if (_whiteBase == EWhiteBase.Paper && samplePackets.Count > 0)
            {
                smpPaperRefls = GetSampleStrips()[0].paperRefls[SelectedMeasurementCondition];
            }

            // Get standard strip and M2 condition for paper flute correction
            double[] stdPaperRefls = null;

            if (_whiteBase == EWhiteBase.Paper && standardPackets.Count > 0)
            {
                stdPaperRefls = GetStandardStrips()[0].paperRefls[SelectedMeasurementCondition];
            }

            for (int i = 0; i < numDisplayData; i++)
            {
                // Get density of standard
                if (i >= numStds)
                {
                    std = null;
                    stdDensity = 0;
                }
                else
                {
                    std = standardPackets[i];
                    // Pass paperRefls from standard
                    stdDensity = CalcStandardDensity(std, stdPaperRefls);
                }

                // Get density of sample
                if (i >= numSamples)
                {
                    smpDensity = 0;
                }
                else
                {
                    smp = samplePackets[i];
                    if (IsCompare)
                    {
                        // Pass paperRefls from sample
                        smpDensity = CalcSampleDensity(smp, std, smpPaperRefls);
                    }
                    else
                    {
                        smpDensity = CalcSampleDensity(smp, null, smpPaperRefls);
                    }
                }

                if (IsCompare)
                {
                    // A missing reference measurement is carried through as double.MinValue so the
                    // graph draws the clipping pattern for it.
                    if (stdDensity == double.MinValue)
                    {
                        _displayDensityData[i] = double.MinValue;
                    }
                    else if (smpDensity == 0.0 || stdDensity == 0.0)
                    {
                        _displayDensityData[i] = 0.0;
                    }
                    else
                    {
                        _displayDensityData[i] = smpDensity - stdDensity;

                        // Make sure that the value doesn't accidentally end up truncated by the graph to zero.
                        if (_displayDensityData[i] > -0.0001 && _displayDensityData[i] < 0.0001)
                        {
                            _displayDensityData[i] = 0.0001;
                        }
                    }
                }
                else
                {
                    _displayDensityData[i] = smpDensity;
                }
            }
        }
        #endregion

        #region Graph Handling
        /// <summary>
        /// Populates the graph data from the current data set.
        /// </summary>
        private void InitializeDensityGraph()
        {
            int nPt;
            int i;
            int numSamples;
            Color stdColor;
            List<SpectralPacket> samplePackets = GetSamplePackets();
            List<SpectralPacket> standardPackets = GetStandardPackets();
            // The clipping points stand in for unmeasured patches: hatched columns at +1.5 and
            // -1.5 reach past the ±1 colour-bar columns on the strip charts.
            DataPoint clippingPointHi = new DataPoint();
            DataPoint clippingPointLo = new DataPoint();

            clippingPointHi.YValues[0] = 1.5;
            clippingPointHi.BackGradientEndColor = Color.Black;
            clippingPointHi.BorderWidth = 0;
            clippingPointHi.BackHatchStyle = ChartHatchStyle.Trellis;

            clippingPointLo.YValues[0] = -1.5;
            clippingPointLo.BackGradientEndColor = Color.Black;
            clippingPointLo.BorderWidth = 0;
            clippingPointLo.BackHatchStyle = ChartHatchStyle.Trellis;


            stdChart.Series.Clear();
            smpChart.Series.Clear();
            densityChart.Series.Clear();

            // Raw mode keeps the charts empty after clearing them.
            if (IsRaw)
            {
                // Just show the full-width display of values
                return;
            }

            Series stdSeries = CreateDensitySeries();
            stdSeries.BorderWidth = 0;
            stdSeries["PointWidth"] = "1";

            Series smpSeries = CreateDensitySeries();
            smpSeries.BorderWidth = 0;
            smpSeries["PointWidth"] = "1";

            //
            // Handle the colored band in the middle of the graph
            //
            Series graphSeries = CreateDensitySeries();
            graphSeries.BorderWidth = 1;

            // Handle redraw of prior data
            ChartArea densityChartGraphingRegion = densityChart.ChartAreas["Density"];
            ChartArea stdChartGraphingRegion = stdChart.ChartAreas["Standard"];
            ChartArea smpChartGraphingRegion = smpChart.ChartAreas["Sample"];
            {
                // The data array length is the patch count to plot, so it must have been built by
                // CalculateDisplayData for the same mode and packet lists.
                numSamples = _displayDensityData.Length;

                if (!IsCompare)
                {
                    // Evaluation versus paper

                    stdChart.BorderLineWidth = 1;

                    // Set the y-axis extents.
                    densityChartGraphingRegion.AxisY.Minimum = 0;
                    densityChartGraphingRegion.AxisY.Maximum = 3;

                    // Plain mode indexes samplePackets with the same index as the display data,
                    // which holds because that array is sized from the sample count in this mode.
                    for (i = 0; i < numSamples; i++)
                    {
                        SpectralPacket smp = samplePackets[i];

                        if (_displayDensityData[i] == double.MinValue)
                        {
                            stdSeries.Points.Add(clippingPointHi);
                            smpSeries.Points.Add(clippingPointLo);
                            graphSeries.Points.Add(0);
                        }
                        else if (_displayDensityData[i] == 0.0)
                        {
                            // Don't draw anything
                            stdSeries.Points.Add(0);
                            smpSeries.Points.Add(0);
                            graphSeries.Points.Add(0);
                        }
                        else
                        {
                            Color clr = smp.Colors[SelectedMeasurementCondition];

                            nPt = graphSeries.Points.Add(_displayDensityData[i]);
                            graphSeries.Points[nPt].Color = clr;

                            // The upper strip chart shows +1 and the lower shows -1, each coloured
                            // with the patch colour, giving a colour band above and below the
                            // density chart.
                            nPt = stdSeries.Points.Add(1);
                            stdSeries.Points[nPt].Color = clr;

                            nPt = smpSeries.Points.Add(-1);
                            smpSeries.Points[nPt].Color = clr;
                        }
                    }

                    stdChart.Series.Add(stdSeries);
                    smpChart.Series.Add(smpSeries);

                    densityChart.Series.Add(graphSeries);
                }
                else
                {
                    // Evaluation vs. a reference

                    stdChart.BorderLineWidth = 0;

                    // Set the y-axis extents.
                    densityChartGraphingRegion.AxisY.Minimum = -0.2;
                    // Compare mode plots differences, so the axis is centred on zero at ±0.2
                    // density.
                    densityChartGraphingRegion.AxisY.Maximum = 0.2;

                    for (i = 0; i < numSamples; i++)
                    {
                        if (_displayDensityData[i] == double.MinValue)
                        {
                            stdSeries.Points.Add(clippingPointHi);
                            smpSeries.Points.Add(clippingPointLo);
                            graphSeries.Points.Add(0);
                        }
                        else
                        {
                            // The reference colour is used for the top band and the density
                            // column; only the lower band takes the sample colour.
                            SpectralPacket std = standardPackets[i];
                            stdColor = std.Colors[SelectedMeasurementCondition];

                            // Zero here is either a blank sample or a sample index past the end of
                            // the sample list, so only the reference band is drawn.
                            if (_displayDensityData[i] == 0.0)
                            {
                                nPt = stdSeries.Points.Add(1);
                                stdSeries.Points[nPt].Color = stdColor;
                                smpSeries.Points.Add(0);
                                graphSeries.Points.Add(0);
                            }
                            else
                            {
                                SpectralPacket smp = samplePackets[i];
                                Color clr = smp.Colors[SelectedMeasurementCondition];

                                nPt = stdSeries.Points.Add(1);
                                stdSeries.Points[nPt].Color = stdColor;

                                nPt = smpSeries.Points.Add(-1);
                                smpSeries.Points[nPt].Color = clr;

                                nPt = graphSeries.Points.Add(_displayDensityData[i]);
                                graphSeries.Points[nPt].Color = stdColor;
                            }
                        }
                    }

                    stdChart.Series.Add(stdSeries);
                    smpChart.Series.Add(smpSeries);
                    densityChart.Series.Add(graphSeries);
                }
            }


            //
            // Handle x-axis scaling
            //
            if (numSamples < 65)
            {
                stdChartGraphingRegion.AxisX.Maximum = 65;
                smpChartGraphingRegion.AxisX.Maximum = 65;
                densityChartGraphingRegion.AxisX.Maximum = 65;
            }
            else
            {
                stdChartGraphingRegion.AxisX.Maximum = numSamples + 1;
                smpChartGraphingRegion.AxisX.Maximum = numSamples + 1;
                densityChartGraphingRegion.AxisX.Maximum = numSamples + 1;
            }
        }

        private void InitializeZoomedGraph()
        {
            int idx;
            int nPt;
            int i, maxIndex;
            double smpDensity;
            DataPoint dp;

            // The zoom view is centred on the cursor position in the main density chart, truncated
            // to a whole patch index.
            int cursorIndex = (int)densityChart.ChartAreas["Density"].CursorX.Position;

            zoomChart.Series.Clear();

            if (IsRaw)
            {
                // Just show the full-width display of values
                return;
            }

            // Get the data sets
            List<SpectralPacket> samplePackets = GetSamplePackets();
            List<SpectralPacket> standardPackets = GetStandardPackets();

            if (samplePackets.Count == 0)
            {
                return;
            }

            Series graphSeries = CreateDensitySeries();

            // Handle redraw of prior data
            ChartArea zoomChartGraphingRegion = zoomChart.ChartAreas["Default"];

            // The window spans ten patches, five before the cursor and five from it; e.g. a cursor
            // at 12 shows indices 7 to 16.
            int startIndex = cursorIndex - 5;
            int stopIndex = startIndex + 10;

            if (!IsCompare)
            {
                // Set the y-axis extents
                zoomChartGraphingRegion.AxisY.Minimum = 0.0d;
                zoomChartGraphingRegion.AxisY.Maximum = 3.0d;
                zoomChartGraphingRegion.AxisX.Minimum = startIndex;
                zoomChartGraphingRegion.AxisX.Maximum = stopIndex;

                maxIndex = samplePackets.Count;
                for (i = startIndex; i < stopIndex; i++)
                {
                    // Indices outside the data, including negative ones near the strip start,
                    // still get a zero point so the window keeps ten evenly spaced columns.
                    if (i < 0 || i >= maxIndex || i >= _displayDensityData.Length)
                    {
                        // Blank spot in middle of strip. Show a blank in the graph.
                        idx = graphSeries.Points.Add(new DataPoint(i + 1, 0));
                        dp = graphSeries.Points[idx];
                    }
                    else
                    {
                        smpDensity = _displayDensityData[i];
                        if (smpDensity == double.MinValue || smpDensity == 0)
                        {
                            // Blank spot. Show a blank in the graph.
                            idx = graphSeries.Points.Add(new DataPoint(i + 1, 0));
                            dp = graphSeries.Points[idx];
                        }
                        else
                        {
                            idx = graphSeries.Points.Add(new DataPoint(i + 1, smpDensity));
                            dp = graphSeries.Points[idx];

                            // The leading spaces in the format pad the label so it sits clear of
                            // the column top.
                            dp.Label = smpDensity.ToString("           0.00#");

                            SpectralPacket smp = samplePackets[i];
                            dp.Color = smp.Colors[SelectedMeasurementCondition];
                        }
                    }
                }

                zoomChart.Series.Add(graphSeries);
            }
            else
            {
                // Set the y-axis extents
                zoomChartGraphingRegion.AxisY.Minimum = -0.2;
                zoomChartGraphingRegion.AxisY.Maximum = 0.2;
                zoomChartGraphingRegion.AxisX.Minimum = startIndex;
                zoomChartGraphingRegion.AxisX.Maximum = stopIndex;

                maxIndex = standardPackets.Count;
                for (i = startIndex; i < stopIndex; i++)
                {
                    // Compare mode is bounded by the reference count, and the sample count is
                    // checked separately below because samples may be fewer.
                    if (i < 0 || i >= maxIndex)
                    {
                        // Blank spot in middle of strip. Show a blank in the graph.
                        idx = graphSeries.Points.Add(new DataPoint(i+1, 0));
                        dp = graphSeries.Points[idx];
                    }
                    else
                    {
                        double v = _displayDensityData[i];
                        if (v == double.MinValue || i >= samplePackets.Count || v == 0)
                        {
                            // Blank spot. Show a blank in the graph.
                            idx = graphSeries.Points.Add(new DataPoint(i + 1, 0));
                            dp = graphSeries.Points[idx];
                        }
                        else
                        {
                            idx = graphSeries.Points.Add(new DataPoint(i + 1, v));
                            dp = graphSeries.Points[idx];

                            dp.ShowLabelAsValue = false;

                            // The minus sign is put into the format literally and the absolute
                            // value is formatted, so negatives show with the same padding as
                            // positives.
                            if (v < 0)
                            {
                                dp.Label = Math.Abs(v).ToString("           -0.00#");
                            }
                            else
                            {
                                dp.Label = v.ToString("           0.00#");
                            }

                            SpectralPacket s = standardPackets[i];
                            dp.Color = s.Colors[SelectedMeasurementCondition];
                        }
                    }
                }

                zoomChart.Series.Add(graphSeries);
            }

            // The font is applied by looking up the series name "Series1", which assumes the
            // series just added carries that name.
            zoomChart.Series["Series1"].Font = new Font("Tahoma", 10, FontStyle.Bold);
            zoomChart.Series["Series1"].FontColor = Color.DarkBlue;

            // Clearing and refilling the series can move the zoom cursor, so it is restored to the
            // saved index.
            zoomChart.ChartAreas["Default"].CursorX.Position = cursorIndex;
        }

        /// <summary>
        /// Creates a <c>Series</c> with the appropriate attributes for using as a density element on the graph
        /// </summary>
        private static Dundas.Charting.WinControl.Series CreateDensitySeries()
        {
            Series s = new Series();
            s.ChartType = "Column";
            s.Color = Color.White;
            s.BorderColor = Color.Black;
            s.ShowInLegend = false;
            return s;
        }
        #endregion
        #region Operations Handling
        /// <summary>
        /// Changes visibility and enabled-ness of control elements, depending on the current context.
        /// </summary>
        private void ConfigureUserInterface()
        {
            // Excel paste is the only format that offers the after-scan overwrite and move-down
            // options; Excel paste and the clipboard also disable the export path.
            btnAfterScanOverwrite.Visible = cbxFormat.SelectedIndex == CBXFORMAT_EXCELAPP;
            btnAfterScanMoveDown.Visible = cbxFormat.SelectedIndex == CBXFORMAT_EXCELAPP;

            grpOutputOptions.Visible = (cbxFormat.SelectedIndex != CBXFORMAT_CGATS);

            btnExportPath.Enabled =
                (cbxFormat.SelectedIndex != CBXFORMAT_CLIPBOARD)
                && (cbxFormat.SelectedIndex != CBXFORMAT_EXCELAPP);
            txtExportPath.Enabled =
                (cbxFormat.SelectedIndex != CBXFORMAT_CLIPBOARD)
                && (cbxFormat.SelectedIndex != CBXFORMAT_EXCELAPP);

            if (_isReadingPaper)
            {
                txtPrompt.Text = eXactScanning.Properties.Resources.MeasurePaper;
                txtPrompt.Visible = true;
                btnReset.Visible = false;

                btnBack.Visible = false;
                btnNext.Visible = false;
                btnCancel.Visible = true;

                btnPaper.Visible = false;
                btnStart.Visible = false;
                btnSpot.Enabled = false;
            }
            else if (_isScanMode)
            {
                // The strip index is 1-based and is reset to the first strip whenever it falls
                // outside 1..StripCount.
                if (_currentStripIndex < 1 || _currentStripIndex > StripCount)
                {
                    _currentStripIndex = 1;
                }

                if (StripCount > 1)
                {
                    btnBack.Visible = true;
                    btnNext.Visible = true;
                }
                else
                {
                    btnBack.Visible = false;
                    btnNext.Visible = false;
                }

                txtPrompt.Text = string.Format(eXactScanning.Properties.Resources.MeasureCurrentStripMessage, _currentStripIndex, StripCount);
                txtPrompt.Visible = true;
                btnReset.Visible = true;

                string goToStartCmd = string.Format("Strip Select StripID {0}", _currentStripIndex);
                string updateResultsCmd = "TaskList Update Results";

                // Selecting the strip and refreshing results are device commands; an empty reply
                // means failure, and the rest of the UI setup, including the M0/M1 controls below,
                // is skipped.
                if (spectro.Execute(goToStartCmd) == "" || spectro.Execute(updateResultsCmd) == "")
                {
                    int errorCode = eXact.GetLastErrorCode();
                    MessageBox.Show(
                        spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.ScanConfigError, errorCode),
                        eXactScanning.Properties.Resources.ErrorTitle);
                    return;
                }
            }
            else if (_isSpotMode)
            {
                txtPrompt.Text = "Spot Measurements";
                txtPrompt.Visible = true;
                btnReset.Visible = false;

                btnBack.Visible = false;
                btnNext.Visible = false;
                btnCancel.Visible = true;

                btnPaper.Visible = false;
                btnStart.Visible = false;
                btnSpot.Enabled = false;
            }
            else
            {
                btnCancel.Visible = false;
                btnPaper.Visible = true;
                btnStart.Visible = true;
                txtPrompt.Visible = false;
                btnReset.Visible = false;

                btnBack.Visible = false;
                btnNext.Visible = false;

                txtPatchWidth.Enabled = true;
                txtPatchCount.Enabled = true;
                txtStripCount.Enabled = true;

                // Scanning and spot buttons stay off until the device reports scan readiness and,
                // where required, a paper measurement exists.
                if (_isScanReady)
                {
                    btnPaper.Enabled = true;
                    if (PaperMeasurementIsNeeded())
                    {
                        btnStart.Enabled = false;
                        btnSpot.Enabled = false;
                    }
                    else
                    {
                        btnStart.Enabled = true;
                        btnSpot.Enabled = true;
                    }
                }
                else
                {
                    btnPaper.Enabled = false;
                    btnStart.Enabled = false;
                    btnSpot.Enabled = false;
                }
            }

            // Show M0/M1 controls if this is a device that is M0/M1-capable, or if the filter is in the M1 position.
            if (_deviceIsM0M1Capable || _filterPosition == EFilterPosition.M1)
            {
                btnM1.Visible = true;
                chkM1.Visible = true;
            }
            else
            {
                btnM1.Visible = false;
                btnM1.Checked = false;
                chkM1.Visible = false;
                chkM1.Checked = false;
            }
        }

        /// <summary>
        /// Indicates whether this process requires a paper/substrate measurement.
        /// </summary>
        private bool PaperMeasurementIsNeeded()
        {
            // An M0/M1-capable device measuring against absolute white needs no paper reading.
            if ((_deviceIsM0M1Capable) && (_whiteBase == EWhiteBase.Absolute))
            {
                return false;
            }
            else
            {
                // A zero in the first wavelength of the paper reflectances is used as the "paper
                // not measured" marker for that filter state.
                return (_paperRefls.M0[0] == 0.0) && (_paperRefls.M1[0] == 0.0);
            }
        }

        private void btnPaper_Click(object sender, EventArgs e)
        {
            // Only the paper data for the current filter position is cleared, which marks it as
            // needing a new measurement.
            if (_filterPosition == EFilterPosition.M0M2M3)
            {
                _paperRefls.M0[0] = 0.0;
            }
            else
            {
                _paperRefls.M1[0] = 0.0;
            }

            // The device takes 0 for filter out (M0) and 1 for filter in (M1).
            int filterPositionParameter = 0; // EFilterPosition.M0M2M3
            if (_filterPosition == EFilterPosition.M1)
            {
                filterPositionParameter = 1; // EFilterPosition.M1
            }

            string cmd = string.Format("TaskListPaper Set {0}", filterPositionParameter);
            if (spectro.Execute(cmd) == "")
            {
                int errorCode = eXact.GetLastErrorCode();
                MessageBox.Show(
                    spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.MeasurePaperError, errorCode),
                    eXactScanning.Properties.Resources.ErrorTitle);
                return;
            }

            // The paper task is configured before the device menu is switched to it; the reading
            // flag is only set once both commands succeed.
            if (spectro.Execute("Menu Go TaskListPaper") == "")
            {
                int errorCode = eXact.GetLastErrorCode();
                MessageBox.Show(
                    spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.MeasurePaperError, errorCode),
                    eXactScanning.Properties.Resources.ErrorTitle);
                return;
            }
            _isReadingPaper = true;

            ConfigureUserInterface();
        }

        /// <summary>
        /// Normalizes an instruction for starting the scanning process, and starts a timer that waits for scanning to complete.
        /// </summary>
        private void StartScan()
        {
            if (!eXact.ScanStart())
            {
                int errorCode = eXact.GetLastErrorCode();
                MessageBox.Show(
                    spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.ScanStartError, errorCode),
                    eXactScanning.Properties.Resources.ErrorTitle);

                btnCancel_Click(null, null);
                return;
            }

            // Start the timer with minimal delay. We'll poll for results and grab data as soon as they're done.
            timer1.Stop();
            timer1.Interval = 100;
            timer1.Start();
        }

        /// <summary>
        /// Determines the current context of this application and performs appropriate scanning, measuring or reading, according to that context.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!eXact.IsConnected())
            {
                return;
            }

            btnCancel.Visible = true;
            btnPaper.Visible = false;
            btnStart.Visible = false;
            btnSpot.Enabled = false;

            txtPatchWidth.Enabled = false;
            txtPatchCount.Enabled = false;
            txtStripCount.Enabled = false;

            Cursor.Current = Cursors.WaitCursor;

            // If configuration fails, cancel restores the idle UI that was partly hidden above.
            if (!ScanConfig())
            {
                btnCancel_Click(null, null);

                Cursor.Current = Cursors.Default;
                return;
            }

            // Scan mode is set before the scan starts, so a start that fails and cancels leaves it
            // off; Reset follows so the UI reflects the mode.
            _isScanMode = true;
            StartScan();
            Reset();

            Cursor.Current = Cursors.Default;
        }

        private int NumberOfSpectralSets
        {
            get
            {
                // With the M1 filter in, the device returns a single spectral set; the counts here
                // must match ConditionAtIndex.
                if (_filterPosition == EFilterPosition.M1)
                {
                    return 1;
                }
                else if (_deviceIsM0M1Capable)
                {
                    return 4; // XcelerateM0M1 has 4 spectral sets, M0, M1, M2, and M3
                }
                else
                {
                    return 3; // All other eXact devices have just 3 spectral sets, M0, M2, and M3
                }
            }
        }

        /// <summary>
        /// Builds a set of spectral data, to go with measuring a substrate.
        /// </summary>
        private void GetPaperData()
        {
            // Fetch measurement data
            for (int i = 0; i < NumberOfSpectralSets; i++)
            {
                for (int j = 0; j < kNumWavePoints; j++)
                {
                    // Each set index is mapped to its measurement condition, so set 1 is M1 on
                    // M0/M1-capable devices and M2 otherwise.
                    _paperRefls[ConditionAtIndex(i)][j] = eXact.GetSpectralData(i, j);
                }
            }

            // Don't leave the scan system, in the middle of a measurement.
            btnCancel_Click(null, null);

            // Start off a new strip.
            btnStart_Click(null, null);
        }

        /// <summary>
        /// Builds a set of spectral data, to go with a value measured off of a test-chart.
        /// </summary>
        private void GetSpotData()
        {
            int idx;
            StripData strip;
            // Four arrays are always allocated so every condition has storage even when the device
            // returns fewer sets.
            ConditionCollection<double[]> spectralData = new ConditionCollection<double[]>(
                new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints]);

            // Fetch measurement data
            for (int set = 0; set < NumberOfSpectralSets; set++)
            {
                for (int wp = 0; wp < kNumWavePoints; wp++)
                {
                    spectralData[ConditionAtIndex(set)][wp] = eXact.GetSpectralData(set, wp);
                }
            }

            List<StripData> strips = GetSampleStrips();
            if (strips.Count == 0)
            {
                // Create a new strip. We're measuring some target at this point, and no scan data is present.
                strip = new StripData(TickWidth, PatchWidth, NumberOfSpectralSets, _paperRefls);
                strip.patchCount = PatchCount;
                strips = new List<StripData>();
                strips.Add(strip);
                idx = 0;
            }
            else
            {
                // Get the current strip. We're measuring on top of an existing strip of values.
                strip = strips[0];
                // The selection is 1-based, so the measured spot replaces the currently selected
                // patch.
                idx = GetSelection() - 1;
            }

            // The position is the patch centre; e.g. index 3 with width 6 mm gives 3 * 6 + 3 = 21
            // mm.
            double position = idx * PatchWidth + PatchWidth / 2.0;
            SpectralPacket packet;
            // With the filter out, all conditions are kept on the packet; with the filter in, only
            // M1 exists.
            if (_filterPosition != EFilterPosition.M1)
            {
                packet = new SpectralPacket(idx, spectralData.M0, EMeasurementCondition.M0, position);
                packet.M1 = spectralData.M1;
                packet.M2 = spectralData.M2;
                packet.M3 = spectralData.M3;
            }
            else
            {
                packet = new SpectralPacket(idx, spectralData.M1, EMeasurementCondition.M1, position);
            }

            // An existing patch at this index is replaced in place; otherwise the packet is
            // appended, which assumes idx equals the current count.
            if (strip.packets.Count > idx)
            {
                strip.packets.RemoveAt(idx);
                strip.packets.Insert(idx, packet);
            }
            else
            {
                strip.packets.Add(packet);
            }

            // Selection is 1-based, so idx + 2 selects the patch after the one just measured.
            SetSelection(idx + 2); // Move to next measurement
            SetSampleStrips(strips);
        }

        /// <summary>
        /// Collects and assimilates scan order data, into a single <c>StripData</c> object. Also places this <c>StripData</c> into the collection of <c>StripData</c>s.
        /// </summary>
        private void GetScanData()
        {
            int count = eXact.ScanGetCount();
            // A count of zero is allowed and produces an empty strip; only negative counts are
            // reported.
            if (count < 0)
            {
                MessageBox.Show(eXactScanning.Properties.Resources.ScanResultsZero, eXactScanning.Properties.Resources.ErrorTitle);
                return;
            }

            List<SpectralPacket> packets = FetchPackets(count);
            if (packets == null)
            {
                return;
            }

            // The strip length is taken before padding, so it reflects the patches actually
            // returned.
            StripLength = packets.Count;
            if (StripCount > 1)
            {
                // Handle what seems to be a bug in ScanGetCount.
                // When Scan Count is greater than 1 and strips are rotated, ScanGetCount will not return count for last strip.
                // Changed patch count handling to take this into account. If there are less patches than count for the last strip,
                // the difference will be added in as blank packets.
                while (packets.Count < PatchCount)
                {
                    // Use the default blank packet
                    packets.Add(new SpectralPacket());
                }
            }

            // Build a new strip based on all this data.
            StripData newStrip = new StripData(TickWidth, PatchWidth, NumberOfSpectralSets, _paperRefls);
            newStrip.packets = packets;
            newStrip.patchCount = packets.Count;

            // If there are already strips, add it to existing strips.
            List<StripData> strips = GetSampleStrips();
            if (StripCount > 1)
            {
                // Missing strips are created filled with blank packets so any strip index can be
                // replaced directly.
                while (strips.Count < StripCount)
                {
                    // Create new empty strip
                    StripData strip = new StripData(TickWidth, PatchWidth, NumberOfSpectralSets, _paperRefls);
                    for (int j = 0; j < PatchCount; j++)
                    {
                        // Use the default blank packet
                        strip.packets.Add(new SpectralPacket());
                    }
                    strips.Add(strip);
                }

                strips[_currentStripIndex - 1] = newStrip;
            }
            else
            {
                // Replace existing values
                strips = new List<StripData>();
                strips.Add(newStrip);
            }

            // Each strip takes PatchCount + 1 slots in the selection, so strip 2 with 10 patches
            // starts at selection 11.
            int selection = (_currentStripIndex - 1) * (PatchCount + 1);
            SetSelection(selection);
            SetSampleStrips(strips);
        }

        /// <summary>
        /// Fetches all the packets present in the last-produced scan.
        /// </summary>
        /// <param name="count"> The known count of packets.</param>
        private List<SpectralPacket> FetchPackets(int count)
        {
            ConditionCollection<double[]> spectralData = new ConditionCollection<double[]>(
                new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints], new double[kNumWavePoints]);
            List<SpectralPacket> patchPackets = new List<SpectralPacket>();

            // Build packets for each patch
            for (int i = 0; i < count; i++)
            {
                string result = spectro.Execute("ScanPosition " + i);
                if (result == "")
                {
                    int errorCode = eXact.GetLastErrorCode();
                    MessageBox.Show(
                        spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.ScanDataError, errorCode),
                        eXactScanning.Properties.Resources.ErrorTitle);
                    return null;
                }
                double position = 0;
                // The device position is parsed but then replaced by a position computed from the
                // patch width below.
                Double.TryParse(result, System.Globalization.NumberStyles.Number, englishFormat, out position);

                for (int j = 0; j < NumberOfSpectralSets; j++)
                {
                    result = spectro.ScanGetData(i, j);
                    if (result == "")
                    {
                        int errorCode = eXact.GetLastErrorCode();
                        MessageBox.Show(
                            spectro.CreateLocalizedErrorString(eXactScanning.Properties.Resources.ScanDataError, errorCode),
                            eXactScanning.Properties.Resources.ErrorTitle);
                        return null;
                    }
                    // The reply is a space-separated list of wavelength values; fewer than
                    // kNumWavePoints values abort the whole fetch.
                    string[] results = result.Split(' ');
                    if (results.Length < kNumWavePoints)
                    {
                        MessageBox.Show(
                            string.Format("{0}\r\n{1}", eXactScanning.Properties.Resources.ScanDataError, result),
                            eXactScanning.Properties.Resources.ErrorTitle);
                        return null;
                    }
                    double[] dest = spectralData[ConditionAtIndex(j)];
                    for (int wp = 0; wp < kNumWavePoints; wp++)
                    {
                        // Values that fail to parse become 0 without an error.
                        Double.TryParse(results[wp], System.Globalization.NumberStyles.Number, englishFormat, out dest[wp]);
                    }
                }

                position = i * PatchWidth + PatchWidth / 2.0;
                SpectralPacket packet;
                // The same spectralData arrays are reused for every patch, so packets share these
                // arrays unless SpectralPacket copies them.
                if (_filterPosition == EFilterPosition.M0M2M3)
                {
                    packet = new SpectralPacket(i, spectralData.M0, EMeasurementCondition.M0, position);
                    packet.M1 = spectralData.M1;
                    packet.M2 = spectralData.M2;
                    packet.M3 = spectralData.M3;
                }
                else
                {
                    packet = new SpectralPacket(i, spectralData.M1, EMeasurementCondition.M1, position);
                }
                patchPackets.Add(packet);
            }

            return patchPackets;
        }

        /// <summary>
        /// Maps a device spectral-set index to its condition; valid ranges are 0-3 on M0/M1-capable
        /// devices, 0-2 otherwise, and only 0 with the M1 filter in.
        /// </summary>
        private EMeasurementCondition ConditionAtIndex(int index)
        {
            if (_filterPosition == EFilterPosition.M0M2M3)
            {
                if (_deviceIsM0M1Capable)
                {
                    switch (index)
                    {
                        case 0:
                            return EMeasurementCondition.M0;
                        case 1:
                            return EMeasurementCondition.M1;
                        case 2:
                            return EMeasurementCondition.M2;
                        case 3:
                            return EMeasurementCondition.M3;
                        default:
                            throw new ArgumentOutOfRangeException(
                                "index",
                                index,
                                string.Format("The given index, {0}, was outside the expected range of 0 to 3 ", index) +
                                "inclusive.");
                    }
                }
                else
                {
                    switch (index)
                    {
                        case 0:
                            return EMeasurementCondition.M0;
                        case 1:
                            return EMeasurementCondition.M2;
                        case 2:
                            return EMeasurementCondition.M3;
                        default:
                            throw new ArgumentOutOfRangeException(
                                "index",
                                index,
                                string.Format("The given index, {0}, was outside the expected range of 0 to 2 ", index) +
                                "inclusive.");
                    }
                }
            }
            else
            {
                if (index == 0)
                {
                    return EMeasurementCondition.M1;
                }
                else
                {
                    throw new ArgumentOutOfRangeException(
                        "index",
                        index,
                        string.Format("The given index, {0}, was not the expected value, 0.", index));
                }
            }
        }
        #endregion

        #region Device Handling
        /// <summary>
        /// Determines whether the device is in the requested filter state, then ensures that the application is configured to act based on that state.
        /// </summary>
        private void CheckInstrumentConfiguration()
        {
            string value = "";

            // Version and scan readiness are queried only once per connection; later calls reuse
            // the cached string.
            if (_version == "")
            {
                value = spectro.Execute("Version");
                if (value == "")
                {
                    eXact.Disconnect();
                    return;
                }

                // Get the type of scanner we are connected to - Xcite or Xp
                _isXp = value.IndexOf("Xp") > 0;
                btnM3.Visible = !_isXp;
                if (_isXp && SelectedMeasurementCondition == EMeasurementCondition.M3)
                {
                    // Force XP users to start with M0 (don't allow this to be left M3 from a prior setting)
                    SelectedMeasurementCondition = EMeasurementCondition.M0;
                }

                // Build a nice version-information string to include in the set of messages shown to the user.
                string[] values = value.Split(' ');
                // The version text is only built when the reply has at least four space-separated
                // words.
                if (values.Length >= 4)
                {
                    _version = string.Format("{0} {1}", values[1], values[3]);
                    _version = _version.Replace("Densitometer", "Basic Plus");
                }

                // Only a reply of exactly "1" counts as scan-ready; errors or other values mark
                // the device not ready.
                value = spectro.Execute("Scan Get Preparedness"); // This command produces error messages if the connected scanner does not have positioning installed.
                if (value == "1")
                {
                    _version = _version + "\n" + eXactScanning.Properties.Resources.ScanReady;
                    exactStatus.ForeColor = Color.Green;
                    _isScanReady = true;
                }
                else
                {
                    _version = _version + "\n" + eXactScanning.Properties.Resources.ScanNotReady;
                    exactStatus.ForeColor = Color.Yellow;
                    _isScanReady = false;
                }
            }
            exactStatus.Text = _version;

            // Determine whether or not our filter-state is as desired.
            value = spectro.Execute("Meas Get FilterPosition");
            if (value == "")
            {
                eXact.Disconnect();
                return;
            }
            // A reply of "1" means the M1 filter is in; any other non-empty reply is treated as
            // filter out.
            if (value == "1")
            {
                // M1 Setup
                if (_filterPosition != EFilterPosition.M1)
                {
                    _filterPosition = EFilterPosition.M1;

                    btnM1.Checked = true;
                    btnM0.Visible = false;
                    btnM2.Visible = false;
                    btnM3.Visible = false;

                    // Clearing the other filter's paper data forces a new paper measurement after
                    // switching.
                    _paperRefls.M0[0] = 0.0;

                    chkM1.Checked = true;
                    chkM0.Checked = false;
                    chkM0.Visible = false;
                    chkM2.Checked = false;
                    chkM2.Visible = false;
                    chkM3.Checked = false;
                    chkM3.Visible = false;
                    btnCancel_Click(null, null);
                    Reset();
                    RefreshStandardList();
                }
            }
            else
            {
                // M0 Setup
                if (_filterPosition != EFilterPosition.M0M2M3)
                {
                    _filterPosition = EFilterPosition.M0M2M3;

                    btnM0.Visible = true;
                    btnM2.Visible = true;
                    // The saved button state picks the condition: M2 first, then M3, otherwise M0.
                    SelectedMeasurementCondition = (Properties.Settings.Default.BTN_M2 ? EMeasurementCondition.M2 : (Properties.Settings.Default.BTN_M3 ? EMeasurementCondition.M3 : EMeasurementCondition.M0));
                    btnM3.Visible = !_isXp;
                    if (_isXp && SelectedMeasurementCondition == EMeasurementCondition.M3)
                    {
                        // Force XP users to start with M0 (don't allow this to be left M3 from a prior setting)
                        SelectedMeasurementCondition = EMeasurementCondition.M0;
                    }

                    _paperRefls.M1[0] = 0.0;

                    chkM0.Checked = true;
                    chkM0.Visible = true;
                    chkM2.Visible = true;
                    if (_isXp)
                    {
                        chkM3.Checked = false;
                        chkM3.Visible = false;
                    }
                    else
                    {
                        chkM3.Visible = true;
                    }
                    btnCancel_Click(null, null);
                    Reset();
                    RefreshStandardList();
                }
            }
            ConfigureUserInterface();
        }
        #endregion
    }
    #endregion
}
