using System.Collections.Generic;
using System.Windows;

namespace WALTRCrashReporter
{
    /// <summary>The report window: the application's title, its crash files, log files and system information.</summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>The folders that hold the crash files being reported.</summary>
        public List<string> CustomErrorLocations { get; } = new List<string>();

        public string AppTitleName
        {
            get { return AppTitleBlock.Text; }
            set { AppTitleBlock.Text = value; }
        }

        public string CrashText
        {
            get { return CrashBox.Text; }
            set { CrashBox.Text = value; }
        }

        public string LogsText
        {
            get { return LogsBox.Text; }
            set { LogsBox.Text = value; }
        }

        public string SysInfoText
        {
            get { return SysInfoBox.Text; }
            set { SysInfoBox.Text = value; }
        }
    }
}
