/*
 * Deletes a service through sc.exe "delete"; only the base missing-service code ends as Warning,
 * and other non-zero codes end Failed.
 */
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class ServiceUninstaller : ServiceControlStep
    {
        public ServiceUninstaller(string serviceName, ILogger logger)
            : base("delete", serviceName, logger)
        {
        }

        public override string Description
        {
            get { return string.Format("Uninstall service \"{0}\".", ServiceName); }
        }
    }
}
