/*
 * Logging contract for plain messages, exceptions, and format strings with arguments.
 */
using System;

namespace IPDirectorStationCleaner.Logging
{
    public interface ILogger
    {
        void LogMessage(string message);
        void LogException(Exception exception);

        void LogFormated(string format, params object [] arguments);    
    }
}
