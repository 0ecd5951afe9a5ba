using System;

namespace IPDirectorStationCleaner
{
    /// <summary>
    ///     Class that expand the internal variable TORBETORProgramFiles
    ///     to a specified value
    /// </summary>
    public class TORBETORProgramFilesProvider
    {
        /// <summary>
        ///     Replace internal variable <code>%TORBETORProgramFiles%</code> of the input string with the value
        /// </summary>
        /// <param name="path">String to process</param>
        /// <returns><code>%TORBETORProgramFiles%</code> replaced with value</returns>
        public static string ExpandTorbetorPogramFiles(string path)
        {
            // Replaced with the x86 Program Files folder. Matching is case-sensitive, so other
            // spellings are left unchanged.
            return path.Replace("%TORBETORProgramFiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
        }
    }
}
