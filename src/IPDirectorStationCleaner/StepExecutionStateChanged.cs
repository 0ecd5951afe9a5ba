/*
 * Callback signature for step state changes, passing a StepExecutionStatusChangedEventArgs.
 */
namespace IPDirectorStationCleaner
{
    public delegate void StepExecutionStateChanged(StepExecutionStatusChangedEventArgs args);
}
