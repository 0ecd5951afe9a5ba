/*
 * Runs sc.exe with a command and the quoted service name, waits for it to exit and maps its exit
 * code to a step state: 0 is Ok, codes that DescribeWarning recognises are Warning, any other code
 * is Failed. A process that cannot be started, or any exception, ends as Failed with the
 * exception's message. Every outcome is logged after the step's Description. Subclasses supply the
 * command and Description and may add warning codes, calling the base DescribeWarning to keep the
 * missing-service case.
 */
using System;
using System.Diagnostics;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    /// <summary>
    ///     Step that runs a command of Windows' sc.exe on a service and reads its exit code
    /// </summary>
    public abstract class ServiceControlStep : RemoverStep
    {
        private const string SC = "sc.exe";
        private const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;

        private readonly string m_command;
        private readonly string m_serviceName;
        private readonly ILogger m_logger;

        protected ServiceControlStep(string command, string serviceName, ILogger logger)
        {
            m_command = command;
            m_serviceName = serviceName;
            m_logger = logger;
        }

        protected string ServiceName
        {
            get { return m_serviceName; }
        }

        public override StepState Execute()
        {
            m_logger.LogMessage(Description);
            try
            {
                var processInfo = new ProcessStartInfo(SC);
                // E.g. command "stop" and service IpdTestService give the arguments stop
                // "IpdTestService"; the quotes keep a name with spaces as one argument.
                processInfo.Arguments = string.Format("{0} \"{1}\"", m_command, m_serviceName);
                processInfo.UseShellExecute = true;
                processInfo.CreateNoWindow = true;
                processInfo.WindowStyle = ProcessWindowStyle.Hidden;

                using (Process p = Process.Start(processInfo))
                {
                    // Process.Start may return null; throwing here sends that case to the catch
                    // below, which reports Failed.
                    if (p == null)
                    {
                        throw new Exception("ServiceControlStep : Null Process Exception");
                    }

                    // Blocks with no timeout until sc.exe exits.
                    p.WaitForExit();
                    if (p.ExitCode == 0)
                    {
                        m_logger.LogFormated("sc {0} of service {1} succeeded", m_command, m_serviceName);
                        return new StepState(ExecutionState.Ok, "");
                    }

                    var warningMessage = DescribeWarning(p.ExitCode);
                    if (warningMessage != null)
                    {
                        m_logger.LogMessage(warningMessage);
                        return new StepState(ExecutionState.Warning, warningMessage);
                    }

                    var message = string.Format("sc {0} of service {1} failed with exit code {2}", m_command, m_serviceName, p.ExitCode);
                    m_logger.LogMessage(message);
                    return new StepState(ExecutionState.Failed, message);
                }
            }
            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed, exception.Message);
            }
        }

        /// <summary>
        ///     Message of an exit code that means there is nothing to do, or null
        /// </summary>
        protected virtual string DescribeWarning(int exitCode)
        {
            // Code 1060 means the service is not installed, so there is nothing for the command to
            // do.
            if (IsExitCode(exitCode, ERROR_SERVICE_DOES_NOT_EXIST))
            {
                return string.Format("Service {0} does not exist", m_serviceName);
            }
            return null;
        }

        /// <summary>
        ///     Outside Windows (Mono) an exit code keeps only its low byte: 1060 is read as 36
        /// </summary>
        protected static bool IsExitCode(int exitCode, int expectedExitCode)
        {
            // E.g. expected 1060: 1060 & 0xFF = 0x24 = 36, so exit codes 1060 and 36 both match
            // and any other code does not.
            return exitCode == expectedExitCode || exitCode == (expectedExitCode & 0xFF);
        }
    }
}
