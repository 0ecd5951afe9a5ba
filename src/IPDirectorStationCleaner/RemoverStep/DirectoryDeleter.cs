/*
 * Folder step that either deletes a folder or empties it while keeping the folder itself. The
 * configured path is expanded for the program-files token and for environment variables first. A
 * missing folder gives Warning, success gives Ok, and any exception gives Failed, with partial
 * work left as it is.
 */
using System;
using System.IO;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class DirectoryDeleter : RemoverStep
    {
        private readonly string m_pathToDirectory;
        private readonly bool m_recursive;
        private readonly DeleteMode m_deleteMode;
        private readonly ILogger m_logger;

        public DirectoryDeleter(ILogger logger, string pathToDirectory ,DeleteMode deleteMode = DeleteMode.Delete, bool recursive = true )
        {
            // The program-files token is replaced before general expansion, so it always becomes
            // the 32-bit Program Files folder. For example, "%TORBETORProgramFiles%\Tool" becomes
            // that folder followed by "\Tool".
            pathToDirectory = TORBETORProgramFilesProvider.ExpandTorbetorPogramFiles(pathToDirectory);
            // Expansion happens once here, so Description and the log messages show the expanded
            // path.
            m_pathToDirectory = Environment.ExpandEnvironmentVariables(pathToDirectory);
            m_recursive = recursive;
            m_deleteMode = deleteMode;
            m_logger = logger;
        }

        public override StepState Execute()
        {
            try
            {
                m_logger.LogMessage(Description);
                if (Directory.Exists(m_pathToDirectory))
                {                    
                        ExecuteDeleteMode();
                        return new StepState(ExecutionState.Ok,"");
                }
                
                    var message = "Directory " + m_pathToDirectory + " doesn't exists";
                    m_logger.LogMessage(message);
                    return new StepState(ExecutionState.Warning, message);
                
            }
            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed, exception.Message);
            }
        }

        private void ExecuteDeleteMode()
        {
            if (m_deleteMode == DeleteMode.Clean)
            {
                CleanDirectory();
                return;
            }

            DeleteDirectory();

        }

        private void DeleteDirectory()
        {
            // When recursive is false this call throws on a non-empty folder, and Execute reports
            // that as Failed. The factory always uses the default value, true.
            Directory.Delete(m_pathToDirectory, m_recursive);
            m_logger.LogMessage("Directory deleted.");
        }

        private void CleanDirectory()
        {
            var directory = new DirectoryInfo(m_pathToDirectory);

            // Top-level files are deleted one by one and subfolders are removed with everything
            // under them, while the folder itself stays.
            foreach (var file in directory.GetFiles()) file.Delete();
            foreach (var subDirectory in directory.GetDirectories()) subDirectory.Delete(true);

            m_logger.LogMessage("Directory cleaned.");
        }       
        
        public override string Description {
            get
            {
                if (m_deleteMode == DeleteMode.Clean)
                {
                    return string.Format("Clean folder located at \"{0}\".", m_pathToDirectory);
                }
                return string.Format("Delete folder located at \"{0}\".", m_pathToDirectory);
            }
        }
    }
}
