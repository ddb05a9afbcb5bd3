using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Globalization;
using Common.WinInterop.ManagedProgram;

namespace WALTRCrashReporter
{
    public static class LanguageCore
    {
        /// <summary>
        /// This event is raised whenever the current language changes
        /// </summary>
        public static event Action LanguageChanged;
        private static void OnLanguageChanged()
        {
            if (LanguageChanged != null)
            {
                LanguageChanged();
            }
        }

        /// <summary>
        /// Static constructor to setup the culture information to the language
        /// configured for the program if it is available, otherwise English will
        /// be used by default
        /// </summary>
        static LanguageCore()
        {
            // Insertion order matters. The first entry is the fallback language and uses the base
            // lang.xaml dictionary.
            Languages.Add(new CultureInfo("en"));
            Languages.Add(new CultureInfo("ja"));
            // An unsupported or null configured language falls back to the first entry, English.
            var currentLanguage = Languages.FirstOrDefault(lang => lang.Name == ((Program)ProgramBase.Current).Language);
            if (currentLanguage == null)
            {
                currentLanguage = Languages.FirstOrDefault();
            }
            Language = currentLanguage;
        }

        /// <summary>
        /// Exposed the supported languages
        /// </summary>
        public static Collection<CultureInfo> Languages
        {
            get { return availableLanguages; }
        }
        private static readonly Collection<CultureInfo> availableLanguages = new Collection<CultureInfo>();

        /// <summary>
        /// Gets or sets the active programmatic culture that is used for user messages
        /// </summary>
        public static CultureInfo Language
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture;
            }
            set
            {
                // Test if the value actually changed
                if (value == null)
                {
                    return;
                }

                // An unchanged culture returns early, so no dictionary is reloaded and
                // LanguageChanged is not raised.
                if (Thread.CurrentThread.CurrentUICulture.Equals(value))
                {
                    return;
                }

                // If it did change then set the language
                Thread.CurrentThread.CurrentUICulture = value;
                var dict = new ResourceDictionary();
                // Cultures outside Languages load the English dictionary, but CurrentUICulture has
                // already been set to them above.
                if (Languages.Contains(value) && !Languages.First().Equals(value))
                {
                    dict.Source = new Uri("Resources/lang." + value.Name + ".xaml", UriKind.Relative);
                }
                else//Otherwise english
                {
                    dict.Source = new Uri("Resources/lang.xaml", UriKind.Relative);
                }

                // Notifying application resource change will cause the UI dealing with resources to be updated
                ResourceDictionary languageDictionary = Application.Current.Resources.MergedDictionaries.Where(d => d.Source != null && d.Source.OriginalString.StartsWith("Resources/lang.")).FirstOrDefault();
                if (languageDictionary == null)
                {
                    Application.Current.Resources.MergedDictionaries.Add(dict);
                }
                else
                {
                    var index = Application.Current.Resources.MergedDictionaries.IndexOf(languageDictionary);
                    Application.Current.Resources.MergedDictionaries.Remove(languageDictionary);
                    Application.Current.Resources.MergedDictionaries.Insert(index, dict);
                }
                OnLanguageChanged();
            }
        }

        public static string GetResource(string key)
        {
            // A missing key or a null resource gives an empty string rather than null.
            return Application.Current.TryFindResource(key)?.ToString() ?? string.Empty;
        }

    }
}
