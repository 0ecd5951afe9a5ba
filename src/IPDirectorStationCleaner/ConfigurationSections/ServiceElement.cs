/*
 * Service entry that carries only what NamedElement defines; its Name is its collection key.
 */
namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ServiceElement : NamedElement
    {
    }
}
