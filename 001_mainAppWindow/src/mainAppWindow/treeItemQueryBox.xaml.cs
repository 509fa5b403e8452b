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
        public treeItemQueryBox(qsProject project, mainProject appWindow) {
            theProject = project;
            InitializeComponent();
        }
        private qsProject theProject;

        // DataContext = a query box; newQuery edits the query it was made from
        private void _cmnuEditQuery_Click(object sender, RoutedEventArgs e) {
            editQuery(DataContext as qsBox, theProject);
        }

        // newQuery edits the query the box was made from; its text binds to the query, so a cancelled edit puts the old text back
        internal static void editQuery(qsBox box, qsProject project) {
            qsQuery query = project.dbQueries.Find(q => q.boxGUID == box.GUID);
            string queryStr = query.queryStr;
            newQuery queryDialog = new newQuery(project);
            queryDialog.setUp(query);
            if (queryDialog.ShowDialog() != true) {
                query.queryStr = queryStr;
            }
        }
    }
}
