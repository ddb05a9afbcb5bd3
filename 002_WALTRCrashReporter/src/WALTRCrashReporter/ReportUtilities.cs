using System;
using System.IO;
using System.Linq;

namespace WALTRCrashReporter
{
    /// <summary>The texts of the report window: crash files, log files and system information.</summary>
    public static class ReportUtilities
    {
        /// <summary>The number of files in the folder; 0 for a null, empty or missing folder.</summary>
        public static int GetFilesCount(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return 0;
            }
            return Directory.GetFiles(folder).Length;
        }

        /// <summary>The folder's files, one path a line; null for a missing folder.</summary>
        public static string GetFilesString(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return null;
            }
            return string.Join(Environment.NewLine, Directory.GetFiles(folder).OrderBy(file => file));
        }

        /// <summary>The count of the folder's files, on a line of its own after the listing.</summary>
        public static string GetDirectoryFilesCountAsString(string folder)
        {
            return Environment.NewLine + "Files: " + GetFilesCount(folder);
        }

        /// <summary>The log files of an existing logs folder, one path a line.</summary>
        public static string GetLogFilesString(string logsFolder)
        {
            return GetFilesString(logsFolder);
        }

        /// <summary>The running machine's OS version, bitness, .NET version and processor count.</summary>
        public static string GetSysInfoString()
        {
            return "OS: " + Environment.OSVersion.VersionString + Environment.NewLine
                + "64-bit OS: " + Environment.Is64BitOperatingSystem + Environment.NewLine
                + ".NET: " + Environment.Version + Environment.NewLine
                + "Processors: " + Environment.ProcessorCount;
        }
    }
}
