/*
 * Immutable event data pairing a step's Guid with the state it has just entered. MainRemover
 * raises one for each state change.
 */
using System;
using IPDirectorStationCleaner.RemoverStep;

namespace IPDirectorStationCleaner
{
    public class StepExecutionStatusChangedEventArgs : EventArgs
    {
        private readonly Guid m_StepGuid;
        private readonly StepState m_StepState;

        public StepExecutionStatusChangedEventArgs(Guid stepGuid, StepState stepState)
        {
            m_StepGuid = stepGuid;
            m_StepState = stepState;
        }

        public Guid StepGuid
        {
            get { return m_StepGuid; }
        }

        public StepState StepState
        {
            get { return m_StepState; }
        }
    }
}
