/*
 * Stops a service through sc.exe "stop"; a service that is not running, like one that does not
 * exist, ends as Warning instead of Failed.
 */
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class ServiceStopper : ServiceControlStep
    {
        private const int ERROR_SERVICE_NOT_ACTIVE = 1062;

        public ServiceStopper(string serviceName, ILogger logger)
            : base("stop", serviceName, logger)
        {
        }

        protected override string DescribeWarning(int exitCode)
        {
            // Checked before the base case; 1062 & 0xFF = 38, so an exit code of 38 also gives
            // this warning.
            if (IsExitCode(exitCode, ERROR_SERVICE_NOT_ACTIVE))
            {
                return string.Format("Service {0} is not started", ServiceName);
            }
            return base.DescribeWarning(exitCode);
        }

        public override string Description
        {
            get { return string.Format("Stop service \"{0}\".", ServiceName); }
        }
    }
}
