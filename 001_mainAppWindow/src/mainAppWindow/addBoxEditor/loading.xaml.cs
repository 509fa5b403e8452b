using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for loading.xaml
    /// </summary>
    public partial class loading : Window
    {
        public loading()
        {
            this        .WindowStartupLocation 	= WindowStartupLocation	.CenterScreen;
            InitializeComponent();
        }
    }
}
