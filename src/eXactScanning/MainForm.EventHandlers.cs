/*
 * Drives the main window of the eXact scanning tool: a self-restarting timer polls the instrument,
 * reconnects it when it drops, and on each tick pulls paper, scan or spot data according to the
 * reported scan status. Other handlers validate the patch width, patch count and strip count
 * boxes, export strips to CSV, CGATS, the clipboard or an open Excel window, create, load and
 * delete standard files, and keep the chart cursors in step. The flags _isScanMode,
 * _isReadingPaper and _isSpotMode, plus _currentStripIndex and _filterPosition, are shared by
 * almost every handler; btnCancel_Click clears the three flags. ValidateUserSettings copies combo
 * box choices into the fields the calculations and exports read, so it runs before data is
 * recalculated or exported. Chart positions index patches strip by strip with one separator slot
 * per strip, so strip n starts at (n - 1) * (PatchCount + 1) + 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using Dundas.Charting.WinControl;
using AlraLio.ColorEnumerations;
using eXactScanning.Properties;
using System.Diagnostics;
using System.Globalization;

namespace eXactScanning
{
    public partial class MainForm : Form, IRegionEvaluatorView
    {
        #region Main Interface
        /// <summary>
        /// Polling loop for the instrument. The timer is stopped on entry and restarted on every
        /// exit path, so a slow tick (connect, message box) never overlaps the next one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            // Resets the period to the normal 100 ms on every tick; only the failed-connect branch
            // below stretches it to 1000 ms for the next attempt.
            timer1.Interval = 100; // Scan and update data every 100ms

            // Disconnected: either abort an active scan or paper read with an error, or attempt a
            // fresh connection.
            if (!eXact.IsConnected())
            {
                // If not connected while scanning or resetting, display an error message and finish the scan
                if (_isScanMode || _isReadingPaper)
                {
                    // The error code is read before btnCancel_Click runs, because that handler
                    // touches the instrument again with ScanAbort when it is connected.
                    int eXactCode = eXact.GetLastErrorCode();
                    // It's a little bit hacky to create our own error strings, but error lookup is not working...
                    string message = spectro.CreateLocalizedErrorString(Resources.ScanInstrumentError, eXactCode);
                    if (_isReadingPaper)
                        message = spectro.CreateLocalizedErrorString(Resources.MeasurePaperError, eXactCode);
                    // Clears all three mode flags, so the next tick takes the plain reconnect path
                    // instead of reporting the same error again.
                    btnCancel_Click(null, null);
                    MessageBox.Show(message, Resources.ErrorTitle);
                    timer1.Start();
                    return;
                }

                // Forgets the filter position and version of the last instrument while no device
                // is attached, and disables the buttons that need one.
                _filterPosition = EFilterPosition.UNKNOWN;
                _version = "";
                exactStatus.Text = Resources.NotConnected;
                exactStatus.ForeColor = Color.Red;
                exactStatus.Refresh();
                btnPaper.Enabled = false;
                btnStart.Enabled = false;
                btnSpot.Enabled = false;
                // Applies the connection method chosen in connectionMethod before each connect
                // attempt, so a change made there takes effect on the next tick.
                eXact.SetOption("Connection_Method", _connectionMethod);

                // On a successful connect the tick falls through and polls the scan status in the
                // same pass.
                if (!eXact.Connect())
                {
                    timer1.Interval = 1000; // Keep scanning in 1000ms if not connected
                    timer1.Start();
                    return;
                }

                // Two-step M0/M1 check: the system query says whether the device supports the
                // setting at all, and only then is the parameter itself read.
                string response = spectro.Execute("System Query M0M1Compliant");
                if (response == "1")
                {
                    response = spectro.Execute("Param Get M0M1Compliant");
                    // An empty reply is treated as a failed exchange: the device is disconnected
                    // so the next tick repeats the whole connect sequence.
                    if (response == "")
                    {
                        eXact.Disconnect();
                        timer1.Start();
                        return;
                    }
                    _deviceIsM0M1Capable = (response == "1");
                }
                else
                {
                    _deviceIsM0M1Capable = false;
                }
            }


            // The paper button follows _isScanReady on every tick, whatever the connection path
            // above did.
            btnPaper.Enabled = _isScanReady;

            // The raw status from the instrument is cast to ScanStatus; values not listed below
            // fall to the default branch.
            ScanStatus status = (ScanStatus)eXact.ScanGetStatus();
            switch (status)
            {
                // Paper measurement finished; GetPaperData collects its result.
                case ScanStatus.PaperComplete:
                    GetPaperData();
                    break;

                case ScanStatus.ScanError:
                    // A scan error is only reported while this program started a scan or paper
                    // read; otherwise it is ignored.
                    if (!_isScanMode && !_isReadingPaper)
                        break;

                    // Same reporting as the disconnected branch: the paper-read message replaces
                    // the scan message when a paper read was running.
                    int errorCode = eXact.GetLastErrorCode();
                    // It's a little bit hacky to create our own error strings, but error lookup is not working...
                    string errorMessage = spectro.CreateLocalizedErrorString(Resources.ScanInstrumentError, errorCode);
                    if (_isReadingPaper)
                        errorMessage = spectro.CreateLocalizedErrorString(Resources.MeasurePaperError, errorCode);
                    btnCancel_Click(null, null);
                    MessageBox.Show(errorMessage, Resources.ErrorTitle);
                    break;

                case ScanStatus.ScanComplete:
                    // Stops timing before the data is fetched, so the stopwatch covers only the
                    // scan itself.
                    _stopWatch.Stop();
                    GetScanData();
                    // EndScan advances _currentStripIndex, so auto-export sees the strip list
                    // after the new data is in place.
                    EndScan();
                    if (chkAutoExport.Checked)
                    {
                        // Auto-export runs only if no strip's first packet is blank. The loop
                        // stops at the first blank one; with zero strips the loop does not run and
                        // export still happens.
                        bool allPacketsValid = true;
                        for (int i = 0; i < GetSampleStrips().Count && allPacketsValid; i++)
                        {
                            if (GetSampleStrips()[i].packets[0].IsBlankPacket)
                            {
                                allPacketsValid = false;
                            }
                        }
                        if (allPacketsValid)
                        {
                            btnExport_Click(null, null);
                        }
                    }
                    break;

                case ScanStatus.ScanInProgress:
                    break;

                default:
                    // Any other status (idle states included) triggers a check of the instrument
                    // configuration.
                    CheckInstrumentConfiguration();
                    break;
            }

            // Spot readings are polled independently of the scan status, on any tick where spot
            // mode is on and the device reports data ready.
            if (_isSpotMode && eXact.IsDataReady())
            {
                GetSpotData();
            }

            timer1.Start();
        }

        /// <summary>
        /// Releases the instrument when the window closes: a running scan is aborted before
        /// disconnecting.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (eXact.IsConnected()) // If there's no instrument plugged in, the Disconnect function would lock up entirely
            {
                eXact.ScanAbort();
                eXact.Disconnect();
            }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Disconnecting makes the next tick take the reconnect path, which reads _connectionMethod
        /// set here.
        /// </summary>
        private void connectionMethod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            eXact.Disconnect();
            _connectionMethod = connectionMethod.Text;
            timer1.Interval = 100; // Resume communications setup  within 100ms
        }

        private void txtPatchWidth_Enter(object sender, EventArgs e)
        {
            txtPatchWidth.SelectAll();
        }

        private void txtPatchCount_Enter(object sender, EventArgs e)
        {
            txtPatchCount.SelectAll();
        }

        private void txtStripCount_Enter(object sender, EventArgs e)
        {
            txtStripCount.SelectAll();
        }

        /// <summary>
        /// Accepts widths from 3 to 50 inclusive. Unparsable or out-of-range text shows an error,
        /// resets PatchWidth to 5 and puts focus back in the box with the text selected.
        /// </summary>
        private bool ValidatePatchWidth()
        {
            double width = 0;
            if (!double.TryParse(txtPatchWidth.Text, out width) || width < 3 || width > 50)
            {
                MessageBox.Show(Resources.PatchWidthError, Resources.ErrorTitle);
                PatchWidth = 5;
                txtPatchWidth.Focus();
                txtPatchWidth.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts patch counts from 1 to 300 inclusive; on failure PatchCount becomes 5 and the
        /// box is refocused.
        /// </summary>
        private bool ValidatePatchCount()
        {
            int count = 0;
            if (!int.TryParse(txtPatchCount.Text, out count) || count < 1 || count > 300)
            {
                MessageBox.Show(Resources.PatchCountError, Resources.ErrorTitle);
                PatchCount = 5;
                txtPatchCount.Focus();
                txtPatchCount.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts strip counts from 1 to 36 inclusive; on failure StripCount becomes 1 and the box
        /// is refocused.
        /// </summary>
        private bool ValidateStripCount()
        {
            int count = 0;
            if (!int.TryParse(txtStripCount.Text, out count) || count < 1 || count > 36)
            {
                MessageBox.Show(Resources.StripCountError, Resources.ErrorTitle);
                StripCount = 1;
                txtStripCount.Focus();
                txtStripCount.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// A valid layout change drops the selected standard (index 0 is the "None" entry) and
        /// leaves compare mode, since a standard's layout would no longer match.
        /// </summary>
        private void txtPatchWidth_Leave(object sender, EventArgs e)
        {
            if (!ValidatePatchWidth()) return;
            stdFile.SelectedIndex = 0;
            SetCompareMode(false);
            RefreshDisplayedData();
        }

        private void txtPatchCount_Leave(object sender, EventArgs e)
        {
            if (!ValidatePatchCount()) return;
            stdFile.SelectedIndex = 0;
            SetCompareMode(false);
            RefreshDisplayedData();
        }

        private void txtStripCount_Leave(object sender, EventArgs e)
        {
            if (!ValidateStripCount()) return;
            stdFile.SelectedIndex = 0;
            SetCompareMode(false);
            RefreshDisplayedData();
        }

        private void txtPatchWidth_MouseClick(object sender, MouseEventArgs e)
        {
            txtPatchWidth.SelectAll();
        }
        
        private void txtPatchCount_MouseClick(object sender, MouseEventArgs e)
        {
            txtPatchCount.SelectAll();
        }
        
        private void txtStripCount_MouseClick(object sender, MouseEventArgs e)
        {
            txtStripCount.SelectAll();
        }

        /// <summary>
        /// Enter validates, applies the change through the Leave handler, then moves focus on; the
        /// three boxes cycle width, count, strips, width.
        /// </summary>
        private void txtPatchWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!ValidatePatchWidth()) return;
                txtPatchWidth_Leave(null, null);
                txtPatchCount.Focus();
            }
        }

        private void txtPatchCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!ValidatePatchCount()) return;
                txtPatchCount_Leave(null, null);
                txtStripCount.Focus();
            }
        }

        private void txtStripCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (!ValidateStripCount()) return;
                txtStripCount_Leave(null, null);
                txtPatchWidth.Focus();
            }
        }

        private void cbxDensityBase_SelectionChangeCommitted(object sender, EventArgs e)
        {
            RefreshDisplayedData();
        }
        #endregion

        #region Scanning
        /// <summary>
        /// Discards the collected samples and puts the timer back on its 100 ms period.
        /// </summary>
        private void AbortScan()
        {
            SetSampleStrips(new List<StripData>());
            timer1.Interval = 100; // Resume standard duties within 100ms
        }

        /// <summary>
        /// Advances to the next strip and wraps after the last: with StripCount 3, index 3 becomes
        /// 4 and then 1.
        /// </summary>
        private void EndScan() // Complete the scan in a graceful way...
        {
            _currentStripIndex++;
            if (_currentStripIndex > StripCount) _currentStripIndex = 1;

            // With StripCount 3 and PatchCount 5, moving to strip 2 selects (2 - 1) * 6 + 1 = 7,
            // its first patch. Skipped for a single strip or when nothing has been scanned.
            if (StripCount > 1 && GetSampleStrips().Count > 0)
            {
                SetSelection((_currentStripIndex - 1) * (PatchCount + 1) + 1);
            }

            ConfigureUserInterface();
            timer1.Interval = 100; // Resume standard duties within 100ms
        }

        /// <summary>
        /// Also called directly with null arguments from the timer, reset and standard handlers.
        /// ScanAbort is only sent when a device is connected.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (eXact.IsConnected())
            {
                eXact.ScanAbort();
            }
            _isScanMode = false;
            _isReadingPaper = false;
            _isSpotMode = false;
            ConfigureUserInterface();
        }
        #endregion

        #region Exporting
        /// <summary>
        /// Only the CSV and CGATS formats pick a file; the clipboard formats leave the dialog
        /// unused and return.
        /// </summary>
        private void btnExportPath_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.RestoreDirectory = true;
            dialog.AddExtension = true;
            switch (cbxFormat.SelectedIndex)
            {
                case CBXFORMAT_EXCEL:
                    dialog.DefaultExt = "csv";
                    dialog.Filter = Resources.ChooseCSVFileFilter;
                    break;
                case CBXFORMAT_CGATS:
                    dialog.DefaultExt = "txt";
                    dialog.Filter = Resources.ChooseTextFileFilter;
                    break;
                default:
                    // don't show the save file dialog if we're exporting to the clipboard
                    return;
            }

            // A cancelled dialog keeps the current text, but it is still stored below.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtExportPath.Text = dialog.InitialDirectory + dialog.FileName;
            }

            // Saves the path into the per-format setting, as a manual edit of the box would.
            txtExportPath_Leave(null, null);
        }

        /// <summary>
        /// Builds ExportOptions from the checkboxes and current settings, then dispatches on the
        /// selected format and turns the save result into a message.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Refreshes _densityStatus, _whiteBase and _illumObs from the combo boxes before they
            // are copied into the options. For CSV and CGATS it also reloads txtExportPath from
            // the stored setting.
            ValidateUserSettings();

            // Determine export format
            ExportOptions opts = new ExportOptions();
            // Excel paste and the clipboard both go through the clipboard.
            opts.isClipboard = cbxFormat.SelectedIndex == CBXFORMAT_CLIPBOARD || cbxFormat.SelectedIndex == CBXFORMAT_EXCELAPP;
            opts.isM0 = chkM0.Checked;
            // M1 output is forced on when the instrument is in the M1 filter position, whatever
            // chkM1 says.
            opts.isM1 = chkM1.Checked || _filterPosition == EFilterPosition.M1; // Auto convert if M0M1 source
            opts.isM2 = chkM2.Checked;
            opts.isM3 = chkM3.Checked;
            opts.isDateTime = chkDate.Checked;
            opts.isConfiguration = chkConfiguration.Checked;
            opts.isParameters = chkParameters.Checked;
            opts.isDensity = chkDensities.Checked;
            opts.isSpotDensity = chkSpotDensities.Checked;
            opts.isLab = chkLab.Checked;
            opts.isXYZ = chkXYZ.Checked;
            opts.isSpectral = chkReflectance.Checked;
            opts.illumObs = _illumObs;
            opts.densityStatus = _densityStatus;
            opts.whiteBase = _whiteBase;
            // Number format and list separator follow the user's default culture; for example a
            // culture with a decimal comma uses ";" as its list separator, so CSV columns change
            // with it.
            opts.culture = LanguageModel.GetUserDefaultCulture();
            opts.numberFormat = opts.culture.NumberFormat;
            opts.separator = opts.culture.TextInfo.ListSeparator;

            StripData.SaveResult result;
            switch (cbxFormat.SelectedIndex)
            {
                case CBXFORMAT_EXCEL:
                    // The CSV export writes to the path in txtExportPath.
                    result = StripData.SaveStripDataToCSV(GetSampleStrips(), txtExportPath.Text, opts);
                    break;
                case CBXFORMAT_EXCELAPP:
                    result = StripData.SaveStripDataToClipboard(GetSampleStrips(), opts);
                    if (result == StripData.SaveResult.Success)
                    {
                        // Pastes only after the clipboard copy succeeded; the checked state of
                        // btnAfterScanMoveDown is passed to the paster.
                        ExcelPaster excelPaster = new ExcelPaster();
                        excelPaster.PasteFromClipboard(btnAfterScanMoveDown.Checked);
                    }
                    break;
                case CBXFORMAT_CLIPBOARD:
                    result = StripData.SaveStripDataToClipboard(GetSampleStrips(), opts);
                    break;
                case CBXFORMAT_CGATS:
                    // The CGATS measurement condition is also forced to M1 for an M1 filter
                    // position; otherwise the radio selection decides.
                    if (_filterPosition == EFilterPosition.M1)
                        opts.measCondition = EMeasurementCondition.M1; // Auto convert if M0M1 source
                    else
                        opts.measCondition = this.SelectedMeasurementCondition;
                    result = StripData.SaveStripDataToCGATS(GetSampleStrips(), txtExportPath.Text, opts);
                    break;
                default:
                    // Any index outside the four known formats is a programming error and throws
                    // rather than exporting nothing silently.
                    throw new System.InvalidOperationException("Unexpected value of cbxFormat.SelectedIndex: " +
                                                               cbxFormat.SelectedIndex);
            }

            // Success shows nothing; StripDataIsEmpty and IOException have their own messages, and
            // any other result gets the generic one.
            switch (result)
            {
                case StripData.SaveResult.StripDataIsEmpty:
                    MessageBox.Show(Resources.NoStripDataToExport, Resources.ErrorTitle);
                    break;
                case StripData.SaveResult.IOException:
                    MessageBox.Show(Resources.IOExceptionOnExport, Resources.ErrorTitle);
                    break;
                case StripData.SaveResult.Success:
                    break;
                case StripData.SaveResult.UnknownProblem:
                default:
                    MessageBox.Show(Resources.UnknownProblemOnExport, Resources.ErrorTitle);
                    break;
            }
        }

        /// <summary>
        /// Shows the destination for the newly chosen format: a stored path, a Desktop default
        /// file, or a label for the clipboard targets.
        /// </summary>
        private void cbxFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // ValidateUserSettings blanks the path for the clipboard formats; the labels set below
            // then replace that blank.
            ValidateUserSettings(); // Only to update export path

            switch (cbxFormat.SelectedIndex)
            {
                case CBXFORMAT_EXCEL:
                    txtExportPath.Text = Settings.Default.EXCEL_PATH;
                    if (txtExportPath.Text == "")
                       txtExportPath.Text = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "export.csv");
                    break;
                case CBXFORMAT_CLIPBOARD:
                    // Display text only: txtExportPath_Leave stores nothing for the clipboard
                    // formats, so these labels never reach the settings.
                    txtExportPath.Text = "(clipboard)";
                    break;
                case CBXFORMAT_EXCELAPP:
                    txtExportPath.Text = "(open Excel window)";
                    break;
                case CBXFORMAT_CGATS:
                    txtExportPath.Text = Settings.Default.CGATS_PATH;
                    if (txtExportPath.Text == "")
                        txtExportPath.Text = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "cgats.txt");
                    break;
            }
            ConfigureUserInterface();
        }

        /// <summary>
        /// Stores the box content under the setting of the current format; the two clipboard
        /// formats are not persisted.
        /// </summary>
        private void txtExportPath_Leave(object sender, EventArgs e)
        {
            switch (cbxFormat.SelectedIndex)
            {
                case CBXFORMAT_EXCEL:
                    Settings.Default.EXCEL_PATH = txtExportPath.Text;
                    break;
                case CBXFORMAT_CGATS:
                    Settings.Default.CGATS_PATH = txtExportPath.Text;
                    break;
            }
        }
        #endregion

        #region Standard Data
        /// <summary>
        /// Rebuilds the standards list for the current filter position. "None" is always entry 0,
        /// which other handlers rely on when they test SelectedIndex == 0.
        /// </summary>
        private void RefreshStandardList()
        {
            stdFile.Items.Clear();
            stdFile.Items.Add(Resources.None);
            foreach (string standardName in _applicationPaths.GetStandardsFileNames(_filterPosition))
            {
                // Drops the last four characters, the ".csv" extension: "Press1.csv" is listed as
                // "Press1", and the extension is appended again when the file is loaded or
                // deleted.
                string strippedName = standardName.Remove(standardName.Length - 4);
                stdFile.Items.Add(strippedName);
            }
            // The count is at least 1 because of the "None" entry, so the list always ends on
            // "None" and compare mode is switched off.
            if (stdFile.Items.Count > 0) stdFile.SelectedIndex = 0;
            SetCompareMode(false);
            RefreshDisplayedData();
        }

        /// <summary>
        /// Copies the combo box and radio choices into the fields used by calculation and export,
        /// and repairs invalid selections to defaults.
        /// </summary>
        private void ValidateUserSettings()
        {
            // Assigns the property its own value, which runs its setter with the current
            // selection.
            SelectedMeasurementCondition = this.SelectedMeasurementCondition;

            // Guarantees one delta E formula is chosen; ΔE76 is the fallback.
            if (!btnDE76.Checked && !btnDE00.Checked) btnDE76.Checked = true;

            // Index 0 is Status E, 1 Status T, 2 Status A; anything else (including no selection,
            // -1) is forced to Status T.
            switch (cbxStatusDensity.SelectedIndex)
            {
                case 0: _densityStatus = EDensityStatus.STATUS_E; break;
                case 1: _densityStatus = EDensityStatus.STATUS_T; break;
                case 2: _densityStatus = EDensityStatus.STATUS_A; break;
                default: cbxStatusDensity.SelectedIndex = 1; _densityStatus = EDensityStatus.STATUS_T; break;
            }
            // The density group box and the zoom chart take the status name as their title.
            grpDensity.Text = cbxStatusDensity.Text;
            this.zoomChart.Title = cbxStatusDensity.Text;

            // Only index 1 selects paper-relative density; every other index is forced to 0,
            // absolute.
            switch (cbxDensityBase.SelectedIndex)
            {
                case 1: _whiteBase = EWhiteBase.Paper; break;
                default: cbxDensityBase.SelectedIndex = 0; _whiteBase = EWhiteBase.Absolute; break;
            }


            // Indexes 0 to 3 map to D50/2°, D65/2°, D50/10° and D65/10°; anything else falls back
            // to D50/2°.
            switch (cbxIllumObs.SelectedIndex)
            {
                case 0: _illumObs = EIllumObs.D50_2; break;
                case 1: _illumObs = EIllumObs.D65_2; break;
                case 2: _illumObs = EIllumObs.D50_10; break;
                case 3: _illumObs = EIllumObs.D65_10; break;
                default: cbxIllumObs.SelectedIndex = 0; _illumObs = EIllumObs.D50_2; break;
            }
            grpLab.Text = String.Format("{0} ({1})", "L*a*b*C*h°", cbxIllumObs.Text);

            // Syncs the export path box with the stored setting for the file formats and clears it
            // for the clipboard formats.
            switch (cbxFormat.SelectedIndex)
            {
                case CBXFORMAT_EXCEL:
                    cbxFormat.SelectedIndex = CBXFORMAT_EXCEL;
                    txtExportPath.Text = Settings.Default.EXCEL_PATH;
                    if (txtExportPath.Text == "")
                       txtExportPath.Text = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "export.csv");
                    break;
                case CBXFORMAT_CLIPBOARD:
                case CBXFORMAT_EXCELAPP:
                    txtExportPath.Text = "";
                    break;
                case CBXFORMAT_CGATS:
                    txtExportPath.Text = Settings.Default.CGATS_PATH;
                    if (txtExportPath.Text == "")
                    	txtExportPath.Text = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "cgats.txt");
                    break;
            }
        }

        /// <summary>
        /// Captures the cursor position before the density graph is rebuilt and restores it
        /// afterwards; SetSelection clamps it to the new axis range.
        /// </summary>
        private void RefreshDisplayedData()
        {
            // Settings are validated first so CalculateDisplayData works from the current density
            // status, white base and illuminant.
            ValidateUserSettings();
            CalculateDisplayData();
            int selection = GetSelection();
            InitializeDensityGraph();
            SetSelection(selection);
        }
        #endregion

        #region Button Actions
        /// <summary>
        /// Saves the current samples as a named standard in the standards folder for the current
        /// filter position, then selects it.
        /// </summary>
        private void btnStandardCreate_Click(object sender, EventArgs e)
        {
            // The standard strips are replaced by the samples before the name prompt, so they stay
            // replaced even if the dialog is cancelled or the name is empty.
            SetStandardStrips(GetSampleStrips());

            var box = new XRMessageBox(Resources.EnterStandardName, Resources.OK);
            box.txtName.Visible = true;
            if (box.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string filename = box.txtName.Text;
            if (filename == "")
            {
                MessageBox.Show(Resources.StandardNameRequired);
                return;
            }

            try
            {
                // The typed name becomes the file name with ".csv" appended; a file with the same
                // name is passed to the same save call.
                string path = Path.Combine(_applicationPaths.GetStandardsDirectory(_filterPosition), filename + ".csv");
                ExportOptions opts = new ExportOptions();
                // Only the measurement conditions of the current filter position are written: M0,
                // M2 and M3 together, or M1 alone.
                opts.isM0 = (_filterPosition == EFilterPosition.M0M2M3);
                opts.isM1 = (_filterPosition == EFilterPosition.M1);
                opts.isM2 = (_filterPosition == EFilterPosition.M0M2M3);
                opts.isM3 = (_filterPosition == EFilterPosition.M0M2M3);
                opts.isSpotDensity = false;

                StripData.SaveResult result = StripData.SaveStripDataToCSV(GetStandardStrips(), path, opts);
                if (result != StripData.SaveResult.Success)
                {
                    // Any failure other than empty data is reported with the I/O message.
                    MessageBox.Show(result == StripData.SaveResult.StripDataIsEmpty ? Resources.NoStripDataToExport : Resources.IOExceptionOnExport, Resources.ErrorTitle);
                    return;
                }
                // RefreshStandardList resets the selection to "None", so the new entry is found by
                // its exact name and loaded as if the user had picked it.
                RefreshStandardList();
                stdFile.SelectedIndex = stdFile.FindStringExact(filename);
                stdFile_SelectionChangeCommitted(null, null);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorTitle);
            }

        }

        /// <summary>
        /// Cancels any running scan or read before clearing the data.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            btnCancel_Click(null, null);
            Reset();
        }

        /// <summary>
        /// Returns to strip 1 with no samples and the cursor on the first patch.
        /// </summary>
        private void Reset()
        {
            Cursor.Current = Cursors.WaitCursor;  // If we are running on the GUI thread, this because viciously flickery
            _currentStripIndex = 1;
            // StripLength 0 together with ResetTaskList starts the next scan from scratch.
            StripLength = 0;
            ResetTaskList();
            SetSampleStrips(new List<StripData>());
            ConfigureUserInterface();
            SetSelection(1);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Steps back one strip (never below 1) and moves the cursor to that strip's first patch,
        /// e.g. strip 2 with PatchCount 10 gives index 12 before the step and 1 after it.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (_currentStripIndex > 1)
            {
                _currentStripIndex--;
                ConfigureUserInterface();
                SetSelection((_currentStripIndex - 1) * (PatchCount + 1) + 1);
            }
        }

        /// <summary>
        /// Steps forward one strip, up to StripCount, and selects its first patch.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_currentStripIndex < StripCount)
            {
                _currentStripIndex++;
                ConfigureUserInterface();
                SetSelection((_currentStripIndex - 1) * (PatchCount + 1) + 1);
            }
        }
        #endregion

        #region Data Comparison
        /// <summary>
        /// Switches the readouts between absolute L*a*b*C*h° labels and Δ labels, shows or hides
        /// the ΔE and Δ density fields, and outlines the two strip charts in compare mode.
        /// </summary>
        private void SetCompareMode(bool isCompare)
        {
            _isCompare = isCompare;
            if (_isCompare)
            {
                lblL.Text = "ΔL*:";
                lblA.Text = "Δa*:";
                lblB.Text = "Δb*:";
                lblC.Text = "ΔC*:";
                lblH.Text = "ΔH*:";
                lblDE.Visible = true;
                txtDeltaE.Visible = true;
                lblDeltaD.Visible = true;
                txtDeltaD.Visible = true;
                lblDeltaSpotD.Visible = true;
                txtDeltaSpotD.Visible = true;
                stdChart.ChartAreas["Standard"].BorderWidth = 1;
                smpChart.ChartAreas["Sample"].BorderWidth = 1;
            }
            else
            {
                lblL.Text = "L*:";
                lblA.Text = "a*:";
                lblB.Text = "b*:";
                lblC.Text = "C*:";
                lblH.Text = "h°:";
                lblDE.Visible = false;
                txtDeltaE.Visible = false;
                lblDeltaD.Visible = false;
                txtDeltaD.Visible = false;
                lblDeltaSpotD.Visible = false;
                txtDeltaSpotD.Visible = false;
                stdChart.ChartAreas["Standard"].BorderWidth = 0;
                smpChart.ChartAreas["Sample"].BorderWidth = 0;
            }
        }

        /// <summary>
        /// Loads the chosen standard, or clears it for "None", after cancelling any scan in
        /// progress.
        /// </summary>
        private void stdFile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            btnCancel_Click(null, null);

            if (stdFile.SelectedIndex == 0) // None
            {
                SetCompareMode(false);
                SetStandardStrips(new List<StripData>());
            }
            else
            {
                try
                {
                    // The standard's strip count, patch count and patch width are taken from the
                    // file so new samples share its layout; existing samples are cleared.
                    List<StripData> standardStrips = new List<StripData>();
                    string filePath = Path.Combine(_applicationPaths.GetStandardsDirectory(_filterPosition), stdFile.Text + ".csv");
                    StripData.LoadStripDataFromFile(standardStrips, filePath);
                    SetStandardStrips(standardStrips);
                    // A file that yields no strips makes standardStrips[0] throw, and the catch
                    // below falls back to "None".
                    StripCount = standardStrips.Count;
                    PatchCount = standardStrips[0].patchCount;
                    PatchWidth = standardStrips[0].patchWidth;
                    SetCompareMode(true);
                    SetSampleStrips(new List<StripData>());
                }
                catch (Exception exc)
                {
                    // On any load error the selection, compare mode, standard and samples are all
                    // reset, so no half-loaded standard remains.
                    MessageBox.Show(exc.Message);
                    if (stdFile.Items.Count > 0) stdFile.SelectedIndex = 0;
                    SetCompareMode(false);
                    SetStandardStrips(new List<StripData>());
                    SetSampleStrips(new List<StripData>());
                }
            }

            // Runs for both branches, so the display always reflects the new standard selection.
            RefreshDisplayedData();
        }
        #endregion

        #region Controls
        /// <summary>
        /// The new cursor position is truncated to a whole patch index and applied to all charts.
        /// </summary>
        private void chart_CursorPositionChanging(object sender, CursorEventArgs e)
        {
            int index = (int)e.NewPosition;
            SetSelection(index);
        }

        public int GetSelection()
        {
            // The density chart cursor is the reference position; the other charts are set from
            // it.
            return (int)this.densityChart.ChartAreas["Density"].CursorX.Position;
        }

        /// <summary>
        /// Moves every chart cursor to one patch index, refreshes the zoomed graph and readouts,
        /// and while scanning follows the strip under the cursor.
        /// </summary>
        public void SetSelection(int index)
        {
            // The last valid index is one below the axis maximum. The lower clamp runs first, so
            // when the maximum is 1 or less the upper clamp wins and the index ends below 1.
            int maxIndex = (int)densityChart.ChartAreas["Density"].AxisX.Maximum - 1;
            if (index < 1) index = 1;
            if (index > maxIndex) index = maxIndex;
            this.densityChart.ChartAreas["Density"].CursorX.Position = index;
            this.stdChart.ChartAreas["Standard"].CursorX.Position = index;
            this.smpChart.ChartAreas["Sample"].CursorX.Position = index;
            this.InitializeZoomedGraph();
            this.UpdateCurrentSelectionData();

            if (_isScanMode)
            {
                List<StripData> data = GetSampleStrips();
                // In compare mode the strip count comes from the standard rather than the samples.
                if (IsCompare)
                    data = GetStandardStrips(); // Compare against standard

                // Inverts the strip layout: with PatchCount 5, index 13 gives 13 / 6 = 2, plus
                // one, strip 3. The result is capped at the number of strips in the list.
                int stripIndex = index / (PatchCount + 1);
                stripIndex = Math.Min(stripIndex + 1, data.Count);
                if (stripIndex > 0 && _currentStripIndex != stripIndex)
                {
                    _currentStripIndex = stripIndex;
                    ConfigureUserInterface();
                }
            }

            // Returns focus to txtScroll so its KeyDown handler keeps receiving the arrow keys.
            txtScroll.Focus();
        }

        /// <summary>
        /// CheckedChanged fires for the button being cleared too; only the newly checked one does
        /// the work.
        /// </summary>
        private void btnM0M1M2M3_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton btn = (RadioButton)sender;
            if (btn.Checked)
            {
                // The chosen condition is saved only in the M0/M2/M3 filter position; M0 and M1
                // share one setting.
                if (_filterPosition == EFilterPosition.M0M2M3)
                {
                    Settings.Default.BTN_M0M1 = (SelectedMeasurementCondition == EMeasurementCondition.M0) || (SelectedMeasurementCondition == EMeasurementCondition.M1);
                    Settings.Default.BTN_M2 = (SelectedMeasurementCondition == EMeasurementCondition.M2);
                    Settings.Default.BTN_M3 = (SelectedMeasurementCondition == EMeasurementCondition.M3);
                }
                // A condition change discards the current samples and redraws.
                Reset();
                RefreshDisplayedData();
            }
        }

        /// <summary>
        /// Saves the ΔE formula choice and recalculates; again only the newly checked button acts.
        /// </summary>
        private void btnDE_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton btn = (RadioButton)sender;
            if (btn.Checked)
            {
                Settings.Default.BTN_DE76 = btnDE76.Checked;
                Settings.Default.BTN_DE00 = btnDE00.Checked;
                RefreshDisplayedData();
            }
        }

        /// <summary>
        /// Deletes the selected standard's file after a Yes/No confirmation; "None" (index 0)
        /// cannot be deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (stdFile.SelectedIndex == 0)
                return;
            if (MessageBox.Show(string.Format(Resources.DeleteStandardPrompt, stdFile.Text), Resources.DeleteStandardTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            try
            {
                // The file name is the list entry plus ".csv", in the standards folder for the
                // current filter position.
                File.Delete(Path.Combine(_applicationPaths.GetStandardsDirectory(_filterPosition), stdFile.Text + ".csv"));
                this.RefreshStandardList();
            }
            catch (Exception exc)
            {
                MessageBox.Show(string.Format(Resources.ErrorDeletingStandard, exc.Message), Resources.ErrorTitle);
            }
            // Runs whether or not the delete succeeded.
            this.ConfigureUserInterface();
        }

        /// <summary>
        /// Replays a stored raw scan file through the instrument library and shows the result as if
        /// just scanned.
        /// </summary>
        private void cbxRawData_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string filePath = Path.Combine(_applicationPaths.GetRawDataDirectory(), cbxRawData.Text);
            try
            {
                // Find patch count, patch length, # packets
                string header;
                // Only the first line is read; it holds the layout header.
                using (StreamReader stream = new StreamReader(filePath))
                {
                    header = stream.ReadLine();
                    stream.Close();
                }
                if (string.IsNullOrEmpty(header))
                {
                    return;
                }
                // Splits on '/' or ',' into at most three parts: for "12,6.5,rest" patch count is
                // 12 and patch width 6.5. Fewer than three parts aborts without a message.
                char[] sep = new char[] { '/', ',' };
                string[] subStr = header.Split(sep, 3);
                if(subStr.Length < 3)
                {
                    return;
                }

                // Raw files are treated as M0/M2/M3 data.
                _filterPosition = EFilterPosition.M0M2M3;

                // Patch Count
                int patchCount = 0;
                // A value that does not parse leaves 0 in PatchCount; the same holds for the width
                // below.
                Int32.TryParse(subStr[0], NumberStyles.Number, englishFormat, out patchCount);
                PatchCount = patchCount;

                // Patch Length
                double patchLength = 0;
                double.TryParse(subStr[1], NumberStyles.Number, englishFormat, out patchLength);
                PatchWidth = patchLength;

                // Load raw data
                spectro.Execute("ScanFile " + filePath);
                GetScanData();

                // Outside compare mode the layout is taken from the loaded data and overrides the
                // header values set above.
                if(!IsCompare)
                {
                    List<StripData> strip = GetSampleStrips();
                    PatchWidth = strip[0].patchWidth;
                    PatchCount = strip[0].patchCount;
                    StripCount = strip.Count;
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show(string.Format(Resources.ErrorLoadingRawData, exc.Message), Resources.ErrorTitle);
            }
        }

        /// <summary>
        /// Loads a saved sample file, optionally adds random noise, and shows it as the current
        /// samples.
        /// </summary>
        private void cbxSampleData_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string filePath = Path.Combine(_applicationPaths.GetSamplesDirectory(), cbxSampleData.Text);
            var samples = new List<StripData>();
            bool success = StripData.LoadStripDataFromFile(samples, filePath);

            if (success)
            {
                // Adds the same offset to M0, M2 and M3 at each wavelength; M1 is left unchanged.
                if (chkRandomize.Checked)
                {
                    Random rng = new Random();
                    foreach (StripData strip in samples)
                    {
                        foreach (SpectralPacket packet in strip.packets)
                        {
                            for (int i = 0; i < kNumWavePoints; i++)
                            {
                                // The spread grows with the logarithm of the M3 value: for M3 = 1,
                                // log10(2) * 320 ≈ 96, so the offset lies between -96/320 and
                                // 95/320 (Next excludes the upper bound), about ±0.3. For M3 = 0
                                // the span is 0 and the offset is 0.
                                int rngSpan = (int)(Math.Log10(packet.M3[i] + 1) * 320);
                                double offset = rng.Next(-rngSpan, rngSpan) / 320.0;
                                packet.M0[i] += offset;
                                packet.M2[i] += offset;
                                packet.M3[i] += offset;
                            }
                        }
                    }
                }

                SetSampleStrips(samples);
                // Outside compare mode the sample layout replaces the current patch width, patch
                // count and strip count.
                if (!IsCompare)
                {
                    PatchWidth = samples[0].patchWidth;
                    PatchCount = samples[0].patchCount;
                    StripCount = samples.Count;
                }
            }
        }

        /// <summary>
        /// Left and right arrows move the selection one patch within 1 and the axis maximum minus
        /// 1.
        /// </summary>
        private void txtScroll_KeyDown(object sender, KeyEventArgs e)
        {
            int maxIndex = (int)densityChart.ChartAreas["Density"].AxisX.Maximum - 1;
            int index = (int)this.densityChart.ChartAreas["Density"].CursorX.Position;

            if (e.KeyCode == Keys.Right && index < maxIndex)
                SetSelection(index + 1);

            if (e.KeyCode == Keys.Left && index > 1)
                SetSelection(index - 1);
        }

        /// <summary>
        /// Recomputes everything for the new density status; RefreshDisplayedData validates the
        /// settings again.
        /// </summary>
        private void cbxStatusDensity_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            ValidateUserSettings();
            RefreshDisplayedData();
        }

        /// <summary>
        /// The illuminant only affects the Lab readout for the current patch, so only that is
        /// refreshed.
        /// </summary>
        private void cbxIllumObs_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            ValidateUserSettings();
            UpdateCurrentSelectionData();
        }

        #endregion

        #region Languages
        /// <summary>
        /// Fills the language list and selects the current language by exact string match; if none
        /// matches, nothing is selected.
        /// </summary>
        private void InitializeLanguageList()
        {
            // Checked by cbxLanguage_SelectionChangeCommitted, which ignores selection changes
            // while this flag is set.
            _updatingLanguageList = true;
            this.cbxLanguage.Items.Clear();

            
            foreach (string language in _languageModel.GetSupportedLanguages())
            {
                this.cbxLanguage.Items.Add(language);
            }

            string selectedLanguage = _languageModel.GetSelectedLanguage();
            for (int i = 0; i < cbxLanguage.Items.Count; i++)
            {
                if (cbxLanguage.Items[i].ToString().Equals(selectedLanguage))
                {
                    cbxLanguage.SelectedIndex = i;
                    break;
                }
            }

            _updatingLanguageList = false;
        }

        /// <summary>
        /// Opens the help page for the selected culture through the shell with a relative path; any
        /// failure shows a warning.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            string file = _languageModel.GetSelectedCulture() + "\\HELP\\start.hta";
            try
            {
                Process.Start(file);
            }
            catch (Exception)
            {
                MessageBox.Show(this, Resources.HelpError, Resources.Warning);
            }
        }

        /// <summary>
        /// Stores the chosen language; a successful change only takes effect after a restart, which
        /// the message tells the user.
        /// </summary>
        private void cbxLanguage_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (_updatingLanguageList) return;

            try
            {
                if (this.cbxLanguage.SelectedItem != null)
                {
                    string selectedLanguage = (string)this.cbxLanguage.SelectedItem;
                    if (selectedLanguage != null && string.IsNullOrEmpty(selectedLanguage) == false)
                    {
                        bool success = _languageModel.SetLanguage(selectedLanguage);
                        if (success)
                        {
                            MessageBox.Show(this, Resources.YouNeedToRestartForLanguageChanges, Resources.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resources.ErrorSelectingLanguage, ex.Message), Resources.ErrorTitle);
            }
        }
        #endregion

        /// <summary>
        /// Saves every setting changed in this session, such as export paths and button choices,
        /// when the window closes.
        /// </summary>
        private void MainForm_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            Settings.Default.Save();
        }

    }//class
}//namespace
