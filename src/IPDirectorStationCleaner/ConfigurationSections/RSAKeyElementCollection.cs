/*
 * Keyed collection of RsaKeyElement entries, each read from an <RSAKey> child element.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    [ConfigurationCollection(typeof (RsaKeyElement), AddItemName = ELEMENT_NAME, CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class RsaKeyElementCollection : NamedElementCollection<RsaKeyElement>
    {
        /// <summary>
        /// This one constant feeds both AddItemName and ElementName, so the tag is defined in one
        /// place.
        /// </summary>
        protected const string ELEMENT_NAME = "RSAKey";

        protected override string ElementName
        {
            get { return ELEMENT_NAME; }
        }
    }
}
