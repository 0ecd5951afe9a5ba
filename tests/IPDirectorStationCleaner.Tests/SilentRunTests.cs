/*
 * Runs every configured step without the window and checks the results on disk, in the registry,
 * in the events and in the log. The first test creates the items the configuration names, then
 * expects the Logs folder and the settings file gone, the Cache folder emptied but kept, and the
 * test registry key removed. For each step it expects exactly three events, Waiting, Running and a
 * final state, and expects its description in the log after that of the step before. The second
 * test checks single steps on missing items and malformed registry paths.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IPDirectorStationCleaner.RemoverStep;
using Microsoft.Win32;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class SilentRunTests
    {
        private readonly StationFixture m_Station;

        public SilentRunTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void RemoveAllDeletesEveryConfiguredItemAndLogsEachStep()
        {
            var logs = Directory.CreateDirectory(Path.Combine(m_Station.Root, "Logs"));
            File.WriteAllText(Path.Combine(logs.FullName, "station.log"), "log");
            var cache = Directory.CreateDirectory(Path.Combine(m_Station.Root, "Cache"));
            File.WriteAllText(Path.Combine(cache.FullName, "cached.bin"), "cache");
            cache.CreateSubdirectory("Thumbnails");
            File.WriteAllText(Path.Combine(m_Station.Root, "settings.xml"), "<settings />");
            Registry.CurrentUser.CreateSubKey("Software\\IpdTestStation\\Settings").Close();
            // Only text written during this run is checked, since other tests append to the same
            // log file.
            var logLength = File.Exists(m_Station.LogFilePath) ? new FileInfo(m_Station.LogFilePath).Length : 0;
            var events = new List<StepExecutionStatusChangedEventArgs>();
            StepExecutionStateChanged handler = events.Add;
            m_Station.Remover.eStepExecutionStateChanged += handler;

            m_Station.Remover.RemoveAll();

            m_Station.Remover.eStepExecutionStateChanged -= handler;
            Assert.False(Directory.Exists(logs.FullName));
            // Cleaning keeps the folder but removes both its file and its subfolder.
            Assert.Empty(Directory.GetFileSystemEntries(cache.FullName));
            Assert.False(File.Exists(Path.Combine(m_Station.Root, "settings.xml")));
            // The configured key is the parent, so its Settings subkey must be removed along with
            // it.
            Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\IpdTestStation"));

            var log = File.ReadAllText(m_Station.LogFilePath).Substring((int)logLength);
            var position = 0;
            foreach (var step in m_Station.Repository.GetStepsFromConfig())
            {
                var states = events.Where(e => e.StepGuid == step.Guid).Select(e => e.StepState.ExecutionState).ToList();
                Assert.Equal(3, states.Count);
                Assert.Equal(ExecutionState.Waiting, states[0]);
                Assert.Equal(ExecutionState.Running, states[1]);
                Assert.Contains(states[2], new[] { ExecutionState.Ok, ExecutionState.Warning, ExecutionState.Failed });

                // Searching from the previous match checks order: if a description appears only
                // before the previous step's match, IndexOf returns -1.
                position = log.IndexOf(step.Description, position);
                Assert.True(position >= 0, "Not logged in order: " + step.Description);
            }
        }

        [Fact]
        public void MissingItemsEndWarningAndIncompleteOrUnknownRegistryPathsEndFailed()
        {
            var missing = Path.Combine(m_Station.Root, "missing");

            Assert.Equal(ExecutionState.Warning, new FileDeleter(missing, m_Station.Logger).Execute().ExecutionState);
            Assert.Equal(ExecutionState.Warning, new DirectoryDeleter(m_Station.Logger, missing).Execute().ExecutionState);
            Assert.Equal(ExecutionState.Warning, new RegistryKeyDeleter("HKCU\\Software\\IpdMissingKey", m_Station.Logger).Execute().ExecutionState);
            // A hive with no key path after it ends as Failed, as does an unknown hive prefix on
            // the next line.
            Assert.Equal(ExecutionState.Failed, new RegistryKeyDeleter("HKCU", m_Station.Logger).Execute().ExecutionState);
            Assert.Equal(ExecutionState.Failed, new RegistryKeyDeleter("HKXX\\Software\\IpdTestStation", m_Station.Logger).Execute().ExecutionState);
        }
    }
}
