/*
 * Checks the key-removal step on a container file placed in the fixture's key folder: the first
 * run removes the file and ends Ok, and a second run finds nothing and ends Warning.
 */
using System.IO;
using IPDirectorStationCleaner.RemoverStep;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class RsaKeyRemoverTests
    {
        private readonly StationFixture m_Station;

        public RsaKeyRemoverTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void KeyContainerIsRemovedAndThenEndsWarning()
        {
            // The fixture points RSA_KEY_CONTAINER_FOLDER at this folder.
            var container = Path.Combine(m_Station.RsaKeyFolder, "IpdTestKey");
            File.WriteAllText(container, "key");
            var step = m_Station.Step("Remove key \"IpdTestKey\".");

            Assert.Equal(ExecutionState.Ok, step.Execute().ExecutionState);
            Assert.False(File.Exists(container));
            Assert.Equal(ExecutionState.Warning, step.Execute().ExecutionState);
        }
    }
}
