/*
 * Keyed collection of FolderElement entries, each read from a <Folder> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (FolderElement), AddItemName = "Folder", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class FolderElementCollection : NamedElementCollection<FolderElement>
    {
        /// <summary>
        /// Must stay equal to AddItemName in the attribute above, since a BasicMap collection
        /// recognizes its items by ElementName.
        /// </summary>
        private const string ELEMENT_NAME = "Folder";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
