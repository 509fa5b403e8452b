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
        public treeItemQueryDetailBox(I p, mainProject m) {
            theProject = p;
            InitializeComponent();
        }
        private I theProject;

        // DataContext = a query detail box; newQuery edits the query it was made from
        private void _cmnuEditQuery_Click(object sender, RoutedEventArgs e) {
            treeItemQueryBox.editQuery(DataContext as M, theProject);
        }
    }
}
