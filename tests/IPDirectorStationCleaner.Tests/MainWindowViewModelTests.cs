/*
 * Runs the whole configuration through the view model's command and checks that each row ends with
 * the state and message of the last event raised for its step. A test handler records those events
 * by Guid while the command runs on its background task, and the test polls CanExecute for up to
 * 60 seconds to learn when the run is over.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using IPDirectorStationCleaner.GUI;
using IPDirectorStationCleaner.RemoverStep;
using Xunit;

namespace IPDirectorStationCleaner.Tests
{
    [Collection("Station")]
    public class MainWindowViewModelTests
    {
        private readonly StationFixture m_Station;

        public MainWindowViewModelTests(StationFixture station)
        {
            m_Station = station;
        }

        [Fact]
        public void RowsFollowTheirStepsWhenTheCommandRunsThemAll()
        {
            var viewModel = new MainWindowViewModel(m_Station.Repository, m_Station.Remover);
            viewModel.Init();
            var steps = m_Station.Repository.GetStepsFromConfig().ToList();
            Assert.Equal(steps.Select(step => step.Description), viewModel.Steps.Select(row => row.Description));
            Assert.All(viewModel.Steps, row => Assert.Equal(ExecutionState.Waiting, row.State));

            var results = new Dictionary<Guid, StepState>();
            StepExecutionStateChanged handler = args => results[args.StepGuid] = args.StepState;
            m_Station.Remover.eStepExecutionStateChanged += handler;
            viewModel.RemoveAllCommand.Execute(null);
            // Holds at once because the running flag is set before the task starts.
            Assert.False(viewModel.RemoveAllCommand.CanExecute(null));
            var watch = Stopwatch.StartNew();
            while (!viewModel.RemoveAllCommand.CanExecute(null) && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(50);
            }
            m_Station.Remover.eStepExecutionStateChanged -= handler;

            Assert.True(viewModel.RemoveAllCommand.CanExecute(null));
            foreach (var row in viewModel.Steps)
            {
                // Every row needs a recorded event, or the dictionary lookup throws; the last
                // recorded state must be a final one, not Running.
                Assert.NotEqual(ExecutionState.Running, results[row.Guid].ExecutionState);
                Assert.Equal(results[row.Guid].ExecutionState, row.State);
                Assert.Equal(results[row.Guid].Message, row.Message);
            }
        }
    }
}
