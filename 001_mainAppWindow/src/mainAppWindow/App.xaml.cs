using System.Windows;

namespace mainAppWindow
{
    /// <summary>The program: App.xaml holds the resources the editors use; the build makes Main from it.</summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            // mainProject opens the 'loading' splash first (WPF makes that first window the main window), then builds
            // itself, checks the licence and shows itself; it is the application's main window.
            MainWindow = new mainProject();
        }
    }
}
