/*
 * Keyed collection of FileElement entries, each read from a <File> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (FileElement), AddItemName = "File", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class FileElementCollection : NamedElementCollection<FileElement>
    {
        /// <summary>
        /// Must stay equal to AddItemName in the attribute above, since a BasicMap collection
        /// recognizes its items by ElementName.
        /// </summary>
        private const string ELEMENT_NAME = "File";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
