/*
 * Builds the ordered list of removal steps from the ItemsToStop, ItemsToUninstall and
 * ItemsToDelete configuration sections and caches it for the life of the process. Every caller
 * gets the same step instances, and therefore the same Guids. Progress events and the steps they
 * refer to stay matched across calls because of this.
 */
using System.Collections.Generic;
using System.Configuration;
using IPDirectorStationCleaner.ConfigurationSections;
using IPDirectorStationCleaner.Logging;
using IPDirectorStationCleaner.RemoverStep;
using System.Linq;

namespace IPDirectorStationCleaner
{
    /// <summary>
    /// Create remover steps from configuration
    /// </summary>
    public class StepRepository
    {
        private readonly ILogger m_Logger;

        public StepRepository(ILogger logger)
        {
            m_Logger = logger;
        }

        /// <summary>
        /// The cache is static, so the first call on any instance builds the list and later calls,
        /// even through other instances, return it unchanged. All steps keep the logger of the
        /// instance that built them.
        /// </summary>
        private static List<IRemoverStep> s_cachedRemoverSteps;

        public IEnumerable<IRemoverStep> GetStepsFromConfig()
        {
            if (s_cachedRemoverSteps == null)
            {
                var itemsToStopSection = (ItemsToStopSection) ConfigurationManager.GetSection("ItemsToStop");
                var itemsToDeleteSection = (ItemsToDeleteSection) ConfigurationManager.GetSection("ItemsToDelete");
                var itemsToUninstallSection = (ItemsToUninstallSection)ConfigurationManager.GetSection("ItemsToUninstall");

                var stepFactory = new RemoverStepFactory(m_Logger);
                // The AddRange order below is the run order. Services are stopped and then
                // uninstalled, applications are stopped and then uninstalled, and then RSA keys,
                // folders, files and registry keys are removed.
                s_cachedRemoverSteps = new List<IRemoverStep>();

                //Build step list
                s_cachedRemoverSteps.AddRange(itemsToStopSection.Services.Cast<ServiceElement>().Select(serviceElement => stepFactory.CreateStep(serviceElement, RemoverAction.Stop)));
                s_cachedRemoverSteps.AddRange(itemsToUninstallSection.Services.Cast<ServiceElement>().Select(serviceElement => stepFactory.CreateStep(serviceElement, RemoverAction.Uninstall)));
                s_cachedRemoverSteps.AddRange(itemsToStopSection.Applications.Cast<ApplicationElement>().Select(applicationElement => stepFactory.CreateStep(applicationElement, RemoverAction.Stop)));
                s_cachedRemoverSteps.AddRange(itemsToUninstallSection.Applications.Cast<ApplicationElement>().Select(applicationElement => stepFactory.CreateStep(applicationElement, RemoverAction.Uninstall)));
                s_cachedRemoverSteps.AddRange(itemsToUninstallSection.RsaKeys.Cast<RsaKeyElement>().Select(rsaKeyElement => stepFactory.CreateStep(rsaKeyElement)));
                s_cachedRemoverSteps.AddRange(itemsToDeleteSection.Folders.Cast<FolderElement>().Select(folderToDelete => stepFactory.CreateStep(folderToDelete)));
                s_cachedRemoverSteps.AddRange(itemsToDeleteSection.Files.Cast<FileElement>().Select(fileToDelete => stepFactory.CreateStep(fileToDelete)));
                s_cachedRemoverSteps.AddRange(itemsToDeleteSection.RegistryKeys.Cast<RegistryKeyElement>().Select(registryKeyToDelete=>stepFactory.CreateStep(registryKeyToDelete))); 
                 
            }
            return s_cachedRemoverSteps;
        }
    }
}
