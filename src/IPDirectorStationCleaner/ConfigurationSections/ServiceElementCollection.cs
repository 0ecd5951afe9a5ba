/*
 * Keyed collection of ServiceElement entries, each read from a <Service> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (ServiceElement), AddItemName = "Service", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class ServiceElementCollection : NamedElementCollection<ServiceElement>
    {
        /// <summary>
        /// Must stay equal to AddItemName in the attribute above, since a BasicMap collection
        /// recognizes its items by ElementName.
        /// </summary>
        private const string ELEMENT_NAME = "Service";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
