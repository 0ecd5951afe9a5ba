/*
 * Turns configuration elements into step objects, with one CreateStep overload per element type.
 * For applications and services, an action argument chooses between a stop step and an uninstall
 * step. Mode strings read from configuration are parsed here, with fallbacks.
 */
using System;
using IPDirectorStationCleaner.ConfigurationSections;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    class RemoverStepFactory
    {
        private readonly ILogger m_logger;

        public RemoverStepFactory(ILogger logger)
        {
            m_logger = logger;
        }

        public IRemoverStep CreateStep(FolderElement folderElement)
        {
            return new DirectoryDeleter(m_logger, folderElement.Path,DefineDeleteMode(folderElement.DeleteMode));
        }

        public IRemoverStep CreateStep(FileElement fileElement)
        {
            return new FileDeleter(fileElement.Path, m_logger);
        }

        /// <summary>
        /// The action defaults to Uninstall. Any value other than Uninstall or Stop throws
        /// NotImplementedException while the step list is being built, not when the steps run.
        /// </summary>
        public IRemoverStep CreateStep(ApplicationElement applicationElement, RemoverAction action = RemoverAction.Uninstall)
        {
            switch (action)
            {
                case RemoverAction.Uninstall:
                    return new ApplicationRemover(applicationElement.Name,DefineSearchMode(applicationElement.SearchMode), m_logger);
                case RemoverAction.Stop:
                    return new ApplicationStopper(applicationElement.Name, m_logger);
                default:
                    throw new NotImplementedException();
            }
        }

        public IRemoverStep CreateStep(ServiceElement serviceElement, RemoverAction action = RemoverAction.Uninstall)
        {
            switch (action)
            {
                case RemoverAction.Uninstall:
                    return new ServiceUninstaller(serviceElement.Name, m_logger);
                case RemoverAction.Stop:
                    return new ServiceStopper(serviceElement.Name, m_logger);
                default:
                    throw new NotImplementedException();
            }
        }

        public IRemoverStep CreateStep(RsaKeyElement rsaKeyElement)
        {
            return new RsaKeyRemover(rsaKeyElement.Name,m_logger);
        }

        public IRemoverStep CreateStep(RegistryKeyElement registryKeyElement)
        {
            return new RegistryKeyDeleter(registryKeyElement.Path, m_logger);
        }

        /// <summary>
        /// Parsing ignores case, and null or unknown text falls back to Equals. For example,
        /// "contains" gives Contains, while "partial" gives an exact-match search.
        /// </summary>
        private static SearchMode DefineSearchMode(string searchModeString)
        {
            SearchMode searchMode;
            return Enum.TryParse(searchModeString, true, out searchMode) ? searchMode : SearchMode.Equals;
        }

        /// <summary>
        /// The same rule applies here: any text that does not parse as a DeleteMode, including
        /// null, means the whole folder is deleted.
        /// </summary>
        private static DeleteMode DefineDeleteMode(string deleteModeString)
        {
            DeleteMode deleteMode;
            return Enum.TryParse(deleteModeString, true, out deleteMode) ? deleteMode : DeleteMode.Delete;
        }
    }
}
