/*
 * Configuration section that holds only a RegistryKeys collection, of the same collection type
 * that ItemsToDeleteSection uses.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    internal class ApplicationRegistryKeyToDeleteSection : ConfigurationSection
    {
        [ConfigurationProperty("RegistryKeys")]
        public RegistryKeyElementCollection RegistryKeys
        {
            get { return (RegistryKeyElementCollection)this["RegistryKeys"]; }
        }
    }
}
