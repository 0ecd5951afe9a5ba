/*
 * Step that deletes one file. Its configured path may contain the program-files token and
 * environment variables, both expanded once in the constructor. An absent file gives Warning, a
 * deletion gives Ok, and any exception gives Failed.
 */
using System;
using System.IO;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class FileDeleter : RemoverStep
    {
        private readonly string m_pathToFile;
        private readonly ILogger m_logger;

        public FileDeleter(string pathToFile, ILogger logger)
        {
            m_logger = logger;
            pathToFile = TORBETORProgramFilesProvider.ExpandTorbetorPogramFiles(pathToFile);
            m_pathToFile = Environment.ExpandEnvironmentVariables(pathToFile);
        }

        public override StepState Execute()
        {
            try
            {
                m_logger.LogMessage(Description);
                // File.Exists also returns false for a directory path or for a path the process
                // cannot check, so those cases report Warning rather than Failed.
                if (File.Exists(m_pathToFile))
                {
                    File.Delete(m_pathToFile);
                    m_logger.LogFormated("{0} file is deleted.", m_pathToFile);
                    return new StepState(ExecutionState.Ok, "");
                }

                var message = "File " + m_pathToFile + " doesn't exists";
                m_logger.LogMessage(message);
                return new StepState(ExecutionState.Warning, message);
            }
            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed, exception.Message);
            }
        }


        public override string Description 
        {
            get { return string.Format("Delete file located at \"{0}\".", m_pathToFile); }
        }
    }
}
