/*
 * Builds one temporary station that every test in the collection shares: a unique temp folder with
 * service and key subfolders, environment variables that point the configuration and the stubs at
 * them, and the stubs folder placed first on PATH and stored as the framework InstallRoot in the
 * registry. The logger, repository and remover are built in that order, each from the one before,
 * only after the environment is set. Dispose removes the registry value and the whole temp folder.
 */
using System;
using System.IO;
using System.Linq;
using IPDirectorStationCleaner.Logging;
using IPDirectorStationCleaner.RemoverStep;
using Microsoft.Win32;

namespace IPDirectorStationCleaner.Tests
{
    /// <summary>
    ///     A station for the tests: a temporary folder named by IPD_TEST_ROOT and HOMEDRIVE, the stand-ins
    ///     of stubs/ first on PATH, and the logger, repository and remover joined as App joins them
    /// </summary>
    public class StationFixture : IDisposable
    {
        public const string LOG_FILE = "%HOMEDRIVE%\\TORBETORLogs\\IPDirectorStationCleaner.log";
        private const string FRAMEWORK_KEY = "Software\\Microsoft\\.NetFramework";

        public StationFixture()
        {
            // A new Guid for each run keeps runs from sharing leftover files.
            Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "IPDirectorStationCleanerTests-" + Guid.NewGuid().ToString("N"))).FullName;
            ServiceFolder = Directory.CreateDirectory(Path.Combine(Root, "services")).FullName;
            RsaKeyFolder = Directory.CreateDirectory(Path.Combine(Root, "rsakeys")).FullName;
            var stubs = FindStubs();

            Environment.SetEnvironmentVariable("IPD_TEST_ROOT", Root);
            // The log goes inside Root, also where '\\' is no separator of folders
            Environment.SetEnvironmentVariable("HOMEDRIVE", Root + Path.DirectorySeparatorChar);
            Environment.SetEnvironmentVariable("SC_SERVICE_FOLDER", ServiceFolder);
            Environment.SetEnvironmentVariable("RSA_KEY_CONTAINER_FOLDER", RsaKeyFolder);
            // Prepending means programs in stubs are found before same-named ones elsewhere on
            // PATH.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            using (var frameworkKey = Registry.LocalMachine.CreateSubKey(FRAMEWORK_KEY))
            {
                frameworkKey.SetValue("InstallRoot", stubs + Path.DirectorySeparatorChar);
            }

            // Must follow the HOMEDRIVE change, since FileLogger expands its path only in its
            // constructor.
            Logger = new FileLogger(LOG_FILE);
            Repository = new StepRepository(Logger);
            Remover = new MainRemover(Repository);
        }

        public string Root { get; private set; }

        public string ServiceFolder { get; private set; }

        public string RsaKeyFolder { get; private set; }

        public ILogger Logger { get; private set; }

        public StepRepository Repository { get; private set; }

        public MainRemover Remover { get; private set; }

        public string LogFilePath
        {
            // Expanded on each read, so it follows HOMEDRIVE as set in the constructor.
            get { return Environment.ExpandEnvironmentVariables(LOG_FILE); }
        }

        public IRemoverStep Step(string description)
        {
            // Single throws when no step, or more than one, has exactly this description.
            return Repository.GetStepsFromConfig().Single(step => step.Description == description);
        }

        public void Dispose()
        {
            using (var frameworkKey = Registry.LocalMachine.OpenSubKey(FRAMEWORK_KEY, true))
            {
                // With false, a value that is already gone does not throw.
                frameworkKey.DeleteValue("InstallRoot", false);
            }
            Directory.Delete(Root, true);
        }

        private static string FindStubs()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test output folder to the first ancestor that holds a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(directory.FullName, "stubs")))
            {
                directory = directory.Parent;
            }
            return Path.Combine(directory.FullName, "stubs");
        }
    }
}
