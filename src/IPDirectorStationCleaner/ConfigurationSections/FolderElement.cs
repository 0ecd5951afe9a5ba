/*
 * Folder entry that adds nothing to the path and deletemode attributes it inherits.
 */
namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class FolderElement : ItemToDeleteElement
    {
    }
}
