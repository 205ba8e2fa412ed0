/*
 * Starts the WPF application: Main creates the App, sets MainWindow.xaml as the startup window,
 * then runs the message loop until the application exits.
 */
using System;
using System.Windows;

namespace GeometryDemonstration
{
    public partial class App: Application
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", UriKind.Relative);
        }
                
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.STAThread()]
        public static void Main()
        {
            GeometryDemonstration.App app = new GeometryDemonstration.App();
            app.InitializeComponent();
            app.Run();
        }

    }
}
