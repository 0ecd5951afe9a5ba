/*
 * Immutable result of one step run: its execution state and a message, which ServiceControlStep
 * leaves empty on success and fills with an explanation otherwise.
 */
namespace IPDirectorStationCleaner.RemoverStep
{
    public class StepState
    {
        private readonly ExecutionState m_ExecutionState;
        private readonly string m_Message;

        public StepState(ExecutionState executionState, string message)
        {
            m_ExecutionState = executionState;
            m_Message = message;
        }

        public ExecutionState ExecutionState
        {
            get { return m_ExecutionState; }
        }

        public string Message
        {
            get { return m_Message; }
        }
    }
}
