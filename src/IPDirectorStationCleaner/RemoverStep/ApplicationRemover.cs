/*
 * Uninstall step that searches two Uninstall registry paths under HKEY_LOCAL_MACHINE for entries
 * whose DisplayName matches the configured name. It runs each match's QuietUninstallString through
 * cmd.exe and waits for it to finish. Finding no command yields Warning and a completed run yields
 * Ok. Any exception, including one raised for a non-zero uninstaller exit code, yields Failed.
 */
using System;
using System.Collections.Generic;
using IPDirectorStationCleaner.Logging;
using System.Diagnostics;
using Microsoft.Win32;
using System.Linq;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class ApplicationRemover : RemoverStep
    {
        private readonly string m_applicationName;
        private readonly ILogger m_logger;
        
        private const string UNINSTALL_KEY_PATH_64 = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
        private const string UNINSTALL_KEY_PATH_32 = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";
        private const string DISPLAY_KEY = "DisplayName";
        private const string QUIET_UNINSTALL_KEY = "QuietUninstallString";
        
        private const string CMD = "cmd.exe";
        private const string CMD_DEFAULT_ARGUMENT = "/C";
        /// <summary>
        /// In Contains mode any DisplayName holding the name as a case-sensitive substring matches.
        /// Any other mode compares the whole DisplayName for ordinal equality.
        /// </summary>
        private readonly SearchMode m_searchMode;

        public ApplicationRemover(string applicationName, SearchMode searchMode, ILogger logger)
        {
            m_applicationName = applicationName;
            m_logger = logger;
            m_searchMode = searchMode;
        }

        public override StepState Execute()
        {
            m_logger.LogMessage(Description);
            try
            {

                // ToList forces the lazy registry scan to finish for both paths, logging every
                // match, before any uninstaller is started.
                var quietUninstallStrings = FindQuietUninstallStrings(m_applicationName, UNINSTALL_KEY_PATH_64).ToList();
                quietUninstallStrings = quietUninstallStrings.Concat(FindQuietUninstallStrings(m_applicationName, UNINSTALL_KEY_PATH_32).ToList()).ToList();
                // A matching entry without a QuietUninstallString contributes null, so the step
                // counts as found only when at least one match has a command.
                if (quietUninstallStrings.Any(quietUninstallString => quietUninstallString != null))
                {
                    foreach (var quietUninstallString in quietUninstallStrings)
                    {
                        // Commands run one after another. If one fails, ExecuteCmd throws, the
                        // remaining commands are skipped, and the catch below returns Failed.
                        ExecuteCmd(quietUninstallString);
                        m_logger.LogFormated("Execute cmd {0}", quietUninstallString);
                    }

                    m_logger.LogFormated("{0} application is removed", m_applicationName);
                    return new StepState(ExecutionState.Ok, "");
                }
                string message = "Application uninstaller of " + m_applicationName + " not found. Uninstall it with Windows uninstaller if it's installed";
                m_logger.LogMessage(message);
                return new StepState(ExecutionState.Warning, message);                
            }


            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed, exception.Message);
            }
        }

        private void ExecuteCmd(string quietUninstallString)
        {
            var processInfo = new ProcessStartInfo();
            processInfo.FileName = CMD;
            // cmd.exe with /C runs the stored command line and then exits, so the process exit
            // code checked below is that of the command.
            processInfo.Arguments = CMD_DEFAULT_ARGUMENT + quietUninstallString;
            processInfo.UseShellExecute = true;
            processInfo.CreateNoWindow = true;
            processInfo.WindowStyle = ProcessWindowStyle.Hidden;

            using (Process p = Process.Start(processInfo))
            {
                if (p == null)
                {
                    m_logger.LogMessage("The application " + m_applicationName + " cannot be removed");
                    throw new Exception("ApplicationRemover : Null Process Exception");
                }
                // Waiting here keeps uninstallers strictly one at a time and makes the exit code
                // available. Any code other than 0 is treated as failure.
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    m_logger.LogMessage("The application " + m_applicationName + " cannot be removed");
                    throw new Exception(
                        "ApplicationRemover : The application uninstallation does not end correctly");
                }
            }
        }


        /// <summary>
        /// This iterator runs only when enumerated. It walks each subkey of the given path and
        /// yields the QuietUninstallString of every subkey whose DisplayName matches, skipping
        /// subkeys without a DisplayName. If the path cannot be opened, that is logged and nothing
        /// is yielded.
        /// </summary>
        private IEnumerable<string> FindQuietUninstallStrings(string appName, string uninstallKeypath)
        {
            var uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallKeypath);
            if (uninstallKey != null)
            {
                foreach (var subkeyName in uninstallKey.GetSubKeyNames())
                {
                    var key = Registry.LocalMachine.OpenSubKey(uninstallKeypath + subkeyName);
                    if (key != null)
                    {
                        object displayName = key.GetValue(DISPLAY_KEY);
                        if (displayName != null)
                        {

                            Console.WriteLine(displayName.ToString());
                            if (m_searchMode == SearchMode.Contains ? displayName.ToString().Contains(appName) : displayName.ToString().Equals(appName))
                            {
                                m_logger.LogFormated("Application {0} will be deleted", displayName.ToString());
                                yield return (string)key.GetValue(QUIET_UNINSTALL_KEY);
                                // In Equals mode the scan of this path stops at the first match,
                                // so each of the two paths contributes at most one command.
                                // Contains mode collects every match.
                                if (m_searchMode == SearchMode.Equals) break;
                            }

                        }
                    }
                }
            }
            else
            {
                m_logger.LogMessage("Unable to open Key " + uninstallKeypath);
            }

        }

        public override string Description 
        {
            get
            {
                if (m_searchMode == SearchMode.Contains)
                {
                    return string.Format("Uninstall application(s) which contain \"{0}\".", m_applicationName);
                }
                return string.Format("Uninstall application \"{0}\".", m_applicationName);
            }
        }
    }
}
