/*
 * Two removal actions; Uninstall is 0, so it is default(RemoverAction).
 */
namespace IPDirectorStationCleaner
{
    public enum RemoverAction
    {
        Uninstall,
        Stop
    }
}
