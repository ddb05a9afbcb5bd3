/*
 * Checks ReportUtilities against a fresh temporary folder holding two files and against missing
 * and null folders, and checks that the system text includes the OS version string.
 */
using System;
using System.IO;
using WALTRCrashReporter;
using Xunit;

public class ReportUtilitiesTests
{
    [Fact]
    public void ListsAndCountsTheFilesOfAFolder()
    {
        // A new empty folder makes the expected count exactly 2.
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            File.WriteAllText(Path.Combine(folder, "crash.dmp"), "dump");
            File.WriteAllText(Path.Combine(folder, "app.log"), "log");

            Assert.Equal(2, ReportUtilities.GetFilesCount(folder));
            string listing = ReportUtilities.GetFilesString(folder);
            Assert.Contains("crash.dmp", listing);
            Assert.Contains("app.log", listing);
            Assert.Equal(Environment.NewLine + "Files: 2", ReportUtilities.GetDirectoryFilesCountAsString(folder));
            Assert.Contains("app.log", ReportUtilities.GetLogFilesString(folder));
        }
        finally
        {
            // Recursive delete removes the folder with its files even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void AMissingOrNullFolderCountsNoFiles()
    {
        // A new GUID name under the temp path gives a folder that does not exist.
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Assert.Equal(0, ReportUtilities.GetFilesCount(missing));
        Assert.Equal(0, ReportUtilities.GetFilesCount(null));
        Assert.Null(ReportUtilities.GetFilesString(missing));
        // The line is still built for null, with 0 from GetFilesCount.
        Assert.EndsWith("Files: 0", ReportUtilities.GetDirectoryFilesCountAsString(null));
    }

    [Fact]
    public void SystemInformationNamesTheOS()
    {
        Assert.Contains(Environment.OSVersion.VersionString, ReportUtilities.GetSysInfoString());
    }
}
