/*
 * Stop step that kills every running process with the configured name. It reports Ok when at least
 * one process was killed, Warning when none was running, and Failed when listing or killing
 * throws.
 */
using System;
using IPDirectorStationCleaner.Logging;
using System.Diagnostics;

namespace IPDirectorStationCleaner.RemoverStep
{
    class ApplicationStopper : RemoverStep
    {
        private readonly string m_applicationName;
        private readonly ILogger m_logger;

        public ApplicationStopper(string applicationName, ILogger logger)
        {
            m_applicationName = applicationName;
            m_logger = logger;
        }

        public override StepState Execute()
        {
            m_logger.LogMessage(Description);
            try
            {
                return KillAllProcessesByName();
            }
            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed, exception.Message);
            }
        }

        private StepState KillAllProcessesByName()
        {
            // Processes are matched by the name Windows reports for them, without the ".exe"
            // extension, so the configured name must omit it.
            var processes = Process.GetProcessesByName(m_applicationName);
            if (processes.Length > 0)
            {
                foreach (Process process in processes)
                {
                    m_logger.LogFormated("Kill process cmd {0}", process.ProcessName);
                    // If one Kill throws, the remaining processes are left running and Execute
                    // turns the exception into Failed.
                    process.Kill();
                }
                return new StepState(ExecutionState.Ok, "");
            }
            m_logger.LogFormated("No process name  {0}", m_applicationName);
            return new StepState(ExecutionState.Warning, "Application " + m_applicationName + " was not running");
        }

        public override string Description 
        {
            get { return string.Format("Stop application  \"{0}\".", m_applicationName); }
        }
    }
}
