namespace IPDirectorStationCleaner.ConfigurationSections
{
    public class ApplicationElement : NamedElement
    {
    }
}
