/*
 * Writes each message as one timestamped line appended to a file whose path may contain
 * environment variables. The constructor expands the path once and creates its folder, so later
 * appends only need to create the file itself.
 */
using System;
using System.IO;

namespace IPDirectorStationCleaner.Logging
{
    /// <summary>
    ///     Logger that appends each message, with its time, to a file
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly string m_LogFilePath;

        public FileLogger(string logFilePath)
        {
            m_LogFilePath = Environment.ExpandEnvironmentVariables(logFilePath);
            var directory = Path.GetDirectoryName(m_LogFilePath);
            // A bare file name has no folder part, so nothing is created for it.
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        public void LogMessage(string message)
        {
            // Each call opens, appends and closes the file; the time is local, on a 24-hour clock.
            File.AppendAllText(m_LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
        }

        public void LogException(Exception exception)
        {
            LogMessage(exception.ToString());
        }

        public void LogFormated(string format, params object[] arguments)
        {
            LogMessage(string.Format(format, arguments));
        }
    }
}
