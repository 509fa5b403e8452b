using System.Windows;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for projectProperties.xaml: the project's settings that qsProject.saveProject writes (bound to the
    /// project) and the values of its publish connection; File > Save keeps them.
    /// </summary>
    public partial class projectProperties : Window
    {
        public projectProperties(qsProject project)
        {
            InitializeComponent();
            this.DataContext = project;
            _publishConnection.ItemsSource = project.publishConnectionXML.Elements();
        }

        private void _btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
