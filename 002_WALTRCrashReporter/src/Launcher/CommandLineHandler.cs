/*
 * Reads the crash reporter's command-line switches into the shared Program settings, then either
 * shuts the application down or fills in and activates the main window. App.OnStartup calls
 * HandleArguments after the window is shown, so the values land on a visible window. Each switch
 * is a name followed by its value in the next argument. Window access runs through
 * Dispatcher.Invoke. Failures while checking the crash folder or filling the text are swallowed,
 * so the reporter still comes up.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Common.Core;
using Common.WinInterop.ManagedProgram;
using WALTRCrashReporter;
using System.IO;

namespace Launcher
{
    public class CommandLineHandler
    {
        /// <summary>
        /// Every read casts ProgramBase.Current, so the values set here are the same ones
        /// LanguageCore reads. The cast throws if Current is not a Program.
        /// </summary>
        private static Program CurrentProgram
        {
            get { return (Program)ProgramBase.Current; }
        }

        public static void HandleArguments(string[] args)
        {
            // Lookups use List.IndexOf, which is case-sensitive and finds the first occurrence, so
            // a repeated switch keeps its first value. A switch given as the last argument has no
            // value and is ignored. For example, "/Language ja" at positions 4 and 5 sets Language
            // to "ja".
            List<string> handlingInstructions = new List<string>(args);


            bool showIfError = false;

           
            bool crashSourceDirectoryExists = false;
            string logsLocation = string.Empty;

            if (handlingInstructions.Contains("/ShowOnlyIfErrorsExist"))
            {
                showIfError = true;
            }

            // Identifier, title, error location and language take an empty value as given. Version
            // and API URL below keep their earlier value when given an empty one.
            int applicationIdentifierIndex = handlingInstructions.IndexOf("/ApplicationIdentifier");
            if (applicationIdentifierIndex >= 0)
            {
                if (handlingInstructions.Count > applicationIdentifierIndex + 1)
                {
                    CurrentProgram.ApplicationIdentifier = handlingInstructions[applicationIdentifierIndex + 1];
                }
            }
            int applicationTitleIndex = handlingInstructions.IndexOf("/ApplicationTitle");
            if (applicationTitleIndex >= 0)
            {
                if (handlingInstructions.Count > applicationTitleIndex + 1)
                {
                    CurrentProgram.ApplicationTitle = handlingInstructions[applicationTitleIndex + 1];
                }
            }
            int errorLocationIndex = handlingInstructions.IndexOf("/ErrorLocation");
            if (errorLocationIndex >= 0)
            {
                if (handlingInstructions.Count > errorLocationIndex + 1)
                {
                    CurrentProgram.CrashFolderPath = handlingInstructions[errorLocationIndex + 1];
                }
            }
            int logsLocationIndex = handlingInstructions.IndexOf("/LogsLocation");
            if (logsLocationIndex >= 0)
            {
                if (handlingInstructions.Count > logsLocationIndex + 1)
                {
                    logsLocation = handlingInstructions[logsLocationIndex + 1];
                }
            }
            int languageIndex = handlingInstructions.IndexOf("/Language");
            if (languageIndex >= 0)
            {
                if (handlingInstructions.Count > languageIndex + 1)
                {
                    CurrentProgram.Language = handlingInstructions[languageIndex + 1];
                    // Reading LanguageCore.Language runs its static constructor if the class has
                    // not been used yet. That constructor picks the culture from Program.Language,
                    // so this read must stay after the assignment above. An unlisted name such as
                    // "de" falls back to the first listed culture, "en".
                    System.Globalization.CultureInfo currentLanguage = LanguageCore.Language;
                }
            }
            int applicationVersionIndex = handlingInstructions.IndexOf("/ApplicationVersion");
            if (applicationVersionIndex >= 0)
            {
                if (handlingInstructions.Count > applicationVersionIndex + 1)
                {
                    string applicationVersion = handlingInstructions[applicationVersionIndex + 1];
                    if (!string.IsNullOrEmpty(applicationVersion))
                    {
                        CurrentProgram.AppVersion = applicationVersion;
                    }
                }
            }

            int apiUrlIndex = handlingInstructions.IndexOf("/ApiUrl");
            if (apiUrlIndex >= 0)
            {
                if (handlingInstructions.Count > apiUrlIndex + 1)
                {
                    string apiUrl = handlingInstructions[apiUrlIndex + 1];
                    if (!string.IsNullOrEmpty(apiUrl))
                    {
                        CurrentProgram.ApiUrl = apiUrl;
                    }
                }
            }



            try
            {
                // This is computed inside the try, so a failing Directory.Exists leaves it false,
                // which later keeps the folder out of CustomErrorLocations.
                crashSourceDirectoryExists = !string.IsNullOrEmpty(CurrentProgram.CrashFolderPath) && Directory.Exists(CurrentProgram.CrashFolderPath);
                if (showIfError)
                {
                    // Shutdown happens only when the option was given and the crash folder, missing
                    // or not, holds no files. Any exception from the count is
                    // swallowed below, and the window is then shown anyway.
                    if (ReportUtilities.GetFilesCount(CurrentProgram.CrashFolderPath) <= 0)
                    {
                        Application.Current.Shutdown();
                        return;
                    }
                }
            }
            catch
            {
            }

            // The main window is read through the application dispatcher so the access happens on
            // the UI thread. With no dispatcher, or no MainWindow of this type, the method returns
            // without filling the window.
            MainWindow mainWindow = null;
            Common.Core.Action targetMethod = delegate
            {
                mainWindow = Application.Current.MainWindow as MainWindow;
            };

            if (Application.Current.Dispatcher == null)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, targetMethod);

            if (mainWindow == null)
            {
                return;
            }
            try
            {
                // The crash text is the folder's file listing followed by its file-count string. A
                // null folder path gives an empty listing.
                string errorLocation = CurrentProgram.CrashFolderPath != null
                    ? (ReportUtilities.GetFilesString(CurrentProgram.CrashFolderPath) ?? "")
                    : "";
                errorLocation = errorLocation + ReportUtilities.GetDirectoryFilesCountAsString(CurrentProgram.CrashFolderPath);
                string errorLogsLocation = string.Empty;
                // The logs text stays empty unless /LogsLocation named an existing directory.
                if (!string.IsNullOrEmpty(logsLocation))
                {
                    if (Directory.Exists(logsLocation))
                    {
                        errorLogsLocation = ReportUtilities.GetLogFilesString(logsLocation);
                    }
                }
                var mainWindowDispatcher = mainWindow.Dispatcher;
                if (mainWindowDispatcher != null)
                {
                    // All window properties are set in one UI-thread call. An exception here, or
                    // while building the strings above, is swallowed and leaves the window with
                    // whatever was already set. The window is still activated below.
                    mainWindowDispatcher.Invoke(DispatcherPriority.Normal, new Common.Core.Action(delegate
                    {
                        mainWindow.AppTitleName = CurrentProgram.ApplicationTitle;
                        mainWindow.CrashText = errorLocation;
                        mainWindow.LogsText = errorLogsLocation;
                        mainWindow.SysInfoText = ReportUtilities.GetSysInfoString();
                        if (crashSourceDirectoryExists)
                        {
                            mainWindow.CustomErrorLocations.Add(CurrentProgram.CrashFolderPath);
                        }
                    }));
                }
            }
            catch
            {
            }
            var activateDispatcher = mainWindow.Dispatcher;
            if (activateDispatcher == null)
            {
                return;
            }
            // This brings the already-shown window forward once its text has been filled.
            activateDispatcher.Invoke(DispatcherPriority.Normal, new Common.Core.Action(delegate { mainWindow.Activate(); }));

        }

    }
}
