using System.Windows;
using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemQueryDetailBox.xaml
    /// </summary>
    public partial class treeItemQueryDetailBox : UserControl
    {
        public treeItemQueryDetailBox(qsProject project, mainProject appWindow) {
            theProject = project;
            InitializeComponent();
        }
        private qsProject theProject;

        // DataContext = a query detail box; newQuery edits the query it was made from
        private void _cmnuEditQuery_Click(object sender, RoutedEventArgs e) {
            treeItemQueryBox.editQuery(DataContext as qsBox, theProject);
        }
    }
}
