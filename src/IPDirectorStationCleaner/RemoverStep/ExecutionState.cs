/*
 * Step states that the light converter maps to brushes; Waiting is 0, so it is the default.
 */
namespace IPDirectorStationCleaner.RemoverStep
{
    public enum ExecutionState
    {
        Waiting,
        Running,
        Failed,
        Ok,
        Warning
    }
}
