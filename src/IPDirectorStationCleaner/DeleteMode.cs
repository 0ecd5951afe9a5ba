/*
 * Deletion modes; the member name Delete matches the deletemode attribute's default string.
 */
namespace IPDirectorStationCleaner
{
    public enum DeleteMode
    {
        Delete,
        Clean
    }
}
