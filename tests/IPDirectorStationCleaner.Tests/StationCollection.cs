using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    /// <summary>
    ///     The tests share one station and the steps StepRepository keeps, so they run one after the other
    /// </summary>
    [CollectionDefinition("Station")]
    public class StationCollection : ICollectionFixture<StationFixture>
    {
    }
}
