using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Launcher;
using Common.Core;
using Common.WinInterop.ManagedProgram;

namespace WALTRCrashReporter
{
    public class App : System.Windows.Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Program();
            MainWindow = new MainWindow();
            MainWindow.Show();
            CommandLineHandler.HandleArguments(e.Args);
        }
        bool _contentLoaded = false;
        public App() { }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            var resourceLocater = new System.Uri("/CrashReporter;component/app.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }

       
    }

    /// <summary>The settings given on the command line.</summary>
    public class Program : ProgramBase
    {
        public string ApplicationIdentifier { get; set; }
        public string ApplicationTitle { get; set; }
        public string CrashFolderPath { get; set; }
        public string Language { get; set; }
        public string AppVersion { get; set; }
        public string ApiUrl { get; set; }
    }
}
