/*
 * Starts the Windows Forms application. Before MainForm is built, it sets the UI thread's culture
 * from a saved setting, or from the system culture when the setting is empty, so the form is
 * constructed under that culture.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace eXactScanning
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadCultureFromSetting();
            Application.Run(new MainForm());
        }

        static void LoadCultureFromSetting()
        {
            // The parent culture drops the region, so en-US gives en. The LanguageModel checks may
            // then replace a Chinese culture with zh-CN or zh-TW before it is stored as the
            // setting.
            string baseCulture = Thread.CurrentThread.CurrentCulture.Parent.Name;
            if (String.IsNullOrEmpty(Properties.Settings.Default.CURRENT_CULTURE))
            {
                if (LanguageModel.IsChineseSimplifiedCulture(baseCulture))
                    baseCulture = "zh-CN";
                if (LanguageModel.IsChineseTraditionalCulture(baseCulture))
                    baseCulture = "zh-TW";
                Properties.Settings.Default.CURRENT_CULTURE = baseCulture;
            }
            SetThreadCulture(new CultureInfo(Properties.Settings.Default.CURRENT_CULTURE), Thread.CurrentThread);
        }

        static void SetThreadCulture(CultureInfo ci, Thread thread)
        {
            thread.CurrentCulture = ci;
            thread.CurrentUICulture = ci;
        }
    }
}
