/*
 * Configuration section that lists the services and applications to stop, using the same
 * collection types as ItemsToUninstallSection.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ItemsToStopSection : ConfigurationSection
    {
        [ConfigurationProperty("Services")]
        public ServiceElementCollection Services
        {
            get { return (ServiceElementCollection)this["Services"]; }
        }

        /// <summary>
        /// Each application entry carries a searchmode attribute that defaults to "Equals".
        /// </summary>
        [ConfigurationProperty("Applications")]
        public ApplicationElementCollection Applications
        {
            get { return (ApplicationElementCollection)this["Applications"]; }
        }
    }
}
