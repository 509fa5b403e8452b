/*
 * Window that centres itself on screen and takes all its content from its XAML.
 */
using System.Windows;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for loading.xaml
    /// </summary>
    public partial class loading : Window
    {
        public loading()
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
        }
    }
}
