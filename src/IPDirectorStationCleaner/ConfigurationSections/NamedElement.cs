/*
 * Configuration element with a required "name" attribute that serves as its key within a
 * collection.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class NamedElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }
    }
}
