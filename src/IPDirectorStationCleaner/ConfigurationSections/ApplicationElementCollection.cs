/*
 * Keyed collection of ApplicationElement entries, each read from an <Application> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (ApplicationElement), AddItemName = ELEMENT_NAME,
         CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class ApplicationElementCollection : NamedElementCollection<ApplicationElement>
    {
        /// <summary>
        /// This one constant feeds both AddItemName and ElementName, so the two cannot name
        /// different tags; BasicMap collections recognize items by ElementName.
        /// </summary>
        protected const string ELEMENT_NAME = "Application";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
