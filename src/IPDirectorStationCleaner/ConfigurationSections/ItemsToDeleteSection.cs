/*
 * Configuration section that groups the folders, files and registry keys to delete, each as a
 * keyed collection of ItemToDeleteElement subtypes. The attribute strings are the XML element
 * names, so the config file must use the same casing.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ItemsToDeleteSection : ConfigurationSection
    {
        [ConfigurationProperty("Folders")]
        public FolderElementCollection Folders
        {
            get { return (FolderElementCollection)this["Folders"]; }
        }

        [ConfigurationProperty("Files")]
        public FileElementCollection Files
        {
            get { return (FileElementCollection)this["Files"]; }
        }

        [ConfigurationProperty("RegistryKeys")]
        public RegistryKeyElementCollection RegistryKeys
        {
            get { return (RegistryKeyElementCollection)this["RegistryKeys"]; }
        }
    }
}
