/*
 * Configuration section that lists the services, applications and RSA keys to uninstall. Services
 * and Applications share their collection types with ItemsToStopSection.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ItemsToUninstallSection : ConfigurationSection
    {
        [ConfigurationProperty("Services")]
        public ServiceElementCollection Services
        {
            get { return (ServiceElementCollection)this["Services"]; }
        }

        [ConfigurationProperty("Applications")]
        public ApplicationElementCollection Applications
        {
            get { return (ApplicationElementCollection)this["Applications"]; }
        }

        /// <summary>
        /// The XML element is "RSAKeys", written in upper case, and the indexer key has to match
        /// this attribute string, not the property name RsaKeys.
        /// </summary>
        [ConfigurationProperty("RSAKeys")]
        public RsaKeyElementCollection RsaKeys
        {
            get { return (RsaKeyElementCollection)this["RSAKeys"]; }
        }        
    }
}
