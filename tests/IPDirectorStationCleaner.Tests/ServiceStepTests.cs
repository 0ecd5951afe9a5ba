/*
 * Checks the service steps against stub services kept as files in the fixture's service folder,
 * where a file's text is the service's state. Stopping a running service and then uninstalling it
 * both end Ok; stopping a stopped service or deleting a missing one ends Warning.
 */
using System.IO;
using IPDirectorStationCleaner.RemoverStep;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class ServiceStepTests
    {
        private readonly StationFixture m_Station;

        public ServiceStepTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void ServiceIsStoppedThenUninstalled()
        {
            var service = Path.Combine(m_Station.ServiceFolder, "IpdTestService");
            // The sc.exe stub found first on PATH reads this text as the service's state.
            File.WriteAllText(service, "RUNNING");

            Assert.Equal(ExecutionState.Ok, m_Station.Step("Stop service \"IpdTestService\".").Execute().ExecutionState);
            // Trim removes any line ending the stub writes after the new state.
            Assert.Equal("STOPPED", File.ReadAllText(service).Trim());
            Assert.Equal(ExecutionState.Ok, m_Station.Step("Uninstall service \"IpdTestService\".").Execute().ExecutionState);
            Assert.False(File.Exists(service));
        }

        [Fact]
        public void StoppedOrMissingServiceEndsWarning()
        {
            var service = Path.Combine(m_Station.ServiceFolder, "IpdTestService");
            File.WriteAllText(service, "STOPPED");

            Assert.Equal(ExecutionState.Warning, m_Station.Step("Stop service \"IpdTestService\".").Execute().ExecutionState);
            Assert.Equal(ExecutionState.Warning, m_Station.Step("Uninstall service \"IpdMissingService\".").Execute().ExecutionState);
            // Removed by hand because the shared station outlives this test.
            File.Delete(service);
        }
    }
}
