using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using eXactScanning;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eXactScanning.Tests
{
    /// <summary>
    /// Runs the main window as the program does, in a working folder of its own, with the
    /// instrument stand-in reading a target file that the test writes.
    /// </summary>
    internal sealed class FormHarness : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "scan-test-" + Guid.NewGuid().ToString("N"));
        public string TargetPath { get { return Path.Combine(Folder, "target.txt"); } }
        public MainForm Form { get; private set; }
        private readonly string _oldFolder = Environment.CurrentDirectory;

        public FormHarness(string target = null, string spectroIni = null, Action<string> prepare = null)
        {
            Directory.CreateDirectory(Folder);
            prepare?.Invoke(Folder);
            Environment.CurrentDirectory = Folder;
            if (target != null) File.WriteAllText(TargetPath, target);
            if (spectroIni != null) File.WriteAllText(Path.Combine(Folder, "spectro.ini"), spectroIni);
            Environment.SetEnvironmentVariable("SCAN_TARGET", TargetPath);
            ResetSettings();
            // As Program.Main does: the culture from the setting, then the window.
            typeof(MainForm).Assembly.GetType("eXactScanning.Program")
                .GetMethod("LoadCultureFromSetting", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Form = new MainForm();
            Form.Show();
        }

        /// <summary>Every setting back to its default value (Mono's Settings.Reset empties them).</summary>
        public static void ResetSettings()
        {
            foreach (PropertyInfo p in typeof(Properties.Settings).GetProperties())
            {
                var value = p.GetCustomAttribute<System.Configuration.DefaultSettingValueAttribute>();
                if (value != null)
                    p.SetValue(Properties.Settings.Default, System.ComponentModel.TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(value.Value));
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A handler as the control raises it: (sender, EventArgs).</summary>
        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        public string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        /// <summary>The polling timer's ticks, n of them.</summary>
        public void Tick(int n = 1)
        {
            for (int i = 0; i < n; i++) Click("timer1_Tick");
        }

        /// <summary>Ticks until the instrument stand-in has connected and the state is shown.</summary>
        public void Connect()
        {
            Tick(2);
        }

        /// <summary>Ticks until the condition holds (a scan or a paper reading has come in).</summary>
        public void TickUntil(Func<bool> done)
        {
            for (int i = 0; i < 10 && !done(); i++) Tick();
            Assert.True(done());
        }

        /// <summary>
        /// Runs an action that opens modal windows (message boxes, the name prompt) and answers
        /// each with the given result, after letting fill set its fields. Returns their captions.
        /// </summary>
        public List<string> AnswerDialogs(Action action, DialogResult answer, Action<Form> fill = null)
        {
            var captions = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible && f.Modal).ToList())
                {
                    captions.Add(f.Text);
                    fill?.Invoke(f);
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return captions;
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            Environment.CurrentDirectory = _oldFolder;
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>Writes target files in the stand-in's format (see README).</summary>
    internal static class Targets
    {
        /// <summary>A flat spectrum, every wavelength at the given reflectance.</summary>
        public static double[] Flat(double value)
        {
            return Enumerable.Repeat(value, 31).ToArray();
        }

        /// <summary>A cyan-like patch: high below 550 nm, low above.</summary>
        public static double[] Cyan()
        {
            return Enumerable.Range(0, 31).Select(i => i < 15 ? 70.0 : 8.0).ToArray();
        }

        /// <summary>A magenta-like patch: low in the middle of the spectrum.</summary>
        public static double[] Magenta()
        {
            return Enumerable.Range(0, 31).Select(i => i >= 9 && i <= 18 ? 6.0 : 75.0).ToArray();
        }

        /// <summary>
        /// The target text: a paper white and the given strips of patches, with the sets the
        /// instrument gives (M0 M2 M3, M0 M1 M2 M3 when m0m1, M1 alone with the filter in).
        /// Each set is the patch spectrum scaled a little, so the sets differ.
        /// </summary>
        public static string Write(IList<double[][]> strips, double width = 6.0, bool m0m1 = false, bool filter = false, string extra = "")
        {
            int[] sets = filter ? new[] { 1 } : m0m1 ? new[] { 0, 1, 2, 3 } : new[] { 0, 2, 3 };
            var sb = new StringBuilder();
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}/{1},{2}", strips[0].Length, width, strips.Count));
            sb.AppendLine("model Test Scanner Rev 2.10");
            sb.AppendLine("serial 4711");
            sb.AppendLine("area 4mm");
            sb.AppendLine("filter " + (filter ? 1 : 0));
            sb.AppendLine("m0m1 " + (m0m1 ? 1 : 0));
            sb.Append(extra);
            Action<string, double[]> line = (key, refls) =>
            {
                foreach (int set in sets)
                    sb.AppendLine(key + " M" + set + " " + string.Join(" ", refls.Select(r => (r * (1 - 0.02 * set)).ToString("F2", CultureInfo.InvariantCulture))));
            };
            line("paper", Flat(90));
            for (int s = 0; s < strips.Count; s++)
            {
                sb.AppendLine("strip " + (s + 1));
                foreach (double[] patch in strips[s]) line("patch", patch);
            }
            return sb.ToString();
        }

        /// <summary>One strip: cyan, magenta, grey 20 %, black 3 %.</summary>
        public static string OneStrip(bool m0m1 = false, bool filter = false, string extra = "")
        {
            return Write(new[] { new[] { Cyan(), Magenta(), Flat(20), Flat(3) } }, 6.0, m0m1, filter, extra);
        }
    }
}
