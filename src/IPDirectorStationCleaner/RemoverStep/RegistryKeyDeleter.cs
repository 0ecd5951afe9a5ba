/*
 * Step that deletes a registry key with its whole subtree, from a path written as a root name, a
 * backslash, then the subkey path. The root name selects the base hive. A missing key gives
 * Warning and a deletion gives Ok. A malformed path, an unknown root or a deletion error gives
 * Failed.
 */
using System;
using Microsoft.Win32;
using IPDirectorStationCleaner.Logging;
using System.Linq;

namespace IPDirectorStationCleaner.RemoverStep
{
    public class RegistryKeyDeleter : RemoverStep
    {
        private readonly string m_pathToRegistryKey;
        private readonly ILogger m_logger;

        public RegistryKeyDeleter(string pathToRegistryKey, ILogger logger)
        {
            m_pathToRegistryKey = pathToRegistryKey;
            m_logger = logger;
        }

        public override StepState Execute()
        {
            m_logger.LogMessage(Description);
            try
            {
               var splitedPath = m_pathToRegistryKey.Split('\\');
               // The path needs at least one backslash: "HKLM" alone throws here, and the step
               // reports Failed.
               if (splitedPath.Count() < 2)
               {
                   throw new Exception("Key path is incomplete");
               }

                var rootKeyString = splitedPath[0];

               //Check if rootkey is supported
               RegistryKey registryKey = null;
                // Root names are compared case-sensitively, so "hklm" is rejected, and
                // HKEY_PERFORMANCE_DATA has no short form.
                switch (rootKeyString)
                {
                    case "HKEY_LOCAL_MACHINE":
                    case "HKLM":
                        registryKey = Registry.LocalMachine;
                        break;
                    case "HKEY_CURRENT_CONFIG":
                    case "HKCC":
                        registryKey = Registry.CurrentConfig;
                        break;
                    case "HKEY_CLASSES_ROOT":
                    case "HKCR":
                        registryKey = Registry.ClassesRoot;
                        break;
                    case "HKEY_CURRENT_USER":
                    case "HKCU":
                        registryKey = Registry.CurrentUser;
                        break;
                    case "HKEY_USERS":
                    case "HKU":
                        registryKey = Registry.Users;
                        break;
                    case "HKEY_PERFORMANCE_DATA":
                        registryKey = Registry.PerformanceData;
                        break;
                    default:
                       throw new Exception("Root key is not supported : " + rootKeyString);
                }

                //Removes the root key from the path
                var finalPath = m_pathToRegistryKey.Replace(rootKeyString + "\\", string.Empty);

               // For example, "HKCU\Software\Foo" has root "HKCU" and leaves "Software\Foo" to
               // open under the current-user hive. Opening the key first separates a missing key,
               // which yields Warning, from a failure during deletion.
               if (registryKey.OpenSubKey(finalPath) != null)
               {
                    registryKey.DeleteSubKeyTree(finalPath);
                    return new StepState(ExecutionState.Ok, "");
               }

               var warningMessage = "Registry Key " + m_pathToRegistryKey + " does not exist";
                m_logger.LogMessage(warningMessage);
                return new StepState(ExecutionState.Warning, warningMessage);
            }
            catch (Exception exception)
            {
                m_logger.LogException(exception);
                return new StepState(ExecutionState.Failed,exception.Message);
            }

        }

        public override string Description 
        {
            get { return string.Format("Remove registry key  \"{0}\".", m_pathToRegistryKey); }
        }
    }
}
