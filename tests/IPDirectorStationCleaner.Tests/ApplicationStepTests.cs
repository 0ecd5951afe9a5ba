/*
 * Checks the application steps on the test station: stopping an application by process name, and
 * uninstalling applications listed under the machine's Uninstall registry key by exact or partial
 * display name. Each registered entry is a real key whose quiet uninstall command deletes a marker
 * file, so a missing file shows that the uninstaller ran. The finally block removes every test
 * key, even after a failed assertion.
 */
using System.Diagnostics;
using System.IO;
using IPDirectorStationCleaner.RemoverStep;
using Microsoft.Win32;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class ApplicationStepTests
    {
        private const string UNINSTALL_KEY_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

        private readonly StationFixture m_Station;

        public ApplicationStepTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void RunningApplicationIsKilledByNameAndThenEndsWarning()
        {
            var program = Path.Combine(m_Station.Root, "ipdtestapp");
            // /bin/sleep copied under a new name gives a process named ipdtestapp that only waits;
            // this needs a Unix-like host.
            File.Copy("/bin/sleep", program, true);
            // The double space is part of the configured description, and Step needs an exact
            // match.
            var step = m_Station.Step("Stop application  \"ipdtestapp\".");

            using (var process = Process.Start(program, "60"))
            {
                Assert.Equal(ExecutionState.Ok, step.Execute().ExecutionState);
                // The step is expected to end the process, so it exits long before its 60 seconds
                // are up.
                Assert.True(process.WaitForExit(10000));
            }
            // With no such process left, the second run ends as Warning.
            Assert.Equal(ExecutionState.Warning, step.Execute().ExecutionState);
        }

        [Fact]
        public void ApplicationIsUninstalledWhenItsDisplayNameMatchesTheSearchMode()
        {
            var viewerPlus = Register("IpdTestViewerPlusKey", "IpdTestViewer Plus");
            var toolPro = Register("IpdTestToolProKey", "IpdTestTool Pro");
            var toolLite = Register("IpdTestToolLiteKey", "IpdTestTool Lite");
            var equalsStep = m_Station.Step("Uninstall application \"IpdTestViewer\".");
            var containsStep = m_Station.Step("Uninstall application(s) which contain \"IpdTestTool\".");
            try
            {
                // "IpdTestViewer Plus" is not an exact match, so the equals step finds nothing and
                // its marker file stays.
                Assert.Equal(ExecutionState.Warning, equalsStep.Execute().ExecutionState);
                Assert.True(File.Exists(viewerPlus));

                // Contains mode matches both "IpdTestTool Pro" and "IpdTestTool Lite" and runs
                // both uninstallers.
                Assert.Equal(ExecutionState.Ok, containsStep.Execute().ExecutionState);
                Assert.False(File.Exists(toolPro));
                Assert.False(File.Exists(toolLite));

                // With an exact match registered, the equals step removes only that one and still
                // leaves "IpdTestViewer Plus".
                var viewer = Register("IpdTestViewerKey", "IpdTestViewer");
                Assert.Equal(ExecutionState.Ok, equalsStep.Execute().ExecutionState);
                Assert.False(File.Exists(viewer));
                Assert.True(File.Exists(viewerPlus));
            }
            finally
            {
                foreach (var subKey in new[] { "IpdTestViewerPlusKey", "IpdTestToolProKey", "IpdTestToolLiteKey", "IpdTestViewerKey" })
                {
                    // With false, keys that are already gone or were never created do not throw.
                    Registry.LocalMachine.DeleteSubKeyTree(UNINSTALL_KEY_PATH + subKey, false);
                }
            }
        }

        /// <summary>
        ///     Registers an installed application whose quiet uninstaller deletes the file it returns
        /// </summary>
        private string Register(string subKey, string displayName)
        {
            // The marker file sits in Root, so the fixture's cleanup removes any that are left.
            var installedFile = Path.Combine(m_Station.Root, subKey + ".installed");
            File.WriteAllText(installedFile, displayName);
            using (var key = Registry.LocalMachine.CreateSubKey(UNINSTALL_KEY_PATH + subKey))
            {
                key.SetValue("DisplayName", displayName);
                key.SetValue("QuietUninstallString", "rm " + installedFile);
            }
            return installedFile;
        }
    }
}
