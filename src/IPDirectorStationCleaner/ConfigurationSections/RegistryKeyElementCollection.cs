/*
 * Keyed collection of RegistryKeyElement entries, each read from a <RegistryKey> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (RegistryKeyElement), AddItemName = "RegistryKey", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class RegistryKeyElementCollection : NamedElementCollection<RegistryKeyElement>
    {
        /// <summary>
        /// Must stay equal to AddItemName in the attribute above, since a BasicMap collection
        /// recognizes its items by ElementName.
        /// </summary>
        private const string ELEMENT_NAME = "RegistryKey";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
