/*
 * Shared base for file, folder and registry key entries: a named element with a required path and
 * a deletemode string.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ItemToDeleteElement : NamedElement
    {
        [ConfigurationProperty("path", IsRequired = true)]
        public string Path
        {
            get { return (string)this["path"]; }
        }

        /// <summary>
        /// Defaults to "Delete" and stays a plain string, with no parsing into the DeleteMode enum.
        /// </summary>
        [ConfigurationProperty("deletemode", DefaultValue = "Delete")]
        public string DeleteMode
        {
            get { return (string)this["deletemode"]; }
        }
    }
}
