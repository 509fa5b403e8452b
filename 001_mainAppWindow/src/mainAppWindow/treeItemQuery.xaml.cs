using System.Windows;
using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemQuery.xaml
    /// </summary>
    public partial class treeItemQuery : UserControl
    {
        public treeItemQuery(qsProject project, mainProject appWindow) {
            theProject = project;
            mainP = appWindow;
            InitializeComponent();
        }
        private mainProject _mainP;
        private mainProject mainP {
            get { return _mainP; }
            set { _mainP = value; }
        }

        private qsProject _theProject;
        private qsProject theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

        private TreeViewItem _treeNode;
        public TreeViewItem treeNode {
            get { return _treeNode; }
            set { _treeNode = value; }
        }

        private void _cmnuNewQuery_Click(object sender, RoutedEventArgs e) {
            addQuery(Constants.BOX_TYPE_QUERY);
        }

        private void _cmnuNewQueryDetail_Click(object sender, RoutedEventArgs e) {
            addQuery(Constants.BOX_TYPE_QUERYDETAIL);
        }

        // newQuery checks and runs the query; qsQuery makes the query box, its items and its tree node
        private void addQuery(string boxType) {
            newQuery queryDialog = new newQuery(theProject);
            if (queryDialog.ShowDialog() == true) {
                qsQuery query = new qsQuery();
                TreeViewItem queryNode = query.createNodeFromString(boxType, queryDialog._txtBoxName.Text, queryDialog._QueryBoxMultiline.Text, theProject, mainP);
                treeNode.Items.Add(queryNode);
            }
        }
    }
}
