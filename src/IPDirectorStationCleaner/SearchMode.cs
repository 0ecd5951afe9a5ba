/*
 * Matching modes; the member name Equals matches the searchmode attribute's default string.
 */
namespace IPDirectorStationCleaner
{
    public enum SearchMode
    {
        Equals,
        Contains
    }
}
