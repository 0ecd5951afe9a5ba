/*
 * Checks that the repository turns the test configuration into steps whose descriptions come out
 * exactly in this order, one per configured item. Folder and file paths are built from the
 * fixture's Root, so the configured entries must resolve inside the station folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class StepRepositoryTests
    {
        private readonly StationFixture m_Station;

        public StepRepositoryTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void ConfigurationSectionsBecomeStepsInOrder()
        {
            var expected = new[]
            {
                "Stop service \"IpdTestService\".",
                "Uninstall service \"IpdTestService\".",
                "Uninstall service \"IpdMissingService\".",
                "Stop application  \"ipdtestapp\".",
                "Uninstall application \"IpdTestViewer\".",
                "Uninstall application(s) which contain \"IpdTestTool\".",
                "Remove key \"IpdTestKey\".",
                string.Format("Delete folder located at \"{0}\".", Path.Combine(m_Station.Root, "Logs")),
                string.Format("Clean folder located at \"{0}\".", Path.Combine(m_Station.Root, "Cache")),
                string.Format("Delete file located at \"{0}\".", Path.Combine(m_Station.Root, "settings.xml")),
                "Remove registry key  \"HKCU\\Software\\IpdTestStation\"."
            };

            // Assert.Equal on sequences compares element by element, so order, count and exact
            // text, double spaces included, all matter.
            Assert.Equal(expected, m_Station.Repository.GetStepsFromConfig().Select(step => step.Description));
        }
    }
}
