/*
 * Drives the main window through its event handlers by name, using a harness that connects to a
 * scan target file and steps the form with Tick and TickUntil. Checks then read the form's fields,
 * controls, settings and written files. Targets builds both the target file contents and the
 * reflectance arrays the checks expect, and ColorLib converts those same arrays into the expected
 * Lab, LCh and density readouts. Tests that write standards, raw scans or sample CSVs to the
 * shared data folder use a fresh GUID name and remove the files afterwards. Tests that change
 * settings reload them and then reset them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using AlraLio.ColorMath;
using eXactScanning.Properties;
using Xunit;

namespace eXactScanning.Tests
{
    /// <summary>The jobs of the main window, run through its own handlers and the instrument stand-in.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Shared folder under common application data holding the M0Standards, RawData and Samples
        /// subfolders the form lists and writes. Because it is shared, each test file name here
        /// carries a fresh GUID.
        /// </summary>
        private static readonly string DataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlraLio", "eXact DataMeasure");

        /// <summary>
        /// The form's measured strips. An entry whose first packet is blank is a placeholder not
        /// yet measured.
        /// </summary>
        private static List<StripData> Samples(FormHarness h)
        {
            return h.Get<List<StripData>>("_sampleStrips");
        }

        /// <summary>Connects, measures the paper and lets the scan that follows come in.</summary>
        private static void PaperThenScan(FormHarness h)
        {
            h.Connect();
            h.Click("btnPaper_Click");
            // Waits until a strip exists and its first packet holds data, so a placeholder strip
            // does not count as the finished scan.
            h.TickUntil(() => Samples(h).Count > 0 && !Samples(h)[0].packets[0].IsBlankPacket);
        }

        /// <summary>
        /// Two decimals in the current culture, the same text the readout boxes are compared
        /// against.
        /// </summary>
        private static string F2(double value)
        {
            return value.ToString("F2");
        }

        /// <summary>Runs the action with a culture whose decimal separator is a comma.</summary>
        private static void InGerman(Action action)
        {
            // Saved so the finally block restores it even when the action throws, leaving later
            // tests in the original culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void StartShowsNotConnectedThenConnectsAndReconnectsWithTheChosenMethod()
        {
            using (var h = new FormHarness())
            {
                // One tick with no target file written yet: the status shows not connected, in
                // red.
                h.Tick();
                Assert.Equal(Resources.NotConnected, h.Text("exactStatus"));
                Assert.Equal(Color.Red, h.Get<Label>("exactStatus").ForeColor);

                // With the target written, the next connection succeeds. The version reply "Test
                // Scanner Rev 2.10" shows as "Scanner 2.10" above the ready message, in green.
                File.WriteAllText(h.TargetPath, Targets.OneStrip());
                h.Connect();
                Assert.Equal("Scanner 2.10\n" + Resources.ScanReady, h.Text("exactStatus"));
                Assert.Equal(Color.Green, h.Get<Label>("exactStatus").ForeColor);

                var methods = h.Get<ComboBox>("connectionMethod");
                Assert.Equal(new[] { "USB", "Bluetooth" }, methods.Items.Cast<string>().ToArray());
                // Committing index 1 (Bluetooth) disconnects the instrument. The next Connect
                // reconnects, and the choice is stored under the "Connection_Method" option.
                methods.SelectedIndex = 1;
                h.Click("connectionMethod_SelectionChangeCommitted");
                Assert.False(eXact.IsConnected());
                h.Connect();
                Assert.True(eXact.IsConnected());
                Assert.Equal("Bluetooth", spectro.GetOption("Connection_Method"));
            }
        }

        [Fact]
        public void PaperIsNeededBeforeStartThenMeasuredAndTheScanStarts()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                // After connecting, only the paper button is enabled. Start and spot stay off
                // until paper reflectances exist.
                h.Connect();
                Assert.True(h.Get<Control>("btnPaper").Enabled);
                Assert.False(h.Get<Control>("btnStart").Enabled);
                Assert.False(h.Get<Control>("btnSpot").Enabled);

                // The reading flag is set at once, but the paper values arrive on later ticks,
                // after which the form is in scan mode.
                h.Click("btnPaper_Click");
                Assert.True(h.Get<bool>("_isReadingPaper"));
                h.TickUntil(() => h.Get<bool>("_isScanMode"));
                var paper = h.Get<ConditionCollection<double[]>>("_paperRefls");
                // The target's paper is flat 90 in M0, and M2 and M3 are scaled by 0.96 and 0.94.
                // So M2[30] is 86.4 and M3[15] is 84.6.
                Assert.Equal(90.0, paper.M0[0], 4);
                Assert.Equal(90.0 * 0.96, paper.M2[30], 4);
                Assert.Equal(90.0 * 0.94, paper.M3[15], 4);

                // Cancelling the scan leaves the paper measured, so start and spot become enabled.
                h.Click("btnCancel_Click");
                Assert.True(h.Get<Control>("btnStart").Enabled);
                Assert.True(h.Get<Control>("btnSpot").Enabled);
            }
        }

        [Fact]
        public void OneStripScanFillsTheChartsAndTheSelectedPatch()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                PaperThenScan(h);
                // Single() also asserts that exactly one strip came in. Its four packets begin
                // with cyan and magenta, and the fourth patch is flat 3.
                StripData strip = Samples(h).Single();
                Assert.Equal(4, strip.packets.Count);
                Assert.Equal(Targets.Cyan(), strip.packets[0].M0);
                // M2 is M0 times 0.96 plus floating-point noise, so it is rounded to four places
                // before comparing.
                Assert.Equal(Targets.Cyan().Select(r => r * 0.96).ToArray(), strip.packets[0].M2.Select(r => Math.Round(r, 4)).ToArray());
                Assert.Equal(7.5, strip.packets[1].PositionMM);

                var density = h.Get<Dundas.Charting.WinControl.Chart>("densityChart");
                // Chart point 3 is the flat-3 patch, charted by its Status T v density. Point 0,
                // cyan, uses its c density.
                Assert.Equal(ColorLib.ReflToDensities(Targets.Flat(3), null, EDensityStatus.STATUS_T).v, density.Series["Series1"].Points[3].YValues[0], 6);
                Assert.Equal(ColorLib.ReflToDensities(Targets.Cyan(), null, EDensityStatus.STATUS_T).c, density.Series["Series1"].Points[0].YValues[0], 6);
                // Selections are one-based, so selection 1 shows packet 0 (cyan): D50/2 Lab, the
                // "C :" channel label, patch index 1 and strip length 4.
                h.Form.SetSelection(1);
                Assert.Equal(1, h.Form.GetSelection());
                Assert.Equal(F2(ColorLib.ReflToCIELab(Targets.Cyan(), EIllumObs.D50_2).L), h.Text("txtL"));
                Assert.Equal("C :", h.Text("lblDensity"));
                Assert.Equal(F2(ColorLib.ReflToDensities(Targets.Cyan(), null, EDensityStatus.STATUS_T).c), h.Text("txtDensity"));
                Assert.Equal("1", h.Text("txtPatchIndex"));
                Assert.Equal("4", h.Text("txtStripLength"));

                // Cancel leaves scan mode and shows the start button again.
                h.Click("btnCancel_Click");
                Assert.False(h.Get<bool>("_isScanMode"));
                Assert.True(h.Get<Control>("btnStart").Visible);
            }
        }

        [Fact]
        public void MultiStripScanTakesTheStripsInTurnAndResetClears()
        {
            // Two strips of two patches each. The strip and patch count boxes are set to match
            // before the scan.
            var target = Targets.Write(new[]
            {
                new[] { Targets.Cyan(), Targets.Flat(50) },
                new[] { Targets.Magenta(), Targets.Flat(10) },
            });
            using (var h = new FormHarness(target))
            {
                h.Get<TextBox>("txtStripCount").Text = "2";
                h.Get<TextBox>("txtPatchCount").Text = "2";
                PaperThenScan(h);
                // After strip 1 arrives, the form holds a blank second strip, its one-based strip
                // index is 2 and it prompts for strip 2 of 2.
                Assert.Equal(2, Samples(h).Count);
                Assert.True(Samples(h)[1].packets[0].IsBlankPacket);
                Assert.Equal(2, h.Get<int>("_currentStripIndex"));
                Assert.Equal(string.Format(Resources.MeasureCurrentStripMessage, 2, 2), h.Text("txtPrompt"));

                // Further ticks fill strip 2 from the target's second row and leave strip 1 as it
                // was.
                h.TickUntil(() => !Samples(h)[1].packets[0].IsBlankPacket);
                Assert.Equal(Targets.Magenta(), Samples(h)[1].packets[0].M0);
                Assert.Equal(Targets.Cyan(), Samples(h)[0].packets[0].M0);

                // Back and Next step the strip index. After Next the selection stands at 4.
                h.Click("btnBack_Click");
                Assert.Equal(1, h.Get<int>("_currentStripIndex"));
                h.Click("btnNext_Click");
                Assert.Equal(2, h.Get<int>("_currentStripIndex"));
                Assert.Equal(4, h.Form.GetSelection());

                // Reset empties the strips and returns to strip 1.
                h.Click("btnReset_Click");
                Assert.Empty(Samples(h));
                Assert.Equal(1, h.Get<int>("_currentStripIndex"));
            }
        }

        [Fact]
        public void SpotReadingsFillTheSelectedPatchAndMoveOn()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                PaperThenScan(h);
                // Spot mode needs scanning stopped. Starting it clears the strip list.
                h.Click("btnCancel_Click");
                h.Form.SetSelection(2);
                h.Click("btnSpot_Click");
                Assert.True(h.Get<bool>("_isSpotMode"));
                Assert.Empty(Samples(h));

                // Each tick stores one reading from the target in order, cyan then magenta. After
                // two readings the selection is 3, not the 2 chosen before.
                h.Tick();
                Assert.Equal(Targets.Cyan(), Samples(h)[0].packets[0].M0);
                h.Tick();
                Assert.Equal(Targets.Magenta(), Samples(h)[0].packets[1].M0);
                Assert.Equal(3, h.Form.GetSelection());
            }
        }

        [Fact]
        public void SelectionAndSettingsChangeTheReadouts()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                PaperThenScan(h);
                h.Click("btnCancel_Click");

                // Chart click and arrow keys pick the patch.
                h.Call("chart_CursorPositionChanging", null, new Dundas.Charting.WinControl.CursorEventArgs(2.4));
                // The cursor at 2.4 lands on patch 2, labelled "M :". Right then moves to 3 ("K
                // :"), and two Lefts return to 1.
                Assert.Equal(2, h.Form.GetSelection());
                Assert.Equal("M :", h.Text("lblDensity"));
                h.Call("txtScroll_KeyDown", null, new KeyEventArgs(Keys.Right));
                Assert.Equal(3, h.Form.GetSelection());
                Assert.Equal("K :", h.Text("lblDensity"));
                h.Call("txtScroll_KeyDown", null, new KeyEventArgs(Keys.Left));
                h.Call("txtScroll_KeyDown", null, new KeyEventArgs(Keys.Left));
                Assert.Equal(1, h.Form.GetSelection());
                // Back on cyan for the colour readouts that follow.
                h.Form.SetSelection(1);

                double[] cyan = Targets.Cyan();
                var lch = ColorLib.ReflToCIELCh(cyan, EIllumObs.D50_2);
                // C and h come from LCh of the same cyan reflectances under the default D50/2.
                Assert.Equal(F2(lch.C), h.Text("txtC"));
                Assert.Equal(F2(lch.h), h.Text("txtH"));

                // Illuminant/observer D65/10.
                h.Get<ComboBox>("cbxIllumObs").SelectedIndex = 3;
                // Committing the new pair recomputes the readouts, here checked on b*.
                h.Click("cbxIllumObs_SelectionChangeCommitted");
                Assert.Equal(F2(ColorLib.ReflToCIELab(cyan, EIllumObs.D65_10).b), h.Text("txtB"));

                // Density status E, then density base paper.
                h.Get<ComboBox>("cbxStatusDensity").SelectedIndex = 0;
                // The cyan density switches from Status T to E, still with no paper base.
                h.Click("cbxStatusDensity_SelectionChangeCommitted");
                Assert.Equal(F2(ColorLib.ReflToDensities(cyan, null, EDensityStatus.STATUS_E).c), h.Text("txtDensity"));
                h.Get<ComboBox>("cbxDensityBase").SelectedIndex = 1;
                // Base index 1 makes the density relative to the flat 90 paper measured earlier.
                h.Click("cbxDensityBase_SelectionChangeCommitted");
                Assert.Equal(F2(ColorLib.ReflToDensities(cyan, Targets.Flat(90), EDensityStatus.STATUS_E).c), h.Text("txtDensity"));

                // Spot colour density: wavelength and D.
                Dmax.Result spot = Dmax.Calculate(cyan, Targets.Flat(90));
                // Dmax compares the patch against the paper reflectance, and only its maximum
                // density is checked against the readout.
                Assert.Equal(F2(spot.MaxDensity), h.Text("txtSpotColorDensity"));

                // Condition M2 starts over, as the instrument measures again.
                h.Get<RadioButton>("btnM2").Checked = true;
                // Setting the radio button alone, with no handler call, switches the condition and
                // clears the strips.
                Assert.Equal(EMeasurementCondition.M2, h.Form.SelectedMeasurementCondition);
                Assert.Empty(Samples(h));
            }
        }

        [Fact]
        public void LayoutFieldsOutOfRangeAreRefusedAndReset()
        {
            using (var h = new FormHarness())
            {
                // Each tuple is the field, an out-of-range value and the value restored after the
                // error: width 2 becomes 5, 301 patches becomes 5, 37 strips becomes 1.
                foreach (var field in new[] { Tuple.Create("txtPatchWidth", "2", "5"), Tuple.Create("txtPatchCount", "301", "5"), Tuple.Create("txtStripCount", "37", "1") })
                {
                    h.Get<TextBox>(field.Item1).Text = field.Item2;
                    // Leaving the field raises exactly one error dialog, answered OK, and then the
                    // field is reset.
                    var captions = h.AnswerDialogs(() => h.Click(field.Item1 + "_Leave"), DialogResult.OK);
                    Assert.Equal(new[] { Resources.ErrorTitle }, captions);
                    Assert.Equal(field.Item3, h.Text(field.Item1));
                }
                // An in-range width of 50 passes with no dialog and reaches PatchWidth.
                h.Get<TextBox>("txtPatchWidth").Text = "50";
                Assert.Empty(h.AnswerDialogs(() => h.Click("txtPatchWidth_Leave"), DialogResult.OK));
                Assert.Equal(50, h.Form.PatchWidth);
            }
        }

        [Fact]
        public void StandardsAreCreatedComparedAndDeleted()
        {
            // The GUID keeps this standard apart from real ones in the shared folder.
            string name = "test-" + Guid.NewGuid().ToString("N");
            string file = Path.Combine(DataFolder, "M0Standards", name + ".csv");
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                PaperThenScan(h);
                h.Click("btnCancel_Click");

                // An empty name is refused.
                var captions = h.AnswerDialogs(() => h.Click("btnStandardCreate_Click"), DialogResult.OK);
                // With the name left empty, two dialogs appear and compare mode stays off.
                Assert.Equal(2, captions.Count);
                Assert.False(h.Form.IsCompare);

                // The callback types the name when the XRMessageBox opens. OK then writes the CSV,
                // selects it and turns on compare mode with delta labels.
                h.AnswerDialogs(() => h.Click("btnStandardCreate_Click"), DialogResult.OK,
                    f => { if (f is XRMessageBox) ((XRMessageBox)f).txtName.Text = name; });
                Assert.True(File.Exists(file));
                Assert.Equal(name, h.Text("stdFile"));
                Assert.True(h.Form.IsCompare);
                Assert.Equal("ΔL*:", h.Text("lblL"));

                // The same target scanned again matches the standard in every condition.
                h.Click("btnStart_Click");
                // Scanning the same target against its own standard must give zero differences.
                h.TickUntil(() => Samples(h).Count > 0);
                // How the target scales M0 for each condition: M2 is × 0.96 and M3 is × 0.94.
                var scale = new Dictionary<string, double> { { "btnM0", 1 }, { "btnM2", 0.96 }, { "btnM3", 0.94 } };
                foreach (var condition in scale.Keys)
                {
                    // M0 was scanned above. Choosing another condition clears the strips, so each
                    // one needs a new scan.
                    if (condition != "btnM0")
                    {
                        h.Get<RadioButton>(condition).Checked = true;
                        h.Click("btnStart_Click");
                        h.TickUntil(() => Samples(h).Count > 0);
                    }
                    for (int patch = 1; patch <= 4; patch++)
                    {
                        h.Form.SetSelection(patch);
                        var readouts = new[] { "txtDeltaE", "txtL", "txtA", "txtB", "txtC", "txtH", "txtDeltaSpotD", "txtDeltaD" };
                        // Every delta readout is zero. The last one, delta D, has three decimals
                        // where the others have two.
                        Assert.Equal("0.00 0.00 0.00 0.00 0.00 0.00 0.00 0.000", string.Join(" ", readouts.Select(h.Text)));
                    }
                    h.Form.SetSelection(1);
                    // The absolute density still follows the condition. Under M2, for example, the
                    // cyan reflectances are multiplied by 0.96 before the Status T c density is
                    // taken.
                    double[] cyan = Targets.Cyan().Select(r => r * scale[condition]).ToArray();
                    Assert.Equal(F2(ColorLib.ReflToDensities(cyan, null, EDensityStatus.STATUS_T).c), h.Text("txtDensity"));
                }
                // Choosing the CIEDE2000 button relabels the delta E readout.
                h.Get<RadioButton>("btnDE00").Checked = true;
                Assert.Equal("ΔE*00:", h.Text("lblDE"));

                // The new standard is selected by exact name. Delete asks one confirmation,
                // answered Yes, then removes both the file and the list entry.
                h.Get<ComboBox>("stdFile").SelectedIndex = h.Get<ComboBox>("stdFile").FindStringExact(name);
                captions = h.AnswerDialogs(() => h.Click("btnDelete_Click"), DialogResult.Yes);
                Assert.Equal(new[] { Resources.DeleteStandardTitle }, captions);
                Assert.False(File.Exists(file));
                Assert.Equal(-1, h.Get<ComboBox>("stdFile").FindStringExact(name));
            }
        }

        [Fact]
        public void StandardStripsOfUnequalLengthReachTheInstrumentInAnyCulture()
        {
            string name = "test-" + Guid.NewGuid().ToString("N");
            // Strips of 7 and 4 patches while the patch count box says 4. The saved standard keeps
            // each strip's own length.
            var target = Targets.Write(new[]
            {
                new[] { Targets.Cyan(), Targets.Magenta(), Targets.Flat(20), Targets.Flat(3), Targets.Cyan(), Targets.Magenta(), Targets.Flat(50) },
                new[] { Targets.Magenta(), Targets.Flat(10), Targets.Cyan(), Targets.Flat(3) },
            });
            using (var h = new FormHarness(target))
            {
                h.Get<TextBox>("txtStripCount").Text = "2";
                h.Get<TextBox>("txtPatchCount").Text = "4";
                PaperThenScan(h);
                h.TickUntil(() => !Samples(h)[1].packets[0].IsBlankPacket);
                h.AnswerDialogs(() => h.Click("btnStandardCreate_Click"), DialogResult.OK,
                    f => { if (f is XRMessageBox) ((XRMessageBox)f).txtName.Text = name; });
                try
                {
                    Assert.True(h.Form.IsCompare);
                    Assert.Equal(new[] { 7, 4 }, h.Get<List<StripData>>("_standardStrips").Select(s => s.patchCount));

                    // Each strip sends its own first and last patches, with a decimal point.
                    Assert.Empty(h.AnswerDialogs(() => h.Click("btnStart_Click"), DialogResult.OK));
                    // The first start raised no dialog. Cancelling allows a second start under a
                    // comma-decimal culture, which must also raise none.
                    h.Click("btnCancel_Click");
                    InGerman(() => Assert.Empty(h.AnswerDialogs(() => h.Click("btnStart_Click"), DialogResult.OK)));
                }
                finally
                {
                    // Removed even when an assertion fails, because the file sits in the shared
                    // folder.
                    File.Delete(Path.Combine(DataFolder, "M0Standards", name + ".csv"));
                }
            }
        }

        [Fact]
        public void ExportsWriteCsvClipboardAndCgats()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                var format = h.Get<ComboBox>("cbxFormat");
                // Nothing measured yet: the "no data" message.
                format.SelectedIndex = 0;
                // With no samples, export shows one error-titled dialog.
                Assert.Equal(new[] { Resources.ErrorTitle }, h.AnswerDialogs(() => h.Click("btnExport_Click"), DialogResult.OK));

                PaperThenScan(h);
                string csv = Path.Combine(h.Folder, "out.csv");
                h.Get<TextBox>("txtExportPath").Text = csv;
                // Leaving the path box stores it in the EXCEL_PATH setting, which CSV export then
                // writes to.
                h.Click("txtExportPath_Leave");
                Assert.Equal(csv, Settings.Default.EXCEL_PATH);
                h.Click("btnExport_Click");
                string[] lines = File.ReadAllLines(csv);
                // Line index 2 is the first patch: "1," and then the cyan Status T density to
                // three decimals. The seven-character prefix assumes one digit before the point,
                // as in "1,1.234".
                Assert.Equal("1," + ColorLib.ReflToDensities(Targets.Cyan(), null, EDensityStatus.STATUS_T).c.ToString("F3"), lines[2].Substring(0, 7));
                Assert.Equal(6, lines.Length);

                // An output option adds its columns.
                int columns = lines[2].Split(',').Length;
                h.Get<CheckBox>("chkReflectance").Checked = true;
                h.Click("btnExport_Click");
                lines = File.ReadAllLines(csv);
                // Ticking reflectance output adds exactly 32 columns to each data row.
                Assert.Equal(columns + 32, lines[2].Split(',').Length);
                Assert.StartsWith("1,70.00,", lines[2]);

                // CGATS is the format when none is chosen; the path dialog offers text files.
                format.SelectedIndex = -1;
                h.Click("cbxFormat_SelectionChangeCommitted");
                // The browse dialog is the only dialog and is cancelled, so export uses the path
                // typed next.
                Assert.Single(h.AnswerDialogs(() => h.Click("btnExportPath_Click"), DialogResult.Cancel));
                string cgats = Path.Combine(h.Folder, "out.txt");
                h.Get<TextBox>("txtExportPath").Text = cgats;
                h.Click("txtExportPath_Leave");
                InGerman(() => h.Click("btnExport_Click"));
                string text = File.ReadAllText(cgats);
                Assert.StartsWith("CGATS", text);
                // The data have a decimal point in any culture.
                string[] cgatsLines = File.ReadAllLines(cgats);
                // The line after BEGIN_DATA is the first patch. Its second field reads 0.7000 even
                // though export ran under de-DE.
                Assert.StartsWith("1\t0.7000\t", cgatsLines[Array.IndexOf(cgatsLines, "BEGIN_DATA") + 1]);

                // Auto-export after a complete scan.
                File.Delete(cgats);
                // With auto export on, a completed scan writes the CGATS file with no export
                // click, so the test waits for the deleted file to reappear.
                h.Get<CheckBox>("chkAutoExport").Checked = true;
                h.Click("btnStart_Click");
                h.TickUntil(() => File.Exists(cgats));

                // Format index 2 goes to the clipboard: the path box is disabled and the copied
                // text includes "Paper".
                format.SelectedIndex = 2;
                h.Click("cbxFormat_SelectionChangeCommitted");
                Assert.False(h.Get<Control>("txtExportPath").Enabled);
                h.Click("btnExport_Click");
                Assert.Contains("Paper", Clipboard.GetText());
            }
        }

        [Fact]
        public void LanguageListChoosingSavesAndAsksForARestart()
        {
            // A de folder holding a satellite resource file, even an empty one, is enough for
            // German to appear in the language list.
            using (var h = new FormHarness(prepare: folder =>
            {
                Directory.CreateDirectory(Path.Combine(folder, "de"));
                File.WriteAllText(Path.Combine(folder, "de", "eXactScanning.resources.dll"), "");
            }))
            {
                var languages = h.Get<ComboBox>("cbxLanguage");
                Assert.Equal("English", languages.SelectedItem);
                languages.SelectedItem = new CultureInfo("de").NativeName;
                // Choosing German shows one warning, answered OK, and saves "de". Reload shows it
                // reached stored settings.
                var captions = h.AnswerDialogs(() => h.Click("cbxLanguage_SelectionChangeCommitted"), DialogResult.OK);
                Assert.Equal(new[] { Resources.Warning }, captions);
                Settings.Default.Reload();
                Assert.Equal("de", Settings.Default.CURRENT_CULTURE);

                // Help is looked for under the chosen culture's folder; here it cannot open.
                captions = h.AnswerDialogs(() => h.Click("btnHelp_Click"), DialogResult.OK);
                // Help is looked for under the de folder, and failing to open it gives one
                // warning.
                Assert.Equal(new[] { Resources.Warning }, captions);
            }
            // Saved because LoadCultureFromSetting changes the thread cultures. Both cultures are
            // restored and the settings reset in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Settings.Default.CURRENT_CULTURE = "de";
                // The startup method is static and non-public on eXactScanning.Program, so it is
                // found by name through reflection. With "de" saved, it sets the UI culture to de.
                typeof(MainForm).Assembly.GetType("eXactScanning.Program")
                    .GetMethod("LoadCultureFromSetting", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
                Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
                FormHarness.ResetSettings();
            }
        }

        [Fact]
        public void DebugGroupLoadsRawScanFilesAndSampleCsv()
        {
            // ScanDebug=0 hides the debug group. Later harnesses use \r\n and \n line endings, and
            // both are read.
            using (var h = new FormHarness(spectroIni: "[Options]\nScanDebug=0\n"))
                Assert.False(h.Get<Control>("grpDebug").Visible);

            string name = "test-" + Guid.NewGuid().ToString("N") + ".csv";
            string raw = Path.Combine(DataFolder, "RawData", name);
            string sample = Path.Combine(DataFolder, "Samples", name);
            Directory.CreateDirectory(Path.GetDirectoryName(raw));
            // A raw scan of magenta, cyan and flat 40, with 7.5 passed to Targets.Write. The form
            // reads that 7.5 back as its patch width.
            File.WriteAllText(raw, Targets.Write(new[] { new[] { Targets.Magenta(), Targets.Cyan(), Targets.Flat(40) } }, 7.5));
            try
            {
                using (var h = new FormHarness(spectroIni: "[Options]\r\nScanDebug=1\r\n"))
                {
                    Assert.True(h.Get<Control>("grpDebug").Visible);
                    var rawList = h.Get<ComboBox>("cbxRawData");
                    rawList.SelectedIndex = rawList.Items.IndexOf(name);
                    // Loading the raw file fills the strips and sets the patch count (3) and width
                    // from it.
                    h.Click("cbxRawData_SelectionChangeCommitted");
                    Assert.Equal(Targets.Magenta(), Samples(h)[0].packets[0].M0);
                    Assert.Equal(3, h.Form.PatchCount);
                    Assert.Equal(7.5, h.Form.PatchWidth);

                    // A sample CSV, written by the export, comes back; randomized it moves a little.
                    StripData.SaveStripDataToCSV(Samples(h), sample, new ExportOptions { isSpotDensity = false, isM1 = false });
                }
                // A fresh form lists the sample CSV that the previous form saved.
                using (var h = new FormHarness(spectroIni: "[Options]\nScanDebug=1\n"))
                {
                    var sampleList = h.Get<ComboBox>("cbxSampleData");
                    // With randomizing off, the sample loads exactly. M3 matches cyan × 0.94 once
                    // rounded to two places.
                    h.Get<CheckBox>("chkRandomize").Checked = false;
                    sampleList.SelectedIndex = sampleList.Items.IndexOf(name);
                    h.Click("cbxSampleData_SelectionChangeCommitted");
                    Assert.Equal(Targets.Cyan(), Samples(h)[0].packets[1].M0);
                    Assert.Equal(Targets.Cyan().Select(r => r * 0.94).ToArray(), Samples(h)[0].packets[1].M3.Select(r => Math.Round(r, 2)).ToArray());

                    // With randomizing on, the values move, but each M0 value stays within
                    // log10(0.94 × r + 1) of its reflectance r. For r = 50 that bound is log10(48)
                    // ≈ 1.68.
                    h.Get<CheckBox>("chkRandomize").Checked = true;
                    h.Click("cbxSampleData_SelectionChangeCommitted");
                    double[] moved = Samples(h)[0].packets[1].M0;
                    Assert.NotEqual(Targets.Cyan(), moved);
                    Assert.All(moved.Zip(Targets.Cyan(), (a, b) => Math.Abs(a - b) - Math.Log10(b * 0.94 + 1)), d => Assert.True(d <= 0));
                }
            }
            finally
            {
                File.Delete(raw);
                File.Delete(sample);
            }
        }

        [Fact]
        public void ClosingSavesTheSettingsAndDisconnects()
        {
            using (var h = new FormHarness(Targets.OneStrip()))
            {
                h.Connect();
                Assert.True(eXact.IsConnected());
                // Closing disconnects and saves the settings, so the changed CGATS path survives
                // Reload. ResetSettings then undoes it for later tests.
                Settings.Default.CGATS_PATH = "/tmp/closing.txt";
                h.Form.Close();
                Assert.False(eXact.IsConnected());
                Settings.Default.Reload();
                Assert.Equal("/tmp/closing.txt", Settings.Default.CGATS_PATH);
                FormHarness.ResetSettings();
            }
        }

        [Fact]
        public void PollingGoesOnWhenTheM0M1ParameterCannotBeRead()
        {
            using (var h = new FormHarness(Targets.OneStrip(m0m1: true, extra: "m0m1param none\n")))
            {
                // The extra target line stands for the unreadable M0/M1 parameter named in the
                // test. After one tick the instrument is not connected, but the timer is still
                // enabled.
                h.Tick();
                Assert.False(eXact.IsConnected());
                Assert.True(h.Get<System.Windows.Forms.Timer>("timer1").Enabled);
            }
        }
    }
}
