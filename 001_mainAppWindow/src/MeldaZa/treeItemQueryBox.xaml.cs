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
            mainP = m;
            InitializeComponent();
        }
        private mainProject _mainP;
        private mainProject mainP {
            get { return _mainP; }
            set { _mainP = value; }
        }

        private I _theProject;
        private I theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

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
