/*
 * Generic base for the keyed configuration collections. It creates items of type T and keys them
 * by Name, so each subclass only supplies its child element name.
 */
using System.Configuration;

namespace IPDirectorStationCleaner.ConfigurationSections
{
    public abstract class NamedElementCollection<T> :
        ConfigurationElementCollection where T : NamedElement, new()
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // An element that is not a T gets a new object as its key. That key equals no other
            // key, so it cannot replace a named entry.
            T namedElement = element as T;

            if (namedElement == null)
                return new object();
            return namedElement.Name;
        }
    }
}
