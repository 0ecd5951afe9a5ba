/*
 * Runs the configured removal steps in order and reports progress through one event. Every step is
 * first announced as Waiting; then, one at a time, each is announced as Running and finally with
 * the state its Execute returned. Listeners match events to steps by Guid, which works because the
 * repository returns the same step instances on every call.
 */
using IPDirectorStationCleaner.RemoverStep;
using System;

namespace IPDirectorStationCleaner
{
    /// <summary>
    ///     Main class that remove iPD Station elements
    /// </summary>
    public class MainRemover
    {
        private readonly StepRepository m_StepRepository;

        public MainRemover(StepRepository stepRepository)
        {
            m_StepRepository = stepRepository;
        }

        public event StepExecutionStateChanged eStepExecutionStateChanged;

        /// <summary>
        ///     Launch elements deletion
        /// </summary>
        public void RemoveAll()
        {
            // All steps are set to Waiting before any of them runs, so a listener still showing
            // results from an earlier run sees them cleared first.
            ResetSteps();

            foreach (var step in m_StepRepository.GetStepsFromConfig())
            {
                //Notify step has started
                var stepState = new StepState(ExecutionState.Running, string.Empty);
                var stepStatusChangedEventParam = new StepExecutionStatusChangedEventArgs(step.Guid, stepState);
                // Handlers run synchronously on the calling thread, before the step executes.
                OnEStepExecutionStateChanged(stepStatusChangedEventParam);

                // Execute deletion
                var executionResult = step.Execute();

                //Notify step result
                var stepExecutionStatusChangedEventArgs = new StepExecutionStatusChangedEventArgs(step.Guid, executionResult);
                // A step that returns Failed does not stop the loop; the next configured step
                // still runs.
                OnEStepExecutionStateChanged(stepExecutionStatusChangedEventArgs);
            }
        }

        protected virtual void OnEStepExecutionStateChanged(StepExecutionStatusChangedEventArgs args)
        {
            if (eStepExecutionStateChanged != null)
            {
                eStepExecutionStateChanged(args);
            }
        }

        private void ResetSteps()
        {
            var steps = m_StepRepository.GetStepsFromConfig();
            foreach (var step in steps)
            {
                var stepState = new StepState(ExecutionState.Waiting, string.Empty);
                OnEStepExecutionStateChanged(new StepExecutionStatusChangedEventArgs(step.Guid, stepState));
            }
        }
    }
}
