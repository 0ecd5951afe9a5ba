/*
 * Application entry that adds a searchmode attribute to the named element and reads it as a raw
 * string.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ApplicationElement : NamedElement
    {
        /// <summary>
        /// When the attribute is absent, the value is "Equals".
        /// </summary>
        [ConfigurationProperty("searchmode", DefaultValue = "Equals")]
        public string SearchMode
        {
            get { return (string)this["searchmode"]; }
        }
    }
}
