/*
 * Builds and exposes the application's data folders under the machine-wide common application data
 * directory: one for raw data, one for samples and two for standards. The path fields are fixed
 * when an instance is constructed. The plain directory getters return those paths without touching
 * the disk. Each file-listing method first creates its folder if it is missing, then returns the
 * names of the .csv files directly inside it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
    internal class ApplicationPaths
    {
        private const string CompanyName = "AlraLio";
        private const string ApplicationName = "eXact DataMeasure";

        /// <summary>
        /// Each path is CommonApplicationData, then the company and application name constants,
        /// then a subfolder, e.g.
        /// &lt;CommonApplicationData&gt;\&lt;company&gt;\&lt;application&gt;\RawData.
        /// </summary>
        private readonly string _rawDataDirectory = Path.Combine(GetProgramDataDirectory(), CompanyName, ApplicationName, "RawData");
        private readonly string _samplesDataDirectory = Path.Combine(GetProgramDataDirectory(), CompanyName, ApplicationName, "Samples");
        private readonly string _M0standardsDataDirectory = Path.Combine(GetProgramDataDirectory(), CompanyName, ApplicationName, "M0Standards");
        private readonly string _M1standardsDataDirectory = Path.Combine(GetProgramDataDirectory(), CompanyName, ApplicationName, "M1Standards");

        /// <summary>
        /// M1 maps to the M1 standards folder; every other filter position, including any added
        /// later, falls back to the M0 folder.
        /// </summary>
        internal string GetStandardsDirectory(EFilterPosition position)
        {
            return position == EFilterPosition.M1 ? _M1standardsDataDirectory : _M0standardsDataDirectory;
        }

        internal List<string> GetStandardsFileNames(EFilterPosition position)
        {
            CreateDirectoryIfNecessary(GetStandardsDirectory(position));
            // The folder is created first so GetFiles never sees a missing directory, and a
            // brand-new folder yields an empty list. Path.GetFileName strips the directory, so
            // callers must combine each name with GetStandardsDirectory to open the file.
            return Directory.GetFiles(GetStandardsDirectory(position), "*.csv", SearchOption.TopDirectoryOnly).Select(Path.GetFileName).ToList();
        }

        internal string GetRawDataDirectory()
        {
            return _rawDataDirectory;
        }

        internal List<string> GetRawDataFileNames()
        {
            CreateDirectoryIfNecessary(_rawDataDirectory);
            return Directory.GetFiles(_rawDataDirectory, "*.csv", SearchOption.TopDirectoryOnly).Select(Path.GetFileName).ToList();
        }

        internal string GetSamplesDirectory()
        {
            return _samplesDataDirectory;
        }

        internal List<string> GetSamplesFileNames()
        {
            CreateDirectoryIfNecessary(_samplesDataDirectory);
            return Directory.GetFiles(_samplesDataDirectory, "*.csv", SearchOption.TopDirectoryOnly).Select(Path.GetFileName).ToList();
        }
        
        private static string GetProgramDataDirectory()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        }
        
        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders, so the first call
        /// builds the whole company/application chain.
        /// </summary>
        private static void CreateDirectoryIfNecessary(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
