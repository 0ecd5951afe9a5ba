/*
 * Step that removes a named RSA key container by running aspnet_regiis.exe with -pz and the quoted
 * name. The tool is taken from the folder of the .NET Framework version the program runs on. Its
 * exit code maps to a state: 0 gives Ok, 1 gives Warning, and any other code gives Failed. Unlike
 * the other steps, this method has no catch, so exceptions from starting the process propagate out
 * of it.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using IPDirectorStationCleaner.Logging;
using System.IO;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class RsaKeyRemover : RemoverStep
    {
        private readonly string m_keyName;
        private readonly ILogger m_logger;

        public RsaKeyRemover(string keyName, ILogger logger)
        {
            m_keyName = keyName;
            m_logger = logger;
        }

        public override StepState Execute()
        {
            m_logger.LogMessage(Description);
            var processInfo = new ProcessStartInfo(GetFrameworkDirectory() + "aspnet_regiis.exe");
            processInfo.Arguments = "-pz " + QuoteArgument(m_keyName);
            processInfo.UseShellExecute = true;
            processInfo.CreateNoWindow = true;
            processInfo.WindowStyle = ProcessWindowStyle.Hidden;

            using (Process p = Process.Start(processInfo))
            {
                if (p == null)
                {
                    return new StepState(ExecutionState.Failed, "Processus to remove RSA key " + m_keyName + " cannot be launched");
                }
                
                    p.WaitForExit();
                    // Exit code 1 is read as "key does not exist"; it is the only non-zero code
                    // treated as a warning.
                    if (p.ExitCode == 1)
                    {
                        m_logger.LogMessage("The key " + m_keyName + " does not exist");
                        return new StepState(ExecutionState.Warning, "The key " + m_keyName + " does not exist");
                    }
                    if (p.ExitCode != 0)
                    {
                        m_logger.LogMessage("The key " + m_keyName + " cannot be removed");
                        return new StepState(ExecutionState.Failed, "The key " + m_keyName + " cannot be removed");
                    }
                
            }
            return new StepState(ExecutionState.Ok, "");
        }

        /// <summary>
        /// Quotes one argument for the Windows command-line parser. Backslashes before a quote are
        /// doubled and the quote is escaped, and trailing backslashes are doubled so they do not
        /// escape the closing quote. For example, a"b becomes "a\"b" and C:\k\ becomes "C:\k\\";
        /// null or empty input gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }

            var escaped = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        private static string GetFrameworkDirectory()
        {
            var dotNetFrameworkKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NetFramework", false);
            if (dotNetFrameworkKey == null)
            {
                // Without this key, Execute starts the bare file name aspnet_regiis.exe.
                return string.Empty;
            }

            string installRoot = dotNetFrameworkKey.GetValue("InstallRoot").ToString();
            // framework version format v{0}.{1}.{2}  
            // {0} is major version
            // {1} is minor version
            // {2} is build version
            string frameworkVersionName = string.Format("v{0}.{1}.{2}\\",
                            Environment.Version.Major,
                            Environment.Version.Minor,
                            Environment.Version.Build);
            // The running runtime's Environment.Version picks the folder; for example, 4.0.30319
            // gives "v4.0.30319\". The trailing backslash lets Execute append the exe name
            // directly.
            return Path.Combine(installRoot, frameworkVersionName);
        }
        public override string Description 
        {
            get { return string.Format("Remove key \"{0}\".", m_keyName); }
        }
    }
}
