using System.Windows;
using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemQueryBox.xaml
    /// </summary>
    public partial class treeItemQueryBox : UserControl
    {
        public treeItemQueryBox(I p, mainProject m) {
            theProject = p;
            InitializeComponent();
        }
        private I theProject;

        // DataContext = a query box; newQuery edits the query it was made from
        private void _cmnuEditQuery_Click(object sender, RoutedEventArgs e) {
            M box = DataContext as M;
            FC query = theProject.dbQueries.Find(q => q.boxGUID == box.GUID);
            newQuery editQ = new newQuery(theProject);
            editQ.setUp(query);
            editQ.ShowDialog();
        }
    }
}
